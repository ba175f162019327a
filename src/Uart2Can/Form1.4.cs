using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using Microsoft.Win32;
using System.IO;

namespace Uart2Can
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button openbutton;
		private System.Windows.Forms.ComboBox uartbps;
		private System.IO.Ports.SerialPort serialPort1;
		private System.Windows.Forms.ComboBox uartcheck;
		private System.Windows.Forms.ComboBox uartseclect;
		private System.Windows.Forms.ComboBox uartbits;
		private System.Windows.Forms.ComboBox uartstop;
		private System.Windows.Forms.RichTextBox richTextBox_uart_out;
		private System.Windows.Forms.ListView listView_can_out;
		private System.Windows.Forms.TextBox textBox_sendcyc;
		private System.Windows.Forms.CheckBox checkBox_uart_hex;
		private System.Windows.Forms.Button button_uart_send;
		private System.Windows.Forms.TextBox textBox_uart_send;
		private System.Windows.Forms.Label label_uart_rx;
		private System.Windows.Forms.Label label_uart_tx;
		private System.Windows.Forms.CheckBox checkBox_newline;
		private System.Windows.Forms.Label label_can_rx;
		private System.Windows.Forms.Label label_can_tx;
		private System.Windows.Forms.CheckBox checkBox_rts;
		private System.Windows.Forms.Timer timer_uart_send;
		private System.Windows.Forms.CheckBox checkBox_dtr;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Button button_can_send;
		private System.Windows.Forms.Button button_can_link;
		private System.Windows.Forms.Button button_filter_id_add;
		private System.Windows.Forms.ComboBox comboBox_can_filer_mode;
		private System.Windows.Forms.Button button_filter_id_del;
		private System.Windows.Forms.ColumnHeader No;
		private System.Windows.Forms.ColumnHeader Dir;
		private System.Windows.Forms.ColumnHeader Ch;
		private System.Windows.Forms.ColumnHeader Time;
		private System.Windows.Forms.ColumnHeader ID;
		private System.Windows.Forms.ColumnHeader Type;
		private System.Windows.Forms.ColumnHeader Length;
		private System.Windows.Forms.ColumnHeader Data;
		private System.Windows.Forms.Timer timer_can_link;
		private System.Windows.Forms.Button button_fsend0;
		private System.Windows.Forms.Button button_fsend1;
		private System.Windows.Forms.Button button_fsend5;
		private System.Windows.Forms.Button button_fsend4;
		private System.Windows.Forms.Button button_fsend3;
		private System.Windows.Forms.Button button_fsend2;
		private System.Windows.Forms.Button button_fsend20;
		private System.Windows.Forms.Button button_fsend19;
		private System.Windows.Forms.Button button_fsend18;
		private System.Windows.Forms.Button button_fsend17;
		private System.Windows.Forms.Button button_fsend16;
		private System.Windows.Forms.Button button_fsend15;
		private System.Windows.Forms.Button button_fsend14;
		private System.Windows.Forms.Button button_fsend13;
		private System.Windows.Forms.Button button_fsend12;
		private System.Windows.Forms.Button button_fsend11;
		private System.Windows.Forms.Button button_fsend10;
		private System.Windows.Forms.Button button_fsend9;
		private System.Windows.Forms.Button button_fsend8;
		private System.Windows.Forms.Button button_fsend7;
		private System.Windows.Forms.Button button_fsend6;
		private System.Windows.Forms.Button Button_FT;
		private System.Windows.Forms.Timer timer_fav_send;
		private System.Windows.Forms.Button button_fsend21;
		private System.Windows.Forms.Button button_fsend24;
		private System.Windows.Forms.Button button_fsend23;
		private System.Windows.Forms.Button button_fsend22;
		private System.Windows.Forms.ComboBox comboBox_mb_if;
		private System.Windows.Forms.Button button_mb_read;
		private System.Windows.Forms.Button button_mb_write;
		private System.Windows.Forms.Timer timer_mb_read;
		private System.Windows.Forms.TextBox textBox_uart_send_hex;
		private System.Windows.Forms.CheckBox checkBox_lin_version;
		private System.Windows.Forms.CheckBox checkBox_lin_master;
		private System.Windows.Forms.Button button_lin_link;
		private System.Windows.Forms.Button button_lin_mstart;
		private System.Windows.Forms.Button button_slave_upload;
		private System.Windows.Forms.CheckBox checkBox_lin_set_length;
		private System.Windows.Forms.Timer timer_lin_link;
		private System.Windows.Forms.Timer timer_lin_ms_head;
		private System.Windows.Forms.Button button_dl645_send;
		private System.Windows.Forms.Timer timer_dl645_send;
		private System.Windows.Forms.Timer timer_can_send;

		/// <summary>
		/// openbutton's text is the port state: "Open" means closed and "Close" means open, and the
		/// other handlers test it before sending.
		/// </summary>
		private void openbutton_Click(object sender, System.EventArgs e)
		{
		if (openbutton.Text == "Open")
		{
			serialPort1.PortName = uartseclect.Text;

			string strings = this.uartbps.Text;
			serialPort1.BaudRate = int.Parse(strings);

			strings = this.uartbits.Text;
			serialPort1.DataBits = int.Parse(strings);

			strings = this.uartcheck.Text;

			// Parity text that is none of these, including an empty selection, falls back to None.
			if (strings == "Even")       /*校验方式*/
			{
				   serialPort1.Parity = Parity.Even;
			}
			else if (strings == "Odd")
			{
				   serialPort1.Parity = Parity.Odd;  
			}
			else if (strings ==   "Mark")
			{
				   serialPort1.Parity = Parity.Mark;  
			} 
			else if (strings == "Space")
			{
				   serialPort1.Parity =  Parity.Space;
			}    
			else
			{
				   serialPort1.Parity  =  Parity.None;
			}

			strings = this.uartstop.Text;

			// Only "1.5" and "2" are matched, so any other stop-bit text gives One.
			if (strings == "1.5")
			{
				serialPort1.StopBits = StopBits.OnePointFive;
			}
			else if (strings == "2")
			{
				serialPort1.StopBits = StopBits.Two;  
			}
			else
			{
				serialPort1.StopBits = StopBits.One;  
			} 
			// With no handshake, the DTR and RTS lines are driven only by the two check boxes
			// below.
			serialPort1.Handshake = Handshake.None;

			try
			{
				serialPort1.Open();
			}
			catch (System.Exception)
			{
				MessageBox.Show(serialPort1.PortName + @" Open Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (serialPort1.IsOpen == true)
			{
				openbutton.Text = "Close";
				openbutton.BackColor = Color.Lime;

				uartseclect.Enabled = false;
				uartbps.Enabled = false;
				uartcheck.Enabled = false;
				uartbits.Enabled = false;
				uartstop.Enabled = false;

				checkBox_dtr.Enabled = true;
				checkBox_rts.Enabled = true;
				button_uart_send.Enabled = true;
				Button_FT.Enabled = true;
				button_fsend0.Enabled = true;
				button_fsend1.Enabled = true;
				button_fsend2.Enabled = true;
				button_fsend3.Enabled = true;
				button_fsend4.Enabled = true;
				button_fsend5.Enabled = true;
				button_fsend6.Enabled = true;
				button_fsend7.Enabled = true;
				button_fsend8.Enabled = true;
				button_fsend9.Enabled = true;
				button_fsend10.Enabled = true;
				button_fsend11.Enabled = true;
				button_fsend12.Enabled = true;
				button_fsend13.Enabled = true;
				button_fsend14.Enabled = true;
				button_fsend15.Enabled = true;
				button_fsend16.Enabled = true;
				button_fsend17.Enabled = true;
				button_fsend18.Enabled = true;
				button_fsend19.Enabled = true;
				button_fsend20.Enabled = true;
				button_fsend21.Enabled = true;
				button_fsend22.Enabled = true;
				button_fsend23.Enabled = true;
				button_fsend24.Enabled = true;

				// DTR and RTS are applied after Open so the chosen levels take effect on the
				// opened port.
				if (checkBox_dtr.Checked == true)
				{
					serialPort1.DtrEnable = true;
				}
				else
				{
					serialPort1.DtrEnable = false;
				}
				if (checkBox_rts.Checked == true)
				{
					serialPort1.RtsEnable = true;
				}
				else
				{
					serialPort1.RtsEnable = false;
				}

				// The Modbus buttons are enabled only when a serial interface is chosen, because
				// only then do they need this port.
				if ((comboBox_mb_if.Text == "SerialRTU") ||
					(comboBox_mb_if.Text == "SerialAscii"))
				{
					button_mb_read.Enabled = true;
					button_mb_write.Enabled = true;
				}

				button_dl645_send.Enabled = true;
			}
			else
			{
				MessageBox.Show("Open error", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}
		else
		{
			// Closing must also stop every periodic sender and reset its button, because each
			// button's text is what tells its handler whether its timer runs; a stale "Timed"
			// would leave the next click stopping instead of sending.
			serialPort1.Close();
			if (serialPort1.IsOpen == false)
			{
				openbutton.Text = "Open";
				openbutton.BackColor = System.Drawing.SystemColors.Control;

				uartbps.Enabled = true;
				uartseclect.Enabled = true;
				uartbps.Enabled = true;
				uartcheck.Enabled = true;
				uartbits.Enabled = true;
				uartstop.Enabled = true;

				checkBox_dtr.Enabled = false;
				checkBox_rts.Enabled = false;
				button_uart_send.Enabled = false;
				button_can_link.BackColor = System.Drawing.SystemColors.Control;
				button_can_link.Text = "Link";
				timer_can_link.Stop();
				timer_can_link.Enabled = false;
				button_filter_id_add.Enabled = false;
				button_filter_id_del.Enabled = false;
				button_can_send.Enabled = false;
				Button_FT.Enabled = false;
				button_fsend0.Enabled = false;
				button_fsend1.Enabled = false;
				button_fsend2.Enabled = false;
				button_fsend3.Enabled = false;
				button_fsend4.Enabled = false;
				button_fsend5.Enabled = false;
				button_fsend6.Enabled = false;
				button_fsend7.Enabled = false;
				button_fsend8.Enabled = false;
				button_fsend9.Enabled = false;
				button_fsend10.Enabled = false;
				button_fsend11.Enabled = false;
				button_fsend12.Enabled = false;
				button_fsend13.Enabled = false;
				button_fsend14.Enabled = false;
				button_fsend15.Enabled = false;
				button_fsend16.Enabled = false;
				button_fsend17.Enabled = false;
				button_fsend18.Enabled = false;
				button_fsend19.Enabled = false;
				button_fsend20.Enabled = false;
				button_fsend21.Enabled = false;
				button_fsend22.Enabled = false;
				button_fsend23.Enabled = false;
				button_fsend24.Enabled = false;

                button_lin_link.BackColor = System.Drawing.SystemColors.Control;
                button_lin_link.Text = "Link";
                timer_lin_link.Stop();
                timer_lin_link.Enabled = false;
                checkBox_lin_master.Enabled = false;
                checkBox_lin_version.Enabled = false;
                button_lin_mstart.Enabled = false;
                button_slave_upload.Enabled = false;
                checkBox_lin_set_length.Enabled = false;

                if (button_uart_send.Text == "Timed")
				{
					timer_uart_send.Stop();
					timer_uart_send.Enabled = false;

					button_uart_send.BackColor = System.Drawing.SystemColors.Control;
					button_uart_send.Text = "Send";
				}

				if (button_can_send.Text == "Timed")
				{
					timer_can_send.Stop();
					timer_can_send.Enabled = false;

					button_can_send.BackColor = System.Drawing.SystemColors.Control;
					button_can_send.Text = "Send";
				}

				if (button_dl645_send.Text == "Timed")
				{
					timer_dl645_send.Stop();
					timer_dl645_send.Enabled = false;

					button_dl645_send.BackColor = System.Drawing.SystemColors.Control;
					button_dl645_send.Text = "Send";
				}

				// The LIN master button is tested against "Start" rather than one running label,
				// so any other text counts as running.
				if (button_lin_mstart.Text != "Start")
				{
					timer_lin_ms_head.Stop();
					timer_lin_ms_head.Enabled = false;

                    button_lin_mstart.BackColor = System.Drawing.SystemColors.Control;
                    button_lin_mstart.Text = "Start";
				}

				if (button_mb_read.Text == "Timed")
				{
					timer_mb_read.Stop();
					timer_mb_read.Enabled = false;

					button_mb_read.BackColor = System.Drawing.SystemColors.Control;
                    button_mb_read.Text = "Read";
				}


				// Button_FT likewise counts as running whenever its text is not "Send".
				if (Button_FT.Text != "Send")
				{
					timer_fav_send.Stop();
					timer_fav_send.Enabled = false;

					Button_FT.BackColor = System.Drawing.SystemColors.Control;
					Button_FT.Text = "Send";
				}

				if ((comboBox_mb_if.Text == "SerialRTU") ||
					(comboBox_mb_if.Text == "SerialAscii"))
				{
					button_mb_read.Enabled = false;
					button_mb_write.Enabled = false;
				}


				button_dl645_send.Enabled = false;
			}

		}
		}

		/// <summary>
		/// Rebuilds the port list on each click from the SERIALCOMM registry key, whose values hold
		/// the port names. If the key is absent the list stays empty.
		/// </summary>
		private void uartseclect_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.uartseclect.Items.Clear();
			RegistryKey key = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
			if (key == null)
			{
				return;
			}
			string[] sSubKeys = key.GetValueNames();
			IEnumerator EnumSubKey = sSubKeys.GetEnumerator(); 
			string keyvalue="";
			int c=0;
			string s;

			while(EnumSubKey.MoveNext())
			{
				keyvalue = (string)EnumSubKey.Current;
				s=(string)(key.GetValue(keyvalue));
				uartseclect.Items.Add(s);
				c++;
				// c is raised after each add, so the loop stops after the 65th name.
				if(c>64)break;
			}

		}

		/// <summary>
		/// The check box label shows which line ending is selected.
		/// </summary>
		private void checkBox_newline_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox_newline.Checked == false)
			{
				checkBox_newline.Text = "CR";
				}
				else
				{
				checkBox_newline.Text = "CR+LF";
			}
		}

		private void checkBox_uart_hex_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox_uart_hex.Checked == true)
			{
                // Hex input is sent as raw bytes, so the line-ending option does not apply and is
                // disabled.
                checkBox_newline.Enabled = false;

				textBox_uart_send.Visible = false;
                textBox_uart_send_hex.Visible = true;
			}
			else
			{
                checkBox_newline.Enabled = true;

                textBox_uart_send.Visible = true;
                textBox_uart_send_hex.Visible = false;
			}
		}

		/// <summary>
		/// The button text doubles as the state flag: "Send" means idle, and any other text, set to
		/// "Timed" below, means the periodic timer is running, so a second click stops it.
		/// </summary>
		private void button_uart_send_Click(object sender, System.EventArgs e)
		{
			int ret_len;
			string sd;

			int send_cyc;
			if(button_uart_send.Text == "Send")
			{
				if(openbutton.Text == "Open")
				{
					MessageBox.Show("Please Open Port First", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{

				send_cyc = 0;
				sd = this.textBox_sendcyc.Text;

				if(sd != "")
				{
					send_cyc = int.Parse(sd);
				}

				// The interval is in milliseconds; a blank or zero field gives a single send, and
				// int.Parse throws on non-numeric text. The timer starts before the first write,
				// so the data also goes out once at once and then on every tick.
				if(send_cyc != 0)
				{
					timer_uart_send.Interval = send_cyc;
					timer_uart_send.Enabled = true;
					timer_uart_send.Start();

					button_uart_send.Text = "Timed";
				} 
				// From here on send_cyc no longer holds the period but the number of bytes
				// written, which is added to the Tx counter below.
				if(checkBox_uart_hex.Checked == true)
				{
					ret_len = 0;
                    sd = this.textBox_uart_send_hex.Text;

					// The hex text is parsed into this fixed 1024-byte buffer, and ret_len is how
					// many of its bytes are written.
					Byte[] str1 = new Byte[1024];      

					ret_len = get_hex_form_str(sd,str1);

					send_cyc = 0;

					if(serialPort1.IsOpen == true)
					{
						try
						{
							serialPort1.Write(str1, 0, ret_len);
						}
						catch(System.Exception)
						{
						}

						// The count is added even when Write threw, since the catch is empty.
						send_cyc = ret_len;
                        add_history("H: " + sd);
					}


				}
				else
				{
					sd = this.textBox_uart_send.Text;
					send_cyc = 0;

					if(serialPort1.IsOpen == true)
					{
						try
						{
							serialPort1.Write(this.textBox_uart_send.Text);
						}
						catch(System.Exception)
						{
						}

						// This counts characters in the text, and the port encodes them for the
						// wire.
						send_cyc = this.textBox_uart_send.Text.Length;

                        add_history("S: " + sd);
					}
				}

				sd = label_uart_tx.Text;
				// The label always holds "Tx:" followed by a number, so removing the first three
				// characters leaves the count; "Tx:120" plus 7 bytes becomes "Tx:127". Any other
				// label text makes int.Parse throw.
				send_cyc = int.Parse(sd.Remove(0,3)) + send_cyc;
				label_uart_tx.Text = "Tx:" + send_cyc;
			}
			}
			else
			{
				timer_uart_send.Stop();
                timer_uart_send.Enabled = false;

				button_uart_send.BackColor = System.Drawing.SystemColors.Control;
				button_uart_send.Text = "Send";
			}

		}

		/// <summary>
		/// Runs every interval while timed sending is on, toggling the button colour to blink it,
		/// and resends the current box contents, so edits made meanwhile take effect on the next
		/// tick.
		/// </summary>
		private void timer_uart_send_Tick(object sender, System.EventArgs e)
		{
			int ret_len;
			string sd;

			if(button_uart_send.BackColor == System.Drawing.SystemColors.Control)    
			{
				button_uart_send.BackColor = Color.Lime;        //改变颜色，产生闪烁效果 
			}    
			else    
			{
				button_uart_send.BackColor = System.Drawing.SystemColors.Control;        //改变颜色，产生闪烁效果 
			}   

			// Reparses the hex text on every tick with a new 1024-byte buffer.
			if(this.checkBox_uart_hex.Checked == true)
			{
				ret_len = 0;
				Byte[] str1 = new Byte[1024];    
                sd = this.textBox_uart_send_hex.Text;
				int hex_len = get_hex_form_str(sd,str1);

				ret_len = 0;

				if(serialPort1.IsOpen == true)
				{
                    try
					{
						serialPort1.Write(str1, 0, hex_len);
					}
                    catch(System.Exception)
                    {
                    }

					ret_len = hex_len;
				}


			}
			else
			{
				ret_len = 0;
                sd = this.textBox_uart_send.Text;
				if(serialPort1.IsOpen == true)
				{
                    try
					{
                        serialPort1.Write(sd);
					}
                    catch(System.Exception)
                    {
                    }

                    ret_len = sd.Length;
				}
			}
			ret_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + ret_len;
			label_uart_tx.Text = "Tx:" + ret_len;
		}

		/// <summary>
		/// Clearing the output also resets both byte counters.
		/// </summary>
		private void button_uart_out_clear_Click(object sender, System.EventArgs e)
		{
			richTextBox_uart_out.Focus();
            richTextBox_uart_out.Clear();

			label_uart_rx.Text = "Rx:0";
			label_uart_tx.Text = "Tx:0";

		}

		private void timer_uart_read_Tick(object sender, System.EventArgs e)
		{

		}

		private void label_uart_tx_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			label_uart_tx.Text = "Tx:0";	
		}

		private void label_uart_rx_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			label_uart_rx.Text = "Rx:0";
		}



		/// <summary>
		/// Builds the about box in code; it is modal, and Esc closes it through CancelButton.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Form form1 = new System.Windows.Forms.Form();
			Button button1 = new Button();
			Label label1 = new Label();
			Label label2 = new Label();
			Label label3 = new Label();
			Label label4 = new Label();

			button1.Text = "OK";
			button1.Location = new System.Drawing.Point(80,120);

			label1.Location = new System.Drawing.Point(12,30);
			label1.Text= "Uart2any V1.40 Rel@2014.12.14";
			label1.AutoSize = true;
			label2.Location = new System.Drawing.Point(10,50);
			label2.Text = "(C)2011~2014 Example Devices";
			label2.AutoSize = true;

			label3.Location = new System.Drawing.Point(10,70);
			label3.Text = "Web: http://www.example-devices.example";
			label3.AutoSize = true;

			label4.Location = new System.Drawing.Point(50,90);
			label4.Text = "Email: support@example-devices.example";
			label4.AutoSize = true;

			form1.Text = "About...";
			form1.HelpButton = false;
			form1.MaximizeBox = false;
			form1.MinimizeBox = false;
			form1.CancelButton = button1;
			form1.StartPosition = FormStartPosition.CenterScreen;
			form1.Size = new System.Drawing.Size(250,200);
			form1.Controls.Add(button1);
			form1.Controls.Add(label1);
			form1.Controls.Add(label2);
			form1.Controls.Add(label3);
			form1.Controls.Add(label4);
			form1.ShowDialog();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*" ;
            // Index 2 selects "All files", so the dialog opens with no extension filter.
            saveFileDialog1.FilterIndex = 2 ;
            saveFileDialog1.RestoreDirectory = true ;

			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
                richTextBox_uart_out.SaveFile(saveFileDialog1.FileName, RichTextBoxStreamType.PlainText);
			}
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
				MessageBox.Show("Uart2any V1.40 Rel@2014.12.14", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}



		private void label_can_tx_Click(object sender, System.EventArgs e)
		{
			label_can_tx.Text = "Tx:0";	
		}

		private void label_can_rx_Click(object sender, System.EventArgs e)
		{
			label_can_rx.Text = "Rx:0";
		}

		/// <summary>
		/// ListView.Clear removes the column headers as well as the rows, so the eight headers are
		/// added back in display order.
		/// </summary>
		private void button_can_out_clear_Click(object sender, System.EventArgs e)
		{

			label_can_rx.Text = "Rx:0";
			label_can_tx.Text = "Tx:0";

			listView_can_out.Focus();
            listView_can_out.Clear();

			ColumnHeader[] titles = new ColumnHeader[8];

			titles[0]=No;
			titles[1]=Dir;
			titles[2]=Ch;
			titles[3]=Time;
			titles[4]=ID;
			titles[5]=Type;
			titles[6]=Length;
			titles[7]=Data;

			listView_can_out.Columns.AddRange(titles);
		}

		/// <summary>
		/// Writes the CAN log as text: each sub-item is followed by a tab, including the last one,
		/// and each row ends with CR LF.
		/// </summary>
		private void button_can_out_save_Click(object sender, System.EventArgs e)
		{
			Stream stream;
			int i,j,n;
			ListViewItem item1;

			saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*" ;
			saveFileDialog1.FilterIndex = 2 ;
			saveFileDialog1.RestoreDirectory = true ;
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if( ( stream = saveFileDialog1.OpenFile() ) != null ) 
                {
					for(n=0;n<listView_can_out.Items.Count;n++)
					{
						item1 = listView_can_out.Items[n];

						for(i=0;i<item1.SubItems.Count;i++)
						{
							for(j=0;j<item1.SubItems[i].Text.Length;j++)
							{
								// Each character is cast to one byte, so only its low 8 bits are
								// written, and characters above 0xFF lose their high bits.
								stream.WriteByte((byte)(item1.SubItems[i].Text[j]));
							}
							stream.WriteByte((byte)0x09);
						}
						stream.WriteByte((byte)0x0d);
						stream.WriteByte((byte)0x0a);
					}

					// The stream is closed only on this path, so an exception in the loop leaves
					// it open.
					stream.Close();   
				}
				else
				{
					MessageBox.Show("Open File Error", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
		}
		}

		/// <summary>
		/// The link button text also drives the retry count: the click sends one frame and shows
		/// "Link.", and each 500 ms tick adds a dot and sends again. The frame is therefore sent
		/// five times, at "Link." through "Link.....", and the fifth tick stops the timer about 2.5
		/// s after the click.
		/// </summary>
		private void button_can_link_Click(object sender, System.EventArgs e)
		{
			int data_len;
			Byte[] SendDataBuffer = new Byte[7];

			if(openbutton.Text == "Open")
			{
			MessageBox.Show("Please Open Port First", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
			else if(button_can_link.Text == "Link")
			{
			timer_can_link.Interval = 500;
			timer_can_link.Enabled = true;
			timer_can_link.Start();
			button_can_link.BackColor = Color.Yellow;
			button_can_link.Text = "Link.";

			SendDataBuffer[0] = (byte)0x68;
			SendDataBuffer[1] = (byte)0x02;
			SendDataBuffer[2] = (byte)0x00;
			SendDataBuffer[3] = (byte)0x41;
			SendDataBuffer[4] = (byte)0x6c;
			SendDataBuffer[5] = (byte)0x00;
			SendDataBuffer[6] = (byte)0x16;

			// The last value written to byte 5 is what goes out, so 0x17 is sent and not 0x00.
			SendDataBuffer[5] =  (byte)0x17;

			data_len = 7;

            if(serialPort1.IsOpen == true)
			{
				try
				{
					serialPort1.Write(SendDataBuffer, 0, data_len);
				}
				catch(System.Exception)
				{
				}
			}
			// The counter is raised by 7 even if the port closed meanwhile and nothing was
			// written.
			data_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + data_len;
			label_uart_tx.Text = "Tx:" + data_len;

		}

		}

		private void timer_can_link_Tick(object sender, System.EventArgs e)
		{
			int data_len;
			Byte[] SendDataBuffer = new Byte[7];

			if(button_can_link.BackColor == Color.Yellow)    
			{
				button_can_link.BackColor = System.Drawing.SystemColors.Control;        //改变颜色，产生闪烁效果 
			}    
			else    
			{
				button_can_link.BackColor = Color.Yellow;        //改变颜色，产生闪烁效果 
			}   
			// Five dots means the last of the five frames has gone, so this tick stops and resets
			// the button.
			if(button_can_link.Text == "Link.....")
			{
				button_can_link.BackColor = System.Drawing.SystemColors.Control;
				button_can_link.Text = "Link";
				timer_can_link.Stop();
                timer_can_link.Enabled = false;
			}
			else
			{
                button_can_link.Text = button_can_link.Text + ".";

				SendDataBuffer[0] = (byte)0x68;
				SendDataBuffer[1] = (byte)0x02;
				SendDataBuffer[2] = (byte)0x00;
				SendDataBuffer[3] = (byte)0x41;
				SendDataBuffer[4] = (byte)0x6c;
				SendDataBuffer[5] = (byte)0x00;
				SendDataBuffer[6] = (byte)0x16;

				SendDataBuffer[5] =  (byte)0x17;

				data_len = 7;
                if(serialPort1.IsOpen == true)
				{
					try
					{
						serialPort1.Write(SendDataBuffer, 0, data_len);
					}
                    catch(System.Exception)
                    {
                    }
				}
				data_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + data_len;
				label_uart_tx.Text = "Tx:" + data_len;
			}


		}

		/// <summary>
		/// These three handlers pass mode 0 to can_set_bps after a CAN setting changes.
		/// </summary>
		private void canbps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int check_sd_mode=0;
			can_set_bps(check_sd_mode);
		}

		private void checkBox_can_sdline_CheckedChanged(object sender, System.EventArgs e)
		{
			int check_sd_mode=0;
			can_set_bps(check_sd_mode);
		}

		private void checkBox_can_ack_CheckedChanged(object sender, System.EventArgs e)
		{
			int check_sd_mode=0;
			can_set_bps(check_sd_mode);
		}

		/// <summary>
		/// Sends a 7-byte frame whose byte 4 carries the chosen mode bits and whose byte 5 depends
		/// on byte 4, so both must be set before writing.
		/// </summary>
		private void comboBox_can_filer_mode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int data_len;
			Byte[] SendDataBuffer = new Byte[7];

			SendDataBuffer[0] = (byte)0x68;
			SendDataBuffer[1] = (byte)0x02;
			SendDataBuffer[2] = (byte)0x00;
			SendDataBuffer[3] = (byte)0x05;
			SendDataBuffer[4] = (byte)0x00;
			SendDataBuffer[5] = (byte)0x6f;
			SendDataBuffer[6] = (byte)0x16;

            //0:Operating 1:Off 2:Bypass 3:Reserved 4:FullCan 5:Reserved 6:Reserved 7:Reserved

            if (comboBox_can_filer_mode.Text == "Bypass")
                SendDataBuffer[4] |= 0x02;
            else if (comboBox_can_filer_mode.Text == "Off")
                SendDataBuffer[4] |= 0x01;
            else if (comboBox_can_filer_mode.Text == "FullCan")
                SendDataBuffer[4] |= 0x04;
            else if (comboBox_can_filer_mode.Text == "Operating")
                SendDataBuffer[4] &= 0xf8;
            else
            {
                // Any text not in the list falls back to Bypass, so byte 4 is never left at a
                // value outside the known modes.
                SendDataBuffer[4] = 0x02;
                comboBox_can_filer_mode.Text = "Bypass";
            }

			// Byte 5 is its base value plus the mode byte, wrapping at 256: Bypass gives 0x6f +
			// 0x02 = 0x71, FullCan 0x73, Off 0x70, and Operating stays 0x6f.
			SendDataBuffer[5] =  (byte)(SendDataBuffer[5] + SendDataBuffer[4]);
			data_len = 7;
            
            if(serialPort1.IsOpen == true)
			{
				try
				{
					serialPort1.Write(SendDataBuffer, 0, data_len);
				}
                catch(System.Exception)
                {
                }
			
				// Unlike the link frame, the Tx counter is only raised when the port was open.
				data_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + data_len;
				label_uart_tx.Text = "Tx:" + data_len;
			}


			// Returns focus to the CAN send button after the mode frame is written.
			button_can_send.Focus();
		}
	}
}
