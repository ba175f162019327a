/*
 * Saves the form's current settings to an INI-style text file named Uart2any.ini in the process's
 * current working directory, replacing any file already there. config_save reads text boxes, combo
 * boxes, check boxes and list views and writes "key= value" lines under the section headers
 * [UART], [CAN], [LIN], [MODBUS], [DL645] and [ADVANCED], always in that fixed order. Check states
 * are written as "1" or "0", and each list-view item gets its own line under a repeated key. Free
 * text that may span lines is written with '\n' replaced by char 0x02 and '\r' by char 0x03, so
 * each entry stays on one physical line.
 */
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Uart2Can
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The same key names (port, bps, sendcyc, scroll, filter, once, filterid, autoclear)
        /// appear in more than one section, so only the section header above a line tells them
        /// apart. File.CreateText exceptions, such as an unwritable directory, are not caught here
        /// and reach the caller.
        /// </summary>
        private void config_save()
        {
            // Always true, so every "Checked == i_config_state" test below is the same as testing
            // Checked itself.
            bool i_config_state = true;
            // The path comes from the current working directory, which is not necessarily the
            // executable's folder. CreateText truncates an existing file, and the using block
            // disposes and flushes the writer even if a later line throws, which can leave a
            // partly written file.
            using (StreamWriter outfile = File.CreateText(Directory.GetCurrentDirectory() + "\\" + "Uart2any.ini"))
            {
                // The leading ';' makes this line a comment by the usual INI convention, so it
                // carries only a format label and no setting.
                outfile.WriteLine(";U2Can.ini V1.2");
                outfile.WriteLine("[UART]");
                // Values are appended exactly as the controls show them, after "= " with a space,
                // and these plain fields are not escaped.
                outfile.WriteLine("port= " + uartseclect.Text);
                outfile.WriteLine("bps= " + uartbps.Text);
                outfile.WriteLine("check= " + uartcheck.Text);
                outfile.WriteLine("bits= " + uartbits.Text);
                outfile.WriteLine("stop= " + uartstop.Text);
                outfile.WriteLine("sendcyc= " + textBox_sendcyc.Text);

                string i_string;
                int i;
                // Write is used instead of WriteLine so the key, the escaped text and the
                // terminator build a single line. For example, "AA\r\nBB" is written as "AA", char
                // 0x03, char 0x02, "BB", followed by CRLF.
                outfile.Write("sendh= ");
                i_string = textBox_uart_send_hex.Text;
                for (i = 0; i < i_string.Length; i++)
                {
                    if (i_string[i] == '\n')
                        outfile.Write((char)0x02);
                    else if (i_string[i] == '\r')
                        outfile.Write((char)0x03);
                    else
                        outfile.Write(i_string[i]);
                }
                // The explicit CRLF ends the entry, because the escape loop leaves no real line
                // breaks inside it.
                outfile.Write("\r\n");

                // Uses the same escaping as sendh, this time for the plain-text send box.
                outfile.Write("sends= ");
                i_string = textBox_uart_send.Text;
                for (i = 0; i < i_string.Length; i++)
                {
                    if (i_string[i] == '\n')
                        outfile.Write((char)0x02);
                    else if (i_string[i] == '\r')
                        outfile.Write((char)0x03);
                    else
                        outfile.Write(i_string[i]);
                }
                outfile.Write("\r\n");

                // Each boolean option is written as "1" when its box is checked and "0" otherwise.
                // The same pattern repeats for every check box below.
                if (checkBox_dtr.Checked == i_config_state)
                    outfile.WriteLine("dtr= " + "1");
                else
                    outfile.WriteLine("dtr= " + "0");
                if (checkBox_rts.Checked == i_config_state)
                    outfile.WriteLine("rts= " + "1");
                else
                    outfile.WriteLine("rts= " + "0");

                if (checkBox_newline.Checked == i_config_state)
                    outfile.WriteLine("newline= " + "1");
                else
                    outfile.WriteLine("newline= " + "0");

                if (checkBox_uart_hex.Checked == i_config_state)
                    outfile.WriteLine("send_hex= " + "1");
                else
                    outfile.WriteLine("send_hex= " + "0");

                if (checkBox_uart_out_hex.Checked == i_config_state)
                    outfile.WriteLine("recv_hex= " + "1");
                else
                    outfile.WriteLine("recv_hex= " + "0");

                if (checkBox_uart_out_scroll.Checked == i_config_state)
                    outfile.WriteLine("scroll= " + "1");
                else
                    outfile.WriteLine("scroll= " + "0");
                // Keyword and action are written unescaped, so their single-line form relies on
                // what the controls contain.
                outfile.WriteLine("keyword= " + textBox_keyword.Text);
                outfile.WriteLine("keywordaction= " + comboBox_keyword_action.Text);

                // The CAN section has its own "scroll" and "sendcyc" keys, separate from the UART
                // ones.
                outfile.WriteLine("[CAN]");
                outfile.WriteLine("bps= " + canbps.Text);
                if (checkBox_can_ack.Checked == i_config_state)
                    outfile.WriteLine("ack= " + "1");
                else
                    outfile.WriteLine("ack= " + "0");
                if (checkBox_can_sdline.Checked == i_config_state)
                    outfile.WriteLine("sd= " + "1");
                else
                    outfile.WriteLine("sd= " + "0");
                // The filter mode and both filter IDs come straight from the control text, with no
                // validation or normalisation.
                outfile.WriteLine("fidmode= " + comboBox_fiter_id_mode.Text);
                outfile.WriteLine("fid0= " + textBox_filter_id0.Text);
                outfile.WriteLine("fid1= " + textBox_filter_id1.Text);
                outfile.WriteLine("fwork= " + comboBox_can_filer_mode.Text);
                if (checkBox_can_filter.Checked == i_config_state)
                    outfile.WriteLine("filter= 1");
                else
                    outfile.WriteLine("filter= 0");
                if (checkBox_can_once.Checked == i_config_state)
                    outfile.WriteLine("once= 1");
                else
                    outfile.WriteLine("once= 0");
                outfile.WriteLine("filterid= " + textBox_can_filter_id.Text);

                outfile.WriteLine("sendid= " + textBox_can_send_id.Text);
                outfile.WriteLine("sendframe= " + comboBox_can_send_frame.Text);
                outfile.WriteLine("senddat= " + textBox_can_send_data.Text);
                // Saves whether the send ID should be incremented, as a 1/0 flag next to the send
                // fields.
                if (checkBox_can_id_add.Checked == i_config_state)
                    outfile.WriteLine("sendidplus= " + "1");
                else
                    outfile.WriteLine("sendidplus= " + "0");
                outfile.WriteLine("sendcyc= " + textBox_can_send_cyc.Text);

                if (checkBox_can_out_scroll.Checked == i_config_state)
                    outfile.WriteLine("scroll= " + "1");
                else
                    outfile.WriteLine("scroll= " + "0");

                // LIN settings follow. The master task list and the slave data list come after the
                // scalar options.
                outfile.WriteLine("[LIN]");
                if (checkBox_lin_master.Checked == i_config_state)
                    outfile.WriteLine("master= 1");
                else
                    outfile.WriteLine("master= 0");
                if (checkBox_lin_version.Checked == i_config_state)
                    outfile.WriteLine("version= 1");
                else
                    outfile.WriteLine("version= 0");
                outfile.WriteLine("mtaskcyc= " + textBox_lin_mcyc.Text);
                if (checkBox_lin_set_length.Checked == i_config_state)
                    outfile.WriteLine("setlen= 1");
                else
                    outfile.WriteLine("setlen= 0");
                // Writes one midlist line per task item, in list order, as the checked flag, a
                // comma, then the item's Text. For example, a checked item "3C" becomes "midlist=
                // 1,3C". ListViewItem.Text is only the first column, so subitem text is not saved.
                // An empty list writes no midlist lines.
                for (i = 0; i < listView_lin_mtask.Items.Count; i++)
                {
                    if (listView_lin_mtask.Items[i].Checked == i_config_state)
                        outfile.WriteLine("midlist= 1," + listView_lin_mtask.Items[i].Text);
                    else
                        outfile.WriteLine("midlist= 0," + listView_lin_mtask.Items[i].Text);
                }

                outfile.WriteLine("datstyle= " + comboBox_slave_dat_style.Text);
                // Slave response data uses the same flag-comma-text form under the resdatlist key,
                // one line per item.
                for (i = 0; i < listView_lin_slave_dat.Items.Count; i++)
                {
                    if (listView_lin_slave_dat.Items[i].Checked == i_config_state)
                        outfile.WriteLine("resdatlist= 1," + listView_lin_slave_dat.Items[i].Text);
                    else
                        outfile.WriteLine("resdatlist= 0," + listView_lin_slave_dat.Items[i].Text);
                }
                
                // A second "filterid" key, this one under [LIN] and distinct from the CAN one.
                outfile.WriteLine("filterid= " + textBox_lin_filter_id.Text);
                if (checkBox_lin_out_scroll.Checked == i_config_state)
                    outfile.WriteLine("scroll= 1");
                else
                    outfile.WriteLine("scroll= 0");
                if (checkBox_lin_msg.Checked == i_config_state)
                    outfile.WriteLine("message= 1");
                else
                    outfile.WriteLine("message= 0");
                if (checkBox_lin_filter.Checked == i_config_state)
                    outfile.WriteLine("filter= 1");
                else
                    outfile.WriteLine("filter= 0");
                if (checkBox_lin_once.Checked == i_config_state)
                    outfile.WriteLine("once= 1");
                else
                    outfile.WriteLine("once= 0");
                

                // Modbus connection settings (interface mode, slave address, port, IP) are written
                // first, then the read and write request fields.
                outfile.WriteLine("[MODBUS]");
                outfile.WriteLine("mode= " + comboBox_mb_if.Text);
                outfile.WriteLine("slave= " + textBox_mb_addr.Text);
                outfile.WriteLine("port= " + textBox_mb_port.Text);
                outfile.WriteLine("ipaddr= " + textBox_mb_ip.Text);

                outfile.WriteLine("readf= " + comboBox_mb_read_func.Text);
                outfile.WriteLine("readaddr= " + textBox_mb_read_addr.Text);
                outfile.WriteLine("readlen= " + textBox_mb_read_length.Text);
                outfile.WriteLine("readcyc= " + textBox_mb_send_cycle.Text);

                outfile.WriteLine("writef= " + comboBox_mb_write_func.Text);
                outfile.WriteLine("writeaddr= " + textBox_mb_write_addr.Text);
                outfile.WriteLine("writelen= " + textBox_mb_write_length.Text);
                outfile.WriteLine("writestyle= " + comboBox_mb_write_style.Text);

                outfile.WriteLine("dispstyle= " + comboBox_mb_outstyle.Text);
                if (checkBox_mb_addrbase.Checked == i_config_state)
                    outfile.WriteLine("dispbase= " + "1");
                else
                    outfile.WriteLine("dispbase= " + "0");
                if (checkBox_mb_autoclear.Checked == i_config_state)
                    outfile.WriteLine("autoclear= " + "1");
                else
                    outfile.WriteLine("autoclear= " + "0");
                // One writelist line per write-list item, as "1," or "0," followed by the
                // first-column text. These item texts are not escaped.
                for (i = 0; i < listView_mb_write_list.Items.Count; i++)
                {
                    if (listView_mb_write_list.Items[i].Checked == i_config_state)
                        outfile.WriteLine("writelist= 1," + listView_mb_write_list.Items[i].Text);
                    else
                        outfile.WriteLine("writelist= 0," + listView_mb_write_list.Items[i].Text);
                }

                // DL645 settings: protocol, address, preamble code, broadcast flag, two
                // control-code selections, data identifier, password and data. All are copied
                // verbatim from their controls.
                outfile.WriteLine("[DL645]");
                outfile.WriteLine("protocol= " + comboBox_dl645_protocol.Text);
                outfile.WriteLine("addr= " + textBox_dl645_addr.Text);
                outfile.WriteLine("pre= " + comboBox_dl645_precode.Text);
                if (checkBox_dl645_broadcast.Checked == i_config_state)
                    outfile.WriteLine("broadcast= 1");
                else
                    outfile.WriteLine("broadcast= 0");
                outfile.WriteLine("ccode07= " + comboBox_dl645_ccode07.Text);
                outfile.WriteLine("ccode97= " + comboBox_dl645_ccode97.Text);
                outfile.WriteLine("di= " + textBox_dl645_di.Text);
                outfile.WriteLine("passwd= " + textBox_dl645_pw.Text);
                outfile.WriteLine("data= " + textBox_dl645_data.Text);
                // The text of a label is saved here, not an input control, so the file keeps
                // whatever that label currently shows.
                outfile.WriteLine("dataname= " + label_dl645_data_name.Text);

                // Cycle, start, scroll and autoclear flags close the DL645 section.
                outfile.WriteLine("sendcyc= " + textBox_dl645_sendcyc.Text);
                if (checkBox_dl645_start.Checked == i_config_state)
                    outfile.WriteLine("start= 1");
                else
                    outfile.WriteLine("start= 0");

                if (checkBox_dl645_scroll.Checked == i_config_state)
                    outfile.WriteLine("scroll= 1");
                else
                    outfile.WriteLine("scroll= 0");

                if (checkBox_dl645_autoclear.Checked == i_config_state)
                    outfile.WriteLine("autoclear= 1");
                else
                    outfile.WriteLine("autoclear= 0");

                outfile.WriteLine("[ADVANCED]");
                // The advanced flag comes from the button's caption. Only the exact string
                // "Adva>>" gives 0, and any other caption, including a different case, gives 1.
                if (button_uart_send_advance.Text == "Adva>>")
                    outfile.WriteLine("advanced= 0");
                else
                    outfile.WriteLine("advanced= 1");
                // Each history item becomes its own "his" line in list order, with the same
                // 0x02/0x03 escaping. No checked flag is stored for history entries.
                for (i = 0; i < listView_his.Items.Count; i++)
                {
                    outfile.Write("his= ");
                    i_string = listView_his.Items[i].Text;
                    for (int ii = 0; ii < i_string.Length; ii++)
                    {
                        if (i_string[ii] == '\n')
                            outfile.Write((char)0x02);
                        else if (i_string[ii] == '\r')
                            outfile.Write((char)0x03);
                        else
                            outfile.Write(i_string[ii]);
                    }
                    outfile.Write("\r\n");
                }
                // The favourites cycle is written before the favourites themselves, so it appears
                // ahead of all fav lines.
                outfile.WriteLine("fsendcyc= " + textBox_ft_cyc.Text);
                // Each favourite line starts with "1," or "0," for its checked state, followed by
                // the escaped item text and CRLF. For example, a checked item "AT\r\n" becomes
                // "fav= 1,AT" plus char 0x03 and char 0x02.
                for (i = 0; i < listView_favor.Items.Count; i++)
                {
                    if (listView_favor.Items[i].Checked == i_config_state)
                        outfile.Write("fav= 1,");
                    else
                        outfile.Write("fav= 0,");
                    i_string = listView_favor.Items[i].Text;
                    for (int ii = 0; ii < i_string.Length; ii++)
                    {
                        if (i_string[ii] == '\n')
                            outfile.Write((char)0x02);
                        else if (i_string[ii] == '\r')
                            outfile.Write((char)0x03);
                        else
                            outfile.Write(i_string[ii]);
                    }
                    outfile.Write("\r\n");
                }
            }          
        }
    }
}
