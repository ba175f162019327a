/*
 * Handles a group of Form1 events: building and sending CAN ID filter add and delete frames over
 * serialPort1, starting and shutting down the form, a few serial-port settings, the send-history
 * list, and the favourites list with one-shot and timed sending. The two filter handlers read up
 * to two hex IDs from textBox_filter_id0 and textBox_filter_id1. They pack them by the mode chosen
 * in comboBox_fiter_id_mode into a frame that starts with 'h' and ends with a checksum and 0x16,
 * then write it. History and favourite entries share one text form: a three-character prefix whose
 * first character is 'H' for hex or anything else for plain text, followed by the payload. Timed
 * favourite sending keeps its state in Button_FT.Text, which is "Send" when idle and otherwise the
 * index of the item last sent; timer_fav_send_Tick reads that index to find the next checked item.
 * Each successful write adds its byte count to the number after "Tx:" in label_uart_tx.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Globalization;
using System.Net.Sockets;

namespace Uart2Can
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sends a filter frame that adds IDs. Frame layout by index: 0 is 'h', 1-2 are the length
        /// low then high, 3 is 'G', 4 is zero, 5 is the mode, 6 is the ID or pair count, and 7
        /// onward hold the IDs low byte first, followed by the checksum and 0x16. The length counts
        /// bytes 3 through the last ID byte.
        /// </summary>
        private void button_filter_id_add_Click(object sender, EventArgs e)
        {
            byte[] send = new byte[128]; 
            // id holds at most two values, with -1 marking an unused slot. id_num is both the
            // count and the next free slot, so an ID typed only in the second box lands in id[0].
            int[] id=new int [2];
            int id_num=0;
            id[0] = -1;
            id[1] = -1;
            String id_text = null;
            int len = 0; 
            int j;
            int i;
            id_text=textBox_filter_id0.Text;
            j = 0;
            if (id_text != "")
            {
                // j stops at the first character that is not 0-9, a-f or A-F. It reaches the text
                // length only when every character is a hex digit, so a typed prefix such as 0x is
                // rejected at the x.
                for (; j < id_text.Length; j++)
	                {
		                if((!((id_text[j]>='0')&&(id_text[j]<='9'))) && (!((id_text[j]>='a')&&(id_text[j]<='f')))
				                &&(!((id_text[j]>='A')&&(id_text[j]<='F'))))
			                break;
	                }
                if (j == id_text.Length)
                {
                    // Only text that passed the check is parsed; for example "1A3" becomes 0x1A3.
                    id[id_num] = int.Parse(id_text, System.Globalization.NumberStyles.HexNumber);
                    id_num++;
                }
                else
                {
                    // A bad box is skipped with a message, but the other box can still supply an
                    // ID.
                    MessageBox.Show("Illegal Character", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // j is reset because the first loop left it at the end of the first text.
            j = 0;
            id_text = textBox_filter_id1.Text;
            if (id_text != "")
            {
                for (; j < id_text.Length; j++)
	                {
		                if((!((id_text[j]>='0')&&(id_text[j]<='9'))) && (!((id_text[j]>='a')&&(id_text[j]<='f')))
				                &&(!((id_text[j]>='A')&&(id_text[j]<='F'))))
			                break;
	                }
                if (j == id_text.Length)
                {
                    id[id_num] = int.Parse(id_text, System.Globalization.NumberStyles.HexNumber);
                    id_num++;
                }
                else
                {
                    MessageBox.Show("Illegal Character", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // With no IDs nothing is sent.
            if (id_num == 0)
            {
                MessageBox.Show("Need Input ID", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Two IDs are put in ascending order, so "7FF" and "100" go out as 0x100 then 0x7FF.
            // This matches the From and To labels that the group modes show.
            if (id_num == 2)
            {
                if (id[0] > id[1])
                {
                    int tmp = id[0];
                    id[0] = id[1];
                    id[1] = tmp;
                }
            }
            len = 0;
            // Bytes 0, 3 and 4 are the same for every mode; bytes 1-2 are filled in once the
            // length is known.
            send[0] = (byte)'h';
            send[3] = (byte)'G';
            send[4] = (byte)0;
            // Mode byte values are FullCan 0, StdExplicit 1, StdGroup 2, ExtExplicit 3 and
            // ExtGroup 4, chosen by an exact text match on the mode box.
            if (comboBox_fiter_id_mode.Text == "FullCan")
            {
                send[5] = 0;
                // Standard IDs keep only the low 11 bits, so "FFF" is sent as 0x7FF.
                id[0] &= 0x7ff;
                id[1] &= 0x7ff;
                for (i = 0; i < id_num; i++)
                {
                    // Each 11-bit ID takes two bytes, low first, at 7-8 and then 9-10. With one ID
                    // 0x123, bytes 7-8 are 0x23 0x01 and len is 1*2+4 = 6.
                    send[i * 2 + 7] = (byte)(id[i] & 0xff);
                    send[i * 2 + 8] = (byte)((id[i] >> 8) & 0xff);
                }
                len = id_num * 2 + 4;
                send[6] = (byte)id_num;
            }
            else if (comboBox_fiter_id_mode.Text == "StdExplicit")
            {
                send[5] = 1;
                id[0] &= 0x7ff;
                id[1] &= 0x7ff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 2 + 7] = (byte)(id[i] & 0xff);
                    send[i * 2 + 8] = (byte)((id[i] >> 8) & 0xff);
                }
                len = id_num * 2 + 4;
                send[6] = (byte)id_num;
            }
            else if (comboBox_fiter_id_mode.Text == "StdGroup")
            {
                // The group modes put the number of pairs, id_num / 2, in byte 6, so two IDs give
                // a count of 1.
                if (id_num % 2 != 0)
                {
                    MessageBox.Show("Need 2 IDs", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                send[5] = 2;
                id[0] &= 0x7ff;
                id[1] &= 0x7ff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 2 + 7] = (byte)(id[i] & 0xff);
                    send[i * 2 + 8] = (byte)((id[i] >> 8) & 0xff);
                }
                len = id_num * 2 + 4;
                send[6] = (byte)(id_num / 2);
            }
            else if (comboBox_fiter_id_mode.Text == "ExtExplicit")
            {
                send[5] = 3;
                // Extended IDs keep the low 29 bits and take four bytes each, low first, at 7-10
                // and 11-14. For two IDs, len is 2*4+4 = 12.
                id[0] &= 0x1fffffff;
                id[1] &= 0x1fffffff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 4 + 7] = (byte)(id[i] & 0xff);
                    send[i * 4 + 8] = (byte)((id[i] >> 8) & 0xff);
                    send[i * 4 + 9] = (byte)((id[i] >> 16) & 0xff);
                    send[i * 4 + 10] = (byte)((id[i] >> 24) & 0xff);
                }
                len = id_num * 4 + 4;
                send[6] = (byte)id_num;
            }
            else if (comboBox_fiter_id_mode.Text == "ExtGroup")
            {
                if (id_num % 2 != 0)
                {
                    MessageBox.Show("Need 2 IDs", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                send[5] = 4;
                id[0] &= 0x1fffffff;
                id[1] &= 0x1fffffff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 4 + 7] = (byte)(id[i] & 0xff);
                    send[i * 4 + 8] = (byte)((id[i] >> 8) & 0xff);
                    send[i * 4 + 9] = (byte)((id[i] >> 16) & 0xff);
                    send[i * 4 + 10] = (byte)((id[i] >> 24) & 0xff);
                }
                len = id_num * 4 + 4;
                send[6] = (byte)(id_num / 2);
            }
            else
            {
                // An unknown mode resets the mode box to FullCan and sends nothing.
                comboBox_fiter_id_mode.Text = "FullCan";
                return;
            }
            // Bit 5 (0x20) of the mode byte marks an add request, so StdGroup goes out as 0x22
            // here; the delete handler leaves this bit clear.
            send[5] = (byte)(send[5] | (1 << 5));
            send[1] = (byte)(len & 0xff);
            send[2] = (byte)((len >> 8) & 0xff);
            // The checksum is the byte sum, wrapping mod 256, of indices 0 through len+2: the
            // start byte, the two length bytes and the len counted bytes. In the one-ID FullCan
            // example, it covers indices 0-8 and lands at index 9, 0x16 goes at index 10, and 11
            // bytes are written.
            byte cksum = 0;
            for (int k = 0; k < (len + 3); k++)
            {
                cksum += send[k];
            }

            send[len + 3] = cksum;
            send[len + 4] = (byte)0x16;
            len = len + 5;
            // With the port closed the frame is built but not written, and the counter stays as it
            // is.
            if (serialPort1.IsOpen == true)
            {
                try
                {
                    serialPort1.Write(send,0,len);
                }
                catch (System.Exception)
                {
                    // A write error is reported, and the Tx counter below is left as it was.
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // label_uart_tx reads "Tx:" followed by a number, and Remove(0, 3) strips the
                // prefix. After an 11-byte frame, "Tx:40" becomes "Tx:51".
                len = int.Parse(label_uart_tx.Text.Remove(0, 3))+len;
                label_uart_tx.Text = "Tx:" + len;
            }
        }

        /// <summary>
        /// Sends a filter frame that removes IDs. Input checks, ID packing, length and checksum
        /// follow the same steps as button_filter_id_add_Click; the only difference in the output
        /// is that bit 5 of byte 5 stays clear, so StdGroup goes out as 0x02.
        /// </summary>
        private void button_filter_id_del_Click(object sender, EventArgs e)
        {
            byte[] send = new byte[128];
            int[] id = new int[2];
            int id_num = 0;
            id[0] = -1;
            id[1] = -1;
            String id_text = null;
            int len = 0; 
            int j;
            int i;
            id_text = textBox_filter_id0.Text;
            j = 0;
            if (id_text != "")
            {
                for (; j < id_text.Length; j++)
                {
                    if ((!((id_text[j] >= '0') && (id_text[j] <= '9'))) && (!((id_text[j] >= 'a') && (id_text[j] <= 'f')))
                            && (!((id_text[j] >= 'A') && (id_text[j] <= 'F'))))
                        break;
                }
                if (j == id_text.Length)
                {
                    id[id_num] = int.Parse(id_text, System.Globalization.NumberStyles.HexNumber);
                    id_num++;
                }
                else
                {
                    MessageBox.Show("Illegal Character", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            j = 0;
            id_text = textBox_filter_id1.Text;
            if (id_text != "")
            {
                for (; j < id_text.Length; j++)
                {
                    if ((!((id_text[j] >= '0') && (id_text[j] <= '9'))) && (!((id_text[j] >= 'a') && (id_text[j] <= 'f')))
                            && (!((id_text[j] >= 'A') && (id_text[j] <= 'F'))))
                        break;
                }
                if (j == id_text.Length)
                {
                    id[id_num] = int.Parse(id_text, System.Globalization.NumberStyles.HexNumber);
                    id_num++;
                }
                else
                {
                    MessageBox.Show("Illegal Character", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (id_num == 0)
            {
                MessageBox.Show("Need Input ID", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (id_num == 2)
            {
                if (id[0] > id[1])
                {
                    int tmp = id[0];
                    id[0] = id[1];
                    id[1] = tmp;
                }
            }
            len = 0;
            send[0] = (byte)'h';
            send[3] = (byte)'G';
            send[4] = (byte)0;
            // This is the same mode table as the add handler, so a change to the packing should be
            // made in both handlers to keep the two requests alike.
            if (comboBox_fiter_id_mode.Text == "FullCan")
            {
                send[5] = 0;
                id[0] &= 0x7ff;
                id[1] &= 0x7ff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 2 + 7] = (byte)(id[i] & 0xff);
                    send[i * 2 + 8] = (byte)((id[i] >> 8) & 0xff);
                }
                len = id_num * 2 + 4;
                send[6] = (byte)id_num;
            }
            else if (comboBox_fiter_id_mode.Text == "StdExplicit")
            {
                send[5] = 1;
                id[0] &= 0x7ff;
                id[1] &= 0x7ff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 2 + 7] = (byte)(id[i] & 0xff);
                    send[i * 2 + 8] = (byte)((id[i] >> 8) & 0xff);
                }
                len = id_num * 2 + 4;
                send[6] = (byte)id_num;
            }
            else if (comboBox_fiter_id_mode.Text == "StdGroup")
            {
                if (id_num % 2 != 0)
                {
                    MessageBox.Show("Need 2 IDs", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                send[5] = 2;
                id[0] &= 0x7ff;
                id[1] &= 0x7ff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 2 + 7] = (byte)(id[i] & 0xff);
                    send[i * 2 + 8] = (byte)((id[i] >> 8) & 0xff);
                }
                len = id_num * 2 + 4;
                send[6] = (byte)(id_num / 2);
            }
            else if (comboBox_fiter_id_mode.Text == "ExtExplicit")
            {
                send[5] = 3;
                id[0] &= 0x1fffffff;
                id[1] &= 0x1fffffff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 4 + 7] = (byte)(id[i] & 0xff);
                    send[i * 4 + 8] = (byte)((id[i] >> 8) & 0xff);
                    send[i * 4 + 9] = (byte)((id[i] >> 16) & 0xff);
                    send[i * 4 + 10] = (byte)((id[i] >> 24) & 0xff);
                }
                len = id_num * 4 + 4;
                send[6] = (byte)id_num;
            }
            else if (comboBox_fiter_id_mode.Text == "ExtGroup")
            {
                if (id_num % 2 != 0)
                {
                    MessageBox.Show("Need 2 IDs", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                send[5] = 4;
                id[0] &= 0x1fffffff;
                id[1] &= 0x1fffffff;
                for (i = 0; i < id_num; i++)
                {
                    send[i * 4 + 7] = (byte)(id[i] & 0xff);
                    send[i * 4 + 8] = (byte)((id[i] >> 8) & 0xff);
                    send[i * 4 + 9] = (byte)((id[i] >> 16) & 0xff);
                    send[i * 4 + 10] = (byte)((id[i] >> 24) & 0xff);
                }
                len = id_num * 4 + 4;
                send[6] = (byte)(id_num / 2);
            }
            else
            {
                // An unknown mode resets the mode box to FullCan and sends nothing.
                comboBox_fiter_id_mode.Text = "FullCan";
                return;
            }
            // No flag is ORed into send[5] before the length and checksum, which is what sets a
            // delete frame apart from an add frame.
            send[1] = (byte)(len & 0xff);
            send[2] = (byte)((len >> 8) & 0xff);
            byte cksum = 0;
            for (int k = 0; k < (len+3); k++)
            {
                cksum += send[k];
            }

            send[len+3] = cksum;
            send[len + 4] = (byte)0x16;
            len = len + 5;
            // As in the add handler, a closed port means no write and no count.
            if (serialPort1.IsOpen == true)
            {
                try
                {
                    serialPort1.Write(send, 0, len);
                }
                catch (System.Exception)
                {
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                len = int.Parse(label_uart_tx.Text.Remove(0, 3)) + len;
                label_uart_tx.Text = "Tx:" + len;
            }
        }

        /// <summary>
        /// The group modes treat the two boxes as the ends of a range, so their labels become From
        /// and To; other modes label them ID1 and ID2. Focus then returns to the first ID box.
        /// </summary>
        private void comboBox_fiter_id_mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_fiter_id_mode.Text == "ExtGroup" || comboBox_fiter_id_mode.Text == "StdGroup")
            {
                label9.Text = "From";
                label10.Text = "To";
            }
            else
            {
                label9.Text = "ID1";
                label10.Text = "ID2";
            }
            textBox_filter_id0.Focus();
        }
        
        /// <summary>
        /// Settings are saved first. The listener and the connection are then closed only if they
        /// were created, and both worker threads are stopped with Thread.Abort.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            config_save();
            if (mb_listen != null)
            {
                mb_listen.Close();
            }
            if (mb_tcp != null)
            {
                mb_tcp.Close();
            }
            if (mb_tcp_thread != null)
            {
                mb_tcp_thread.Abort();
            }
            if (readThread != null)
            {
                readThread.Abort();
            }
        }

        /// <summary>
        /// Receive state for each protocol is set up before config_load restores the saved
        /// settings.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            can_recv_init();
            mb_recv_init();
            lin_recv_init();
            dl645_recv_init();
            config_load();
            // The hex checkbox handler is run once by hand so the loaded state takes effect. This
            // subscription is added only after config_load, so restoring the setting does not
            // raise the handler through it.
            checkBox_uart_hex_CheckedChanged(checkBox_uart_hex, EventArgs.Empty);
            checkBox_uart_hex.CheckedChanged += this.checkBox_uart_hex_CheckedChanged;
            this.Text = "Uart2any V1.40"+ " Rel@2014.12.14";
          
            // Both connection fields start as null before mb_tcplink_thread runs, which is what
            // the null checks in Form1_FormClosed rely on.
            mb_tcp = null;
            mb_listen = null;

            mb_tcp_thread = new Thread(new ThreadStart(mb_tcplink_thread));
            mb_tcp_thread.Start();

            // DL645-97 shows the ccode97 list and limits the DI box to four characters. Any other
            // protocol text shows the ccode07 list with eight characters.
            if (comboBox_dl645_protocol.Text == "DL645-97")
            {
                comboBox_dl645_ccode07.Visible = false;
                comboBox_dl645_ccode97.Visible = true;
                textBox_dl645_di.MaxLength = 4;
            }
            else
            {
                comboBox_dl645_ccode07.Visible = true;
                comboBox_dl645_ccode97.Visible = false;
                textBox_dl645_di.MaxLength = 8;
            }
            // The frame is generated only after the protocol-dependent controls are set.
            dl645_generate_frame();

            // The read thread starts last, after every setting above is in place.
            readThread = new Thread(read_thread_entry);
            readThread.Start();
        }

        /// <summary>
        /// Five data bits offer 1 and 1.5 stop bits, and other sizes offer 1 and 2. A current
        /// choice that is no longer offered moves to its counterpart, 2 to 1.5 or 1.5 to 2, while 1
        /// stays as it is.
        /// </summary>
        private void uartbits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (uartbits.Text == "5")
            {
                uartstop.Items.Clear();
                uartstop.Items.Add("1");
                uartstop.Items.Add("1.5");
                if (uartstop.Text == "2")
                {
                    uartstop.Text = "1.5";
                }
            }
            else
            {
                uartstop.Items.Clear();
                uartstop.Items.Add("1");
                uartstop.Items.Add("2");
                if (uartstop.Text == "1.5")
                {
                    uartstop.Text = "2";
                }
            }
        }

        
        /// <summary>
        /// In hex output the keyword action list holds Mark, atHead and atTail. In text output only
        /// Mark is offered, and the box is set to Mark so it cannot keep a removed choice.
        /// </summary>
        private void checkBox_uart_out_hex_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_uart_out_hex.Checked == true)
            {
                comboBox_keyword_action.Items.Clear();
                comboBox_keyword_action.Items.Add("Mark");
                comboBox_keyword_action.Items.Add("atHead");
                comboBox_keyword_action.Items.Add("atTail");
            }
            else
            {
                comboBox_keyword_action.Items.Clear();
                comboBox_keyword_action.Items.Add("Mark");
                comboBox_keyword_action.Text = "Mark";
            }
            
        }


        /// <summary>
        /// The DTR line follows the checkbox state directly.
        /// </summary>
        private void checkBox_dtr_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_dtr.Checked == true)
            {
                serialPort1.DtrEnable = true;
            }
            else
            {
                serialPort1.DtrEnable = false;
            }
        }

        /// <summary>
        /// The RTS line follows the checkbox state directly.
        /// </summary>
        private void checkBox_rts_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_rts.Checked == true)
            {
                serialPort1.RtsEnable = true;
            }
            else
            {
                serialPort1.RtsEnable = false;
            }
        }


        /// <summary>
        /// The caption doubles as the state. "Adva&gt;&gt;" widens the form from 594 to 780 pixels
        /// and "Adva&lt;&lt;" narrows it back; the height stays 609.
        /// </summary>
        private void button_uart_send_advance_Click(object sender, EventArgs e)
        {
            if(button_uart_send_advance.Text=="Adva>>")
            {
                this.Size = new Size(780, 609);
                button_uart_send_advance.Text="Adva<<";
            }
            else
            {
                this.Size = new Size(594, 609);
                button_uart_send_advance.Text="Adva>>";
            }
        }

        /// <summary>
        /// History entries carry the three-character prefix "H: " or "S: " given to add_history. A
        /// leading H turns hex mode on and loads the rest into the hex box; anything else turns hex
        /// mode off and loads the text box. The checkbox is set before the text in both cases.
        /// </summary>
        private void listView_his_DoubleClick(object sender, EventArgs e)
        {
            String str;
            if (listView_his.SelectedItems.Count == 0)
            {
                return;
            }
            str = this.listView_his.SelectedItems[0].Text;
            if (str[0] == 'H')
            {
                checkBox_uart_hex.Checked = true;
                textBox_uart_send_hex.Text = str.Remove(0, 3);
            }
            else
            {
                checkBox_uart_hex.Checked = false;
                textBox_uart_send.Text = str.Remove(0, 3);
            }
        }

        /// <summary>
        /// Opens the in-place editor. The selected item's text is copied into textBox_favor_edit,
        /// every row goes back to the window colour, and the selected row is darkened. The editor
        /// is then moved to that row's Y while keeping its own X, width and height.
        /// </summary>
        private void listView_favor_MouseClick(object sender, MouseEventArgs e)
        {
            Rectangle rect;
            Rectangle rect1;
            int i;
            if (listView_favor.SelectedItems.Count == 0)
            {
                return;
            }
            textBox_favor_edit.Text = listView_favor.SelectedItems[0].Text;
            for (i = 0; i < listView_favor.Items.Count; i++)
            {
                listView_favor.Items[i].BackColor = System.Drawing.SystemColors.Window;
            }
            listView_favor.SelectedItems[0].BackColor = System.Drawing.SystemColors.ControlDark;
            rect = textBox_favor_edit.Bounds;
            rect1 = listView_favor.SelectedItems[0].Bounds;
            rect.Y = rect1.Y;
            textBox_favor_edit.Bounds = rect;
            textBox_favor_edit.Visible = true;
            textBox_favor_edit.Focus();
        }

        /// <summary>
        /// Each change is copied straight back into the selected item, so edits take effect without
        /// a confirm step; with nothing selected the change is not stored anywhere.
        /// </summary>
        private void textBox_favor_edit_TextChanged(object sender, EventArgs e)
        {
            if (listView_favor.SelectedItems.Count == 0)
            {
                return;
            }
            listView_favor.SelectedItems[0].Text = textBox_favor_edit.Text;
        }

        /// <summary>
        /// Leaving the editor only hides it, since the item already holds the text.
        /// </summary>
        private void textBox_favor_edit_Leave(object sender, EventArgs e)
        {
            textBox_favor_edit.Visible = false;
        }

        /// <summary>
        /// Sends one favourite entry, which needs at least the three-character prefix; the prefix
        /// is removed before sending. An 'H' entry is turned into bytes by get_hex_form_str into a
        /// 1024-byte buffer, and its return value is the count written. Any other entry is written
        /// as a string and counted by its length. A sent entry goes into the history with an "H: "
        /// or "S: " prefix, so double-clicking it there restores it.
        /// </summary>
        private void uart_send_favor(String str)
        {
            int len;
            int l;
            byte[] hex_array = null;
            if (str.Length < 3)
            {
                return;
            }
            // openbutton shows "Open" while the port is closed, so that caption means nothing can
            // be sent yet.
            if (openbutton.Text == "Open")
            {
                MessageBox.Show("Please Open Port First", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (str[0] == 'H')
            {
                l = 0;
                str = str.Remove(0, 3);
                hex_array = new byte[1024];
                l = get_hex_form_str(str, hex_array);
                len = 0;
                if (serialPort1.IsOpen == true)
                {
                    try
                    {
                        serialPort1.Write(hex_array, 0, l);
                    }
                    catch (System.Exception)
                    {
                        // A failed write is reported, and neither counted nor kept in the history.
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    len = l;
                    add_history("H: " + str);
                }
            }
            else
            {
                len = 0;
                str = str.Remove(0, 3);
                if (serialPort1.IsOpen == true)
                {
                    try
                    {
                        serialPort1.Write(str);
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    len = str.Length;
                    add_history("S: " + str);
                }
            }
            // With the port closed, len is still 0, so the counter is rewritten unchanged.
            str = label_uart_tx.Text;
            // add at the latest send
            len = int.Parse(str.Remove(0, 3)) + len;
            label_uart_tx.Text = "Tx:" + len;
        }

        /// <summary>
        /// Each of these buttons sends the favourite at its own fixed index, 0 through 24, so the
        /// list needs an item at that index.
        /// </summary>
        private void button_fsend0_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[0].Text);
        }

        private void button_fsend1_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[1].Text);
        }

        private void button_fsend2_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[2].Text);
        }

        private void button_fsend3_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[3].Text);
        }

        private void button_fsend4_Click_1(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[4].Text);
        }

        private void button_fsend5_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[5].Text);
        }

        private void button_fsend6_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[6].Text);
        }

        private void button_fsend7_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[7].Text);
        }

        private void button_fsend8_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[8].Text);
        }

        private void button_fsend9_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[9].Text);
        }

        private void button_fsend10_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[10].Text);
        }

        private void button_fsend11_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[11].Text);
        }

        private void button_fsend12_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[12].Text);
        }

        private void button_fsend13_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[13].Text);
        }

        private void button_fsend14_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[14].Text);
        }

        private void button_fsend15_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[15].Text);
        }

        private void button_fsend16_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[16].Text);
        }

        private void button_fsend17_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[17].Text);
        }

        private void button_fsend18_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[18].Text);
        }

        private void button_fsend19_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[19].Text);
        }

        private void button_fsend20_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[20].Text);
        }

        private void button_fsend21_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[21].Text);
        }

        private void button_fsend22_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[22].Text);
        }

        private void button_fsend23_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[23].Text);
        }

        private void button_fsend24_Click(object sender, EventArgs e)
        {
            uart_send_favor(listView_favor.Items[24].Text);
        }
        
        /// <summary>
        /// Starts or stops timed sending. When the caption is "Send", it checks the port, finds the
        /// first checked favourite, starts timer_fav_send and sends that item at once. Any other
        /// caption stops the timer and restores the idle look.
        /// </summary>
        private void Button_FT_Click(object sender, EventArgs e)
        {
            String str;
            int len;
            int i;
            int l;
            byte[] hex_array = null;
            
            if (Button_FT.Text == "Send")
            {
                if (openbutton.Text == "Open")
                {
                    MessageBox.Show("Please Open Port First", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // i ends at the first checked item, or at Count when none is checked.
                for (i = 0; i < listView_favor.Items.Count; i++)
                {
                    if (listView_favor.Items[i].Checked == true)
                        break;
                }
                if (i == listView_favor.Items.Count)
                {
                    MessageBox.Show("No Items Checked", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                str = textBox_ft_cyc.Text;
                len = 0;
                if (str != "")
                {
                    // A non-number or an empty box becomes 0, and a cycle of 0 or less is rejected
                    // below.
                    int.TryParse(str, out len);
                }
                // The cycle is in milliseconds, so 500 fires the tick every 500 ms. The timer is
                // started before the first item is sent.
                if (len > 0)
                {
                    timer_fav_send.Interval = len;
                    timer_fav_send.Enabled = true;
                    timer_fav_send.Start();
                    Button_FT.Text = "Timed";
                }
                else
                {
                    MessageBox.Show("Timed Cycle Must > 0", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The item being sent is lit green, and the tick resets it to the window colour
                // before moving on.
                listView_favor.Items[i].BackColor = System.Drawing.Color.Lime;
                // The "Timed" caption is replaced by the item index, for example "0". The index
                // marks the running state and tells the tick where to continue.
                Button_FT.Text = i.ToString();
                str = listView_favor.Items[i].Text;
                // A checked item shorter than the prefix is not sent, but the timer keeps running
                // from its index.
                if (str.Length < 3)
                {
                    return;
                }
                if (str[0] == 'H')
                {
                    l = 0;
                    str = str.Remove(0, 3);
                    hex_array = new byte[1024];
                    l = get_hex_form_str(str, hex_array);
                    len = 0;
                    if (serialPort1.IsOpen == true)
                    {
                        try
                        {
                            serialPort1.Write(hex_array, 0, l);
                        }
                        catch (System.Exception)
                        {
                            // The caption is now a number rather than "Send", so this call takes
                            // the stop branch and halts the timer before the message is shown.
                            Button_FT_Click(sender, e);
                            MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        len = l;
                        add_history("H: " + str);
                    }

                }
                else
                {
                    str = str.Remove(0, 3);
                    len = 0;
                    if (serialPort1.IsOpen == true)
                    {
                        try
                        {
                            serialPort1.Write(str);
                        }
                        catch (System.Exception)
                        {
                            Button_FT_Click(sender, e);
                            MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        len = str.Length;
                        add_history("S: " + str);
                    }
                }
                str = label_uart_tx.Text;
                // add at the latest send
                len = int.Parse(str.Remove(0, 3)) + len;
                label_uart_tx.Text = "Tx:" + len;
            }
            else
            {
                // The timer halts, the blink colour is cleared and the caption returns to "Send",
                // so the next click starts timed sending again.
                timer_fav_send.Stop();
                timer_fav_send.Enabled = false;
                Button_FT.BackColor = System.Drawing.SystemColors.Control;
                Button_FT.Text = "Send";
            }
        }

        /// <summary>
        /// Runs once per cycle while timed sending is on. It sends the next checked favourite after
        /// the one whose index Button_FT.Text holds.
        /// </summary>
        private void timer_fav_send_Tick(object sender, EventArgs e)
        {
            String str;
            int len;
            uint l;
            int j;
            byte[] hex_array = null;
           
            // Swapping the button colour on each tick makes it blink while sending runs.
            if (Button_FT.BackColor == System.Drawing.SystemColors.Control)
                Button_FT.BackColor = System.Drawing.Color.Lime;
            else
                Button_FT.BackColor = System.Drawing.SystemColors.Control;

            // The caption is the index of the item last sent. That item is unlit, and the search
            // starts one past it, wrapping to 0 after the last item.
            l = uint.Parse(Button_FT.Text);
            listView_favor.Items[(int)l].BackColor = System.Drawing.SystemColors.Window;
            l = (l + 1) % ((uint)listView_favor.Items.Count);
            // The loop tries at most Count positions, starting at l and wrapping. With 5 items,
            // caption "4" and items 1 and 3 checked, l is 0; index 0 fails and index 1 matches at
            // j = 1. With only item 2 checked and caption "2", l is 3 and the search wraps to
            // index 2 at j = 4, so a single checked item is sent on every tick.
            for (j = 0; j < listView_favor.Items.Count; j++)
            {
                if (listView_favor.Items[((int)l + j) % listView_favor.Items.Count].Checked == true)
                    break;
            }
            // If every item was unchecked while running, the timer is stopped the same way as in
            // the stop branch of Button_FT_Click.
            if (j == listView_favor.Items.Count)
            {
                MessageBox.Show("No Items Checked", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                timer_fav_send.Stop();
                timer_fav_send.Enabled = false;
                Button_FT.BackColor = System.Drawing.SystemColors.Control;
                Button_FT.Text = "Send";
                return;
            }
            // From here on, j is the actual list index rather than the offset from l.
            j = (((int)l + j) % listView_favor.Items.Count);
            str = listView_favor.Items[j].Text;
            // A short entry is skipped, but the caption moves to it, so the next tick goes on
            // from there.
            if (str.Length < 3)
            {
                Button_FT.Text = j.ToString();
                return;
            }
            listView_favor.Items[j].BackColor = System.Drawing.Color.Lime;
            Button_FT.Text = j.ToString();
            if (str[0] == 'H')
            {
                l = 0;
                str = str.Remove(0, 3);
                hex_array = new byte[1024];
                l = (uint)get_hex_form_str(str, hex_array);
                len = 0;
                if (serialPort1.IsOpen == true)
                {
                    try
                    {
                        serialPort1.Write(hex_array, 0, (int)l);
                    }
                    catch (System.Exception)
                    {
                        // As in Button_FT_Click, the numeric caption makes this call stop the
                        // timer.
                        Button_FT_Click(sender, e);
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    len = (int)l;
                    add_history("H: " + str);
                }

            }
            else
            {
                str = str.Remove(0, 3);
                len = 0;
                if (serialPort1.IsOpen == true)
                {
                    try
                    {
                        serialPort1.Write(str);
                    }
                    catch (System.Exception)
                    {
                        Button_FT_Click(sender, e);
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    len = str.Length;
                    add_history("S: " + str);
                }
            }
            str = label_uart_tx.Text;
            // add at the latest send
            len = int.Parse(str.Remove(0, 3)) + len;
            label_uart_tx.Text = "Tx:" + len;
        }      
    }
}
