/*
 * Restores the form's controls from an INI-style settings file, sends a CAN bit-rate command frame
 * over the serial port, and polls that port for incoming bytes. config_load fills the UART, CAN,
 * history and favourites, Modbus, LIN and DL645 controls, and the receive pass and can_set_bps
 * later read some of those same controls, such as the hex-receive check box, the keyword action
 * list and the CAN bit-rate text. Each receive pass counts the bytes into the "Rx:" label, shows
 * them in the output box, then passes them to the CAN, LIN, Modbus and DL645 receive handlers,
 * whose counters and buffers the four *_recv_init methods reset. get_hex_form_str turns typed hex
 * text into bytes so a keyword can be matched against hex output.
 */
namespace Uart2Can
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the settings file line by line and writes each recognised value straight into a
        /// form control, overwriting what the control showed. Values are not checked: text such as
        /// "abc" for a baud rate goes into the box as it is. Only keys of the section in force are
        /// tested, and lines with an unknown key, or too short to hold their key, are passed over.
        /// </summary>
        private void config_load()
        {
            // ok is never changed, so every comparison with ok or assignment of ok below behaves
            // exactly as with true.
            bool ok = true;
            string strLine;
            // section picks the key set for the block being read. The four *_row counters each
            // hold the next row to fill in one list: favourites, the Modbus write list, the LIN
            // master tasks and the LIN slave responses.
            int section, fav_row, mb_write_row, lin_mtask_row, lin_resdat_row;
            // A fresh unescaped array is made for each decoded value, sized to that value, so no
            // characters carry over from a longer earlier line.
            char[] unescaped;
            StreamReader readFile;
            int i;
            // row serves only the two padding loops below.
            int row;
            // strFile first holds the settings path and is later reused for decoded history and
            // favourite text.
            string strFile;

            // Settings are read from Uart2any.ini in the current working directory, not the
            // executable's folder, so starting the tool from another directory loads a different
            // file or none.
            strFile = Directory.GetCurrentDirectory() + "\\Uart2any.ini";

            // Section 0 matches no case and falls to default, so every line before the first
            // recognised header is skipped.
            section = 0;
            // All counters restart at 0 on each call, so loading again overwrites list rows from
            // the top rather than after the rows filled last time.
            fav_row = 0;

            mb_write_row = 0;
            lin_mtask_row = 0;
            lin_resdat_row = 0;

            // Pads the LIN master task list to 32 rows before reading, so each "midlist=" line can
            // write into an existing row; rows already present are kept and only the shortfall is
            // added.
            for (row = listView_lin_mtask.Items.Count; row < 32; row++)
            {
                // Each padding row is a blank item with image index 0; loaded lines later replace
                // its text and check state.
                ListViewItem itemtask = new ListViewItem("", 0);
                listView_lin_mtask.Items.Add(itemtask);
            }

            // Pads the LIN slave response list to 64 rows for the same reason, so "resdatlist="
            // lines have rows to fill.
            for (row = listView_lin_slave_dat.Items.Count; row < 64; row++)
            {
                // Rows added here stay in the list even when the file has fewer "resdatlist="
                // lines, so the list always ends with at least 64 rows.
                ListViewItem itemdat = new ListViewItem("", 0);
                listView_lin_slave_dat.Items.Add(itemdat);
            }

            // Any exception while reading, such as a missing file or a too-short value, is caught
            // below and ends loading at that line; settings applied before it stay, and later
            // lines are skipped without any message.
            try
            {
                // create reader & open file
                using (readFile = new StreamReader(strFile))
                {
                    // Reads one line per pass until end of file. A section header only switches
                    // which block the following lines belong to, and lines before the first header
                    // are ignored because section starts at 0.
                    while (true)
                    {
                        // ReadLine drops the line terminator, so a value never ends in '\r' or
                        // '\n', and a null result marks the end of the file.
                        strLine = readFile.ReadLine();
                        if (strLine == null) break;
                        // Headers must match the whole line exactly, so leading or trailing spaces
                        // or different letter case leave the previous section active.
                        if (strLine == "[UART]") section = 1;
                        // The header tests form no else-if chain, but a line can equal at most one
                        // header, so at most one assignment happens.
                        if (strLine == "[CAN]") section = 2;
                        if (strLine == "[ADVANCED]") section = 3;
                        if (strLine == "[MODBUS]") section = 4;
                        if (strLine == "[LIN]") section = 5;
                        // The header line itself then passes through the switch under its new
                        // section; no key starts with '[', so nothing is set from it. For example
                        // "[CAN]" is tested against "sd=", "bps=" and the rest, and none match.
                        if (strLine == "[DL645]") section = 6;

                        // Every "break" inside a case leaves the switch once a key matches, so
                        // later key checks never run for that line. Keys are tested in groups of
                        // equal prefix length, and each length test only guards the Substring
                        // calls that follow.
                        switch (section)
                        {
                            // UART keys. A value is the rest of the line after the separator, so
                            // trailing spaces in the file become part of the control text: "bps=
                            // 9600 " puts "9600 " into uartbps.
                            case 1:
                                // UART
                                if (strLine.Length > 4)
                                {
                                    // The value is taken with Remove(0, 5), which drops the
                                    // four-character key plus one more character, so the file is
                                    // expected to hold one separator character after "=". The same
                                    // rule applies to every key below: the value starts at key
                                    // length + 1.
                                    if (strLine.Substring(0, 4) == "bps=")
                                    {
                                        // BPS
                                        uartbps.Text = strLine.Remove(0, 5);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 4) == "dtr=")
                                    {
                                        // DTR
                                        if (strLine[5] == '1')
                                        {
                                            // Only the character '1' checks the box; '0', a space
                                            // or any other character clears it. The same holds for
                                            // every flag key in the file.
                                            checkBox_dtr.Checked = true;
                                        }
                                        else
                                        {
                                            checkBox_dtr.Checked = false;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 4) == "rts=")
                                    {
                                        // RTS
                                        if (strLine[5] == '1')
                                        {
                                            checkBox_rts.Checked = true;
                                        }
                                        else
                                        {
                                            checkBox_rts.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                // A "port=" key never reaches this point when a four-character key
                                // matched first, because the four-letter prefixes differ; the
                                // length guard only keeps Substring(0, 5) in range.
                                if (strLine.Length > 5)
                                {
                                    // The value from index 6 onward becomes the port selector
                                    // text; the port is not opened here.
                                    if (strLine.Substring(0, 5) == "port=")
                                    {
                                        // PORT
                                        uartseclect.Text = strLine.Remove(0, 6);
                                        // The early break keeps the longer key groups below from
                                        // being tested for a line already handled.
                                        break;
                                    }
                                    else if (strLine.Substring(0, 5) == "bits=")
                                    {
                                        // 编程字长
                                        uartbits.Text = strLine.Remove(0, 6);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 5) == "stop=")
                                    {
                                        // 停止位
                                        uartstop.Text = strLine.Remove(0, 6);
                                        break;
                                    }
                                }

                                // "sends=" and "sendh=" are six-character keys. "send_hex=" begins
                                // with "send_h", which equals neither, so it passes this group and
                                // reaches the nine-character test below.
                                if (strLine.Length > 6)
                                {
                                    if (strLine.Substring(0, 6) == "check=")
                                    {
                                        // 检验方式
                                        uartcheck.Text = strLine.Remove(0, 7);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 6) == "sends=")
                                    {
                                        // STR
                                        strLine = strLine.Remove(0, 7);

                                        // Saved text uses character code 2 for '\n' and 3 for
                                        // '\r', so multi-line send text fits on one INI line. Here
                                        // they are turned back, for example "AB\x02" becomes
                                        // "AB\n". The same mapping is used for "sendh=", "his="
                                        // and "fav=".
                                        unescaped = new char[strLine.Length];

                                        // Each stored character maps to exactly one output
                                        // character, so the decoded text keeps the stored length;
                                        // for example the three characters 'A', code 3, code 2
                                        // become "A\r\n".
                                        for (i = 0; i < strLine.Length; i++)
                                        {
                                            if (strLine[i] == 2)
                                            {
                                                unescaped[i] = '\n';
                                            }
                                            else if (strLine[i] == 3)
                                            {
                                                unescaped[i] = '\r';
                                            }
                                            else
                                            {
                                                unescaped[i] = strLine[i];
                                            }
                                        }

                                        // The whole array is used, since its length equals the
                                        // value's length.
                                        textBox_uart_send.Text = new string(unescaped, 0, strLine.Length);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 6) == "sendh=")
                                    {
                                        // HEX
                                        strLine = strLine.Remove(0, 7);

                                        // This loop is a copy of the one for "sends="; the same
                                        // mapping also appears for "his=" and "fav=", so a change
                                        // to the codes must be made in all four places.
                                        unescaped = new char[strLine.Length];

                                        for (i = 0; i < strLine.Length; i++)
                                        {
                                            if (strLine[i] == 2)
                                            {
                                                unescaped[i] = '\n';
                                            }
                                            else if (strLine[i] == 3)
                                            {
                                                unescaped[i] = '\r';
                                            }
                                            else
                                            {
                                                unescaped[i] = strLine[i];
                                            }
                                        }

                                        textBox_uart_send_hex.Text = new string(unescaped, 0, strLine.Length);
                                        break;
                                    }
                                }

                                // A bare "scroll=" line with nothing after the separator makes
                                // strLine[8] throw, which the outer catch turns into an early end
                                // of loading.
                                if (strLine.Length > 7 && strLine.Substring(0, 7) == "scroll=")
                                {
                                    // 接收数据卷动
                                    if (strLine[8] == '1')
                                    {
                                        checkBox_uart_out_scroll.Checked = true;
                                    }
                                    else
                                    {
                                        checkBox_uart_out_scroll.Checked = false;
                                    }
                                    break;
                                }

                                // "keyword=" and "keywordaction=" differ within their first eight
                                // characters, because the longer key begins "keyworda", so the
                                // eight-character test here never takes a keywordaction line.
                                if (strLine.Length > 8)
                                {
                                    if (strLine.Substring(0, 8) == "newline=")
                                    {
                                        // 发送-回车换行
                                        if (strLine[9] == '1')
                                        {

                                            // Checking the box and setting its caption go
                                            // together, so the caption matches the loaded state
                                            // from the start.
                                            checkBox_newline.Checked = true;
                                            // The check box caption shows the active line ending:
                                            // "CR+LF" when checked, "CR" otherwise.
                                            checkBox_newline.Text = "CR+LF";
                                        }
                                        else
                                        {
                                            checkBox_newline.Checked = false;
                                            checkBox_newline.Text = "CR";
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "sendcyc=")
                                    {
                                        // 自动发送周期
                                        textBox_sendcyc.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "keyword=")
                                    {
                                        // keyword
                                        textBox_keyword.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                }

                                if (strLine.Length > 9)
                                {
                                    // Hex send mode swaps which send box is visible, and disables
                                    // the line-ending option because it applies only to text
                                    // sends.
                                    if (strLine.Substring(0, 9) == "send_hex=")
                                    {
                                        // 发送 HEX模式
                                        if (strLine[10] == '1')
                                        {
                                            // Visible is switched but neither box's text is
                                            // touched, so both keep the text loaded for them and
                                            // toggling hex mode later shows the other one.
                                            textBox_uart_send_hex.Visible = true;
                                            textBox_uart_send.Visible = false;
                                            checkBox_uart_hex.Checked = true;
                                            checkBox_newline.Enabled = false;
                                        }
                                        else
                                        {
                                            textBox_uart_send_hex.Visible = false;
                                            textBox_uart_send.Visible = true;
                                            checkBox_uart_hex.Checked = false;
                                            checkBox_newline.Enabled = true;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 9) == "recv_hex=")
                                    {
                                        // 接收 HEX模式

                                        if (strLine[10] == '1')
                                        {
                                            checkBox_uart_out_hex.Checked = true;
                                        }
                                        else
                                        {
                                            checkBox_uart_out_hex.Checked = false;
                                        }

                                        // Compares against ok, which is always true, so this is
                                        // the same as testing Checked. Hex receive offers three
                                        // keyword actions; text receive offers only "Mark" and
                                        // selects it.
                                        if (checkBox_uart_out_hex.Checked == ok)
                                        {
                                            // In hex mode no action is picked here; the combo text
                                            // is set only by a later "keywordaction=" line.
                                            comboBox_keyword_action.Items.Clear();
                                            comboBox_keyword_action.Items.Add("Mark");
                                            comboBox_keyword_action.Items.Add("atHead");
                                            comboBox_keyword_action.Items.Add("atTail");
                                        }
                                        else
                                        {
                                            comboBox_keyword_action.Items.Clear();
                                            comboBox_keyword_action.Items.Add("Mark");
                                            // uart_recv_thread applies "atHead" and "atTail" only
                                            // to hex output, so text mode is limited to "Mark" and
                                            // forced onto it.
                                            comboBox_keyword_action.Text = "Mark";
                                        }
                                        break;
                                    }
                                }

                                // "keywordaction=" is read after "recv_hex=" has filled the combo
                                // box, so the saved action should come later in the file to find
                                // its item.
                                if (strLine.Length > 14 && strLine.Substring(0, 14) == "keywordaction=")
                                {
                                    // keyword action
                                    comboBox_keyword_action.Text = strLine.Remove(0, 15);
                                }
                                // Lines whose key matched nothing in this section end here with no
                                // effect.
                                break;
                            // CAN keys. The "bps=" value saved here is the text can_set_bps later
                            // parses by dropping its last character, so it must keep its
                            // one-character unit, as in "125K".
                            case 2:
                                // In the CAN section a three-character key is tested first;
                                // strLine[4] is the flag after "sd=" and its separator.
                                if (strLine.Length > 3 && strLine.Substring(0, 3) == "sd=")
                                {
                                    // 单线 双线
                                    if (strLine[4] == '1')
                                    {
                                        checkBox_can_sdline.Checked = true;
                                    }
                                    else
                                    {
                                        checkBox_can_sdline.Checked = false;
                                    }
                                    break;
                                }

                                if (strLine.Length > 4)
                                {
                                    // Though "bps=" is also a UART key, this branch runs only in
                                    // the CAN section, so it fills canbps, not uartbps.
                                    if (strLine.Substring(0, 4) == "bps=")
                                    {
                                        // 波特率
                                        canbps.Text = strLine.Remove(0, 5);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 4) == "ack=")
                                    {
                                        // ACK
                                        if (strLine[5] == '1')
                                        {
                                            checkBox_can_ack.Checked = true;
                                        }
                                        else
                                        {
                                            checkBox_can_ack.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                // "fidmode=" begins "fidmo", which differs from "fid0=" and
                                // "fid1=", so the longer key is left for the eight-character
                                // group.
                                if (strLine.Length > 5)
                                {
                                    if (strLine.Substring(0, 5) == "fid0=")
                                    {
                                        // 过滤ID0
                                        textBox_filter_id0.Text = strLine.Remove(0, 6);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 5) == "fid1=")
                                    {   // 过滤ID1
                                        textBox_filter_id1.Text = strLine.Remove(0, 6);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 5) == "once=")
                                    {
                                        // once
                                        if (strLine[6] == '1')
                                        {
                                            checkBox_can_once.Checked = true;
                                        }
                                        else
                                        {
                                            checkBox_can_once.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                // The filter mode is applied as combo text; text not among the
                                // combo items is still shown.
                                if (strLine.Length > 6 && strLine.Substring(0, 6) == "fwork=")
                                {
                                    // 过滤模式
                                    comboBox_can_filer_mode.Text = strLine.Remove(0, 7);
                                    break;
                                }

                                // "sendidplus=" begins "sendidp" and "filterid=" begins "filteri",
                                // so neither is taken by the seven-character tests "sendid=" and
                                // "filter=".
                                if (strLine.Length > 7)
                                {
                                    // The same key name "scroll=" appears in four sections; which
                                    // check box it sets depends only on the section in force.
                                    if (strLine.Substring(0, 7) == "scroll=")
                                    {
                                        // 滚动
                                        if (strLine[8] == '1')
                                        {
                                            checkBox_can_out_scroll.Checked = true;
                                        }
                                        else
                                        {
                                            checkBox_can_out_scroll.Checked = false;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 7) == "sendid=")
                                    {
                                        // 发送ID
                                        textBox_can_send_id.Text = strLine.Remove(0, 8);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 7) == "filter=")
                                    {
                                        // filter
                                        if (strLine[8] == '1')
                                        {
                                            checkBox_can_filter.Checked = true;
                                        }
                                        else
                                        {
                                            checkBox_can_filter.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                // This nine-character test sits before the eight-character group;
                                // since "filterid" matches none of "sendcyc=", "fidmode=" or
                                // "senddat=", the order changes no result.
                                if (strLine.Length > 9 && strLine.Substring(0, 9) == "filterid=")
                                {
                                    // filter ID
                                    textBox_can_filter_id.Text = strLine.Remove(0, 10);
                                    break;
                                }

                                if (strLine.Length > 8)
                                {
                                    if (strLine.Substring(0, 8) == "sendcyc=")
                                    {
                                        // 周期
                                        textBox_can_send_cyc.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "fidmode=")
                                    {
                                        // ID模式
                                        comboBox_fiter_id_mode.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "senddat=")
                                    {
                                        // 数据
                                        textBox_can_send_data.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                }

                                // The last two keys share no break of their own; the case-level
                                // break below ends the line either way.
                                if (strLine.Length > 10 && strLine.Substring(0, 10) == "sendframe=")
                                {
                                    // 数据帧格式
                                    comboBox_can_send_frame.Text = strLine.Remove(0, 11);
                                }
                                else if (strLine.Length > 11 && strLine.Substring(0, 11) == "sendidplus=")
                                {
                                    // ID自增
                                    if (strLine[12] == '1')
                                    {
                                        // Flag at index 12: the eleven-character key, then one
                                        // separator.
                                        checkBox_can_id_add.Checked = true;
                                    }
                                    else
                                    {
                                        checkBox_can_id_add.Checked = false;
                                    }
                                }
                                break;
                            // History and favourite lines are read in file order, so the order in
                            // the file is the order of the entries and rows.
                            case 3:
                                // Each "his=" line adds one entry through add_history, in file
                                // order, after mapping codes 2 and 3 back to line breaks.
                                if (strLine.Length > 4 && strLine.Substring(0, 4) == "his=")
                                {
                                    // 历史前缀
                                    strLine = strLine.Remove(0, 5);
                                    unescaped = new char[strLine.Length];

                                    for (i = 0; i < strLine.Length; i++)
                                    {
                                        if (strLine[i] == 2)
                                        {
                                            unescaped[i] = '\n';
                                        }
                                        else if (strLine[i] == 3)
                                        {
                                            unescaped[i] = '\r';
                                        }
                                        else
                                        {
                                            unescaped[i] = strLine[i];
                                        }
                                    }

                                    // strFile is reused to hold the decoded entry; the file path
                                    // is no longer needed once the reader is open.
                                    strFile = new string(unescaped, 0, strLine.Length);

                                    // add_history is called once per "his=" line, so a file with
                                    // many such lines calls it many times in one load.
                                    add_history(strFile);
                                }
                                else if (strLine.Length > 6 && strLine.Substring(0, 4) == "fav=")
                                {
                                    // 收藏
                                    if (strLine[5] == '1')
                                    {
                                        // Favourite rows are filled in file order. fav_row
                                        // counts them, and there is no bound check against
                                        // listView_favor's item count, so extra "fav=" lines throw
                                        // and stop loading.
                                        listView_favor.Items[fav_row].Checked = true;
                                    }
                                    else
                                    {
                                        // The check state is set on row fav_row before its text,
                                        // and the counter moves on only when the text is written
                                        // below, so both land on the same row.
                                        listView_favor.Items[fav_row].Checked = false;
                                    }

                                    // The text starts at index 7: index 4 is the separator after
                                    // "fav=", index 5 the check flag and index 6 one more
                                    // separator. For example "fav= 1 ATZ" checks the row and sets
                                    // its text to "ATZ".
                                    strLine = strLine.Remove(0, 7);
                                    unescaped = new char[strLine.Length];

                                    for (i = 0; i < strLine.Length; i++)
                                    {
                                        if (strLine[i] == 2)
                                        {
                                            unescaped[i] = '\n';
                                        }
                                        else if (strLine[i] == 3)
                                        {
                                            unescaped[i] = '\r';
                                        }
                                        else
                                        {
                                            unescaped[i] = strLine[i];
                                        }
                                    }

                                    strFile = new string(unescaped, 0, strLine.Length);

                                    // The post-increment writes row fav_row first, then moves the
                                    // counter to the next row for the following "fav=" line.
                                    listView_favor.Items[fav_row++].Text = strFile;
                                }
                                else if (strLine.Length > 9)
                                {
                                    // This group is reached only for lines that are neither "his="
                                    // nor "fav=" lines, so a nine-character key starting "his="
                                    // could never get here.
                                    if (strLine.Substring(0, 9) == "fsendcyc=")
                                    {
                                        // 定时啥的
                                        textBox_ft_cyc.Text = strLine.Remove(0, 10);
                                    }
                                    else if (strLine.Substring(0, 9) == "advanced=")
                                    {
                                        // 扩展界面
                                        if (strLine[10] == '1')
                                        {
                                            // The advanced state is restored by resizing the form:
                                            // 780 wide shows the extra panel, 594 hides it, with
                                            // the height kept at 609 in both cases.
                                            button_uart_send_advance.Text = "Adva<<";

                                            this.Size = new Size(780, 609);
                                        }
                                        else
                                        {
                                            this.Size = new Size(594, 609);
                                            button_uart_send_advance.Text = "Adva>>";
                                        }
                                    }
                                }
                                // The else-if chain in this section has no inner breaks; this
                                // break ends the line in every case.
                                break;
                            // Modbus keys. "port=" here fills the Modbus port box, not the UART
                            // port selector, because only this section's tests run.
                            case 4:
                                // MODBUS
                                if (strLine.Length > 5)
                                {
                                    if (strLine.Substring(0, 5) == "mode=")
                                    {
                                        // 接口模式
                                        comboBox_mb_if.Text = strLine.Remove(0, 6);
                                        // The interface text loaded here is what uart_recv_thread
                                        // compares with "SerialRTU" and "SerialAscii" to decide
                                        // whether serial bytes go to mb_recv.
                                        break;
                                    }
                                    else if (strLine.Substring(0, 5) == "port=")
                                    {
                                        // 端口号
                                        textBox_mb_port.Text = strLine.Remove(0, 6);
                                        break;
                                    }
                                }

                                if (strLine.Length > 6)
                                {
                                    // Six-character keys; "slave=" and "readf=" match no other
                                    // Modbus key in their first six characters.
                                    if (strLine.Substring(0, 6) == "slave=")
                                    {
                                        // 从机地址
                                        textBox_mb_addr.Text = strLine.Remove(0, 7);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 6) == "readf=")
                                    {
                                        // 读功能码
                                        comboBox_mb_read_func.Text = strLine.Remove(0, 7);
                                        break;
                                    }
                                }

                                // "writef=" shares its first five characters with "writelen=",
                                // "writeaddr=" and "writelist=", but these continue "writele",
                                // "writead" and "writeli", so only the true key matches.
                                if (strLine.Length > 7)
                                {
                                    if (strLine.Substring(0, 7) == "ipaddr=")
                                    {
                                        // IP地址
                                        textBox_mb_ip.Text = strLine.Remove(0, 8);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 7) == "writef=")
                                    {
                                        // 写功能码
                                        comboBox_mb_write_func.Text = strLine.Remove(0, 8);
                                        // Write-list rows get check boxes only for the two coil
                                        // write codes, matched by exact combo text, so renaming
                                        // those items breaks this test.
                                        if (comboBox_mb_write_func.Text == "05 Single Coil" || comboBox_mb_write_func.Text == "15 Multi Coils")
                                        {
                                            // ok is true, so the two coil codes turn check boxes
                                            // on.
                                            listView_mb_write_list.CheckBoxes = ok;
                                        }
                                        else
                                        {
                                            listView_mb_write_list.CheckBoxes = false;
                                        }
                                        break;
                                    }
                                }

                                // "readlen=" and "readcyc=" begin "readle" and "readcy", so the
                                // six-character "readf=" test above did not take them; "readaddr="
                                // begins "readad" and passes too.
                                if (strLine.Length > 8)
                                {
                                    if (strLine.Substring(0, 8) == "readlen=")
                                    {
                                        // 读长度
                                        textBox_mb_read_length.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "readcyc=")
                                    {
                                        // 周期
                                        textBox_mb_send_cycle.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                }

                                // "writelist=" shares its first eight characters with "writelen=",
                                // but its ninth character is 't', not '=', so the nine-character
                                // tests below do not take it.
                                if (strLine.Length > 9)
                                {
                                    if (strLine.Substring(0, 9) == "writelen=")
                                    {
                                        // 操作长度
                                        textBox_mb_write_length.Text = strLine.Remove(0, 10);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 9) == "readaddr=")
                                    {
                                        // 读起始地址:
                                        textBox_mb_read_addr.Text = strLine.Remove(0, 10);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 9) == "dispbase=")
                                    {
                                        // 0基址显示
                                        if (strLine[10] == '1')
                                        {
                                            // ok is true, so this checks the box.
                                            checkBox_mb_addrbase.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_mb_addrbase.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                // "dispstyle=" begins "dispstyle", which differs from "dispbase=",
                                // so the nine-character group did not take it.
                                if (strLine.Length > 10)
                                {
                                    if (strLine.Substring(0, 10) == "writeaddr=")
                                    {
                                        // 操作起始地址:
                                        textBox_mb_write_addr.Text = strLine.Remove(0, 11);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 10) == "dispstyle=")
                                    {
                                        // 显示方式:
                                        comboBox_mb_outstyle.Text = strLine.Remove(0, 11);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 10) == "autoclear=")
                                    {
                                        // 自动清除
                                        if (strLine[11] == '1')
                                        {
                                            checkBox_mb_autoclear.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_mb_autoclear.Checked = false;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 10) == "writelist=")
                                    {
                                        // Stops filling write-list rows once the list's existing
                                        // items are used up; surplus "writelist=" lines are
                                        // ignored rather than added.
                                        if (mb_write_row >= listView_mb_write_list.Items.Count) break;
                                        // Flag at index 11: the ten-character key, then one
                                        // separator. For example "writelist= 1 0001" checks the
                                        // row and sets its text to "0001".
                                        if (strLine[11] == '1')
                                        {
                                            listView_mb_write_list.Items[mb_write_row].Checked = ok;
                                        }
                                        else
                                        {
                                            listView_mb_write_list.Items[mb_write_row].Checked = false;
                                        }

                                        // The flag is at index 11 and the row text starts at index
                                        // 13, after one more separator; the row counter advances
                                        // only after the text is set.
                                        listView_mb_write_list.Items[mb_write_row++].Text = strLine.Remove(0, 13);
                                        break;
                                    }
                                }

                                // "writestyle=" is eleven characters long; its first ten
                                // characters, "writestyle", match none of the ten-character keys
                                // above.
                                if (strLine.Length > 11 && strLine.Substring(0, 11) == "writestyle=")
                                {
                                    // 写值方式:
                                    comboBox_mb_write_style.Text = strLine.Remove(0, 12);
                                }
                                // Lines matching no Modbus key end here with no effect.
                                break;
                            // LIN keys. "midlist=" is tested first with a length above 10, so the
                            // flag at index 9 and the text from index 11 are in range; for example
                            // "midlist= 1 ABC" checks the row and sets its text to "ABC".
                            case 5:
                                // lin
                                if (strLine.Length > 10 && strLine.Substring(0, 8) == "midlist=")
                                {
                                    // 主机任务
                                    if (lin_mtask_row >= listView_lin_mtask.Items.Count)
                                        break;

                                    if (strLine[9] == '1')
                                    {
                                        listView_lin_mtask.Items[lin_mtask_row].Checked = ok;
                                    }
                                    else
                                    {
                                        listView_lin_mtask.Items[lin_mtask_row].Checked = false;
                                    }

                                    // The row counter advances only after both the check state and
                                    // the text are written to the same row.
                                    listView_lin_mtask.Items[lin_mtask_row++].Text = strLine.Remove(0, 11);
                                    break;
                                }

                                // This "once=" key fills the LIN check box, separate from the CAN
                                // one with the same key name.
                                if (strLine.Length > 5 && strLine.Substring(0, 5) == "once=")
                                {
                                    // 只启动一次
                                    if (strLine[6] == '1')
                                    {
                                        checkBox_lin_once.Checked = ok;
                                    }
                                    else
                                    {
                                        checkBox_lin_once.Checked = false;
                                    }
                                    break;
                                }

                                if (strLine.Length > 7)
                                {
                                    // Four seven-character flag keys share one layout: flag at
                                    // index 8 after the key and one separator.
                                    if (strLine.Substring(0, 7) == "setlen=")
                                    {
                                        // 定长
                                        if (strLine[8] == '1')
                                        {
                                            checkBox_lin_set_length.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_lin_set_length.Checked = false;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 7) == "master=")
                                    {
                                        // 主机模式
                                        if (strLine[8] == '1')
                                        {
                                            checkBox_lin_master.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_lin_master.Checked = false;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 7) == "scroll=")
                                    {
                                        // 自动滚动
                                        if (strLine[8] == '1')
                                        {
                                            checkBox_lin_out_scroll.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_lin_out_scroll.Checked = false;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 7) == "filter=")
                                    {
                                        // 过滤
                                        if (strLine[8] == '1')
                                        {
                                            checkBox_lin_filter.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_lin_filter.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                // "mtaskcyc=" and "filterid=" are tested after the seven-character
                                // group; "filterid=" begins "filteri", so the "filter=" test above
                                // did not take it.
                                if (strLine.Length > 9)
                                {
                                    if (strLine.Substring(0, 9) == "mtaskcyc=")
                                    {
                                        // 任务调度周期
                                        textBox_lin_mcyc.Text = strLine.Remove(0, 10);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 9) == "filterid=")
                                    {
                                        // filter.ID:
                                        textBox_lin_filter_id.Text = strLine.Remove(0, 10);
                                        break;
                                    }
                                }

                                if (strLine.Length > 8)
                                {
                                    // "version=" and "message=" are eight characters, so their
                                    // flag sits at index 9.
                                    if (strLine.Substring(0, 8) == "version=")
                                    {
                                        // 协议版本
                                        if (strLine[9] == '1')
                                        {
                                            checkBox_lin_version.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_lin_version.Checked = false;
                                        }
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "message=")
                                    {
                                        // 显示时间等
                                        if (strLine[9] == '1')
                                        {
                                            checkBox_lin_msg.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_lin_msg.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                // Checks length above 12 so that the flag at index 12 and the text
                                // from index 14 are in range; at most the padded 64 rows, or more
                                // if already present, are filled.
                                if (strLine.Length > 12 && strLine.Substring(0, 11) == "resdatlist=")
                                {
                                    // 从机响应数据
                                    if (lin_resdat_row >= listView_lin_slave_dat.Items.Count)
                                        break;

                                    // Flag at index 12: the eleven-character key, then one
                                    // separator.
                                    if (strLine[12] == '1')
                                    {
                                        listView_lin_slave_dat.Items[lin_resdat_row].Checked = ok;
                                    }
                                    else
                                    {
                                        listView_lin_slave_dat.Items[lin_resdat_row].Checked = false;
                                    }

                                    listView_lin_slave_dat.Items[lin_resdat_row++].Text = strLine.Remove(0, 14);
                                }
                                // A line matching no LIN key ends here with no effect.
                                break;
                            // DL645 keys; "di=" is the shortest key and its value starts at index
                            // 4.
                            case 6:
                                // DL645
                                if (strLine.Length > 3 && strLine.Substring(0, 3) == "di=")
                                {
                                    // DI
                                    textBox_dl645_di.Text = strLine.Remove(0, 4);
                                    break;
                                }

                                if (strLine.Length > 5)
                                {
                                    // "dataname=" begins "datan", so the five-character "data="
                                    // test does not take it, and it reaches the nine-character
                                    // group.
                                    if (strLine.Substring(0, 5) == "addr=")
                                    {
                                        // ADDR
                                        textBox_dl645_addr.Text = strLine.Remove(0, 6);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 5) == "data=")
                                    {
                                        // DATA
                                        textBox_dl645_data.Text = strLine.Remove(0, 6);
                                        break;
                                    }
                                }

                                // A four-character key tested after the five-character ones;
                                // "pre=" cannot match those, so the order has no effect on the
                                // result.
                                if (strLine.Length > 4 && strLine.Substring(0, 4) == "pre=")
                                {
                                    // PRE
                                    comboBox_dl645_precode.Text = strLine.Remove(0, 5);
                                    break;
                                }

                                // "start=" is six characters, so its flag sits at index 7.
                                if (strLine.Length > 6 && strLine.Substring(0, 6) == "start=")
                                {
                                    // 启动帧
                                    if (strLine[7] == '1')
                                    {
                                        checkBox_dl645_start.Checked = ok;
                                    }
                                    else
                                    {
                                        checkBox_dl645_start.Checked = false;
                                    }
                                    break;
                                }

                                if (strLine.Length > 7)
                                {
                                    // The password is copied as plain text into its box, like
                                    // every other value.
                                    if (strLine.Substring(0, 7) == "passwd=")
                                    {
                                        // 口令
                                        textBox_dl645_pw.Text = strLine.Remove(0, 8);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 7) == "scroll=")
                                    {
                                        // 滚动
                                        if (strLine[8] == '1')
                                        {
                                            checkBox_dl645_scroll.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_dl645_scroll.Checked = false;
                                        }
                                        break;
                                    }
                                }

                                if (strLine.Length > 8)
                                {
                                    // "ccode07=" and "ccode97=" differ only at index 5, and the
                                    // full eight-character compare tells them apart.
                                    if (strLine.Substring(0, 8) == "ccode07=")
                                    {
                                        // 07控制码
                                        comboBox_dl645_ccode07.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "ccode97=")
                                    {
                                        // 97控制码
                                        comboBox_dl645_ccode97.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 8) == "sendcyc=")
                                    {
                                        // 周期
                                        textBox_dl645_sendcyc.Text = strLine.Remove(0, 9);
                                        break;
                                    }
                                }

                                if (strLine.Length > 9)
                                {
                                    // "dataname=" sets a label's text rather than an input box, so
                                    // the loaded name shows as a caption.
                                    if (strLine.Substring(0, 9) == "protocol=")
                                    {
                                        // 协议
                                        comboBox_dl645_protocol.Text = strLine.Remove(0, 10);
                                        break;
                                    }
                                    else if (strLine.Substring(0, 9) == "dataname=")
                                    {
                                        // 数据域名称
                                        label_dl645_data_name.Text = strLine.Remove(0, 10);
                                        break;
                                    }
                                }

                                if (strLine.Length > 10)
                                {
                                    // These two keys have no break of their own; the case-level
                                    // break below ends the line.
                                    if (strLine.Substring(0, 10) == "broadcast=")
                                    {
                                        // 广播命令
                                        if (strLine[11] == '1')
                                        {
                                            checkBox_dl645_broadcast.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_dl645_broadcast.Checked = false;
                                        }
                                    }
                                    else if (strLine.Substring(0, 10) == "autoclear=")
                                    {
                                        // 自动清除
                                        if (strLine[11] == '1')
                                        {
                                            checkBox_dl645_autoclear.Checked = ok;
                                        }
                                        else
                                        {
                                            checkBox_dl645_autoclear.Checked = false;
                                        }
                                    }
                                }
                                break;
                            // Section 0, before any header, lands here, and the line is skipped.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failed load leaves the form partly filled with no report.
            }
        }

        /// <summary>
        /// Builds a 12-byte command frame holding the CAN bit rate and the single-line and ACK
        /// flags for channel ch, writes it to serialPort1 if the port is open, and adds 12 to the
        /// "Tx:" counter on a good write. Bad rate text throws from the parse before any port
        /// check, so it reaches the caller even with the port closed.
        /// </summary>
        private void can_set_bps(int ch)
        {
            // ok is never changed, so comparing a check box with ok tests whether it is checked.
            bool ok = true;
            byte[] NewSend;
            int NewSendLen;
            int temp;
            // strbps holds the rate text without its unit character.
            string strbps = null;

            NewSend = null;

            // Drops the last character of the bit-rate text before parsing, so the text must end
            // in a one-character unit after the number, and an empty text throws here.
            // double.Parse follows the current culture's decimal separator.
            strbps = canbps.Text.Substring(0, canbps.Text.Length - 1);

            // Scales the number by 1000; for example "125K" gives 125 × 1000 = 125000. A
            // fractional result is truncated toward zero.
            temp = (int)(double.Parse(strbps) * 1000);

            // The frame is a fresh array on every call, so flags from an earlier call cannot leak
            // into byte 9.
            NewSend = new byte[12];

            // Layout: 104 start byte, length 7 in two bytes (low first), command 4, channel, four
            // rate bytes, a flags byte, a checksum byte and the end byte 22.
            NewSend[0] = 104;
            // The length 7 counts the bytes from the command at index 3 through the flags at index
            // 9.
            NewSend[1] = 7; // LEN
            NewSend[2] = 0;
            NewSend[3] = 4; // CMD
            // The channel is cast to a byte, so only its low eight bits are sent.
            NewSend[4] = (byte)(ch);
            // Bytes 5 to 9 start at zero and are filled below; byte 9 must be zero before the flag
            // bits are OR-ed in.
            NewSend[5] = 0;
            NewSend[6] = 0;
            NewSend[7] = 0;
            NewSend[8] = 0;
            NewSend[9] = 0;
            NewSend[10] = 115;
            NewSend[11] = 22;

            // The rate is stored little-endian in bytes 5 to 8; for example 125000 = 0x0001E848
            // gives 48 E8 01 00.
            NewSend[5] = (byte)(temp & 0xFF);
            NewSend[6] = (byte)((temp >> 8) & 0xFF);
            NewSend[7] = (byte)((temp >> 16) & 0xFF);
            NewSend[8] = (byte)((temp >> 24) & 0xFF);

            // Flag bit 0 marks single-line mode and bit 1 marks ACK, OR-ed into byte 9.
            if (checkBox_can_sdline.Checked == ok)
                NewSend[9] = (byte)(NewSend[9] | 1);

            // With both boxes checked byte 9 becomes 1 | 2 = 3; with neither it stays 0.
            if (checkBox_can_ack.Checked == ok)
                NewSend[9] = (byte)(NewSend[9] | 2);

            // The checksum starts from the 115 already in byte 10 and adds the channel, rate and
            // flag bytes, wrapping modulo 256. For channel 0 at 125000 with no flags: 115 + 0x48 +
            // 0xE8 + 0x01 = 420, stored as 164.
            NewSend[10] = (byte)(NewSend[10] + NewSend[4] + NewSend[5] + NewSend[6] + NewSend[7] + NewSend[8] + NewSend[9]);

            // NewSendLen first gives the write length, then is reused to hold the new Tx total.
            NewSendLen = 12;

            // When the port is closed the frame is built and dropped with no message.
            if (serialPort1.IsOpen == ok)
            {
                try
                {
                    // A write error is reported, and the Tx counter below is left as it was.
                    serialPort1.Write(NewSend, 0, NewSendLen);
                }
                catch (Exception)
                {
                    // The message names the port, and the return leaves the Tx counter unchanged.
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The Tx label must read "Tx:" followed by an integer; any other text makes
                // int.Parse throw here, outside the try.
                NewSendLen = (int.Parse(label_uart_tx.Text.Remove(0, 3))) + NewSendLen;
                // For example "Tx:100" becomes "Tx:112" after one frame.
                label_uart_tx.Text = "Tx:" + NewSendLen;
            }
        }

        /// <summary>
        /// Runs one receive pass on the UI thread; Invoke blocks the caller until uart_recv_thread
        /// has finished.
        /// </summary>
        private void read_thread()
        {
            // The method group is wrapped in the MethodInvoke delegate so Control.Invoke can run
            // it.
            MethodInvoke MyInvoke = uart_recv_thread;
            this.Invoke(MyInvoke);
        }

        /// <summary>
        /// Polls the port forever by running uart_recv_thread on the UI thread once per pass; the
        /// loop has no exit, so this must run on its own thread, and it ends only when that thread
        /// is stopped or an exception ends it.
        /// </summary>
        private void read_thread_entry()
        {
            MethodInvoke MyInvoke = uart_recv_thread;

            while (true)
            {
                // Invoke waits for each pass to finish, so passes never overlap and each one sees
                // the port after the last read.
                this.Invoke(MyInvoke);
                // The one-millisecond sleep gives up the thread between passes, so the loop does
                // not spin a core between polls.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Runs on the UI thread: reads what the port holds, counts and shows it, applies the
        /// keyword, then hands the same bytes to the adapter, Modbus and DL645 receive code.
        /// </summary>
        private void uart_recv_thread()
        {
            // buffer is sized to the bytes waiting, so each pass reads at most what was there when
            // it started.
            byte[] buffer;
            byte[] kw;
            int n, i, start;
            string str, keyword;

            // A closed port ends the pass quietly, so the polling loop can keep running while the
            // port is shut.
            if (serialPort1.IsOpen == false)
                return;

            try
            {
                // BytesToRead is a snapshot; bytes arriving after it are left for the next pass.
                n = serialPort1.BytesToRead;
                if (n == 0)
                    return;
                buffer = new byte[n];
                // Read may return fewer bytes than asked, so n is replaced by the count actually
                // read, and everything below uses n rather than buffer.Length.
                n = serialPort1.Read(buffer, 0, n);
            }
            catch (Exception)
            {
                // A read error drops this pass without any message; the next poll tries again.
                return;
            }

            // The label must read "Rx:" followed by an integer, or int.Parse throws; for example
            // "Rx:10" plus 5 bytes gives "Rx:15".
            label_uart_rx.Text = "Rx:" + (int.Parse(label_uart_rx.Text.Remove(0, 3)) + n);

            // The keyword is read fresh on each pass, so edits to the box apply from the next
            // received chunk.
            keyword = textBox_keyword.Text;
            if (checkBox_uart_out_hex.Checked == true)
            {
                // Every byte shows as "XX ", so the keyword is turned into the same form and can
                // only match on byte boundaries.
                str = BitConverter.ToString(buffer, 0, n).Replace('-', ' ') + " ";
                // kw holds one byte per hex run in the keyword; get_hex_form_str writes past index
                // 1023 only for a keyword with more than 1024 runs.
                kw = new byte[1024];
                // For example the keyword "0d 0a" gives bytes 0x0D and 0x0A, and i = 2.
                i = get_hex_form_str(keyword, kw);
                // Cleared first so a keyword with no hex digits leaves keyword empty and switches
                // off every keyword action below.
                keyword = "";
                if (i > 0)
                    keyword = BitConverter.ToString(kw, 0, i).Replace('-', ' ') + " ";

                // "atHead" puts a line break before every match and "atTail" after it; for example
                // with keyword "0D 0A " the text "41 0D 0A 42 " becomes "41 0D 0A \n42 " under
                // atTail. Only this chunk is searched, so a keyword split across two reads is not
                // found.
                if (keyword != "" && comboBox_keyword_action.Text == "atHead")
                    str = str.Replace(keyword, "\n" + keyword);
                else if (keyword != "" && comboBox_keyword_action.Text == "atTail")
                    str = str.Replace(keyword, keyword + "\n");
            }
            else
            {
                // Text mode decodes with the port's own Encoding and keeps the keyword as typed
                // text, so only "Mark" applies to it.
                str = serialPort1.Encoding.GetString(buffer, 0, n);
            }

            // The box length before appending gives the offset that turns a match position in str
            // into a position in the box.
            start = richTextBox_uart_out.TextLength;
            richTextBox_uart_out.AppendText(str);

            if (keyword != "" && comboBox_keyword_action.Text == "Mark")
            {
                // Each search starts at the end of the last match, so overlapping matches are not
                // all coloured: in "AA AA AA " the keyword "AA AA " is coloured at 0, and the one
                // at 3 is skipped.
                for (i = str.IndexOf(keyword); i >= 0; i = str.IndexOf(keyword, i + keyword.Length))
                {
                    // start + i turns the match position in str into a position in the whole box.
                    richTextBox_uart_out.Select(start + i, keyword.Length);
                    richTextBox_uart_out.SelectionColor = Color.Red;
                }
                // The caret goes to the end with the colour reset, so text appended later is not
                // drawn in red.
                richTextBox_uart_out.Select(richTextBox_uart_out.TextLength, 0);
                richTextBox_uart_out.SelectionColor = richTextBox_uart_out.ForeColor;
            }

            if (checkBox_uart_out_scroll.Checked == true)
            {
                // Placing the caret at the end before ScrollToCaret is what brings the newest text
                // into view.
                richTextBox_uart_out.SelectionStart = richTextBox_uart_out.TextLength;
                richTextBox_uart_out.ScrollToCaret();
            }

            // can_recv and lin_recv get every received chunk, whatever the display mode or
            // keyword.
            can_recv(buffer, n);
            lin_recv(buffer, n);
            // Modbus gets the bytes only when its interface is one of the two serial modes and its
            // response timer runs; in other modes these bytes go only to the display and the other
            // handlers.
            if (((comboBox_mb_if.Text == "SerialRTU") || (comboBox_mb_if.Text == "SerialAscii")) && timer_mb_response.Enabled)
            {
                mb_recv(buffer, n);
            }
            if (timer_dl645_response.Enabled)
            {
                // DL645 gets the bytes only while its response timer is enabled.
                dl645_recv(buffer, n);
            }
        }

        /// <summary>Adapter receive state for the CAN tab; can_filter_id holds the count in slot 0.</summary>
        private void can_recv_init()
        {
            // Setting can_state to 0 puts the CAN receive state back to its start value.
            can_state = 0;
            can_rp = 0;
            can_rlen = 0;
            // A new array replaces the old buffer rather than clearing it, so any half-collected
            // frame is dropped.
            can_buff = new byte[1024];
            can_filter_id = new uint[64];
        }

        /// <summary>Adapter receive state for the LIN tab; lin_filter_id holds the count in slot 65.</summary>
        private void lin_recv_init()
        {
            // Same pattern as can_recv_init: state, position and length back to zero.
            lin_state = 0;
            lin_rp = 0;
            lin_rlen = 0;
            lin_buff = new byte[1024];
            // 66 slots, one more than the count slot's index 65.
            lin_filter_id = new byte[66];
        }

        /// <summary>Modbus serial reply buffer: mb_rlen bytes collected, mb_rp quiet ticks.</summary>
        private void mb_recv_init()
        {
            // Both counters restart at zero, so the next Modbus reply is collected from an empty
            // buffer.
            mb_rp = 0;
            mb_rlen = 0;
            mb_buff = new byte[1024];
        }

        /// <summary>DL645 receive state: dl_rp bytes of the frame so far, dl_rlen its full length.</summary>
        private void dl645_recv_init()
        {
            // dl_printf_head is zeroed here together with the DL645 receive counters, so all of
            // them restart together.
            dl_state = 0;
            dl_rp = 0;
            dl_rlen = 0;
            dl_buff = new byte[1024];
            dl_printf_head = 0;
        }

        /// <summary>
        /// Splits str into runs of hex digits, any other character acting as a separator, stores
        /// one byte per run in ret_hex and returns the run count. For example "0d,0A 1" gives 0x0D,
        /// 0x0A, 0x01 and returns 3, and "0x12" gives 0x00 then 0x12, because 'x' splits off the
        /// leading "0". An empty or null str returns 0.
        /// </summary>
        private int get_hex_form_str(string str, byte[] ret_hex)
        {
            int tempStart = 0, tempCount = 0;
            char tempTemp;
            int i;
            int state = 0;
            int ret_hex_index = 0;

            // state 0 means between runs and 1 means inside a run.
            state = 0;
            // A trailing space ends the last run, so a digit at the end of the text is still
            // emitted.
            str = str + " ";
            for (i = 0; i < str.Length; i++)
            {
                // Each character is first sorted into hex digit or separator, then the state step
                // below uses that result.
                tempTemp = str[i];

                if ((tempTemp >= '0') && (tempTemp <= '9'))
                {
                    // tempTemp is only compared with 0xFF to tell digit from separator; the values
                    // after the subtraction are not used, because the run is parsed from the
                    // original text.
                    tempTemp -= '0';
                }
                else if ((tempTemp >= 'a') && (tempTemp <= 'f'))
                {
                    tempTemp -= 'a';
                }
                else if ((tempTemp >= 'A') && (tempTemp <= 'F'))
                {
                    tempTemp -= 'A';
                }
                else
                {
                    // 0xFF marks a separator; the subtracted digit values stay far below 0xFF, so
                    // no digit is taken for one.
                    tempTemp = (char)0xFF;
                }

                switch (state)
                {
                    case 0:
                        // The first digit after a separator opens a run at index i.
                        if (tempTemp != (char)0xFF)
                        {
                            state = 1;
                            tempStart = i;
                            tempCount = 0;
                        }
                        break;
                    case 1:
                        // tempCount counts the chars from tempStart up to the current one; it is
                        // one more than the run length when the separator is hit, and Substring
                        // then ends just before the separator.
                        tempCount++;
                        if (tempTemp == (char)0xFF)
                        {
                            state = 0;
                            // Runs longer than two digits are parsed whole and then cast to a
                            // byte, keeping only the low eight bits, so "123" stores 0x23. A run
                            // of more than eight digits overflows int.Parse and throws. The
                            // caller's array must hold one slot per run, or an index exception
                            // follows.
                            ret_hex[ret_hex_index] = (byte)int.Parse(str.Substring(tempStart, tempCount), System.Globalization.NumberStyles.HexNumber);
                            // Bytes are stored in the order their runs appear in str.
                            ret_hex_index++;
                        }
                        break;
                    // state only ever holds 0 or 1, so this branch never runs in practice and
                    // would simply reset to 0.
                    default:
                        state = 0;
                        break;
                }
            }

            // The count tells the caller how many leading slots of ret_hex hold bytes; slots past
            // it are untouched.
            return ret_hex_index;
        }
    }
}
