/*
 * Drives the LIN, DL645 and CAN filter parts of the form over serialPort1. A LIN timer sends one
 * header request per tick for the next checked ID, a button uploads the checked slave responses in
 * one frame, and lin_recv lists adapter reports with counters and an ID filter. For DL645, each
 * input change rebuilds the request text through dl645_generate_frame. Sending writes that text,
 * resets dl_state and starts the response timer, which dl645_show_frame stops when a reply with a
 * good CS arrives. Counters exist only as label text such as "Tx:12", which is parsed, increased
 * and rewritten in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.IO;


namespace Uart2Can
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each tick either stops the schedule or sends one header request for the next checked
        /// entry of listView_lin_mtask after the one sent last, going round the list. The start
        /// button's text carries the position between ticks as "index-ID", and its colour carries
        /// both the stop request and the blink.
        /// </summary>
        private void timer_lin_ms_head_Tick(object sender, EventArgs e)
        {
            bool check = true; 
            int i,j,k;
            string tempstr=null;
            int data_length;


            //view display
            for (i = 0; i < listView_lin_mtask.Items.Count; i++)
            {
                if (listView_lin_mtask.Items[i].BackColor == Color.Lime)
                {
                    listView_lin_mtask.Items[i].BackColor = SystemColors.Window;
                }
            }
            // A yellow start button is a stop request: the timer is stopped, the button is reset
            // and nothing is sent on this tick.
            if (button_lin_mstart.BackColor == Color.Yellow)
            {
                timer_lin_ms_head.Stop();
                timer_lin_ms_head.Enabled = false;
                button_lin_mstart.BackColor = SystemColors.Control;
                button_lin_mstart.Text = "Start";
                return;
            }

            // Alternates the button between Control and Lime on each sending tick, so it blinks
            // while the schedule runs.
            if (button_lin_mstart.BackColor == SystemColors.Control)
                button_lin_mstart.BackColor = Color.Lime;
            else button_lin_mstart.BackColor = SystemColors.Control;

            // The text must begin with a list index and '-'; for example "3-60" gives index 3.
            // Text without a '-', or with a non-numeric index, makes the parse throw.
            tempstr = button_lin_mstart.Text;
            int temp = tempstr.IndexOf('-');
            int tempi = int.Parse(tempstr.Substring(0, temp));
            listView_lin_mtask.Items[tempi].BackColor = SystemColors.Window;
            // The search starts after the last sent entry and wraps. For example, with 4 entries
            // and index 3 it starts at 0 and tries 0, 1, 2 and 3.
            tempi = (tempi+1) % listView_lin_mtask.Items.Count;

            for (j = 0; j < listView_lin_mtask.Items.Count; j++)
            {
                if (listView_lin_mtask.Items[(tempi + j) % listView_lin_mtask.Items.Count].Checked == check) break;
            }

            // With no checked entry the timer stops and the button colour resets, but the button
            // text keeps the last index.
            if (j == listView_lin_mtask.Items.Count)
            {
                MessageBox.Show("No ID Checked", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                timer_lin_ms_head.Stop();
                timer_lin_ms_head.Enabled = false;
                button_lin_mstart.BackColor = SystemColors.Control;
                return;
            }
            // j becomes the list index of the chosen entry, which is then marked Lime and scrolled
            // into view.
            j = (tempi + j) % listView_lin_mtask.Items.Count;
            listView_lin_mtask.Items[j].BackColor = Color.Lime;
            listView_lin_mtask.Items[j].EnsureVisible();
            tempstr = listView_lin_mtask.Items[j].Text;
            // An entry may read "id,more". Only the hex part before the first comma becomes the
            // ID. A comma at position 0 makes the whole text parse and fail; an ID that is not
            // hex stops the schedule through the start button's stop path.
            temp = tempstr.IndexOf(',');
            bool parsed;
            if (temp > 0)
                parsed = int.TryParse(tempstr.Substring(0, temp), NumberStyles.HexNumber, null, out k);
            else parsed = int.TryParse(tempstr, NumberStyles.HexNumber, null, out k);
            if (parsed == false)
            {
                button_lin_mstart_Click(sender, e);
                MessageBox.Show("Illegal Value: " + tempstr, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Stores the index and the ID in decimal; for example, entry 2 with text "3C" gives
            // "2-60". The next tick reads only the part before the '-'.
            button_lin_mstart.Text =j.ToString() + "-" + k.ToString();
            int checksum = 0;

            // The request is 9 bytes: 68, length 4 low byte first, 11, a zero byte, 0E, the ID, a
            // sum byte and 16. The length counts the bytes from 11 through the ID, which is total
            // size minus five, the same rule button_slave_upload_Click uses.
            byte[] frame = new byte[9];
            frame[0] = 104;//0x68;
            frame[1] = 4;
            frame[2] = 0;
            frame[3] = 0x11; frame[4] = (byte)checksum; frame[5] = 0x0e;
            frame[6] =(byte)k;
            // The sum byte is the low 8 bits of bytes 0 to 6. Since 68+04+00+11+00+0E is 8B, ID 3C
            // gives 8B+3C = C7.
            frame[8] = 0x16; frame[7] =(byte)(k +0x8b+checksum);
           
            data_length = 9;
            // A failed write stops the schedule through the start button's stop path, is reported
            // and is not counted.
            if (serialPort1.IsOpen == check)
            {
                try
                {
                    this.serialPort1.Write(frame, 0, data_length); 
                }
                catch (Exception)
                {
                    button_lin_mstart_Click(sender, e);
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            // The 9 bytes are added to the UART Tx count even when the port is closed, because
            // this addition sits outside the IsOpen check.
            data_length = int.Parse(label_uart_tx.Text.Remove(0, 3)) + data_length;
            label_uart_tx.Text = "Tx:" + data_length.ToString();
        }
        /// <summary>
        /// Packs every checked entry of listView_lin_slave_dat into one frame and writes it: 68, a
        /// 16-bit length low byte first, 52, frame number 0, the entry count, the entries, a sum
        /// byte and 16. Each entry text is hex, and entries whose first byte is above 63 are left
        /// out.
        /// </summary>
        private void button_slave_upload_Click(object sender, EventArgs e)
        {
            bool check=true; 
            byte[] Txframe = null;
            int p, len; 
            int buf_len;
            byte[] buffer_byte = null;
            byte ch;
            string s1 =null;

            Txframe = new byte[1024];
            buffer_byte = new byte[1024];
            //frame head
            int frame_num=0;
            // Bytes 1, 2 and 5 stay zero here and are filled after the loop, once the entries and
            // their count are known.
            Txframe[0] = 0x68;
            Txframe[1] = 0; Txframe[2] = 0;
            Txframe[3] = 0x52;
            Txframe[4] = (byte)frame_num;
            Txframe[5] = 0;
            //frame control
            p = 0;
            len = 6;
            for (int i = 0; i < listView_lin_slave_dat.Items.Count; i++)
            {
                if (listView_lin_slave_dat.Items[i].Checked == check)
                {
                    s1 = listView_lin_slave_dat.Items[i].Text;
                    //直接使用返回的buffer 长度
                    buf_len = get_hex_form_str(s1, buffer_byte);
                    //超长或者出错退出
                    if (buffer_byte[0] > 63 || buf_len == 0) continue; 
                    //数据copy
                    Array.Copy(buffer_byte, 0, Txframe, len + 1, buf_len);
                    // Each entry is stored as its first byte, then the count of remaining bytes,
                    // then those bytes. The copy lands one slot late and the first byte is then
                    // moved down. For example, "3C 01 02" at offset 6 gives 3C 02 01 02 and moves
                    // the offset to 10.
                    Txframe[len] =(byte)(Txframe[len+1]); Txframe[len + 1] = (byte)(buf_len - 1);
                    p++;
                    //loca move to next buffer
                    len += (buf_len + 1);
                }
            }

            // From here p no longer counts entries; it holds the number of bytes before the sum
            // byte.
            Txframe[5] = (byte)p;
            // The length field counts the bytes from offset 3 up to the sum byte. For example, one
            // 3-byte entry ends at 10, which gives 7, stored as 07 00.
            p = len; len = len - 3;//lengh
            Txframe[1] = (byte)(len);
            Txframe[2] = (byte)(len >> 8);
            ch = 0;

            // The sum byte is the low 8 bits of every byte from the leading 68 through the last
            // entry; 16 is appended after it.
            for (int i1 = 0; i1 < p; i1++)
            {
                ch = (byte)(ch + Txframe[i1]);
            }
            //得到校验和
            Txframe[p] = ch; p++;
            Txframe[p] = 0x16; p++;
            if (serialPort1.IsOpen == check)
            {
                try
                {
                    this.serialPort1.Write(Txframe, 0, p);
                }
                catch (Exception)
                {
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Here the UART Tx count grows only when the port is open and the write succeeded.
                p = int.Parse(label_uart_tx.Text.Remove(0, 3)) + p;
                label_uart_tx.Text = "Tx:" + p.ToString();
            }
        }
        /// <summary>
        /// Opens an in-place editor over the selected row: the text box takes the row's text, is
        /// placed over it and gets the focus.
        /// </summary>
        private void listView_lin_slave_dat_MouseClick(object sender, MouseEventArgs e)
        {
            if (listView_lin_slave_dat.SelectedItems.Count == 0) return;
            textBox_lin_resdat_edit.Text=listView_lin_slave_dat.SelectedItems[0].Text; 
            //重置坐标
            Rectangle r1 = listView_lin_slave_dat.SelectedItems[0].Bounds;
            Rectangle r2 = textBox_lin_resdat_edit.Bounds;
            // Keeps the text box's own X and takes the row's Y, width and height.
            r1.X = r2.X;
            textBox_lin_resdat_edit.Bounds = r1;
            textBox_lin_resdat_edit.Visible = true;
            textBox_lin_resdat_edit.Focus();
        }
        private void textBox_lin_resdat_edit_Leave(object sender, EventArgs e)
        {
            textBox_lin_resdat_edit.Visible = false;
        }
        /// <summary>
        /// Each change is written straight back to the selected row, so there is no confirm step.
        /// With no selection the edit is not stored anywhere.
        /// </summary>
        private void textBox_lin_resdat_edit_TextChanged(object sender, EventArgs e)
        {
            if (listView_lin_slave_dat.SelectedItems.Count == 0) return;
            listView_lin_slave_dat.SelectedItems[0].Text = textBox_lin_resdat_edit.Text; 

        }
        /// <summary>
        /// Moving the focus to the list raises the text box's Leave event, which hides the editor.
        /// </summary>
        private void textBox_lin_resdat_edit_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            listView_lin_slave_dat.Focus(); 
        }
        /// <summary>
        /// ListView.Clear removes the columns as well as the items, so the eight column headers are
        /// added back; the LIN Rx and Err counters also reset.
        /// </summary>
        private void button_lin_out_clear_Click(object sender, EventArgs e)
        {
            ColumnHeader[] colH = null;

            label_lin_rx.Text = "Rx:" + "0"; label_lin_err.Text = "Err:" + "0";
            listView_lin_out.Focus();
            listView_lin_out.Clear();
            colH = new ColumnHeader[]{ columnHeader4,
                                        columnHeader5,
                                        columnHeader6,
                                        columnHeader7,
                                        columnHeader8,
                                        columnHeader9,
                                        columnHeader10,
                                        columnHeader11};
            this.listView_lin_out.Columns.AddRange(colH);
        }
        /// <summary>
        /// Writes each row of listView_lin_out as text: every sub-item is followed by a tab,
        /// including the last one, and each row ends with CRLF. FilterIndex 2 preselects the
        /// all-files filter.
        /// </summary>
        private void button_lin_out_save_Click(object sender, EventArgs e)
        {
            System.IO.Stream myStream = null ;

            saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                myStream = saveFileDialog1.OpenFile(); 
                if (myStream != null)
                { 
                    for (int i = 0; i < listView_lin_out.Items.Count; i++)
                    {
                        ListViewItem lvi = listView_lin_out.Items[i];
                        for (int y = 0; y < lvi.SubItems.Count; y++)
                        {
                            for (int x = 0; x < lvi.SubItems[y].Text.Length; x++)
                            { myStream.WriteByte((byte)lvi.SubItems[y].Text[x]); }
                            myStream.WriteByte(0x09);
                        }
                        myStream.WriteByte(0x0d); myStream.WriteByte(0x0a); 
                    }
                    myStream.Close();
                }
                else
                {
                    MessageBox.Show("Open File Error", "Info", MessageBoxButtons.OK,
                        MessageBoxIcon.Information); 
                }
             }

        }
        private void label_lin_rx_Click(object sender, EventArgs e)
        {
            label_lin_rx.Text = "Rx:" + "0"; 
        }
        private void label_lin_err_Click(object sender, EventArgs e)
        {
            label_lin_err.Text = "Err:" + "0"; 
        }
 
        /// <summary>
        /// Checking the box parses the hex IDs in textBox_lin_filter_id into lin_filter_id and
        /// locks the text box. lin_recv reads the count from index 65, where 0 turns filtering off.
        /// </summary>
        private void checkBox_lin_filter_CheckedChanged(object sender, EventArgs e)
        {
            bool check = true;

            if (checkBox_lin_filter.Checked == check)
            {
                int ii = get_hex_form_str(textBox_lin_filter_id.Text, lin_filter_id);
                // The count is capped at 64 before it is stored at index 65.
                if (ii > 64) ii = 64; 
                lin_filter_id[65] = (byte)ii;
                textBox_lin_filter_id.Enabled = false;
            }
            else
            {
                lin_filter_id[65] = 0;
                textBox_lin_filter_id.Enabled = true;  
            }
        }

        /// <summary>
        /// Adapter frames for the LIN tab: 41 is the link reply, 91 a LIN report (ch, dir, time in
        /// ms, ID, E-Code, length, data). E-Code 0 is a good frame, anything else an error.
        /// </summary>
        private void lin_recv(byte[] buffer, int n)
        {
            bool check = true;
            string[] cols;
            int i, j, len;
            bool pass;

            for (i = 0; i < n; i++)
            {
                // adapter_frame_recv takes one byte at a time, and lin_buff, with its length in
                // lin_rlen, is handled only when it returns true.
                if (adapter_frame_recv(buffer[i], ref lin_state, ref lin_rp, ref lin_rlen, lin_buff) == false) continue;

                // The link reply is acted on only while the link button text starts with "Link.";
                // it stops the link timer and enables the LIN controls. Later 41 frames do
                // nothing.
                if (lin_buff[3] == 0x41 && button_lin_link.Text.StartsWith("Link."))
                {
                    timer_lin_link.Stop();
                    timer_lin_link.Enabled = false;
                    button_lin_link.BackColor = Color.Lime;
                    button_lin_link.Text = "Linked";
                    checkBox_lin_master.Enabled = check;
                    checkBox_lin_version.Enabled = check;
                    button_lin_mstart.Enabled = check;
                    button_slave_upload.Enabled = check;
                    checkBox_lin_set_length.Enabled = check;
                }
                else if (lin_buff[3] == 0x91 && lin_rlen >= 15)
                {
                    // Rx and Err are counted before the filter, so reports that the filter drops
                    // still count.
                    if (lin_buff[11] == 0)
                        label_lin_rx.Text = "Rx:" + (int.Parse(label_lin_rx.Text.Remove(0, 3)) + 1);
                    else
                        label_lin_err.Text = "Err:" + (int.Parse(label_lin_err.Text.Remove(0, 4)) + 1);

                    // With a non-zero count, a report passes only when its ID at offset 10 matches
                    // one of the first count entries of lin_filter_id.
                    pass = (lin_filter_id[65] == 0);
                    for (j = 0; j < lin_filter_id[65]; j++)
                    {
                        if (lin_filter_id[j] == lin_buff[10]) pass = true;
                    }
                    if (pass == false) continue;

                    // The shown length is the smaller of the length field and the bytes held
                    // beyond 15. For example, length 8 with lin_rlen 20 shows 5 bytes.
                    len = Math.Min(lin_buff[12], (int)lin_rlen - 15);
                    cols = new string[7];
                    // A direction byte of 0 shows as Rx; any other value shows as Tx.
                    cols[0] = (lin_buff[5] == 0) ? "Rx" : "Tx";
                    cols[1] = lin_buff[4].ToString();
                    // The time is the four bytes from offset 6, read by BitConverter in the
                    // machine's byte order.
                    cols[2] = BitConverter.ToUInt32(lin_buff, 6).ToString();
                    cols[3] = lin_buff[10].ToString("X2");
                    cols[4] = lin_buff[11].ToString("X2");
                    cols[5] = lin_buff[12].ToString();
                    cols[6] = BitConverter.ToString(lin_buff, 13, len).Replace('-', ' ');
                    adapter_show_row(listView_lin_out, checkBox_lin_once.Checked, checkBox_lin_out_scroll.Checked, cols);
                }
            }
        }
    }
    public partial class Form1
    {
        /// <summary>
        /// For control codes that carry a known field, sets the data label and puts a sample value
        /// in the data box; other codes only reset the label. The code is the first two characters
        /// of the selected text read as hex, so that text must start with two hex digits.
        /// </summary>
        private void dl645_updata_data_name()
        {
            if (comboBox_dl645_protocol.Text == "DL645-97")
            {
                int ccode = int.Parse(comboBox_dl645_ccode97.Text.Substring(0, 2), NumberStyles.HexNumber);
                switch (ccode)
                {
                    case 0x08:
                        // Returning when the label already shows this field keeps any value the
                        // user typed, instead of overwriting it with the sample.
                        if (label_dl645_data_name.Text == "时钟设定") return;
                        label_dl645_data_name.Text = "时钟设定";
                        textBox_dl645_data.Text = "13 02 28 23 59 59";
                        break;
                    case 0x0a:
                        if (label_dl645_data_name.Text == "表地址") return;
                        label_dl645_data_name.Text = "表地址";
                        textBox_dl645_data.Text = "00 00 00 00 00 01";
                        break;
                    case 0x0f:
                        if (label_dl645_data_name.Text == "密码设定") return;
                        label_dl645_data_name.Text = "密码设定";
                        textBox_dl645_data.Text =  "00 11 22 33";
                        break;
                    case 0x0c:
                        if (label_dl645_data_name.Text == "特征字") return;
                        label_dl645_data_name.Text = "特征字";
                        textBox_dl645_data.Text = "10";
                        break;
                    // Other codes rename the label but leave the data box as it was.
                    default:
                        label_dl645_data_name.Text = "数  据";
                        break;
                }
            }
            else
            {
                int ccode = int.Parse(comboBox_dl645_ccode07.Text.Substring(0, 2), NumberStyles.HexNumber);
                switch (ccode)
                {
                    case 0x08:
                        if (label_dl645_data_name.Text == "时钟设定") return;
                        label_dl645_data_name.Text = "时钟设定";
                        textBox_dl645_data.Text = "13 02 28 23 59 59";
                        break;
                    case 0x11:
                        // Code 11 has several entries, which are told apart by their full text;
                        // only the two load-record entries set a sample.
                        if (comboBox_dl645_ccode07.Text == "11-读负荷记录")
                        {
                            if (label_dl645_data_name.Text == "块  数") return;
                            label_dl645_data_name.Text = "块  数";
                            textBox_dl645_data.Text = "00";
                            break;
                        }
                        if (comboBox_dl645_ccode07.Text == "11-读负荷记录+")
                        {
                            if (label_dl645_data_name.Text == "块数,时") return;
                            label_dl645_data_name.Text = "块数,时";
                            textBox_dl645_data.Text = "01,13 01 20 12 00";
                        }
                        else label_dl645_data_name.Text = "数  据";
                        break;
                    case 0x15:
                        if (label_dl645_data_name.Text == "表地址") return;
                        label_dl645_data_name.Text = "表地址";
                        textBox_dl645_data.Text = "00 00 00 00 00 01";
                        break;
                    case 0x18:
                        if (label_dl645_data_name.Text == "密码设定") return;
                        label_dl645_data_name.Text = "密码设定";
                        textBox_dl645_data.Text = "00 11 22 33";
                        break;
                    case 0x17:
                        if (label_dl645_data_name.Text == "特征字") return;
                        label_dl645_data_name.Text = "特征字";
                        textBox_dl645_data.Text = "10";
                        break;
                    default:
                        label_dl645_data_name.Text = "数  据";
                        break;
                }
            }
        }
        /// <summary>
        /// Shows the control code list of the chosen protocol and sets a sample DI that fits it: 4
        /// hex digits give the 2 DI bytes of -97, and 8 give the 4 DI bytes of -07.
        /// </summary>
        private void comboBox_dl645_protocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_dl645_protocol.Text == "DL645-97")
            {
                comboBox_dl645_ccode07.Visible = false;
                comboBox_dl645_ccode97.Visible = true;
                textBox_dl645_di.Text = "9010";
                textBox_dl645_di.MaxLength = 4;
            }
            else
            {
                comboBox_dl645_ccode07.Visible = true;
                comboBox_dl645_ccode97.Visible = false;
                textBox_dl645_di.Text = "00010000";
                textBox_dl645_di.MaxLength = 8; 
            }
            // The label and sample are updated first, so the frame built next uses the new control
            // code and data.
            dl645_updata_data_name();
            dl645_generate_frame();
        }
       
        /// <summary>
        /// This handler and the ones below rebuild the frame text, so textBox_dl645_frame follows
        /// each input change that parses.
        /// </summary>
        private void comboBox_dl645_precode_SelectedIndexChanged(object sender, EventArgs e)
        {
            dl645_generate_frame();
        }
        /// <summary>
        /// Broadcast replaces the address with 99 x 6 in dl645_generate_frame, so the address box
        /// is locked while it is on.
        /// </summary>
        private void checkBox_dl645_broadcast_CheckedChanged(object sender, EventArgs e)
        {
            bool check = true;
            if (checkBox_dl645_broadcast.Checked == check)
            {
                textBox_dl645_addr.Enabled = false;
            }
            else
            {
                textBox_dl645_addr.Enabled = true;
            }
            dl645_generate_frame();
        }
        private void textBox_dl645_addr_TextChanged(object sender, EventArgs e)
        {
            dl645_generate_frame();
        }
        private void comboBox_dl645_ccode07_SelectedIndexChanged(object sender, EventArgs e)
        {
            dl645_updata_data_name();
            dl645_generate_frame();
        }
        private void textBox_dl645_di_TextChanged(object sender, EventArgs e)
        {
            dl645_generate_frame();
        }
        private void textBox_dl645_pw_TextChanged(object sender, EventArgs e)
        {
            dl645_generate_frame();
        }
        private void textBox_dl645_data_TextChanged(object sender, EventArgs e)
        {
            dl645_generate_frame();
        }
        private void comboBox_dl645_ccode97_SelectedIndexChanged(object sender, EventArgs e)
        {
            dl645_updata_data_name();
            dl645_generate_frame();
        }
        /// <summary>
        /// While the button reads "Send", a click sends once and, for a non-zero period, starts
        /// timer_dl645_send and shows "Timed". With any other text, the click stops the timed send.
        /// </summary>
        private void button_dl645_send_Click(object sender, EventArgs e)
        {
            bool check = true;
            int tx;
            string tempstr = null;
            int mlen;
            byte[] buffer = null;
            if (button_dl645_send.Text == "Send")
            {
                tempstr = textBox_dl645_sendcyc.Text; 
                tx = 0; 
                // An empty period means a single send. Text that is not a whole number of 0 or
                // more sends nothing.
                if (tempstr != "" && (int.TryParse(tempstr, out tx) == false || tx < 0))
                {
                    MessageBox.Show("Illegal Value: " + tempstr, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A non-zero period starts the repeat timer, but this click still sends the first
                // frame at once.
                if (tx != 0)
                {
                    timer_dl645_send.Interval = tx;
                    timer_dl645_send.Enabled = true;
                    timer_dl645_send.Start();
                    button_dl645_send.Text = "Timed";
                }
                if (checkBox_dl645_autoclear.Checked == check)
                {
                    richTextBox_dl645_out.Clear();
                }


                mlen = 0;
                buffer = new byte[1024];
                // The frame box text is parsed as hex into a 1024-byte buffer, and the returned
                // count is the number of bytes written.
                mlen = get_hex_form_str(textBox_dl645_frame.Text, buffer);
                tx = 0;
                // The frame text is parsed as hex and written as is. Only bytes actually written
                // are added to the UART Tx count, but the DL645 Tx count grows by 1 even with the
                // port closed.
                if (serialPort1.IsOpen == check)
                {
                    try
                    {
                        this.serialPort1.Write(buffer, 0, mlen);
                    }
                    catch (Exception)
                    {
                        // A failed write stops a timed send, is reported, and is neither logged,
                        // counted nor waited on.
                        timer_dl645_send.Stop();
                        button_dl645_send.Text = "Send";
                        MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    tx = mlen;
                }
                richTextBox_dl645_out.AppendText("\r\n" + "Dl645 Send->" + textBox_dl645_frame.Text);
                if (checkBox_dl645_scroll.Checked == check)
                {
                    richTextBox_dl645_out.ScrollToCaret();
                }
                tempstr = label_uart_tx.Text;
                tx = int.Parse(tempstr.Remove(0, 3)) + tx;
                label_uart_tx.Text = "Tx:" + tx.ToString();
                tx = int.Parse(label_dl645_tx.Text.Remove(0, 3)) + 1;
                label_dl645_tx.Text = "Tx:" + tx.ToString();

                // Resetting dl_state makes dl645_recv look for a fresh 68. The response timer then
                // shows the timeout message unless dl645_show_frame stops it first.
                dl_state = 0;
                timer_dl645_response.Enabled = true;
                timer_dl645_response.Start();
            }
            else
            {
                timer_dl645_send.Stop();
                timer_dl645_send.Enabled = false;
                button_dl645_send.BackColor = SystemColors.Control;
                button_dl645_send.Text = "Send"; 
            }
        }
        /// <summary>
        /// Resends the current frame text on each tick, so edits made during a timed send take
        /// effect at the next tick; it also blinks the button.
        /// </summary>
        private void timer_dl645_send_Tick(object sender, EventArgs e)
        {
            bool check = true;
            int tx;
            byte[] buffer = null;
            string tempstr = null;
            if (button_dl645_send.BackColor == SystemColors.Control) button_dl645_send.BackColor = Color.Lime;
            else button_dl645_send.BackColor = SystemColors.Control;

            if (checkBox_dl645_autoclear.Checked == check)
            {
                richTextBox_dl645_out.Clear();
            }

            int mlen = 0;
            
            buffer = new byte[1024];
            mlen = get_hex_form_str(textBox_dl645_frame.Text, buffer);

            tx = 0;
            if (serialPort1.IsOpen == check)
            {
                try
                {
                    this.serialPort1.Write(buffer, 0, mlen);
                }
                catch (Exception)
                {
                    // The button reads "Timed" here, so calling its click handler takes the stop
                    // branch.
                    button_dl645_send_Click(sender, e);
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                tx = mlen;
            }
            richTextBox_dl645_out.AppendText("\r\n" + "Dl645 Send->" + textBox_dl645_frame.Text);
            if (checkBox_dl645_scroll.Checked == check)
            {
                richTextBox_dl645_out.ScrollToCaret();
            }
            tempstr = label_uart_tx.Text;
            tx = int.Parse(tempstr.Remove(0, 3)) + tx;
            label_uart_tx.Text = "Tx:" + tx.ToString();
            tx = int.Parse(label_dl645_tx.Text.Remove(0, 3)) + 1;
            label_dl645_tx.Text = "Tx:" + tx.ToString();
            // Broadcast time setting, code 08 under either protocol, starts no response wait and
            // leaves dl_state as it is.
            if ((comboBox_dl645_protocol.Text == "DL645-97") && (comboBox_dl645_ccode97.Text == "08-广播校时")) { }
            else if ((comboBox_dl645_protocol.Text == "DL645-07") && (comboBox_dl645_ccode07.Text == "08-广播校时"))
            { }
            else
            {
                dl_state = 0;
                timer_dl645_response.Enabled = true;
                timer_dl645_response.Start();
            }
        }
        /// <summary>
        /// The response timer acts once: its first tick stops it before showing the timeout, so
        /// each started wait gives at most one message.
        /// </summary>
        private void timer_dl645_response_Tick(object sender, EventArgs e)
        {
            timer_dl645_response.Stop();
            timer_dl645_response.Enabled = false;
            MessageBox.Show("Response Tineout", "DL645_Info", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

        }
        /// <summary>
        /// Saves the DL645 log as plain text to the chosen file.
        /// </summary>
        private void button_dl645_save_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "txt files (*.txt)|*.txt";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.RestoreDirectory = true;
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                richTextBox_dl645_out.SaveFile(saveFileDialog1.FileName, RichTextBoxStreamType.PlainText);
            }
        }
        private void label_dl645_tx_Click(object sender, EventArgs e)
        {
            label_dl645_tx.Text = "Tx:0"; 
        }
        private void label_dl645_rx_Click(object sender, EventArgs e)
        {
            label_dl645_rx.Text = "Rx:0"; 
        }
        private void label_dl645_err_Click(object sender, EventArgs e)
        {
            label_dl645_err.Text = "Err:0"; 
        }
        private void button_dl645_clear_Click(object sender, EventArgs e)
        {
            richTextBox_dl645_out.Clear();
            label_dl645_tx.Text = "Tx:0";
            label_dl645_rx.Text = "Rx:0";
            label_dl645_err.Text = "Err:0";
        }

        /// <summary>
        /// Builds the request into textBox_dl645_frame: precode x FE, 68, address (12 BCD digits or
        /// the wildcard A, low byte first; 99 x 6 with Broadcast), 68, control code, length,
        /// data + 33h, CS, 16.
        /// The data is what the code carries: D the DI (2 bytes for -97, 4 for -07), P the
        /// password, X the data box; each low byte first. A field that does not parse leaves the
        /// frame box as it was.
        /// </summary>
        private void dl645_generate_frame()
        {
            bool v97 = (comboBox_dl645_protocol.Text == "DL645-97");
            byte[] frame = new byte[1024];
            string ccode, addr, carry;
            int code, n, i, head, lpos;
            uint di;
            byte cs;

            try
            {
                ccode = v97 ? comboBox_dl645_ccode97.Text : comboBox_dl645_ccode07.Text;
                code = int.Parse(ccode.Substring(0, 2), NumberStyles.HexNumber);
                // Short addresses get leading zeros; for example, "1" becomes 000000000001. An
                // address longer than 12 characters builds nothing.
                addr = textBox_dl645_addr.Text.PadLeft(12, '0');
                if (checkBox_dl645_broadcast.Checked == true)
                    addr = "999999999999";
                if (addr.Length != 12)
                    return;
                // Parsing with NumberStyles.None, with A read as 0, makes any character other than
                // a digit or A throw; the parsed value itself is not kept.
                ulong.Parse(addr.Replace('A', '0'), NumberStyles.None);
                // The DI is read as plain hex without 0x; for example, 00010000 gives 0x00010000.
                // More than 8 digits overflows and throws.
                di = uint.Parse(textBox_dl645_di.Text, NumberStyles.AllowHexSpecifier);

                // For -07, the entry "11-读数据" is matched by its full text before the code ranges
                // are checked. Other code 11 entries, such as the load record reads, fall into the
                // 11 to 12 range and carry DX.
                if (v97)
                    carry = code <= 3 ? "D" : code == 0x04 ? "DPX" : code == 0x0f ? "PX" : code == 0x10 ? "P" : "X";
                else if (ccode == "11-读数据")
                    carry = "D";
                else
                    carry = code == 0x13 ? "" : code <= 0x12 && code >= 0x11 ? "DX" : code == 0x14 || code == 0x18 ? "DPX" : code >= 0x19 ? "PX" : "X";

                // The precode count comes from the combo text. The FE bytes stay outside the CS,
                // which starts at head.
                n = 0;
                for (i = 0; i < int.Parse(comboBox_dl645_precode.Text); i++)
                    frame[n++] = 0xFE;
                head = n;
                frame[n++] = 0x68;
                // Address bytes go low byte first: "000000000001" gives 01 00 00 00 00 00. Digits
                // written as A pass because each pair is read as hex.
                for (i = 0; i < 6; i++)
                    frame[n++] = Convert.ToByte(addr.Substring(10 - 2 * i, 2), 16);
                frame[n++] = 0x68;
                frame[n++] = (byte)code;
                // The length slot is reserved here and filled once all the data is placed.
                lpos = n++;
                if (carry.Contains("D"))
                {
                    for (i = 0; i < (v97 ? 2 : 4); i++)
                        frame[n++] = (byte)(di >> (8 * i));
                }
                if (carry.Contains("P"))
                    n = dl645_put_bytes(textBox_dl645_pw.Text, frame, n);
                if (carry.Contains("X"))
                    n = dl645_put_bytes(textBox_dl645_data.Text, frame, n);
                // For example, a -07 read with DI 00010000 puts 00 00 01 00 into the frame, so the
                // length is 4.
                frame[lpos] = (byte)(n - lpos - 1);
                // Only the data bytes get 33h added, not the length byte, and values wrap past FF.
                // In the example the data becomes 33 33 34 33.
                for (i = lpos + 1; i < n; i++)
                    frame[i] += 0x33;
                // CS is the low 8 bits of the sum from the first 68 to the last data byte. For
                // example, 68 01 00 00 00 00 00 68 11 04 33 33 34 33 sums to B3.
                cs = 0;
                for (i = head; i < n; i++)
                    cs += frame[i];
                frame[n++] = cs;
                frame[n++] = 0x16;
            }
            catch (Exception)
            {
                return;
            }
            // Shows the frame as space-separated hex pairs, the form the send handlers parse back
            // into bytes.
            textBox_dl645_frame.Text = BitConverter.ToString(frame, 0, n).Replace('-', ' ');
        }

        /// <summary>
        /// Puts the hex bytes of str into frame at n, low byte first; groups split by ',' keep
        /// their order, e.g. "01,13 01 20 12 00" gives 01 00 12 20 01 13.
        /// </summary>
        private int dl645_put_bytes(string str, byte[] frame, int n)
        {
            byte[] temp = new byte[256];
            int i, l;

            foreach (string group in str.Split(','))
            {
                // Each group is reversed on its own, so the groups keep their order while the
                // bytes inside each go low byte first.
                l = get_hex_form_str(group, temp);
                for (i = l - 1; i >= 0; i--)
                    frame[n++] = temp[i];
            }
            return n;
        }

        /// <summary>
        /// Meter bytes from uart_recv_thread while a request waits for its reply: leading FE and
        /// anything before a 68 are skipped; a frame is 68, address, 68, control, length, data,
        /// CS, 16.
        /// </summary>
        private void dl645_recv(byte[] buffer, int n)
        {
            for (int i = 0; i < n; i++)
            {
                // In state 0, bytes are dropped until a 68 starts a frame. The starting size of 12
                // is a frame with no data: 68, 6 address bytes, 68, control, length, CS and 16.
                if (dl_state == 0)
                {
                    if (buffer[i] != 0x68) continue;
                    dl_state = 1;
                    dl_rp = 0;
                    dl_rlen = 12;
                }
                dl_buff[dl_rp++] = buffer[i];
                // If the eighth byte is not the second 68, the frame is dropped and the search for
                // 68 restarts with the next byte; bytes already taken are not searched again.
                if (dl_rp == 8 && dl_buff[7] != 0x68)
                {
                    dl_state = 0;
                    continue;
                }
                // Once the length byte at offset 9 is in, the size becomes length + 12; for
                // example, length 5 gives 17 bytes.
                if (dl_rp == 10)
                    dl_rlen = (ulong)dl_buff[9] + 12;
                // A complete frame resets the state before it is shown, so the next 68 starts a
                // new frame.
                if (dl_rp < dl_rlen) continue;
                dl_state = 0;
                dl645_show_frame();
            }
        }

        /// <summary>
        /// Shows a received frame, checks its CS, then shows the DI (read replies) and the data
        /// with 33h taken off, high byte first. A good frame stops the response timeout; a bad
        /// CS or an error reply (control bit 6) counts in Err.
        /// </summary>
        private void dl645_show_frame()
        {
            bool check = true;
            int i, len, dilen, code;
            byte cs = 0;
            string text;

            len = dl_buff[9];
            text = "\r\nDl645 Recv<-" + BitConverter.ToString(dl_buff, 0, (int)dl_rlen).Replace('-', ' ');
            // CS covers bytes 0 through len + 9 and must equal the byte after them, which must be
            // followed by 16. For example, with length 5, bytes 0 to 14 are summed against byte
            // 15, and byte 16 must be 16.
            for (i = 0; i < len + 10; i++)
                cs += dl_buff[i];
            if (cs != dl_buff[len + 10] || dl_buff[len + 11] != 0x16)
            {
                text += "\r\nCS Error";
                label_dl645_err.Text = "Err:" + (int.Parse(label_dl645_err.Text.Remove(0, 4)) + 1);
            }
            else
            {
                // Only a frame with a good CS stops the timeout and counts in Rx, error replies
                // included.
                timer_dl645_response.Stop();
                timer_dl645_response.Enabled = false;
                label_dl645_rx.Text = "Rx:" + (int.Parse(label_dl645_rx.Text.Remove(0, 3)) + 1);
                // 33h is taken off the data in place, so dl_buff then holds plain values.
                for (i = 0; i < len; i++)
                    dl_buff[10 + i] -= 0x33;

                code = dl_buff[8];
                dilen = 0;
                if ((code & 0x40) != 0)
                {
                    text += "\r\nError Reply";
                    label_dl645_err.Text = "Err:" + (int.Parse(label_dl645_err.Text.Remove(0, 4)) + 1);
                }
                else if ((code & 0x1f) <= 0x03 || (code & 0x1f) == 0x11 || (code & 0x1f) == 0x12)
                {
                    dilen = Math.Min(len, (comboBox_dl645_protocol.Text == "DL645-97") ? 2 : 4);
                    text += "\r\nDI:";
                    for (i = dilen - 1; i >= 0; i--)
                        text += dl_buff[10 + i].ToString("X2");
                }
                text += "\r\nData:";
                // Data runs from the last byte down to the one after the DI. For example, a -07
                // reply with plain data 00 00 01 00 02 shows DI:00010000 and Data: 02. An error
                // reply shows all of its data, since dilen stays 0.
                for (i = len - 1; i >= dilen; i--)
                    text += " " + dl_buff[10 + i].ToString("X2");
            }
            richTextBox_dl645_out.AppendText(text);
            if (checkBox_dl645_scroll.Checked == check)
            {
                richTextBox_dl645_out.ScrollToCaret();
            }
        }
    }


    public partial class Form1
    { 
        /// <summary>
        /// Checking the box turns the filter text into can_filter_id: the count goes to index 0 and
        /// the IDs to index 1 onward. Each run of hex digits is one ID, and any other character is
        /// a separator. Unchecking sets the count to 0 and unlocks the text.
        /// </summary>
        private void checkBox_can_filter_CheckedChanged(object sender, EventArgs e)
        {
            bool check = true;
            if (checkBox_can_filter.Checked == check)
            {
                string str = textBox_can_filter_id.Text;
                int st,state=0;
                int ss = 0;
                int i;
                st = 0;
                can_filter_id[0] = 0;
                // Reading stops once the count passes 30, so at most 31 IDs are stored.
                for (i = 0; i < str.Length && can_filter_id[0] <= 30; i++)
                {
                    switch (state)
                    {
                        // State 0 skips separators until a hex digit starts a run at ss with
                        // length st of 1.
                        case 0:
                            if (str[i] >= '0' && str[i] <= '9' ||
                                str[i] >= 'a' && str[i] <= 'f' ||
                                        str[i] >= 'A' && str[i] <= 'F')
                            {
                                state = 1;
                                ss = i;
                                st = 1;
                            }
                            break;
                        case 1:
                            if (
                                !(str[i] >= '0' && str[i] <= '9' ||
                                str[i] >= 'a' && str[i] <= 'f' ||
                                        str[i] >= 'A' && str[i] <= 'F'))
                            {
                                // A separator ends the run, and the st characters from ss are
                                // parsed as hex. st still grows afterwards, but it is reset when
                                // the next run starts.
                                can_filter_id[(int)(can_filter_id[0]) + 1] = (uint)int.Parse(str.Substring(ss, st), NumberStyles.HexNumber);
                                state = 0;
                                can_filter_id[0] = can_filter_id[0] + 1;
                            }
                            st++;
                            break;
                    }
                }
                // A run that reaches the end of the text has no separator after it, so it is
                // stored here. For example, "1A,2" gives count 2 with 1A and 2.
                if (state == 1)
                {
                    can_filter_id[(int)(can_filter_id[0]) + 1] = (uint)int.Parse(str.Substring(ss, st), NumberStyles.HexNumber);
                    can_filter_id[0] = can_filter_id[0] + 1;
                }
                textBox_can_filter_id.Enabled = false;
            }
            else
            {
                can_filter_id[0] = 0;
                textBox_can_filter_id.Enabled = true;
            }
        }
    }

    public partial class Form1
    {
        /// <summary>
        /// DisposeComponents runs in a try so that base.Dispose(true) still runs if it throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Without disposing, only the base runs and DisposeComponents is skipped.
                base.Dispose(false);
            }
        }

        public delegate void RegInvoke(Socket s);
        public delegate void TheadInvoke(Socket s, byte[] buffer, int[] num);
        public delegate void GetConfigInvoke(byte[] buffer);
        public delegate void MethodInvoke();

    }

}
