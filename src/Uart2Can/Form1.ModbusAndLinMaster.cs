/*
 * Runs the form's Modbus master page and its LIN master controls. A Modbus request is built as a
 * PDU from the read or write boxes and the editable write list. mb_send_frame frames it for the
 * chosen interface: RTU or ASCII go out through serialPort1, and TCP goes through the socket that
 * mb_tcplink_thread keeps in mb_tcp. Replies come in through mb_recv or mb_tcp_recv, which check
 * the frame and pass it to mb_reply for display. Several form fields are shared across these
 * steps: mb_buff with its fill count mb_rlen, the quiet-tick count mb_rp, and the Tx/Rx/Err
 * counters, which are kept as label text and parsed back on each update. The LIN handlers send
 * fixed command frames over serialPort1 to link, to set per-ID lengths and to start a master task.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Uart2Can
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region Modbus

        /// <summary>
        /// Sets Read and Write for the chosen interface. The TCP modes leave both buttons off until
        /// mb_tcplink_thread has a link and turns them on. The serial modes turn them on only while
        /// openbutton reads Close, the state in which the LIN handlers no longer ask to open the
        /// port.
        /// </summary>
        private void comboBox_mb_if_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBox_mb_if.Text == "TcpServer" | comboBox_mb_if.Text == "TcpClient")
            {
                button_mb_read.Enabled = false;
                button_mb_write.Enabled = false;

            }
            else if (comboBox_mb_if.Text == "SerialRTU" | comboBox_mb_if.Text == "SerialAscii")
            {
                if (openbutton.Text == "Close")
                {
                    button_mb_read.Enabled = true;
                    button_mb_write.Enabled = true;
                }
                else
                {
                    button_mb_read.Enabled = false;
                    button_mb_write.Enabled = false;
                }
            }
            else
            {
                // Any other text is replaced by Close, and both buttons stay off.
                comboBox_mb_if.Text = "Close";
                button_mb_read.Enabled = false;
                button_mb_write.Enabled = false;
            }

            // Closing both sockets makes any blocking call on them in mb_tcplink_thread fail. The
            // thread then drops its link and reads the new interface setting on its next pass.
            if (mb_listen != null)
            {
                mb_listen.Close();
            }
            if (mb_tcp != null)
            {
                mb_tcp.Close();
            }
        }

        /// <summary>
        /// Toggles between a single read and timed reads. When the text is Read, it checks the
        /// cycle box, starts timer_mb_read if the cycle is above 0, and sends the first request at
        /// once. With any other text it stops the timer and restores the button.
        /// </summary>
        private void button_mb_read_Click(object sender, System.EventArgs e)
        {
            int readCycle;
            string strCycle=null;
            
            if (button_mb_read.Text == "Read")
            {
                strCycle = textBox_mb_send_cycle.Text;
                readCycle = 0;
                // An empty cycle box counts as 0, which means a single read with no timer; text
                // that is not a whole number of 0 or more reads nothing.
                if (strCycle != "" && (Int32.TryParse(strCycle, out readCycle) == false || readCycle < 0))
                {
                    MessageBox.Show("Illegal Value: " + strCycle, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A cycle of 500, for example, sends one request now and then one every 500 ms
                // through timer_mb_read_Tick. The button shows Timed until it is clicked again.
                if (readCycle != 0)
                {
                    timer_mb_read.Interval = readCycle;
                    timer_mb_read.Enabled = true;
                    timer_mb_read.Start();
                    button_mb_read.Text = "Timed";
                }
                mb_send_read_msg();
            }
            else
            {
                timer_mb_read.Stop();
                timer_mb_read.Enabled = false;
                button_mb_read.BackColor = System.Drawing.SystemColors.Control;
                button_mb_read.Text = "Read";
            }
        }

        /// <summary>
        /// Each tick flips the button between Lime and Control so that timed reading is visible,
        /// then sends another request. It does not wait for the previous reply.
        /// </summary>
        private void timer_mb_read_Tick(object sender, System.EventArgs e)
        {
            if (button_mb_read.BackColor == System.Drawing.SystemColors.Control)
            {
                button_mb_read.BackColor = System.Drawing.Color.Lime;
            }
            else
            {
                button_mb_read.BackColor = System.Drawing.SystemColors.Control;
            }

            mb_send_read_msg();
        }

        /// <summary>
        /// Runs when mb_reply has not stopped the timer within its interval, that is, when no reply
        /// passed its check. The timer stops itself before the modal box is shown, so the message
        /// appears once per request.
        /// </summary>
        private void timer_mb_response_Tick(object sender, System.EventArgs e)
        {
            // timeout.
            timer_mb_response.Stop();
            timer_mb_response.Enabled = false;
            MessageBox.Show("Response Tineout", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Rebuilds the write list for the function taken from the first two characters of the Func
        /// text; "16 Multi Registers" gives 16. There is one row per address, starting at the write
        /// address. Each row is a template in the current Write style, which the user edits or
        /// checks and button_mb_write_Click reads back later.
        /// </summary>
        private void comboBox_mb_write_func_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int j, length;
            int i, addr;
            string ch="";
            ListViewItem item = null;

            // Func = write.
            ch = comboBox_mb_write_func.Text.Substring(0, 2);
            int cmd = Int32.Parse(ch);

            addr = Int32.Parse(textBox_mb_write_addr.Text);
            length = Int32.Parse(textBox_mb_write_length.Text);
            // The value column header shows the function number.
            columnHeader3.Text = ch;
            
            // clean all.
            for (i = (listView_mb_write_list.Items.Count) - 1; i >= 0; i--)
            {
                listView_mb_write_list.Items[i].Remove();
            }

            switch (cmd)
            {
                // 06 writes one register, so the list has exactly one row and the length box ends
                // up locked.
                case 06:
                    textBox_mb_write_length.Enabled = true;
                    listView_mb_write_list.CheckBoxes = false;
                    textBox_mb_write_length.Enabled = false;
                    length = 1;
                    for (j = 0; j < length; j++)
                    {
                        if (comboBox_mb_write_style.Text == "HEX")
                        {
                            // Register rows always hold the 5-digit address, then " = ", then the
                            // value. Remove(0, 8) and Substring(0, 8) elsewhere rely on this
                            // 8-character prefix.
                            item = new ListViewItem(string.Format("{0:D5} = 0x0000", (addr + j)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "BIN")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 00000000 00000000", (addr + j)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "Char")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = a,b", (addr + j)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "Uint8")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 001,002", (addr + j)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "Int8")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 001,-002", (addr + j)), 0);
                        }
                        else
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 00000", (addr + j)), 0);
                        }
                        listView_mb_write_list.Items.Add(item);
                    }
                    break;
                // 15 writes coils, with one checkbox row per coil named Coil plus the 5-digit
                // address. For example, address 1 and length 3 give Coil00001 to Coil00003.
                case 15:
                    listView_mb_write_list.CheckBoxes = true;
                    textBox_mb_write_length.Enabled = true;
                    // With at most 1000 coils the request carries at most (1000 + 7) / 8 = 125
                    // coil bytes.
                    if (length > 1000)
                    {
                        textBox_mb_write_length.Text = "1000";
                        length = 1000;
                    }
                    for (i = 0; i < length; i++)
                    {
                        item = new ListViewItem("Coil" + string.Format("{0:D5}", (addr + i)), 0);
                        listView_mb_write_list.Items.Add(item);
                    }
                    break;
                // 16 and 23 send register values. 120 rows give a byte count of 240, which still
                // fits the one-byte count field of the request.
                case 16:
                case 23:
                    textBox_mb_write_length.Enabled = true;
                    listView_mb_write_list.CheckBoxes = false;
                    if (length > 120)
                    {
                        textBox_mb_write_length.Text = "120";
                        length = 120;
                    }
                    for (i = 0; i < length; i++)
                    {
                        if (comboBox_mb_write_style.Text == "HEX")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 0x0000", (addr + i)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "BIN")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 00000000 00000000", (addr + i)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "Char")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = a,b", (addr + i)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "Uint8")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 001,002", (addr + i)), 0);
                        }
                        else if (comboBox_mb_write_style.Text == "Int8")
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 001,-002", (addr + i)), 0);
                        }
                        else
                        {
                            item = new ListViewItem(string.Format("{0:D5} = 00000", (addr + i)), 0);
                        }
                        listView_mb_write_list.Items.Add(item);
                    }
                    break;
                // 22 takes four 8-bit mask rows instead of register rows. Each label with its
                // padding is 8 characters, so these rows share the 8-character prefix that the
                // other value rows have.
                case 22:
                    listView_mb_write_list.CheckBoxes = false;
                    textBox_mb_write_length.Enabled = false;
                    item = new ListViewItem("And_Hi= 00000000", 0);
                    listView_mb_write_list.Items.Add(item);
                    item = new ListViewItem("And_Lo= 00000000", 0);
                    listView_mb_write_list.Items.Add(item);
                    item = new ListViewItem("Or_Hi = 00000000", 0);
                    listView_mb_write_list.Items.Add(item);
                    item = new ListViewItem("Or_Lo = 00000000", 0);
                    listView_mb_write_list.Items.Add(item);
                    break;
                // Function 05 and any unrecognised number end up here: the box is set back to 05
                // Single Coil and one coil row is shown.
                default:
                    comboBox_mb_write_func.Text = "05 Single Coil";
                    columnHeader3.Text = "05";
                    listView_mb_write_list.CheckBoxes = true;
                    length = 1;
                    textBox_mb_write_length.Enabled = false;
                    for (i = 0; i < length; i++)
                    {
                        item = new ListViewItem("Coil" + string.Format("{0:D5}", (addr + i)), 0);
                        listView_mb_write_list.Items.Add(item);
                    }
                    break;
            }
        }

        /// <summary>
        /// Keeps the write address at 1 or more and renumbers the existing rows without touching
        /// their values. Text that does not parse, or a value of 0 or less, is replaced by 1.
        /// Changing the text raises this handler again, which then renumbers the rows from 1.
        /// </summary>
        private void textBox_mb_write_addr_TextChanged(object sender, System.EventArgs e)
        {
            int ret = 0;
            int i, length;
            string str;
            str = null;

            // check.
            try
            {
                ret = Int32.Parse(textBox_mb_write_addr.Text);
            }
            catch (System.Exception)
            {
                textBox_mb_write_addr.Text = "1";
            }

            if (ret <= 0)
            {
                textBox_mb_write_addr.Text = "1";
                return;
            }

            length = Int32.Parse(textBox_mb_write_length.Text);
            if (comboBox_mb_write_func.Text == "05 Single Coil")
            {
                listView_mb_write_list.Items[0].Text = "Coil" + string.Format("{0:D5}", ret);
            }
            else if (comboBox_mb_write_func.Text == "06 Single Register")
            {
                // Remove(0, 5) drops only the old 5-digit address and keeps " = value", so edited
                // values survive. For example, "00001 = 0x00FF" becomes "00010 = 0x00FF" for
                // address 10.
                str = string.Format("{0:D5}", ret) + listView_mb_write_list.Items[0].Text.Remove(0, 5);
                listView_mb_write_list.Items[0].Text = str;
            }
            else if (comboBox_mb_write_func.Text == "15 Multi Coils")
            {
                // Row i gets address ret + i, so the rows stay consecutive.
                for (i = 0; i < length; i++)
                {
                    listView_mb_write_list.Items[i].Text = "Coil" + string.Format("{0:D5}", (ret + i));
                }
            }
            else if (comboBox_mb_write_func.Text == "16 Multi Registers" || comboBox_mb_write_func.Text == "23 Read&Write Regs")
            {
                for (i = 0; i < length; i++)
                {
                    str = string.Format("{0:D5}", (ret + i)) + listView_mb_write_list.Items[i].Text.Remove(0, 5);
                    listView_mb_write_list.Items[i].Text = str;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list when the row count changes for 15, 16 or 23, capped at 1000 coils or
        /// 120 registers as in the function handler. Rebuilt rows start again from the template, so
        /// values already typed are lost. The other functions have a fixed number of rows and
        /// ignore this box.
        /// </summary>
        private void textBox_mb_write_length_TextChanged(object sender, System.EventArgs e)
        {
            int addr, length;
            int i;
            ListViewItem item = null;

            // An empty box becomes 1 so the parse below gets a number. Setting the text raises
            // this handler again with 1, and each run clears the list before refilling it.
            if (textBox_mb_write_length.Text == "")
            {
                textBox_mb_write_length.Text = "1";
            }

            addr = Int32.Parse(textBox_mb_write_addr.Text);
            length = Int32.Parse(textBox_mb_write_length.Text);
            if (comboBox_mb_write_func.Text == "15 Multi Coils")
            {
                if (length > 1000)
                {
                    textBox_mb_write_length.Text = "1000";
                    length = 1000;
                }
                for (i = (listView_mb_write_list.Items.Count) - 1; i >= 0; i--)
                {
                    listView_mb_write_list.Items[i].Remove();
                }
                for (i = 0; i < length; i++)
                {
                    item = new ListViewItem("Coil" + string.Format("{0:D5}", (addr + i)), 0);
                    listView_mb_write_list.Items.Add(item);
                }
            }
            else if (comboBox_mb_write_func.Text == "16 Multi Registers" || comboBox_mb_write_func.Text == "23 Read&Write Regs")
            {
                if (length > 120)
                {
                    textBox_mb_write_length.Text = "120";
                    length = 120;
                }
                for (i = (listView_mb_write_list.Items.Count) - 1; i >= 0; i--)
                {
                    listView_mb_write_list.Items[i].Remove();
                }
                for (i = 0; i < length; i++)
                {
                    if (comboBox_mb_write_style.Text == "HEX")
                    {
                        item = new ListViewItem(string.Format("{0:D5} = 0x0000", (addr + i)), 0);
                    }
                    else if (comboBox_mb_write_style.Text == "BIN")
                    {
                        item = new ListViewItem(string.Format("{0:D5} = 00000000 00000000", (addr + i)), 0);
                    }
                    else if (comboBox_mb_write_style.Text == "Char")
                    {
                        item = new ListViewItem(string.Format("{0:D5} = a,b", (addr + i)), 0);
                    }
                    else if (comboBox_mb_write_style.Text == "Uint8")
                    {
                        item = new ListViewItem(string.Format("{0:D5} = 001,002", (addr + i)), 0);
                    }
                    else if (comboBox_mb_write_style.Text == "Int8")
                    {
                        item = new ListViewItem(string.Format("{0:D5} = 001,-002", (addr + i)), 0);
                    }
                    else
                    {
                        item = new ListViewItem(string.Format("{0:D5} = 00000", (addr + i)), 0);
                    }
                    listView_mb_write_list.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Refills every register row with the new style's template at its own address. Old values
        /// are replaced, not converted, so anything typed is dropped. Coil rows and mask rows are
        /// left as they are.
        /// </summary>
        private void comboBox_mb_write_style_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int addr, length, i;
            string str = null;
            string str2 = null;

            addr = Int32.Parse(textBox_mb_write_addr.Text);
            length = Int32.Parse(textBox_mb_write_length.Text);

            if (comboBox_mb_write_func.Text == "06 Single Register")
            {
                if (comboBox_mb_write_style.Text == "HEX")
                {
                    str = string.Format("{0:D5} = 0x0000", addr);
                }
                else if (comboBox_mb_write_style.Text == "BIN")
                {
                    str = string.Format("{0:D5} = 00000000 00000000", addr);
                }
                else if (comboBox_mb_write_style.Text == "Char")
                {
                    str = string.Format("{0:D5} = a,b", addr);
                }
                else if (comboBox_mb_write_style.Text == "Uint8")
                {
                    str = string.Format("{0:D5} = 001,002", addr);
                }
                else if (comboBox_mb_write_style.Text == "Int8")
                {
                    str = string.Format("{0:D5} = 001,-002", addr);
                }
                else
                {
                    str = string.Format("{0:D5} = 00000", addr);
                }
                listView_mb_write_list.Items[0].Text = str;
            }
            else if (comboBox_mb_write_func.Text == "16 Multi Registers" || comboBox_mb_write_func.Text == "23 Read&Write Regs")
            {
                for (i = 0; i < length; i++)
                {
                    if (comboBox_mb_write_style.Text == "HEX")
                    {
                        str2 = string.Format("{0:D5} = 0x0000", addr + i);
                    }
                    else if (comboBox_mb_write_style.Text == "BIN")
                    {
                        str2 = string.Format("{0:D5} = 00000000 00000000", addr + i);
                    }
                    else if (comboBox_mb_write_style.Text == "Char")
                    {
                        str2 = string.Format("{0:D5} = a,b", addr + i);
                    }
                    else if (comboBox_mb_write_style.Text == "Uint8")
                    {
                        str2 = string.Format("{0:D5} = 001,002", addr + i);
                    }
                    else if (comboBox_mb_write_style.Text == "Int8")
                    {
                        str2 = string.Format("{0:D5} = 001,-002", addr + i);
                    }
                    else
                    {
                        str2 = string.Format("{0:D5} = 00000", addr + i);
                    }
                    listView_mb_write_list.Items[i].Text = str2;
                }
            }
        }

        /// <summary>
        /// Opens the floating edit box over the clicked row for register and mask functions. Coil
        /// rows are edited through their checkboxes, so clicks on them do nothing here.
        /// </summary>
        private void listView_mb_write_list_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if ((comboBox_mb_write_func.Text == "05 Single Coil") || (comboBox_mb_write_func.Text == "15 Multi Coils"))
            {
                return;
            }

            if (listView_mb_write_list.SelectedItems.Count==0)
            {
                return;
            }
            // input_box visable.
            textBox_mb_write_edit.Text = listView_mb_write_list.SelectedItems[0].Text.Remove(0, 8);

            // The box keeps its size but moves to the row's Y plus 12. Its X is a fixed value,
            // smaller for BIN, whose values are wider.
            System.Drawing.Rectangle rect = this.textBox_mb_write_edit.Bounds;
            System.Drawing.Rectangle rect2 = this.listView_mb_write_list.SelectedItems[0].Bounds;
            
            rect.Y = rect2.Y + 12;
            if (comboBox_mb_write_func.Text == "22 Mask Registers")
            {
                rect.X = 508;
            }
            else if (comboBox_mb_write_style.Text == "BIN")
            {
                rect.X = 466;
            }
            else
            {
                rect.X = 508;
            }
            this.textBox_mb_write_edit.Bounds = rect;
            this.textBox_mb_write_edit.Visible = true;
            this.textBox_mb_write_edit.Focus();
        }

        /// <summary>
        /// Each keystroke is written straight back to the selected row after its 8-character
        /// prefix. The row therefore holds the value that button_mb_write_Click will parse even if
        /// the box is never left.
        /// </summary>
        private void textBox_mb_write_edit_TextChanged(object sender, System.EventArgs e)
        {
            listView_mb_write_list.SelectedItems[0].Text = listView_mb_write_list.SelectedItems[0].Text.Substring(0, 8) + textBox_mb_write_edit.Text;
        }

        /// <summary>
        /// Hiding the box leaves the row alone, because its value was already written on each
        /// change.
        /// </summary>
        private void textBox_mb_write_edit_Leave(object sender, System.EventArgs e)
        {
            textBox_mb_write_edit.Visible = false;
        }

        /// <summary>
        /// Clears the log and resets the three Modbus counters. Resetting Tx also restarts TCP
        /// transaction ids at 0, since mb_send_frame takes them from this label.
        /// </summary>
        private void button_mb_clear_Click(object sender, System.EventArgs e)
        {
            richTextBox_mbout.Clear();
            label_mb_tx.Text = "Tx:0";
            label_mb_rx.Text = "Rx:0";
            label_mb_err.Text = "Err:0";
        }

        /// <summary>
        /// Saves the Modbus log as plain text to a file the user picks. A cancelled dialog writes
        /// nothing.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                richTextBox_mbout.SaveFile(saveFileDialog1.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        /// <summary>
        /// Read request (01-04): function from the first two digits of the read Func box, then
        /// the start address and length of the read boxes.
        /// </summary>
        private void mb_send_read_msg()
        {
            // The PDU holds the function, start address and quantity, each 16-bit value
            // big-endian. For example, "03" with address 100 and length 10 gives 03 00 64 00 0A.
            // Values above 65535 keep only their low 16 bits.
            byte[] pdu = new byte[5];
            int addr, length;

            addr = Int32.Parse(textBox_mb_read_addr.Text);
            length = Int32.Parse(textBox_mb_read_length.Text);
            pdu[0] = (byte)Int32.Parse(comboBox_mb_read_func.Text.Substring(0, 2));
            pdu[1] = (byte)(addr >> 8);
            pdu[2] = (byte)addr;
            pdu[3] = (byte)(length >> 8);
            pdu[4] = (byte)length;
            mb_send_frame(pdu, 5);
        }

        /// <summary>
        /// Write request from the write boxes and the rows of the write list: coils by their
        /// checkboxes, registers by the text after "= " in the Write style, 22 by its four 8-bit
        /// mask rows. 23 reads with the read boxes in the same request.
        /// </summary>
        private void button_mb_write_Click(object sender, System.EventArgs e)
        {
            // 300 bytes hold the largest request built here: for 23 with 120 registers, 1 + 2 + 2
            // + 2 + 2 + 1 + 240 = 250 bytes. The array starts zeroed, and the coil packing below
            // relies on that when it ORs bits in.
            byte[] pdu = new byte[300];
            int func, addr, length, n, i, value;
            int[] mask = new int[4];

            func = Int32.Parse(comboBox_mb_write_func.Text.Substring(0, 2));
            addr = Int32.Parse(textBox_mb_write_addr.Text);
            // The quantity sent is the row count of the list, not the text of the length box.
            length = listView_mb_write_list.Items.Count;
            pdu[0] = (byte)func;
            n = 1;
            // For 23 the read start and read quantity come first, taken from the read boxes, and
            // the write part follows. Every other function starts with the write address.
            if (func == 23)
            {
                value = Int32.Parse(textBox_mb_read_addr.Text);
                pdu[n++] = (byte)(value >> 8);
                pdu[n++] = (byte)value;
                value = Int32.Parse(textBox_mb_read_length.Text);
                pdu[n++] = (byte)(value >> 8);
                pdu[n++] = (byte)value;
            }
            pdu[n++] = (byte)(addr >> 8);
            pdu[n++] = (byte)addr;

            switch (func)
            {
                case 05:
                    // 05 sends FF 00 for a checked coil and 00 00 for an unchecked one.
                    pdu[n++] = (byte)(listView_mb_write_list.Items[0].Checked ? 0xFF : 0x00);
                    pdu[n++] = 0x00;
                    break;
                case 06:
                    value = mb_write_value(listView_mb_write_list.Items[0].Text, comboBox_mb_write_style.Text);
                    // mb_write_value has already reported a row that does not parse, so the whole
                    // request is dropped and nothing is sent.
                    if (value < 0) return;
                    pdu[n++] = (byte)(value >> 8);
                    pdu[n++] = (byte)value;
                    break;
                case 15:
                    pdu[n++] = (byte)(length >> 8);
                    pdu[n++] = (byte)length;
                    // The byte count is the coil count rounded up to whole bytes; 10 coils give 2.
                    pdu[n++] = (byte)((length + 7) / 8);
                    for (i = 0; i < length; i++)
                    {
                        // Coil i goes to bit i % 8 of byte i / 8, lowest bit first. With 10 coils,
                        // coils 0-7 fill the first byte and coils 8 and 9 set bits 0 and 1 of the
                        // second.
                        if (listView_mb_write_list.Items[i].Checked == true)
                            pdu[n + i / 8] |= (byte)(1 << (i % 8));
                    }
                    // n moves past the packed bytes only now, because the loop wrote at n + i / 8.
                    n += (length + 7) / 8;
                    break;
                case 16:
                case 23:
                    pdu[n++] = (byte)(length >> 8);
                    pdu[n++] = (byte)length;
                    // The byte count is two bytes per register, and each value is sent high byte
                    // first.
                    pdu[n++] = (byte)(length * 2);
                    for (i = 0; i < length; i++)
                    {
                        value = mb_write_value(listView_mb_write_list.Items[i].Text, comboBox_mb_write_style.Text);
                        if (value < 0) return;
                        pdu[n++] = (byte)(value >> 8);
                        pdu[n++] = (byte)value;
                    }
                    break;
                case 22:
                    // And_Hi, And_Lo, Or_Hi, Or_Lo: each row one byte in binary.
                    for (i = 0; i < 4; i++)
                    {
                        // Mask rows are read as binary whatever the Write style is, and only the
                        // low byte of each result is sent. And_Hi and And_Lo thus form the 16-bit
                        // AND mask, and Or_Hi and Or_Lo the OR mask.
                        mask[i] = mb_write_value(listView_mb_write_list.Items[i].Text, "BIN");
                        if (mask[i] < 0) return;
                    }
                    pdu[n++] = (byte)mask[0];
                    pdu[n++] = (byte)mask[1];
                    pdu[n++] = (byte)mask[2];
                    pdu[n++] = (byte)mask[3];
                    break;
            }
            // n is the PDU length, counting the function byte.
            mb_send_frame(pdu, n);
        }

        /// <summary>
        /// The 16-bit value of a write-list row, in the formats the list is filled with: HEX
        /// 0x0000, BIN 00000000 00000000, Char a,b, Uint8 001,002, Int8 001,-002, else 00000.
        /// A value that does not parse is reported and gives -1.
        /// </summary>
        private int mb_write_value(string row, string style)
        {
            // The 8-character prefix, either the address with " = " or a mask label, is removed
            // first. two is used only by the two-byte styles. For example, "00001 = 001,-002" in
            // Int8 gives 0x01 and 0xFE, so 0x01FE = 510.
            string str = row.Remove(0, 8);
            string[] two = str.Split(',');

            try
            {
                // For HEX, "0x1A2B" gives 0x1A2B, because conversion with base 16 accepts the 0x
                // prefix.
                if (style == "HEX")
                    return Convert.ToUInt16(str.Trim(), 16);
                if (style == "BIN")
                    return Convert.ToUInt16(str.Replace(" ", ""), 2);
                // For Char, the first character of each side is used: "a,b" gives 0x61 << 8 | 0x62
                // = 0x6162. A character above 0xFF keeps only its low byte.
                if (style == "Char")
                    return (byte)two[0].Trim()[0] << 8 | (byte)two[1].Trim()[0];
                if (style == "Uint8")
                    return Byte.Parse(two[0]) << 8 | Byte.Parse(two[1]);
                // Each signed byte is cast to its two's-complement byte, so -2 becomes 0xFE.
                if (style == "Int8")
                    return (byte)SByte.Parse(two[0]) << 8 | (byte)SByte.Parse(two[1]);
                // Int16 is stored as its 16-bit pattern, so -1 gives 65535. Any other style is
                // read as an unsigned decimal.
                if (style == "Int16")
                    return (ushort)Int16.Parse(str);
                return UInt16.Parse(str);
            }
            catch (Exception)
            {
                // Success always returns 0 to 65535, so -1 can mark failure, and every caller
                // stops sending on it. A row that cannot be read, a missing comma and a number out
                // of range all end up here.
                MessageBox.Show("Illegal Value: " + row, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return -1;
            }
        }

        /// <summary>
        /// Frames unit + PDU for the chosen interface (RTU: CRC16 low byte first; Ascii: ':', hex
        /// text, LRC, CR LF; TCP: MBAP header), writes it, shows it and starts the reply timeout.
        /// </summary>
        private void mb_send_frame(byte[] pdu, int n)
        {
            // 600 bytes cover the unit, the largest PDU and 2 CRC bytes. The ASCII case replaces
            // this array with its encoded text.
            byte[] frame = new byte[600];
            string text;
            int len, i;
            byte lrc;
            ushort crc;
            bool tcp = (comboBox_mb_if.Text == "TcpServer") || (comboBox_mb_if.Text == "TcpClient");

            // With auto-clear on, the log shows only the latest exchange.
            if (checkBox_mb_autoclear.Checked == true)
            {
                richTextBox_mbout.Clear();
            }

            if (tcp == true)
            {
                // The transaction id follows the Tx frame counter.
                i = Int32.Parse(label_mb_tx.Text.Remove(0, 3));
                // The MBAP header holds the transaction id, protocol id 0, and the number of bytes
                // after the length field, which is the unit plus the PDU. The transaction id is
                // the Tx count before this request, so the first request uses 0. A 5-byte read PDU
                // gives length 6 and a 12-byte frame.
                frame[0] = (byte)(i >> 8);
                frame[1] = (byte)i;
                frame[2] = 0;
                frame[3] = 0;
                frame[4] = (byte)((n + 1) >> 8);
                frame[5] = (byte)(n + 1);
                frame[6] = (byte)Int32.Parse(textBox_mb_addr.Text);
                Array.Copy(pdu, 0, frame, 7, n);
                len = n + 7;
                // The log shows the frame as hex bytes separated by spaces.
                text = BitConverter.ToString(frame, 0, len).Replace('-', ' ');
                // A failed send, or the lack of a linked socket, is passed over without a message.
                // The request is still logged, counted and timed, so a missing link shows up as a
                // response timeout.
                try
                {
                    mb_tcp.Send(frame, len, SocketFlags.None);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Serial frames start with the unit address from the address box, followed by the
                // PDU.
                frame[0] = (byte)Int32.Parse(textBox_mb_addr.Text);
                Array.Copy(pdu, 0, frame, 1, n);
                len = n + 1;
                // In ASCII the LRC is the two's complement of the byte sum. For example, 01 03 00
                // 00 00 0A sums to 0x0E, so the LRC is 0xF2 and the line is :01030000000AF2
                // followed by CR LF.
                if (comboBox_mb_if.Text == "SerialAscii")
                {
                    lrc = 0;
                    for (i = 0; i < len; i++)
                    {
                        lrc += frame[i];
                    }
                    // -lrc is computed as an int, and the cast keeps its low 8 bits.
                    frame[len++] = (byte)(-lrc);
                    text = ":" + BitConverter.ToString(frame, 0, len).Replace("-", "");
                    // From here on, frame holds the ASCII characters actually written and len
                    // holds their count.
                    frame = Encoding.ASCII.GetBytes(text + "\r\n");
                    len = frame.Length;
                }
                else
                {
                    // In RTU the CRC over the unit and PDU is appended low byte first. mb_crc16
                    // run over a whole frame in this form gives 0, which timer_mb_35ms_Tick tests
                    // on replies.
                    crc = mb_crc16(frame, len);
                    frame[len++] = (byte)crc;
                    frame[len++] = (byte)(crc >> 8);
                    text = BitConverter.ToString(frame, 0, len).Replace('-', ' ');
                }
                // With the port closed nothing is written, but the request is still logged,
                // counted and timed below.
                if (serialPort1.IsOpen == true)
                {
                    try
                    {
                        serialPort1.Write(frame, 0, len);
                    }
                    catch (Exception)
                    {
                        // A failed write stops timed reads, is reported and is not counted.
                        timer_mb_read.Stop();
                        button_mb_read.BackColor = System.Drawing.SystemColors.Control;
                        button_mb_read.Text = "Read";
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The serial byte counter adds the bytes actually written, ASCII framing
                    // included.
                    len = Int32.Parse(label_uart_tx.Text.Remove(0, 3)) + len;
                    label_uart_tx.Text = "Tx:" + len;
                }
            }

            // Every path except a failed serial write reaches this point.
            richTextBox_mbout.AppendText("\r\nSend->" + text);
            label_mb_tx.Text = "Tx:" + (Int32.Parse(label_mb_tx.Text.Remove(0, 3)) + 1);

            // Bytes left over from an earlier exchange are dropped, so the reply is collected from
            // the start of mb_buff.
            mb_rlen = 0;
            // Stop followed by Start gives this request the full timeout, even if an earlier one
            // was still running.
            timer_mb_response.Stop();
            timer_mb_response.Enabled = true;
            timer_mb_response.Start();
        }

        /// <summary>
        /// Computes the CRC-16 in its Modbus RTU form. It starts from 0xFFFF and XORs each byte
        /// into the low bits, then shifts right eight times, XORing 0xA001 whenever a 1 bit falls
        /// out. Run over a frame that already ends with its own CRC, low byte first, the result is
        /// 0.
        /// </summary>
        private ushort mb_crc16(byte[] buffer, int n)
        {
            ushort crc = 0xFFFF;
            int i, j;

            for (i = 0; i < n; i++)
            {
                crc ^= buffer[i];
                for (j = 0; j < 8; j++)
                {
                    if ((crc & 1) != 0)
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    else
                        crc = (ushort)(crc >> 1);
                }
            }
            return crc;
        }

        /// <summary>
        /// Serial bytes from uart_recv_thread while a request waits for its reply. An Ascii reply
        /// ends at CR LF; an RTU reply ends when timer_mb_35ms has seen the line quiet.
        /// </summary>
        private void mb_recv(byte[] buffer, int n)
        {
            // Bytes beyond the size of mb_buff are dropped; mb_rlen counts only what was kept.
            int i, start;
            byte[] frame;

            for (i = 0; i < n && mb_rlen < (ulong)mb_buff.Length; i++)
            {
                mb_buff[mb_rlen++] = buffer[i];
            }

            // In ASCII nothing is decoded until the buffer ends in CR LF, since a reply may arrive
            // over several calls.
            if (comboBox_mb_if.Text == "SerialAscii")
            {
                if (mb_rlen < 2 || mb_buff[mb_rlen - 2] != '\r' || mb_buff[mb_rlen - 1] != '\n')
                    return;
                // Anything before the first ':' is skipped. If there is no ':' at all, the
                // buffered bytes are discarded without a log line.
                start = Array.IndexOf(mb_buff, (byte)':', 0, (int)mb_rlen);
                if (start >= 0)
                {
                    // text is the ':' plus the hex digits, without CR LF. Each byte is two digits
                    // after the colon, so ":0103020001F9" (13 characters) gives 6 bytes.
                    string text = Encoding.ASCII.GetString(mb_buff, start, (int)mb_rlen - start - 2);
                    richTextBox_mbout.AppendText("\r\nRecv<-" + text);
                    frame = new byte[text.Length / 2];
                    try
                    {
                        for (i = 0; i < frame.Length; i++)
                        {
                            frame[i] = Convert.ToByte(text.Substring(1 + 2 * i, 2), 16);
                        }
                        // The last byte is the LRC, so n excludes it. The frame counts as valid
                        // only if it has at least a unit, a function and an LRC, an odd text
                        // length (colon plus whole byte pairs), and a byte sum of zero.
                        mb_reply(frame, 0, frame.Length - 1, frame.Length >= 3 && text.Length % 2 == 1 && mb_lrc_ok(frame));
                    }
                    catch (FormatException)
                    {
                        // Digits that are not hex count as a check error.
                        mb_reply(frame, 0, 0, false);
                    }
                }
                // Once CR LF has arrived, the buffer is emptied whether or not a frame was found.
                mb_rlen = 0;
            }
            else
            {
                // RTU has no end marker. Each arrival clears the quiet count and keeps
                // timer_mb_35ms running, so a frame ends only after a gap with no new bytes.
                mb_rp = 0;
                timer_mb_35ms.Enabled = true;
                timer_mb_35ms.Start();
            }
        }

        /// <summary>
        /// Adds all bytes, the LRC included, modulo 256; a correct ASCII frame sums to 0.
        /// </summary>
        private bool mb_lrc_ok(byte[] frame)
        {
            byte sum = 0;

            foreach (byte b in frame)
            {
                sum += b;
            }
            return sum == 0;
        }

        /// <summary>
        /// Ends an RTU reply once the line has stayed quiet for a whole tick, then checks its CRC.
        /// </summary>
        private void timer_mb_35ms_Tick(object sender, System.EventArgs e)
        {
            // mb_recv sets mb_rp to 0 on every arrival, so the first tick after data only counts.
            // The frame ends on the second tick in a row with no bytes in between.
            mb_rp++;
            if (mb_rp < 2)
                return;

            timer_mb_35ms.Stop();
            timer_mb_35ms.Enabled = false;
            // A tick with nothing buffered only stops the timer.
            if (mb_rlen == 0)
                return;

            // The n passed to mb_reply excludes the two CRC bytes. A valid RTU frame has at least
            // 4 bytes (unit, function and CRC), and its CRC over all bytes is 0.
            richTextBox_mbout.AppendText("\r\nRecv<-" + BitConverter.ToString(mb_buff, 0, (int)mb_rlen).Replace('-', ' '));
            mb_reply(mb_buff, 0, (int)mb_rlen - 2, mb_rlen >= 4 && mb_crc16(mb_buff, (int)mb_rlen) == 0);
            mb_rlen = 0;
        }

        /// <summary>
        /// A reply as unit, function, data at frame[start], n bytes; ok tells whether its CRC, LRC
        /// or MBAP header held. Read replies (01-04, 23) show one value a line in the Display
        /// style, addresses from the read boxes, plus one with Base(1).
        /// </summary>
        private void mb_reply(byte[] frame, int start, int n, bool ok)
        {
            int func, addr, count, i, value;
            string line;

            // A failed check counts as an error but leaves timer_mb_response running, so a correct
            // reply can still arrive before the timeout.
            if (ok == false)
            {
                richTextBox_mbout.AppendText("\r\nCheck Error");
                label_mb_err.Text = "Err:" + (Int32.Parse(label_mb_err.Text.Remove(0, 4)) + 1);
                return;
            }

            // Any reply that passed its check ends the wait, exception replies included.
            timer_mb_response.Stop();
            timer_mb_response.Enabled = false;

            func = frame[start + 1];
            // Exception replies set the top bit of the function, so a failed 03 comes back as
            // 0x83. The next byte is the exception code, which is shown in hex and counted as an
            // error.
            if ((func & 0x80) != 0)
            {
                richTextBox_mbout.AppendText("\r\nException " + frame[start + 2].ToString("X2"));
                label_mb_err.Text = "Err:" + (Int32.Parse(label_mb_err.Text.Remove(0, 4)) + 1);
                return;
            }
            label_mb_rx.Text = "Rx:" + (Int32.Parse(label_mb_rx.Text.Remove(0, 3)) + 1);

            // Write replies (05, 06, 15, 16, 22) are counted in Rx but not shown as values.
            if (func > 4 && func != 23)
                return;

            // Addresses come from the read boxes at display time, not from the request. Base(1)
            // adds one, so read address 0 is printed as 00001.
            addr = Int32.Parse(textBox_mb_read_addr.Text);
            if (checkBox_mb_addrbase.Checked == true)
                addr++;
            // count is the byte count field, capped at the data bytes actually present after the
            // unit, function and count bytes (n - 3).
            count = Math.Min(frame[start + 2], n - 3);
            // Functions 01 and 02 return bits packed lowest first. Printing stops at the read
            // length or at the bits available, so length 10 with 2 data bytes prints 10 lines.
            if (func <= 2)
            {
                for (i = 0; i < Int32.Parse(textBox_mb_read_length.Text) && i < count * 8; i++)
                {
                    value = (frame[start + 3 + i / 8] >> (i % 8)) & 1;
                    richTextBox_mbout.AppendText(string.Format("\r\n{0:D5} = {1}", addr + i, value));
                }
                return;
            }
            // Registers come high byte first. count / 2 values are shown, and a trailing odd byte
            // is ignored.
            for (i = 0; i < count / 2; i++)
            {
                byte hi = frame[start + 3 + 2 * i];
                byte lo = frame[start + 4 + 2 * i];
                value = hi << 8 | lo;
                // For hi 0xFE and lo 0x02: HEX gives 0xFE02, BIN gives 11111110 00000010, Uint8
                // gives 254,002, Int8 gives -002,002, Int16 gives -00510, and any other style
                // gives 65026.
                if (comboBox_mb_outstyle.Text == "HEX")
                    line = "0x" + value.ToString("X4");
                else if (comboBox_mb_outstyle.Text == "BIN")
                    line = Convert.ToString(hi, 2).PadLeft(8, '0') + " " + Convert.ToString(lo, 2).PadLeft(8, '0');
                else if (comboBox_mb_outstyle.Text == "Char")
                    line = (char)hi + "," + (char)lo;
                else if (comboBox_mb_outstyle.Text == "Uint8")
                    line = hi.ToString("D3") + "," + lo.ToString("D3");
                else if (comboBox_mb_outstyle.Text == "Int8")
                    line = ((sbyte)hi).ToString("D3") + "," + ((sbyte)lo).ToString("D3");
                else if (comboBox_mb_outstyle.Text == "Int16")
                    line = ((short)value).ToString("D5");
                else
                    line = value.ToString("D5");
                richTextBox_mbout.AppendText(string.Format("\r\n{0:D5} = ", addr + i) + line);
            }
        }

        /// <summary>
        /// Runs for the life of the form. Reads the interface setting; TcpClient connects to
        /// IP:Port, TcpServer listens on Port and takes one connection. While linked, Read and
        /// Write are enabled and every received block goes to mb_tcp_recv on the UI thread.
        /// Closing the sockets (interface change, form close) ends the link and it starts over.
        /// </summary>
        private void mb_tcplink_thread()
        {
            byte[] config = new byte[512];
            byte[] buffer = new byte[1024];
            int[] num = new int[1];
            string ip, port;
            Socket s, link;

            // Each pass reads the setting again, so an interface change takes effect once the
            // current link ends.
            while (true)
            {
                link = null;
                try
                {
                    // Invoke runs mb_getconfig on the UI thread and waits, so config is filled
                    // before it is parsed. The IP text ends in a 0 byte at offset 0, the port text
                    // ends in a 0 byte at offset 128, and the mode is at offset 256.
                    this.Invoke(new GetConfigInvoke(mb_getconfig), config);
                    ip = Encoding.ASCII.GetString(config, 0, Array.IndexOf(config, (byte)0));
                    port = Encoding.ASCII.GetString(config, 128, Array.IndexOf(config, (byte)0, 128) - 128);

                    // Mode 1 acts as a server. It listens on any local address, accepts one
                    // client, then closes the listener, so only this connection is served until
                    // the next pass.
                    if (config[256] == 1)
                    {
                        s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        // The listening socket is handed to mb_regsiter_socket on the UI thread
                        // before it blocks in Accept.
                        this.Invoke(new RegInvoke(mb_regsiter_socket), s);
                        s.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                        s.Bind(new IPEndPoint(IPAddress.Any, Int32.Parse(port)));
                        s.Listen(1);
                        link = s.Accept();
                        s.Close();
                        mb_tcp = link;
                    }
                    else if (config[256] == 2)
                    {
                        // Mode 2 acts as a client. mb_tcp is set before Connect, so the interface
                        // handler's mb_tcp.Close() reaches this socket even while it is still
                        // connecting.
                        link = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        mb_tcp = link;
                        link.Connect(IPAddress.Parse(ip), Int32.Parse(port));
                    }
                    else
                    {
                        // Any other mode, such as a serial interface, polls the setting every 100
                        // ms.
                        Thread.Sleep(100);
                        continue;
                    }

                    // The buttons are enabled on the UI thread once a link exists.
                    this.Invoke((MethodInvoke)delegate
                    {
                        button_mb_read.Enabled = true;
                        button_mb_write.Enabled = true;
                    });
                    // Receive returns 0 when the peer closes, which ends the link; an error on a
                    // closed socket ends it through the catch. Invoke waits for mb_tcp_recv to
                    // return, so the next Receive does not overwrite buffer while the UI reads it.
                    while ((num[0] = link.Receive(buffer)) > 0)
                    {
                        this.Invoke(new TheadInvoke(mb_tcp_recv), link, buffer, num);
                    }
                }
                catch (Exception)
                {
                }

                // Every way out, including a failed setup, closes the link and clears mb_tcp, so
                // later requests no longer go to this socket.
                if (link != null)
                {
                    link.Close();
                }
                mb_tcp = null;
                this.Invoke((MethodInvoke)delegate
                {
                    // Only the TCP modes turn the buttons off. A serial mode chosen in the
                    // meantime keeps the state set by the interface handler.
                    if (comboBox_mb_if.Text == "TcpServer" | comboBox_mb_if.Text == "TcpClient")
                    {
                        button_mb_read.Enabled = false;
                        button_mb_write.Enabled = false;
                    }
                });
                // Waits half a second before listening or connecting again.
                Thread.Sleep(500);
            }
        }

        /// <summary>A block received on the TCP link: MBAP header, then unit, function, data.</summary>
        private void mb_tcp_recv(Socket s, byte[] buffer, int[] num)
        {
            // The whole block from one Receive is taken as one reply; nothing is joined across
            // calls.
            int n = num[0];

            richTextBox_mbout.AppendText("\r\nRecv<-" + BitConverter.ToString(buffer, 0, n).Replace('-', ' '));
            // The block is valid only if it has at least 9 bytes (6-byte MBAP, unit, function and
            // one more), protocol id 0, and a length field equal to the bytes after it. For
            // example, 00 00 00 00 00 05 01 03 02 00 0A is 11 bytes with length 5. The transaction
            // id is not compared, and byte 6 is the unit, so start is 6.
            mb_reply(buffer, 6, n - 6, n >= 9 && buffer[2] == 0 && buffer[3] == 0 && (buffer[4] << 8 | buffer[5]) == n - 6);
        }
        #endregion

        #region Modbus_DoubleClick_Handler
        /// <summary>
        /// Resets only the Tx count; the next TCP request then uses transaction id 0.
        /// </summary>
        private void label_mb_tx_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            label_mb_tx.Text = "Tx:0";
        }

        private void label_mb_rx_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            label_mb_rx.Text = "Rx:0";
        }

        private void label_mb_err_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            label_mb_err.Text = "Err:0";
        }

        /// <summary>
        /// Moving focus to the list makes the edit box lose focus, and its Leave handler then hides
        /// it.
        /// </summary>
        private void textBox_mb_write_edit_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            listView_mb_write_list.Focus();
        }

        #endregion

        #region linkLabel_Handler
        /// <summary>
        /// Opens a fixed web address through the shell's default handler.
        /// </summary>
        private void linkLabel_web_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.vendor.example");
        }


        #endregion

        #region TabControl_Handler
        /// <summary>
        /// Double-clicking either tab strip selects the same tab index in the other, keeping the
        /// two in step.
        /// </summary>
        private void tabControl2_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            tabControl1.SelectedIndex = tabControl2.SelectedIndex;
        }

        private void tabControl1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            tabControl2.SelectedIndex = tabControl1.SelectedIndex;
        }
        #endregion

        #region LIN_EventHandler

        /// <summary>
        /// Starts a link attempt. It sends one fixed 7-byte command at once and starts
        /// timer_lin_link to resend it every 500 ms. It acts only while the button reads Link, so
        /// clicks during an attempt are ignored. openbutton reading Open stops it with a message.
        /// </summary>
        private void button_lin_link_Click(object sender, System.EventArgs e)
        {
            byte[] buf=null;
            int length;

            if (openbutton.Text == "Open")
            {
                MessageBox.Show("Please Open Port First", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (button_lin_link.Text == "Link")
            {
                timer_lin_link.Interval = 500;
                timer_lin_link.Enabled = true;
                timer_lin_link.Start();
                button_lin_link.BackColor = System.Drawing.Color.Yellow;
                button_lin_link.Text = "Link.";

                buf = new byte[7];
                
                //head
                buf[0] = 0x68; //s_start.
                buf[1] = 0x02;
                buf[2] = 0x00;

                //command
                buf[3] = 0x41;  //set link command.
                buf[4] = 108;
                buf[5] = 0;

                //end
                buf[6] = 22;

                //sum
                buf[5] = 23;

                length = 7;
                if (serialPort1.IsOpen == true)
                { 
                    try
                    {
                        serialPort1.Write(buf, 0, length);
                    }
                    catch (Exception)
                    {
                        // A failed write ends the linking, is reported and is not counted.
                        timer_lin_link.Stop();
                        button_lin_link.BackColor = System.Drawing.SystemColors.Control;
                        button_lin_link.Text = "Link";
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                length = Int32.Parse(label_uart_tx.Text.Remove(0, 3)) + length;
                label_uart_tx.Text = "Tx:" + length.ToString();
            }
        }

        /// <summary>
        /// Each tick blinks the button, adds a dot and resends the same frame. Traced from the
        /// click: Link. sends the first frame, then Link.., Link..., Link.... and Link..... send
        /// one each. The tick that finds Link..... stops without sending, so an attempt sends 5
        /// frames and ends 2.5 s after the click.
        /// </summary>
        private void timer_lin_link_Tick(object sender, System.EventArgs e)
        {
            byte[] buf = null;
            int length;
            
            if (button_lin_link.BackColor == System.Drawing.Color.Yellow)
            {
                button_lin_link.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                button_lin_link.BackColor = System.Drawing.Color.Yellow;
            }

            // text.
            if (button_lin_link.Text == "Link.....")
            {
                button_lin_link.BackColor = System.Drawing.SystemColors.Control;
                button_lin_link.Text = "Link";
                timer_lin_link.Stop();
                timer_lin_link.Enabled = false;
            }
            else
            {
                button_lin_link.Text += ".";

                buf = new byte[7];

                //head
                buf[0] = 0x68; //s_start.
                buf[1] = 0x02;
                buf[2] = 0x00;

                //command
                buf[3] = 0x41;  //set link command.
                buf[4] = 108;
                buf[5] = 0;

                //end
                buf[6] = 22;

                //sum
                buf[5] = 23;

                length = 7;
                if (serialPort1.IsOpen == true)
                {
                    try
                    {
                        serialPort1.Write(buf, 0, length);
                    }
                    catch (Exception)
                    {
                        // A failed write ends the attempt the same way the click handler does.
                        timer_lin_link.Stop();
                        button_lin_link.BackColor = System.Drawing.SystemColors.Control;
                        button_lin_link.Text = "Link";
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                length = Int32.Parse(label_uart_tx.Text.Remove(0, 3)) + length;
                label_uart_tx.Text = "Tx:" + length.ToString();

            }
        }

        private void checkBox_lin_master_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both config checkboxes resend the full LIN config for channel 0.
            lin_set_config(0);
        }

        private void checkBox_lin_version_CheckedChanged(object sender, System.EventArgs e)
        {
            lin_set_config(0);
        }

        /// <summary>
        /// Opens the ID edit box over the clicked task row. The box takes the row's bounds but
        /// keeps its own X, and starts with the row's full text, an ID and a length such as 1A,8.
        /// </summary>
        private void listView_lin_mtask_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (listView_lin_mtask.SelectedItems.Count == 0)
            {
                return;
            }
            else
            {
                // input_box visable.
                textBox_lin_id_edit.Text = listView_lin_mtask.SelectedItems[0].Text;

                System.Drawing.Rectangle rect = listView_lin_mtask.SelectedItems[0].Bounds;
                System.Drawing.Rectangle rect2 = this.textBox_lin_id_edit.Bounds;

                rect.X = rect2.X;

                this.textBox_lin_id_edit.Bounds = rect;
                this.textBox_lin_id_edit.Visible = true;
                this.textBox_lin_id_edit.Focus();
            }
        }

        private void textBox_lin_id_edit_Leave(object sender, System.EventArgs e)
        {
            textBox_lin_id_edit.Visible = false;
        }

        private void textBox_lin_id_edit_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            listView_lin_mtask.Focus();
        }

        /// <summary>
        /// Each change is copied into the selected row at once. With nothing selected, the text
        /// stays only in the box.
        /// </summary>
        private void textBox_lin_id_edit_TextChanged(object sender, System.EventArgs e)
        {
            if (listView_lin_mtask.SelectedItems.Count == 0)
            {
                return;
            }
            else
            {
                listView_lin_mtask.SelectedItems[0].Text = textBox_lin_id_edit.Text;
            }
        }

        /// <summary>
        /// Sends the length table for all 64 IDs in one 71-byte frame: 5 header and command bytes,
        /// 64 length bytes indexed by ID, a byte-sum checksum, then 0x16. When checked, the lengths
        /// come from the task rows; when unchecked, every length is 0.
        /// </summary>
        private void checkBox_lin_set_length_CheckedChanged(object sender, System.EventArgs e)
        {
            byte[] buf = null;
            string str = null;
            byte check_sum;
            int length,i,temp;
            int index;

            buf = new byte[128];

            //head
            buf[0] = 0x68; //s_start.
            buf[1] = 0x42;
            buf[2] = 0x00;

            //command
            buf[3] = 0x55;  //set length command.
            buf[4]=0;
            // Clearing all 64 entries first means that IDs without a row are sent with length 0.
            for (i = 0; i < 64; i++)
            {
                buf[i + 5] = 0x0;
            }

            if (checkBox_lin_set_length.Checked == true)
            {
                // Rows are read as a hex ID, a comma and a decimal length, so "3C,8" puts 8 at
                // buf[0x3C + 5] = buf[65]. Rows without a comma, or with nothing after it, are
                // skipped, and IDs of 64 or more are ignored. A later row for the same ID
                // overwrites an earlier one, and a length above 255 keeps only its low byte, so
                // 300 gives 44.
                for (i = 0; i < listView_lin_mtask.Items.Count; i++)
                {
                    str = listView_lin_mtask.Items[i].Text;
                    temp = str.IndexOf(',');
                    if ((str.Length > (temp + 1)) && (temp >= 0))
                    {
                        index = Int32.Parse(str.Substring(0, temp), System.Globalization.NumberStyles.HexNumber);
                        if (index < 64)
                        {
                            buf[index + 5] = (byte)Int32.Parse(str.Remove(0, (temp + 1)));
                        }
                    }
                }
            }

            //sum
            check_sum = 0x00;
            // The checksum is the sum of bytes 0 to 68 modulo 256. i is 69 after the loop, so the
            // checksum lands in byte 69 and the end byte in byte 70.
            for (i = 0; i < (64 + 5); i++)
            {
                check_sum = (byte)(check_sum + buf[i]);
            }
            
            buf[i] = check_sum;
            buf[i + 1] = 0x16;
            length = 71;
            
            // The serial Tx label counts this frame only after a successful write on an open port.
            if (serialPort1.IsOpen == true)
            {
                try
                {
                    serialPort1.Write(buf, 0, length);
                }
                catch (Exception)
                {
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                length = Int32.Parse(label_uart_tx.Text.Remove(0, 3)) + length;
                label_uart_tx.Text = "Tx:" + length.ToString();
            }
        }

        /// <summary>
        /// Start sends a task command for the first checked row and starts timer_lin_ms_head.
        /// Pressing the button again, while it shows row and ID, stops the task.
        /// </summary>
        private void button_lin_mstart_Click(object sender, System.EventArgs e)
        {
            bool flag = true;
            byte[] buf = null;
            string str = null;
            int i;
            int length;
            int temp;
            int index;

            if (button_lin_mstart.Text == "Start")
            {
                // search for the first checked mask item.
                for (i = 0; i < listView_lin_mtask.Items.Count; i++)
                {
                    if (listView_lin_mtask.Items[i].Checked == true)
                    {
                        break;
                    }
                }
                // i equal to Count means the loop found no checked row.
                if (i == listView_lin_mtask.Items.Count)
                {
                    MessageBox.Show("No ID Checked", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);  
                    return;
                }

                // Only the first checked row is used, even if several are checked.
                str = listView_lin_mtask.Items[i].Text;
                temp = str.IndexOf(',');
                // A row without a comma is taken as a bare hex ID. A row whose ID is not hex
                // starts nothing.
                if (temp >= 0)
                {
                    //index.
                    flag = Int32.TryParse(str.Substring(0, temp), System.Globalization.NumberStyles.HexNumber, null, out index);
                    
                }
                else
                {
                    flag = Int32.TryParse(str, System.Globalization.NumberStyles.HexNumber, null, out index);
                }
                if (flag == false)
                {
                    MessageBox.Show("Illegal Value: " + str, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // start.
                str = textBox_lin_mcyc.Text;
                // An empty cycle box counts as 0, as it does for the Modbus read cycle.
                length = 0;
                if (str != "" && (Int32.TryParse(str, out length) == false || length < 0))
                {
                    MessageBox.Show("Illegal Value: " + str, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A cycle above 0 runs timer_lin_ms_head at that interval and locks the config
                // controls. A cycle of 0 still starts the timer, at 200 ms, with a yellow button
                // and the controls left enabled.
                if (length != 0)
                {
                    timer_lin_ms_head.Interval = length;
                    timer_lin_ms_head.Enabled = true;
                    timer_lin_ms_head.Start();
                    button_lin_mstart.BackColor = System.Drawing.Color.Lime;
                    checkBox_lin_master.Enabled = false;
                    checkBox_lin_version.Enabled = false;
                    button_slave_upload.Enabled = false;
                    checkBox_lin_set_length.Enabled = false;
                }
                else
                {
                    timer_lin_ms_head.Interval = 200;
                    timer_lin_ms_head.Enabled = true;
                    timer_lin_ms_head.Start();
                    button_lin_mstart.BackColor = System.Drawing.Color.Yellow;
                }

                // show.
                listView_lin_mtask.Items[i].BackColor = System.Drawing.Color.Lime;
                // The button text becomes the row index and the decimal ID, so row 2 with ID 1A
                // shows 2-26. Since the text is no longer Start, the next click takes the stop
                // branch.
                button_lin_mstart.Text = i.ToString() + "-" + index.ToString();

                temp = 0;
                buf = new byte[9];

                //head
                buf[0] = 0x68; //s_start.
                buf[1] = 0x04;
                buf[2] = 0x00;

                //command
                buf[3] = 0x11;  //lin ms task command.
                buf[4] = (byte)(temp);
                buf[5] = 14; //cmd [0..63] retrieve response.

                // The ID is cast to a byte, so only its low 8 bits are sent. It also feeds the
                // checksum in byte 7, which is the ID plus 139 plus byte 4, modulo 256: ID 0x1A
                // gives 26 + 139 = 165, or 0xA5.
                buf[6] = (byte)(index); // no of lin task to execute.
                buf[7] = 0;

                //end
                buf[8] = 0x16;

                //sum
                buf[7] = (byte)(index + (14 + 125) + temp);
                
                length = 9;
                if (serialPort1.IsOpen == true)
                {
                    // The button text was changed before this write, so the recursive call in the
                    // catch runs the stop branch and undoes the start.
                    try
                    {
                        serialPort1.Write(buf, 0, length);
                    }
                    catch (Exception)
                    {
                        // A failed write stops the task again, is reported and is not counted.
                        button_lin_mstart_Click(sender, e);
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                length = Int32.Parse(label_uart_tx.Text.Remove(0, 3)) + length;
                label_uart_tx.Text = "Tx:" + length.ToString();

            }
            else //stop
            {
                // Stops the task timer, unlocks the config controls and clears the row marked by
                // Start.
                timer_lin_ms_head.Stop();
                timer_lin_ms_head.Enabled = false;
                button_lin_mstart.BackColor = System.Drawing.SystemColors.Control;
                button_lin_mstart.Text = "Start";
                checkBox_lin_master.Enabled = true;
                checkBox_lin_version.Enabled = true;
                button_slave_upload.Enabled = true;
                checkBox_lin_set_length.Enabled = true;

                // search for mask item in lime,change them to white.
                for (i = 0; i < listView_lin_mtask.Items.Count; i++)
                {
                    // Every Lime row goes back to the window colour, including the row that Start
                    // marked.
                    if (listView_lin_mtask.Items[i].BackColor == System.Drawing.Color.Lime)
                    {
                        listView_lin_mtask.Items[i].BackColor = System.Drawing.SystemColors.Window;
                    }
                }
            }
        }

        #endregion
    }
}
