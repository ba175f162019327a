/*
 * A Windows Forms window that holds the controls, serial port, timers, sockets, threads and
 * per-channel buffers it uses, and sends adapter commands over the serial port. The two LIN
 * handlers build an eight-byte command frame, send it only while the link button reads "Linked"
 * and the port is open, then add the bytes sent to the running total kept as text in the Tx label.
 * Another method packs the Modbus address, port and interface choice from the UI into a caller's
 * byte buffer. One method stores a socket in a shared field, and another keeps the send-history
 * list capped.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace Uart2Can
{
    public partial class Form1 : Form
    {
        Button openbutton;
        GroupBox groupBox1;
        ComboBox uartbps;
        TabControl tabControl1;
        TabPage cantab;
        TabPage uarttab;
        SerialPort serialPort1;
        TabControl tabControl2;
        TabPage Can;
        TabPage uart;
        GroupBox groupBox2;
        GroupBox groupBox3;
        Label label3;
        ComboBox uartcheck;
        Label label2;
        ComboBox uartseclect;
        Label label5;
        ComboBox uartbits;
        Label label4;
        ComboBox uartstop;
        RichTextBox richTextBox_uart_out;
        ListView listView_can_out;
        TextBox textBox_sendcyc;
        CheckBox checkBox_uart_hex;
        Label label6;
        Button button_uart_send;
        TextBox textBox_uart_send;
        Label label_uart_rx;
        Label label_uart_tx;
        CheckBox checkBox_newline;
        Button button_uart_send_advance;
        Label label7;
        Label label_can_rx;
        Label label_can_tx;
        IContainer components;
        CheckBox checkBox_rts;
        System.Windows.Forms.Timer timer_uart_send;
        Button button_uart_out_clear;
        CheckBox checkBox_uart_out_scroll;
        CheckBox checkBox_dtr;
        CheckBox checkBox_uart_out_hex;
        Button button2;
        Button button1;
        SaveFileDialog saveFileDialog1;
        TextBox textBox_can_send_cyc;
        Button button_can_send;
        Label label15;
        Label label14;
        Label label13;
        ComboBox comboBox_can_send_frame;
        CheckBox checkBox_can_id_add;
        TextBox textBox_can_send_id;
        Label label12;
        TextBox textBox_can_send_data;
        Label label11;
        ComboBox comboBox_fiter_id_mode;
        Label label10;
        Label label9;
        ComboBox canbps;
        Button button_can_link;
        TextBox textBox_filter_id1;
        TextBox textBox_filter_id0;
        Label label16;
        Label label18;
        Label label17;
        Label label19;
        Button button_filter_id_add;
        Label label20;
        ComboBox comboBox_can_filer_mode;
        Button button_can_out_save;
        CheckBox checkBox_can_out_scroll;
        Button button_can_out_clear;
        Button button_filter_id_del;
        ColumnHeader No;
        ColumnHeader Dir;
        ColumnHeader Ch;
        ColumnHeader Time;
        ColumnHeader ID;
        ColumnHeader Type;
        ColumnHeader Length;
        ColumnHeader Data;
        System.Windows.Forms.Timer timer_can_link;
        Form help_form;

        Thread readThread;

        string can_lin_name;

        //CAN缓冲区
        ulong can_state;
        ulong can_rp;
        ulong can_rlen;
        byte[]  can_buff;
        uint[] can_filter_id;

        Socket mb_tcp;
        Socket mb_listen;
        Thread mb_tcp_thread;
        ulong mb_rp;
        ulong mb_rlen;
        byte[]  mb_buff;

        ulong lin_state;
        ulong lin_rp;
        ulong lin_rlen;
        byte[] lin_buff;
        byte[] lin_filter_id;

        ulong dl_state;
        ulong dl_rp;
        ulong dl_rlen;
        byte[] dl_buff;
        ulong dl_printf_head;

        ComboBox comboBox_keyword_action;
        Label label21;
        TextBox textBox_keyword;
        Label label23;
        Label label22;
        GroupBox groupadv;
        TabControl tabControl3;
        TabPage tabPage1;
        TabPage tabPage2;
        ListView listView_his;
        ColumnHeader columnHeader1;
        TextBox textBox_favor_edit;
        Button button_fsend0;
        ListView listView_favor;
        ColumnHeader columnHeader2;
        Button button_fsend1;
        Button button_fsend5;
        Button button_fsend4;
        Button button_fsend3;
        Button button_fsend2;
        Button button_fsend20;
        Button button_fsend19;
        Button button_fsend18;
        Button button_fsend17;
        Button button_fsend16;
        Button button_fsend15;
        Button button_fsend14;
        Button button_fsend13;
        Button button_fsend12;
        Button button_fsend11;
        Button button_fsend10;
        Button button_fsend9;
        Button button_fsend8;
        Button button_fsend7;
        Button button_fsend6;
        Label label25;
        Label label24;
        TextBox textBox_ft_cyc;
        Button Button_FT;
        System.Windows.Forms.Timer timer_fav_send;
        Button button_fsend21;
        Button button_fsend24;
        Button button_fsend23;
        Button button_fsend22;
        TabPage Modbus;
        Label mb_ip_label;
        TextBox textBox_mb_ip;
        ComboBox comboBox_mb_if;
        Label mb_comm_label;
        Label mb_port_label;
        TextBox textBox_mb_addr;
        Label label28;
        Label label31;
        Button button_mb_read;
        Label label30;
        TextBox textBox_mb_send_cycle;
        Label label27;
        TextBox textBox_mb_read_length;
        ComboBox comboBox_mb_read_func;
        Label label26;
        TextBox textBox_mb_read_addr;
        Label label1;
        TabPage modtab;
        RichTextBox richTextBox_mbout;
        TextBox textBox_mb_write_length;
        Button button_mb_write;
        Label label32;
        ComboBox comboBox_mb_write_func;
        Label label33;
        TextBox textBox_mb_write_addr;
        Label label34;
        ComboBox comboBox_mb_write_style;
        System.Windows.Forms.Timer timer_mb_response;
        System.Windows.Forms.Timer timer_mb_35ms;
        System.Windows.Forms.Timer timer_mb_read;
        TextBox textBox_mb_port;
        Label label29;
        ListView listView_mb_write_list;
        ColumnHeader columnHeader3;
        TextBox textBox_mb_write_edit;
        CheckBox checkBox_terminal;
        Button button_sendfile;
        CheckBox checkBox_mb_autoclear;
        ComboBox comboBox_mb_outstyle;
        Label label_mb_err;
        Label label_mb_rx;
        Label label_mb_tx;
        Button button_mb_clear;
        Button button3;
        Label label35;
        CheckBox checkBox_mb_addrbase;
        TextBox textBox_uart_send_hex;
        LinkLabel linkLabel_web;
        TabPage lintab;
        ListView listView_lin_out;
        ColumnHeader columnHeader4;
        ColumnHeader columnHeader5;
        ColumnHeader columnHeader6;
        ColumnHeader columnHeader7;
        ColumnHeader columnHeader8;
        ColumnHeader columnHeader9;
        ColumnHeader columnHeader10;
        ColumnHeader columnHeader11;
        TabPage LIN;
        Label label36;
        CheckBox checkBox_lin_version;
        CheckBox checkBox_lin_master;
        Button button_lin_link;
        ListView listView_lin_slave_dat;
        ColumnHeader columnHeader13;
        Label label38;
        Label label37;
        TextBox textBox_lin_mcyc;
        Button button_lin_mstart;
        ListView listView_lin_mtask;
        ComboBox comboBox_slave_dat_style;
        Label label40;
        Button button_slave_upload;
        Label label39;
        CheckBox checkBox_lin_set_length;
        ColumnHeader columnHeader12;
        Button button_lin_out_save;
        Button button_lin_out_clear;
        Label label_lin_rx;
        Label label_lin_err;
        CheckBox checkBox_lin_out_scroll;
        System.Windows.Forms.Timer timer_lin_link;
        System.Windows.Forms.Timer timer_lin_ms_head;
        TextBox textBox_lin_id_edit;
        TextBox textBox_lin_resdat_edit;
        CheckBox checkBox_lin_msg;
        TabPage dltab;
        TabPage DL645;
        RichTextBox richTextBox_dl645_out;
        ComboBox comboBox_dl645_ccode97;
        TextBox textBox_dl645_addr;
        ComboBox comboBox_dl645_protocol;
        TextBox textBox_dl645_di;
        Label label44;
        CheckBox checkBox_dl645_broadcast;
        Label label43;
        Label label42;
        Label label41;
        Label label49;
        Label label48;
        Label label47;
        Label label46;
        Label label45;
        TextBox textBox_dl645_sendcyc;
        Button button_dl645_send;
        Button button4;
        TextBox textBox_dl645_frame;
        TextBox textBox_dl645_pw;
        ComboBox comboBox_dl645_precode;
        Label label_dl645_data_name;
        TextBox textBox_dl645_data;
        ComboBox comboBox_dl645_ccode07;
        System.Windows.Forms.Timer timer_dl645_send;
        System.Windows.Forms.Timer timer_dl645_response;
        CheckBox checkBox_dl645_start;
        CheckBox checkBox_dl645_autoclear;
        Label label_dl645_tx;
        Label label_dl645_rx;
        Button button_dl645_clear;
        Button button_dl645_save;
        Label label_dl645_err;
        CheckBox checkBox_dl645_scroll;
        CheckBox checkBox_can_ack;
        CheckBox checkBox_can_sdline;
        TextBox textBox_lin_filter_id;
        CheckBox checkBox_lin_filter;
        System.Windows.Forms.Timer timer_uart_read;
        PictureBox pictureBox_out;
        CheckBox checkBox_can_filter;
        TextBox textBox_can_filter_id;
        Button button_lin_auto;
        CheckBox checkBox_can_once;
        CheckBox checkBox_lin_once;
        System.Windows.Forms.Timer timer_can_send;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The components container is null when the form never created one, so the null check lets
        /// this run either way.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
                components.Dispose();
        }

        /// <summary>
        /// ch lands unmodified in byte 4 and, cast to a byte, in the seed of the checksum byte. For
        /// example ch = 1 with master and version both checked gives flags 0x05 and checksum 0xbf +
        /// 0x05 = 0xc4.
        /// </summary>
        private void lin_set_config(int ch)
        {
            byte[] x = null;
            int l;

            x = new byte[8];
          
            // Eight-byte adapter command: 0x68 start, 0x03 and 0x00, command byte 0x53, channel,
            // flags, checksum, 0x16 end. The checksum byte is seeded with ch + 0xbe and gets the
            // flag byte added below, so it equals the byte sum of the fields it covers, wrapping
            // modulo 256.
            x[0] = 0x68;
            x[1] = 0x03;
            x[2] = 0x00;
            x[3] = 0x53;
            x[4] = (byte)ch;
            x[5] = 0x00;
            x[6] = (byte)(ch + 0xbe);
            x[7] = 0x16;

            // Gate on the link button's caption. The frame is built first but nothing is written
            // while the caption is anything other than "Linked".
            if (this.button_lin_link.Text != "Linked")
                return;

            // Bit 0x01 follows the master box and bit 0x04 the version box. With neither box
            // checked, the flag byte stays 0x00.
            if (checkBox_lin_master.Checked == true)
                x[5] |= 0x01;

            if (checkBox_lin_version.Checked == true)
                x[5] |= 0x04;

            x[6] += x[5];//校验

            // When the port is closed, nothing is written and the Tx counter does not change, with
            // no message to the user.
            l = 8;
            if (serialPort1.IsOpen == true) /*发送*/
            {
                try
                {
                    serialPort1.Write(x, 0, l);
                }
                catch (Exception)
                {
                    // A failed write is reported, and the Tx counter below is left as it was.
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The label must read "Tx:" followed by an integer. For example "Tx:120" becomes
                // "120", plus 8 gives "Tx:128". Any other text makes int.Parse throw.
                l = int.Parse(label_uart_tx.Text.Remove(0, 3)) + l;
                label_uart_tx.Text = "Tx:" + l;
            }
        }

        /// <summary>
        /// Sends the same command layout as lin_set_config, but with the channel fixed at 0. Its
        /// seed 0xbe is the sum 0x68 + 0x03 + 0x00 + 0x53 of the first four bytes.
        /// </summary>
        private void button_lin_auto_Click(object sender, EventArgs e)
        {
            byte[] x = null;
            int l;

            x = new byte[8];

            x[0] = 0x68;
            x[1] = 0x03;
            x[2] = 0x00;
            x[3] = 0x53;
            x[4] = 0x00;
            x[5] = 0x00;
            x[6] = 0xbe;
            x[7] = 0x16;

            if (this.button_lin_link.Text != "Linked")
                return;

            if (checkBox_lin_master.Checked == true)
                x[5] |= 0x01;

            // Bits 0x04 and 0x08 are always set here, and the version checkbox is not consulted.
            // With master checked the flags are 0x0d and the checksum is 0xbe + 0x0d = 0xcb.
            // Otherwise they are 0x0c and 0xca.
            x[5] |= 0xc;

            x[6] += x[5];//校验

            // The write, the failure message and the Tx label update repeat those in
            // lin_set_config step for step.
            l = 8;
            if (serialPort1.IsOpen == true) /*发送*/
            {
                try
                {
                    serialPort1.Write(x, 0, l);
                }
                catch (Exception)
                {
                    MessageBox.Show(serialPort1.PortName + " Write Fail", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                l = int.Parse(label_uart_tx.Text.Remove(0, 3)) + l;
                label_uart_tx.Text = "Tx:" + l;
            }
        }
        /// <summary>
        /// Fills a fixed layout: the IP text starts at offset 0 and the port text at offset 128,
        /// each followed by a zero byte, and the mode byte sits at offset 256. The buffer therefore
        /// needs at least 257 bytes, and the IP text has to stay under 128 characters to keep clear
        /// of the port field.
        /// </summary>
        private void mb_getconfig(byte[] buffer)
        {
            int x;

            for (x = 0; x < textBox_mb_ip.Text.Length; x++)
            {
                // The cast keeps only the low 8 bits of each UTF-16 char. ASCII digits and dots
                // map to their usual byte values.
                buffer[x] = (byte)(textBox_mb_ip.Text[x]);
            }

            buffer[x] = 0x00;

            for (x = 0; x < textBox_mb_port.Text.Length; x++)
            {
                buffer[x + 128] = (byte)(textBox_mb_port.Text[x]);
            }

            // For port "502", the characters fill offsets 128 to 130 and the zero byte goes at
            // 131.
            buffer[x + 128] = 0x00;
            // Defaults the mode to 0, which covers any interface text other than the two exact
            // matches below.
            buffer[256] = 0x00;

            // The match is exact and case-sensitive: "TcpServer" gives 1 and "TcpClient" gives 2.
            if (comboBox_mb_if.Text == "TcpServer")
                buffer[256] = 1;
            else if (comboBox_mb_if.Text == "TcpClient")
                buffer[256] = 2;
        }

        /// <summary>
        /// Only replaces the reference held in mb_listen. Code that later reads that field sees
        /// this socket.
        /// </summary>
        private void mb_regsiter_socket(Socket s)
        {
            mb_listen = s;
        }

        //维持发送历史列表最大为27条，否则删除第一条
        private void add_history(string str)
        {
            ListViewItem item;

            // The oldest entry sits at index 0, so it is removed before the add. A full list of 27
            // drops to 26 and goes back to 27. The cap holds only while this method is the only
            // code adding rows.
            if (listView_his.Items.Count >= 27)
                listView_his.Items[0].Remove();

            // The new row's image index is 0, and it is appended last, so the list stays in send
            // order.
            item = new ListViewItem(str, 0);
            listView_his.Items.Add(item);
        }
    }
}
