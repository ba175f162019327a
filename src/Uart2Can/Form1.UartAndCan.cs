/*
 * Drives a serial port to a UART adapter from a Windows form: it opens and closes the port, sends
 * typed or hex text once or on a timer, and speaks a framed command protocol to the adapter's CAN
 * side. The open/close handler applies the combo-box settings and enables or disables the send
 * controls. Closing also stops the timed senders and resets their buttons. Button texts act as
 * shared state ("Open"/"Close", "Send"/"Timed", "Link" with growing dots, "Linked"), and other
 * handlers test these strings rather than the port. Outgoing adapter frames are built byte by byte
 * with a 68 start, a low-first length, an 8-bit sum and a 16 end. Incoming bytes pass through
 * adapter_frame_recv, whose state persists between reads, before can_recv acts on link replies and
 * CAN reports, while the Tx and Rx labels hold running counts that each sender parses and
 * rewrites.
 */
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

		/// <summary>
		/// The button text is the port state: "Open" opens with the chosen settings, and any other
		/// text closes. int.Parse on the baud and data-bits text throws on text that is not a
		/// number, before Open is reached.
		/// </summary>
		private void openbutton_Click(object sender, System.EventArgs e)
		{
		if (openbutton.Text == "Open")
		{
			serialPort1.PortName = uartseclect.Text;

			string setting = this.uartbps.Text;
			serialPort1.BaudRate = int.Parse(setting);

			setting = this.uartbits.Text;
			serialPort1.DataBits = int.Parse(setting);

			setting = this.uartcheck.Text;

			// Parity text other than Even, Odd, Mark or Space, including an empty box, falls
			// through to None.
			if (setting == "Even")       /*校验方式*/
			{
				   serialPort1.Parity = Parity.Even;
			}
			else if (setting == "Odd")
			{
				   serialPort1.Parity = Parity.Odd;  
			}
			else if (setting ==   "Mark")
			{
				   serialPort1.Parity = Parity.Mark;  
			} 
			else if (setting == "Space")
			{
				   serialPort1.Parity =  Parity.Space;
			}    
			else
			{
				   serialPort1.Parity  =  Parity.None;
			}

			setting = this.uartstop.Text;

			// Only "1.5" and "2" are matched; anything else, such as "1", gives one stop bit.
			if (setting == "1.5")
			{
				serialPort1.StopBits = StopBits.OnePointFive;
			}
			else if (setting == "2")
			{
				serialPort1.StopBits = StopBits.Two;  
			}
			else
			{
				serialPort1.StopBits = StopBits.One;  
			} 
			serialPort1.Handshake = Handshake.None;

			// A failed open shows the port name and returns with the settings still editable and
			// the send controls unchanged.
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

				// The settings are locked while the port is open, since they are applied only here
				// at open time.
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

				// DTR and RTS are set after Open from the current check boxes, so the lines match
				// the boxes from the start.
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

				// The mb read and write buttons are enabled only when comboBox_mb_if selects
				// SerialRTU or SerialAscii; other choices leave them as they are.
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
			// Close comes before the check, and the controls are reset only if the port then
			// reports itself closed.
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
				// Closing drops the CAN and LIN links back to "Link" and stops their retry timers,
				// so a later open must link again.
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

                // Each timed sender is found by its button text, stopped, and given back its idle
                // text and colour.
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

				// The LIN master and Button_FT use the opposite test: any text other than their
				// idle one means they are running.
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


				if (Button_FT.Text != "Send")
				{
					timer_fav_send.Stop();
					timer_fav_send.Enabled = false;

					Button_FT.BackColor = System.Drawing.SystemColors.Control;
					Button_FT.Text = "Send";
				}

				// This is the same interface test as at open, so the mb buttons are disabled only
				// for the serial interface types.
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
		/// Rebuilds the port list on each click and each opening of the list from the SERIALCOMM
		/// registry key, whose values hold the port names. If the key is absent the list stays empty.
		/// </summary>
		private void uartseclect_MouseClick(object sender, System.EventArgs e)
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
				// The data of each value, not its name, is the port name added to the list.
				s=(string)(key.GetValue(keyvalue));
				uartseclect.Items.Add(s);
				c++;
				// c is checked after each add, so the list holds at most 65 names.
				if(c>64)break;
			}
			key.Close();

		}

		/// <summary>
		/// The text shows which line ending the text send appends: CR alone when unchecked, CR then
		/// LF when checked.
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

		/// <summary>
		/// Hex mode sends raw bytes with no line ending, so the ending choice is disabled and the
		/// hex box is shown instead of the text box.
		/// </summary>
		private void checkBox_uart_hex_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkBox_uart_hex.Checked == true)
			{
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
		/// The button text is the state here too: "Send" validates the cycle and sends, and any
		/// other text stops the timer. An openbutton text of "Open" is taken to mean the port is
		/// closed.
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

				if(sd != "" && (int.TryParse(sd, out send_cyc) == false || send_cyc < 0))
				{
					MessageBox.Show("Illegal Value: " + sd, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// The interval is in milliseconds; a blank or zero field gives a single send, and
				// text that is not a whole number of 0 or more sends nothing. The timer starts
				// before the first write, so the data also goes out once at once and then on every
				// tick.
				if(send_cyc != 0)
				{
					timer_uart_send.Interval = send_cyc;
					timer_uart_send.Enabled = true;
					timer_uart_send.Start();

					button_uart_send.Text = "Timed";
				} 
				if(checkBox_uart_hex.Checked == true)
				{
					ret_len = 0;
                    sd = this.textBox_uart_send_hex.Text;

					// get_hex_form_str fills this 1024-byte buffer and returns the number of bytes
					// it produced, and only that many are written.
					Byte[] hex_array = new Byte[1024];      

					ret_len = get_hex_form_str(sd,hex_array);

					// From here send_cyc is reused as the byte count for the Tx label; it stays 0
					// if the port is not open.
					send_cyc = 0;

					if(serialPort1.IsOpen == true)
					{
						try
						{
							serialPort1.Write(hex_array, 0, ret_len);
						}
						catch(System.Exception)
						{
							// A failed write stops a timed send, is reported and is not counted.
							timer_uart_send.Stop();
							button_uart_send.Text = "Send";
							MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						send_cyc = ret_len;
                        // History entries are marked H for hex and S for text, and they hold the
                        // text as typed, without the line ending.
                        add_history("H: " + sd);
					}


				}
				else
				{
					sd = this.textBox_uart_send.Text;
					string line = sd + (checkBox_newline.Checked ? "\r\n" : "\r");
					send_cyc = 0;

					if(serialPort1.IsOpen == true)
					{
						try
						{
							serialPort1.Write(line);
						}
						catch(System.Exception)
						{
							timer_uart_send.Stop();
							button_uart_send.Text = "Send";
							MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
							return;
						}

						// This counts characters in the text and its line ending, and the port
						// encodes them for the wire.
						send_cyc = line.Length;

                        add_history("S: " + sd);
					}
				}

				// The label reads "Tx:" plus a count, so removing the first three characters
				// leaves the number; "Tx:120" plus a 7-byte send gives "Tx:127".
				sd = label_uart_tx.Text;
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
		/// Each tick blinks the button and re-reads the send box, so edits made during timed
		/// sending go out on the next tick.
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

			if(this.checkBox_uart_hex.Checked == true)
			{
				ret_len = 0;
				Byte[] hex_array = new Byte[1024];    
                sd = this.textBox_uart_send_hex.Text;
				int hex_len = get_hex_form_str(sd,hex_array);

				ret_len = 0;

				if(serialPort1.IsOpen == true)
				{
                    try
					{
						serialPort1.Write(hex_array, 0, hex_len);
					}
                    catch(System.Exception)
                    {
                        // Calling the click handler while its text is "Timed" takes its stop
                        // branch, which stops the timer and restores the button before the message
                        // shows.
                        button_uart_send_Click(sender, e);
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

					ret_len = hex_len;
				}


			}
			else
			{
				ret_len = 0;
                // This is the same line ending as the single send, so the count below includes the
                // CR or the CR LF.
                sd = this.textBox_uart_send.Text + (checkBox_newline.Checked ? "\r\n" : "\r");
				if(serialPort1.IsOpen == true)
				{
                    try
					{
                        serialPort1.Write(sd);
					}
                    catch(System.Exception)
                    {
                        button_uart_send_Click(sender, e);
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    ret_len = sd.Length;
				}
			}
			// Only bytes actually written are added; ret_len stays 0 when the port is closed.
			ret_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + ret_len;
			label_uart_tx.Text = "Tx:" + ret_len;
		}

		/// <summary>
		/// Clears the UART output and zeroes both counters. The senders parse these labels, so the
		/// "Tx:"/"Rx:" form must be kept.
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

		/// <summary>
		/// A double-click resets this counter alone.
		/// </summary>
		private void label_uart_tx_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			label_uart_tx.Text = "Tx:0";	
		}

		private void label_uart_rx_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			label_uart_rx.Text = "Rx:0";
		}



		/// <summary>
		/// Builds a small modal about box in code. ShowDialog returns when the box closes, and
		/// Dispose follows because a form shown modally is hidden rather than disposed on close.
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
			form1.Dispose();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// FilterIndex is 1-based, so 2 preselects "All files (*.*)"; the output box is saved
			// as plain text without its formatting.
			saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*" ;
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



		/// <summary>
		/// A click resets this counter alone.
		/// </summary>
		private void label_can_tx_Click(object sender, System.EventArgs e)
		{
			label_can_tx.Text = "Tx:0";	
		}

		private void label_can_rx_Click(object sender, System.EventArgs e)
		{
			label_can_rx.Text = "Rx:0";
		}

		/// <summary>
		/// ListView.Clear removes the columns as well as the rows, so the eight headers are added
		/// back in order. adapter_show_row depends on that order, with the ID in SubItems[4].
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
		/// Writes one line per row: each cell's characters, each cast to one byte (its low 8 bits),
		/// then a tab after every cell including the last, and CR LF at the end of the row.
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
                // A null stream is reported and nothing is written.
                if( ( stream = saveFileDialog1.OpenFile() ) != null ) 
                {
					for(n=0;n<listView_can_out.Items.Count;n++)
					{
						item1 = listView_can_out.Items[n];

						for(i=0;i<item1.SubItems.Count;i++)
						{
							for(j=0;j<item1.SubItems[i].Text.Length;j++)
							{
								stream.WriteByte((byte)(item1.SubItems[i].Text[j]));
							}
							stream.WriteByte((byte)0x09);
						}
						stream.WriteByte((byte)0x0d);
						stream.WriteByte((byte)0x0a);
					}

					stream.Close();   
				}
				else
				{
					MessageBox.Show("Open File Error", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
		}
		}

		/// <summary>
		/// Starts linking: the request is sent at once, and timer_can_link then retries every 500
		/// ms, adding a dot each time. While the text is anything but "Link" a click here does
		/// nothing; a 41 reply in can_recv, the give-up in the tick, or closing the port change it.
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

			// Byte 5 is the frame sum: 0x68 + 0x02 + 0x00 + 0x41 + 0x6C is 0x117, whose low 8 bits
			// are 0x17.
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
					// A failed write ends the linking, is reported and is not counted.
					timer_can_link.Stop();
					button_can_link.BackColor = System.Drawing.SystemColors.Control;
					button_can_link.Text = "Link";
					MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			// The 7 bytes are added to the UART Tx count.
			data_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + data_len;
			label_uart_tx.Text = "Tx:" + data_len;

		}

		}

		/// <summary>
		/// Blinks between yellow and the normal colour and retries once per tick. Starting from
		/// "Link." after the click, the ticks send at "Link..", "Link...", "Link...." and
		/// "Link.....", five requests in all.
		/// </summary>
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
			// Five dots end the retries; with the 500 ms interval this comes about 2.5 s after the
			// click.
			if(button_can_link.Text == "Link.....")
			{
				button_can_link.BackColor = System.Drawing.SystemColors.Control;
				button_can_link.Text = "Link";
				timer_can_link.Stop();
                timer_can_link.Enabled = false;
			}
			else
			{
                // The dot is added before the send, so the dots count the requests made.
                button_can_link.Text = button_can_link.Text + ".";

				SendDataBuffer[0] = (byte)0x68;
				SendDataBuffer[1] = (byte)0x02;
				SendDataBuffer[2] = (byte)0x00;
				SendDataBuffer[3] = (byte)0x41;
				SendDataBuffer[4] = (byte)0x6c;
				SendDataBuffer[5] = (byte)0x00;
				SendDataBuffer[6] = (byte)0x16;

				// Same frame and sum as in the link click.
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
                        timer_can_link.Stop();
                        button_can_link.BackColor = System.Drawing.SystemColors.Control;
                        button_can_link.Text = "Link";
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
				}
				data_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + data_len;
				label_uart_tx.Text = "Tx:" + data_len;
			}


		}

		/// <summary>
		/// These three handlers resend the CAN settings for channel 0 (can_set_bps) after one changes.
		/// </summary>
		private void canbps_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			can_set_bps(0);
		}

		private void checkBox_can_sdline_CheckedChanged(object sender, System.EventArgs e)
		{
			can_set_bps(0);
		}

		private void checkBox_can_ack_CheckedChanged(object sender, System.EventArgs e)
		{
			can_set_bps(0);
		}

		/// <summary>
		/// Sends the filter-mode command as soon as a mode is selected. Byte 4 starts at 0 and
		/// takes the mode code, and byte 5 starts as 0x6F, the sum of 68, 02, 00 and 05. Adding the
		/// mode completes the sum, so FullCan gives 0x04 and 0x73.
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
                // Unknown text sends Bypass and puts "Bypass" back in the box.
                SendDataBuffer[4] = 0x02;
                comboBox_can_filer_mode.Text = "Bypass";
            }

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
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
			
				data_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + data_len;
				label_uart_tx.Text = "Tx:" + data_len;
			}


			// Focus moves to the CAN send button once the command is sent.
			button_can_send.Focus();
		}

		/// <summary>
		/// The button text is the state, as for the UART send: "Send" sends once and, with a
		/// non-zero cycle in ms, starts timer_can_send and shows "Timed"; any other text stops it.
		/// </summary>
		private void button_can_send_Click(object sender, System.EventArgs e)
		{
			int send_cyc;
			string sd;

			if(button_can_send.Text == "Send")
			{
				send_cyc = 0;
				sd = this.textBox_can_send_cyc.Text;

				if(sd != "" && (int.TryParse(sd, out send_cyc) == false || send_cyc < 0))
				{
					MessageBox.Show("Illegal Value: " + sd, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				if(send_cyc != 0)
				{
					timer_can_send.Interval = send_cyc;
					timer_can_send.Enabled = true;
					timer_can_send.Start();

					button_can_send.Text = "Timed";
				}
				// can_send_frame writes only if the port is open; this button is enabled only
				// after a link reply and is disabled again on close.
				can_send_frame();
			}
			else
			{
				timer_can_send.Stop();
				timer_can_send.Enabled = false;

				button_can_send.BackColor = System.Drawing.SystemColors.Control;
				button_can_send.Text = "Send";
			}
		}

		/// <summary>
		/// Each tick blinks and sends again. The ID, type and data fields are read afresh each
		/// time, so with ID increment checked every tick sends the next ID.
		/// </summary>
		private void timer_can_send_Tick(object sender, System.EventArgs e)
		{
			if(button_can_send.BackColor == System.Drawing.SystemColors.Control)
			{
				button_can_send.BackColor = Color.Lime;        //改变颜色，产生闪烁效果
			}
			else
			{
				button_can_send.BackColor = System.Drawing.SystemColors.Control;
			}
			can_send_frame();
		}

		// CAN frame types by their code in the transmit frame and the report.
		static readonly string[] can_frame_types = { "STD_DAT", "EXT_DAT", "STD_RMT", "EXT_RMT" };

		/// <summary>
		/// CAN transmit frame: 68, LEN (2 bytes, low first), 01, channel 0, type, ID (4 bytes, low
		/// first), DLC, data, sum, 16. LEN counts the command byte and the payload, and the sum is
		/// the 8-bit sum of every byte before it. An unknown Frame text is sent as STD_DAT.
		/// </summary>
		private void can_send_frame()
		{
			Byte[] data = new Byte[1024];
			Byte[] SendDataBuffer = new Byte[32];
			int type, n, data_len, i;
			uint id, send_id;

			// The Frame text is looked up in can_frame_types, so its index is the type code sent;
			// no match gives -1, which falls back to 0.
			type = Array.IndexOf(can_frame_types, comboBox_can_send_frame.Text);
			if(type < 0)
			{
				type = 0;
			}
			// The ID box is read as hex, and text that is not hex makes uint.Parse throw before a
			// frame is built. For example, "FFF" as STD_DAT is masked to 7FF.
			send_id = uint.Parse(textBox_can_send_id.Text, System.Globalization.NumberStyles.HexNumber);
			// Odd types are extended frames with a 29-bit ID; the others carry 11 bits.
			if((type & 1) == 1)
			{
				id = send_id & 0x1fffffff;
			}
			else
			{
				id = send_id & 0x7ff;
			}
			// Remote frames carry no data.
			n = 0;
			if(type < 2)
			{
				// The byte count from get_hex_form_str, cut to 8, is both the DLC and the number
				// of data bytes copied.
				n = Math.Min(get_hex_form_str(textBox_can_send_data.Text, data), 8);
			}

			// Example: STD_DAT, ID "123", data 11 22 gives n = 2 and LEN = 10, so the bytes are 68
			// 0A 00 01 00 00 23 01 00 00 02 11 22, then sum 0xCC and 16, 15 bytes in all.
			SendDataBuffer[0] = (byte)0x68;
			SendDataBuffer[1] = (byte)(8 + n);
			SendDataBuffer[2] = (byte)0x00;
			SendDataBuffer[3] = (byte)0x01;
			SendDataBuffer[4] = (byte)0x00;
			SendDataBuffer[5] = (byte)type;
			SendDataBuffer[6] = (byte)(id & 0xff);
			SendDataBuffer[7] = (byte)((id >> 8) & 0xff);
			SendDataBuffer[8] = (byte)((id >> 16) & 0xff);
			SendDataBuffer[9] = (byte)((id >> 24) & 0xff);
			SendDataBuffer[10] = (byte)n;
			Array.Copy(data, 0, SendDataBuffer, 11, n);

			data_len = 11 + n;
			// The sum cell starts at 0 in the new array and byte addition wraps, so it ends as the
			// 8-bit sum of bytes 0 to data_len - 1. With at most 8 data bytes the frame is at most
			// 21 bytes, inside the 32-byte buffer.
			for(i = 0; i < data_len; i++)
			{
				SendDataBuffer[data_len] += SendDataBuffer[i];
			}
			SendDataBuffer[data_len + 1] = (byte)0x16;
			data_len = data_len + 2;

			if(serialPort1.IsOpen == true)
			{
				try
				{
					serialPort1.Write(SendDataBuffer, 0, data_len);
				}
				catch(System.Exception)
				{
					// A failed write stops a timed send, is reported and is not counted.
					timer_can_send.Stop();
					button_can_send.BackColor = System.Drawing.SystemColors.Control;
					button_can_send.Text = "Send";
					MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}

				// The UART count grows by the frame's bytes and the CAN count by one frame.
				data_len = int.Parse(label_uart_tx.Text.Remove(0,3)) + data_len;
				label_uart_tx.Text = "Tx:" + data_len;
				data_len = int.Parse(label_can_tx.Text.Remove(0,3)) + 1;
				label_can_tx.Text = "Tx:" + data_len;
			}

			if(checkBox_can_id_add.Checked == true)
			{
				// The unmasked value is incremented and shown in hex without padding: "7FF" as STD
				// becomes "800", which the next send masks to ID 000. This step also runs when the
				// port is closed, but not after a failed write.
				textBox_can_send_id.Text = (send_id + 1).ToString("X");
			}
		}

		/// <summary>
		/// Collects one adapter frame (68, LEN low, LEN high, CMD, payload, sum, 16) a byte at a
		/// time into buff. state 0 waits for the 68; rlen is the whole length, LEN + 5, once the
		/// two length bytes are in. Returns true when a frame is complete and its sum and end byte
		/// hold; a frame that fails is dropped.
		/// </summary>
		private bool adapter_frame_recv(byte b, ref ulong state, ref ulong rp, ref ulong rlen, byte[] buff)
		{
			// The sum is only used once a frame is complete.
			byte sum = 0;

			// Bytes that arrive before a 68 are skipped.
			if(state == 0)
			{
				if(b != 0x68)
				{
					return false;
				}
				state = 1;
				rp = 0;
				rlen = 0;
			}
			buff[rp++] = b;
			if(rp == 3)
			{
				// LEN is little-endian and excludes the 68, the two length bytes, the sum and the
				// 16, so LEN 2 gives rlen 7. A length that cannot fit in buff resets to state 0
				// and drops the frame.
				rlen = (ulong)(buff[1] | (buff[2] << 8)) + 5;
				if(rlen > (ulong)buff.Length)
				{
					state = 0;
					return false;
				}
			}
			// rlen is 0 until both length bytes are in, so rp < 3 keeps collecting.
			if(rp < 3 || rp < rlen)
			{
				return false;
			}
			// State returns to 0 whether the checks pass or fail, so a bad frame is dropped and
			// the next 68 starts a new one; the bytes of a dropped frame are not rescanned.
			state = 0;
			for(ulong i = 0; i < rlen - 2; i++)
			{
				sum += buff[i];
			}
			// The sum covers everything before the sum byte, and the last byte must be 16.
			return (sum == buff[rlen - 2]) && (buff[rlen - 1] == 0x16);
		}

		/// <summary>
		/// Shows one reported frame in list: cols are Dir, Ch, Time, ID, Type or E-Code, Len, Data.
		/// With once checked a row that already holds the ID is updated in place; otherwise a new
		/// row is added. Scroll keeps the row in view.
		/// </summary>
		private void adapter_show_row(ListView list, bool once, bool scroll, string[] cols)
		{
			// Matching in once mode compares the ID column, SubItems[4], because SubItems[0] holds
			// the row number and cols start at SubItems[1].
			ListViewItem item = null;
			int i;

			if(once == true)
			{
				for(i = 0; i < list.Items.Count; i++)
				{
					if(list.Items[i].SubItems[4].Text == cols[3])
					{
						item = list.Items[i];
						break;
					}
				}
			}
			if(item == null)
			{
				// New rows are numbered from 1 by the current row count.
				item = new ListViewItem((list.Items.Count + 1).ToString());
				for(i = 0; i < cols.Length; i++)
				{
					item.SubItems.Add(cols[i]);
				}
				list.Items.Add(item);
			}
			else
			{
				// Updating in place keeps the row's original number.
				for(i = 0; i < cols.Length; i++)
				{
					item.SubItems[i + 1].Text = cols[i];
				}
			}
			if(scroll == true)
			{
				item.EnsureVisible();
			}
		}

		/// <summary>
		/// Adapter frames for the CAN tab: 41 is the link reply, 81 a CAN report (ch, dir, time in
		/// ms, type, ID, DLC, data).
		/// </summary>
		private void can_recv(byte[] buffer, int n)
		{
			string[] cols;
			uint id;
			int i, j, len, type;
			bool pass;

			// Bytes are fed in one at a time, and the parse state lives in can_state, can_rp,
			// can_rlen and can_buff, so a frame split across calls still completes.
			for(i = 0; i < n; i++)
			{
				if(adapter_frame_recv(buffer[i], ref can_state, ref can_rp, ref can_rlen, can_buff) == false)
				{
					continue;
				}

				// A 41 reply counts only while a link attempt is running ("Link." with any number
				// of dots); it then unlocks the filter and send buttons.
				if(can_buff[3] == 0x41 && button_can_link.Text.StartsWith("Link."))
				{
					timer_can_link.Stop();
					timer_can_link.Enabled = false;
					button_can_link.BackColor = Color.Lime;
					button_can_link.Text = "Linked";
					button_filter_id_add.Enabled = true;
					button_filter_id_del.Enabled = true;
					button_can_send.Enabled = true;
				}
				else if(can_buff[3] == 0x81 && can_rlen >= 18)
				{
					// The CAN Rx count includes frames that the ID filter drops below.
					label_can_rx.Text = "Rx:" + (int.Parse(label_can_rx.Text.Remove(0,3)) + 1);

					// Report layout by offset: 4 ch, 5 dir, 6 to 9 time, 10 type, 11 to 14 ID, 15
					// DLC, 16 onward data, then the sum and 16; 18 bytes is a report with no data.
					type = can_buff[10];
					// BitConverter reads the ID and the time in the machine's byte order, which
					// matches the frame's low-first order on little-endian Windows.
					id = BitConverter.ToUInt32(can_buff, 11);
					// The data shown is capped by what the frame holds: DLC 8 in a 22-byte frame
					// shows 4 bytes, while the Len column still shows 8.
					len = Math.Min(can_buff[15], (int)can_rlen - 18);

					// can_filter_id[0] holds the number of IDs stored from entry 1 onward; 0 lets
					// every frame through, otherwise only a listed ID passes.
					pass = (can_filter_id[0] == 0);
					for(j = 1; j <= can_filter_id[0]; j++)
					{
						if(can_filter_id[j] == id)
						{
							pass = true;
						}
					}
					if(pass == false)
					{
						continue;
					}

					cols = new string[7];
					cols[0] = (can_buff[5] == 0) ? "Rx" : "Tx";
					cols[1] = can_buff[4].ToString();
					cols[2] = BitConverter.ToUInt32(can_buff, 6).ToString();
					// Extended IDs show 8 hex digits and standard IDs 3. Types past the name table
					// show as numbers, and the data bytes show as hex pairs separated by spaces.
					cols[3] = ((type & 1) == 1) ? id.ToString("X8") : id.ToString("X3");
					cols[4] = (type < 4) ? can_frame_types[type] : type.ToString();
					cols[5] = can_buff[15].ToString();
					cols[6] = BitConverter.ToString(can_buff, 16, len).Replace('-', ' ');
					adapter_show_row(listView_can_out, checkBox_can_once.Checked, checkBox_can_out_scroll.Checked, cols);
				}
			}
		}
	}
}
