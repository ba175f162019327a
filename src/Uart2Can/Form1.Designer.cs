using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace Uart2Can
{
	public partial class Form1:Form
	{

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.openbutton = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBox_rts = new System.Windows.Forms.CheckBox();
			this.button_uart_send_advance = new System.Windows.Forms.Button();
			this.checkBox_dtr = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.uartbits = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.uartstop = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.uartcheck = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.uartseclect = new System.Windows.Forms.ComboBox();
			this.uartbps = new System.Windows.Forms.ComboBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label_uart_rx = new System.Windows.Forms.Label();
			this.label_uart_tx = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.uarttab = new System.Windows.Forms.TabPage();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.comboBox_keyword_action = new System.Windows.Forms.ComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.textBox_keyword = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.checkBox_uart_out_hex = new System.Windows.Forms.CheckBox();
			this.checkBox_uart_out_scroll = new System.Windows.Forms.CheckBox();
			this.button_uart_out_clear = new System.Windows.Forms.Button();
			this.richTextBox_uart_out = new System.Windows.Forms.RichTextBox();
			this.cantab = new System.Windows.Forms.TabPage();
			this.checkBox_can_once = new System.Windows.Forms.CheckBox();
			this.checkBox_can_filter = new System.Windows.Forms.CheckBox();
			this.textBox_can_filter_id = new System.Windows.Forms.TextBox();
			this.button_can_out_save = new System.Windows.Forms.Button();
			this.label_can_rx = new System.Windows.Forms.Label();
			this.checkBox_can_out_scroll = new System.Windows.Forms.CheckBox();
			this.button_can_out_clear = new System.Windows.Forms.Button();
			this.label_can_tx = new System.Windows.Forms.Label();
			this.listView_can_out = new System.Windows.Forms.ListView();
			this.No = new System.Windows.Forms.ColumnHeader();
			this.Dir = new System.Windows.Forms.ColumnHeader();
			this.Ch = new System.Windows.Forms.ColumnHeader();
			this.Time = new System.Windows.Forms.ColumnHeader();
			this.ID = new System.Windows.Forms.ColumnHeader();
			this.Type = new System.Windows.Forms.ColumnHeader();
			this.Length = new System.Windows.Forms.ColumnHeader();
			this.Data = new System.Windows.Forms.ColumnHeader();
			this.label6 = new System.Windows.Forms.Label();
			this.lintab = new System.Windows.Forms.TabPage();
			this.checkBox_lin_once = new System.Windows.Forms.CheckBox();
			this.textBox_lin_filter_id = new System.Windows.Forms.TextBox();
			this.checkBox_lin_filter = new System.Windows.Forms.CheckBox();
			this.checkBox_lin_msg = new System.Windows.Forms.CheckBox();
			this.button_lin_out_save = new System.Windows.Forms.Button();
			this.listView_lin_out = new System.Windows.Forms.ListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.button_lin_out_clear = new System.Windows.Forms.Button();
			this.label_lin_rx = new System.Windows.Forms.Label();
			this.label_lin_err = new System.Windows.Forms.Label();
			this.checkBox_lin_out_scroll = new System.Windows.Forms.CheckBox();
			this.modtab = new System.Windows.Forms.TabPage();
			this.checkBox_mb_addrbase = new System.Windows.Forms.CheckBox();
			this.label35 = new System.Windows.Forms.Label();
			this.checkBox_mb_autoclear = new System.Windows.Forms.CheckBox();
			this.comboBox_mb_outstyle = new System.Windows.Forms.ComboBox();
			this.label_mb_err = new System.Windows.Forms.Label();
			this.label_mb_rx = new System.Windows.Forms.Label();
			this.label_mb_tx = new System.Windows.Forms.Label();
			this.button_mb_clear = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.richTextBox_mbout = new System.Windows.Forms.RichTextBox();
			this.dltab = new System.Windows.Forms.TabPage();
			this.checkBox_dl645_scroll = new System.Windows.Forms.CheckBox();
			this.label_dl645_err = new System.Windows.Forms.Label();
			this.checkBox_dl645_start = new System.Windows.Forms.CheckBox();
			this.checkBox_dl645_autoclear = new System.Windows.Forms.CheckBox();
			this.richTextBox_dl645_out = new System.Windows.Forms.RichTextBox();
			this.label_dl645_tx = new System.Windows.Forms.Label();
			this.label_dl645_rx = new System.Windows.Forms.Label();
			this.button_dl645_clear = new System.Windows.Forms.Button();
			this.button_dl645_save = new System.Windows.Forms.Button();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.uart = new System.Windows.Forms.TabPage();
			this.textBox_uart_send_hex = new System.Windows.Forms.TextBox();
			this.checkBox_terminal = new System.Windows.Forms.CheckBox();
			this.button_sendfile = new System.Windows.Forms.Button();
			this.checkBox_newline = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBox_sendcyc = new System.Windows.Forms.TextBox();
			this.checkBox_uart_hex = new System.Windows.Forms.CheckBox();
			this.button_uart_send = new System.Windows.Forms.Button();
			this.textBox_uart_send = new System.Windows.Forms.TextBox();
			this.Can = new System.Windows.Forms.TabPage();
			this.checkBox_can_ack = new System.Windows.Forms.CheckBox();
			this.checkBox_can_sdline = new System.Windows.Forms.CheckBox();
			this.button_filter_id_del = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBox_fiter_id_mode = new System.Windows.Forms.ComboBox();
			this.button_filter_id_add = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.comboBox_can_filer_mode = new System.Windows.Forms.ComboBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox_filter_id1 = new System.Windows.Forms.TextBox();
			this.textBox_filter_id0 = new System.Windows.Forms.TextBox();
			this.button_can_link = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.comboBox_can_send_frame = new System.Windows.Forms.ComboBox();
			this.checkBox_can_id_add = new System.Windows.Forms.CheckBox();
			this.textBox_can_send_id = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.textBox_can_send_data = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBox_can_send_cyc = new System.Windows.Forms.TextBox();
			this.canbps = new System.Windows.Forms.ComboBox();
			this.button_can_send = new System.Windows.Forms.Button();
			this.LIN = new System.Windows.Forms.TabPage();
			this.button_lin_auto = new System.Windows.Forms.Button();
			this.textBox_lin_resdat_edit = new System.Windows.Forms.TextBox();
			this.textBox_lin_id_edit = new System.Windows.Forms.TextBox();
			this.comboBox_slave_dat_style = new System.Windows.Forms.ComboBox();
			this.label40 = new System.Windows.Forms.Label();
			this.button_slave_upload = new System.Windows.Forms.Button();
			this.label39 = new System.Windows.Forms.Label();
			this.checkBox_lin_set_length = new System.Windows.Forms.CheckBox();
			this.listView_lin_slave_dat = new System.Windows.Forms.ListView();
			this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
			this.label38 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.textBox_lin_mcyc = new System.Windows.Forms.TextBox();
			this.button_lin_mstart = new System.Windows.Forms.Button();
			this.listView_lin_mtask = new System.Windows.Forms.ListView();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.checkBox_lin_version = new System.Windows.Forms.CheckBox();
			this.checkBox_lin_master = new System.Windows.Forms.CheckBox();
			this.button_lin_link = new System.Windows.Forms.Button();
			this.label36 = new System.Windows.Forms.Label();
			this.Modbus = new System.Windows.Forms.TabPage();
			this.textBox_mb_write_edit = new System.Windows.Forms.TextBox();
			this.listView_mb_write_list = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.label29 = new System.Windows.Forms.Label();
			this.textBox_mb_port = new System.Windows.Forms.TextBox();
			this.comboBox_mb_write_style = new System.Windows.Forms.ComboBox();
			this.textBox_mb_write_length = new System.Windows.Forms.TextBox();
			this.button_mb_write = new System.Windows.Forms.Button();
			this.label32 = new System.Windows.Forms.Label();
			this.comboBox_mb_write_func = new System.Windows.Forms.ComboBox();
			this.label33 = new System.Windows.Forms.Label();
			this.textBox_mb_write_addr = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.button_mb_read = new System.Windows.Forms.Button();
			this.label30 = new System.Windows.Forms.Label();
			this.textBox_mb_send_cycle = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.textBox_mb_read_length = new System.Windows.Forms.TextBox();
			this.comboBox_mb_read_func = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.textBox_mb_read_addr = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.mb_comm_label = new System.Windows.Forms.Label();
			this.mb_port_label = new System.Windows.Forms.Label();
			this.textBox_mb_addr = new System.Windows.Forms.TextBox();
			this.mb_ip_label = new System.Windows.Forms.Label();
			this.textBox_mb_ip = new System.Windows.Forms.TextBox();
			this.comboBox_mb_if = new System.Windows.Forms.ComboBox();
			this.DL645 = new System.Windows.Forms.TabPage();
			this.comboBox_dl645_ccode07 = new System.Windows.Forms.ComboBox();
			this.label_dl645_data_name = new System.Windows.Forms.Label();
			this.textBox_dl645_data = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.textBox_dl645_sendcyc = new System.Windows.Forms.TextBox();
			this.button_dl645_send = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.textBox_dl645_frame = new System.Windows.Forms.TextBox();
			this.textBox_dl645_pw = new System.Windows.Forms.TextBox();
			this.comboBox_dl645_precode = new System.Windows.Forms.ComboBox();
			this.label44 = new System.Windows.Forms.Label();
			this.checkBox_dl645_broadcast = new System.Windows.Forms.CheckBox();
			this.label43 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.label41 = new System.Windows.Forms.Label();
			this.textBox_dl645_di = new System.Windows.Forms.TextBox();
			this.comboBox_dl645_ccode97 = new System.Windows.Forms.ComboBox();
			this.textBox_dl645_addr = new System.Windows.Forms.TextBox();
			this.comboBox_dl645_protocol = new System.Windows.Forms.ComboBox();
			this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.timer_uart_send = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.timer_can_link = new System.Windows.Forms.Timer(this.components);
			this.timer_can_send = new System.Windows.Forms.Timer(this.components);
			this.groupadv = new System.Windows.Forms.GroupBox();
			this.pictureBox_out = new System.Windows.Forms.PictureBox();
			this.linkLabel_web = new System.Windows.Forms.LinkLabel();
			this.tabControl3 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.listView_his = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.button_fsend24 = new System.Windows.Forms.Button();
			this.button_fsend23 = new System.Windows.Forms.Button();
			this.button_fsend22 = new System.Windows.Forms.Button();
			this.button_fsend21 = new System.Windows.Forms.Button();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.textBox_ft_cyc = new System.Windows.Forms.TextBox();
			this.Button_FT = new System.Windows.Forms.Button();
			this.button_fsend20 = new System.Windows.Forms.Button();
			this.button_fsend19 = new System.Windows.Forms.Button();
			this.button_fsend18 = new System.Windows.Forms.Button();
			this.button_fsend17 = new System.Windows.Forms.Button();
			this.button_fsend16 = new System.Windows.Forms.Button();
			this.button_fsend15 = new System.Windows.Forms.Button();
			this.button_fsend14 = new System.Windows.Forms.Button();
			this.button_fsend13 = new System.Windows.Forms.Button();
			this.button_fsend12 = new System.Windows.Forms.Button();
			this.button_fsend11 = new System.Windows.Forms.Button();
			this.button_fsend10 = new System.Windows.Forms.Button();
			this.button_fsend9 = new System.Windows.Forms.Button();
			this.button_fsend8 = new System.Windows.Forms.Button();
			this.button_fsend7 = new System.Windows.Forms.Button();
			this.button_fsend6 = new System.Windows.Forms.Button();
			this.button_fsend5 = new System.Windows.Forms.Button();
			this.button_fsend4 = new System.Windows.Forms.Button();
			this.button_fsend3 = new System.Windows.Forms.Button();
			this.button_fsend2 = new System.Windows.Forms.Button();
			this.button_fsend1 = new System.Windows.Forms.Button();
			this.textBox_favor_edit = new System.Windows.Forms.TextBox();
			this.button_fsend0 = new System.Windows.Forms.Button();
			this.listView_favor = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.timer_fav_send = new System.Windows.Forms.Timer(this.components);
			this.timer_mb_response = new System.Windows.Forms.Timer(this.components);
			this.timer_mb_35ms = new System.Windows.Forms.Timer(this.components);
			this.timer_mb_read = new System.Windows.Forms.Timer(this.components);
			this.timer_lin_link = new System.Windows.Forms.Timer(this.components);
			this.timer_lin_ms_head = new System.Windows.Forms.Timer(this.components);
			this.timer_dl645_send = new System.Windows.Forms.Timer(this.components);
			this.timer_dl645_response = new System.Windows.Forms.Timer(this.components);
			this.timer_uart_read = new System.Windows.Forms.Timer(this.components);
			this.groupBox1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.uarttab.SuspendLayout();
			this.cantab.SuspendLayout();
			this.lintab.SuspendLayout();
			this.modtab.SuspendLayout();
			this.dltab.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.uart.SuspendLayout();
			this.Can.SuspendLayout();
			this.LIN.SuspendLayout();
			this.Modbus.SuspendLayout();
			this.DL645.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupadv.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_out)).BeginInit();
			this.tabControl3.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// openbutton
			// 
			this.openbutton.BackColor = System.Drawing.SystemColors.Control;
			this.openbutton.Location = new System.Drawing.Point(5, 12);
			this.openbutton.Name = "openbutton";
			this.openbutton.Size = new System.Drawing.Size(47, 23);
			this.openbutton.TabIndex = 0;
			this.openbutton.Text = "Open";
			this.openbutton.UseVisualStyleBackColor = false;
			this.openbutton.Click += new System.EventHandler(this.openbutton_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.checkBox_rts);
			this.groupBox1.Controls.Add(this.openbutton);
			this.groupBox1.Controls.Add(this.button_uart_send_advance);
			this.groupBox1.Controls.Add(this.checkBox_dtr);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.uartbits);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.uartstop);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.uartcheck);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.uartseclect);
			this.groupBox1.Controls.Add(this.uartbps);
			this.groupBox1.Location = new System.Drawing.Point(2, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 40);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Uart";
			// 
			// checkBox_rts
			// 
			this.checkBox_rts.AutoSize = true;
			this.checkBox_rts.Enabled = false;
			this.checkBox_rts.Location = new System.Drawing.Point(441, 16);
			this.checkBox_rts.Name = "checkBox_rts";
			this.checkBox_rts.Size = new System.Drawing.Size(42, 16);
			this.checkBox_rts.TabIndex = 22;
			this.checkBox_rts.Text = "RTS";
			this.checkBox_rts.UseVisualStyleBackColor = true;
			this.checkBox_rts.CheckedChanged += new System.EventHandler(this.checkBox_rts_CheckedChanged);
			// 
			// button_uart_send_advance
			// 
			this.button_uart_send_advance.BackColor = System.Drawing.SystemColors.Control;
			this.button_uart_send_advance.Location = new System.Drawing.Point(524, 12);
			this.button_uart_send_advance.Name = "button_uart_send_advance";
			this.button_uart_send_advance.Size = new System.Drawing.Size(58, 21);
			this.button_uart_send_advance.TabIndex = 19;
			this.button_uart_send_advance.Text = "Adva<<";
			this.button_uart_send_advance.UseVisualStyleBackColor = false;
			this.button_uart_send_advance.Click += new System.EventHandler(this.button_uart_send_advance_Click);
			// 
			// checkBox_dtr
			// 
			this.checkBox_dtr.AutoSize = true;
			this.checkBox_dtr.Enabled = false;
			this.checkBox_dtr.Location = new System.Drawing.Point(484, 16);
			this.checkBox_dtr.Name = "checkBox_dtr";
			this.checkBox_dtr.Size = new System.Drawing.Size(42, 16);
			this.checkBox_dtr.TabIndex = 21;
			this.checkBox_dtr.Text = "DTR";
			this.checkBox_dtr.UseVisualStyleBackColor = true;
			this.checkBox_dtr.CheckedChanged += new System.EventHandler(this.checkBox_dtr_CheckedChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(216, 19);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(29, 12);
			this.label5.TabIndex = 10;
			this.label5.Text = "Bits";
			// 
			// uartbits
			// 
			this.uartbits.FormattingEnabled = true;
			this.uartbits.ItemHeight = 12;
			this.uartbits.Items.AddRange(new object[] {
									"5",
									"6",
									"7",
									"8"});
			this.uartbits.Location = new System.Drawing.Point(247, 16);
			this.uartbits.MaxDropDownItems = 10;
			this.uartbits.Name = "uartbits";
			this.uartbits.Size = new System.Drawing.Size(36, 20);
			this.uartbits.TabIndex = 9;
			this.uartbits.Text = "8";
			this.uartbits.SelectedIndexChanged += new System.EventHandler(this.uartbits_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(283, 19);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 8;
			this.label4.Text = "Stop";
			// 
			// uartstop
			// 
			this.uartstop.FormattingEnabled = true;
			this.uartstop.ItemHeight = 12;
			this.uartstop.Items.AddRange(new object[] {
									"1",
									"1.5",
									"2"});
			this.uartstop.Location = new System.Drawing.Point(313, 16);
			this.uartstop.MaxDropDownItems = 10;
			this.uartstop.Name = "uartstop";
			this.uartstop.Size = new System.Drawing.Size(36, 20);
			this.uartstop.TabIndex = 7;
			this.uartstop.Text = "1";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(352, 21);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(23, 12);
			this.label3.TabIndex = 6;
			this.label3.Text = "Chk";
			// 
			// uartcheck
			// 
			this.uartcheck.FormattingEnabled = true;
			this.uartcheck.ItemHeight = 12;
			this.uartcheck.Items.AddRange(new object[] {
									"None",
									"Even",
									"Odd",
									"Mark",
									"Space"});
			this.uartcheck.Location = new System.Drawing.Point(376, 16);
			this.uartcheck.MaxDropDownItems = 10;
			this.uartcheck.Name = "uartcheck";
			this.uartcheck.Size = new System.Drawing.Size(56, 20);
			this.uartcheck.TabIndex = 5;
			this.uartcheck.Text = "None";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(127, 19);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(23, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "Bps";
			// 
			// uartseclect
			// 
			this.uartseclect.FormattingEnabled = true;
			this.uartseclect.ItemHeight = 12;
			this.uartseclect.Location = new System.Drawing.Point(58, 16);
			this.uartseclect.MaxDropDownItems = 10;
			this.uartseclect.Name = "uartseclect";
			this.uartseclect.Size = new System.Drawing.Size(63, 20);
			this.uartseclect.TabIndex = 3;
			this.uartseclect.Text = "com0";
			this.uartseclect.MouseClick += new System.Windows.Forms.MouseEventHandler(this.uartseclect_MouseClick);
			this.uartseclect.DropDown += new System.EventHandler(this.uartseclect_MouseClick);
			// 
			// uartbps
			// 
			this.uartbps.FormattingEnabled = true;
			this.uartbps.ItemHeight = 12;
			this.uartbps.Items.AddRange(new object[] {
									"300",
									"600",
									"1200",
									"2400",
									"4800",
									"9600",
									"19200",
									"38400",
									"57600",
									"115200",
									"230400"});
			this.uartbps.Location = new System.Drawing.Point(153, 16);
			this.uartbps.MaxDropDownItems = 10;
			this.uartbps.Name = "uartbps";
			this.uartbps.Size = new System.Drawing.Size(60, 20);
			this.uartbps.TabIndex = 1;
			this.uartbps.Text = "9600";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Location = new System.Drawing.Point(138, 549);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(43, 21);
			this.button1.TabIndex = 23;
			this.button1.Text = "About";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// label_uart_rx
			// 
			this.label_uart_rx.AutoSize = true;
			this.label_uart_rx.Location = new System.Drawing.Point(73, 368);
			this.label_uart_rx.Name = "label_uart_rx";
			this.label_uart_rx.Size = new System.Drawing.Size(29, 12);
			this.label_uart_rx.TabIndex = 12;
			this.label_uart_rx.Text = "Rx:0";
			this.label_uart_rx.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label_uart_rx_MouseDoubleClick);
			// 
			// label_uart_tx
			// 
			this.label_uart_tx.AutoSize = true;
			this.label_uart_tx.Location = new System.Drawing.Point(6, 368);
			this.label_uart_tx.Name = "label_uart_tx";
			this.label_uart_tx.Size = new System.Drawing.Size(29, 12);
			this.label_uart_tx.TabIndex = 11;
			this.label_uart_tx.Text = "Tx:0";
			this.label_uart_tx.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label_uart_tx_MouseDoubleClick);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.uarttab);
			this.tabControl1.Controls.Add(this.cantab);
			this.tabControl1.Controls.Add(this.lintab);
			this.tabControl1.Controls.Add(this.modtab);
			this.tabControl1.Controls.Add(this.dltab);
			this.tabControl1.Location = new System.Drawing.Point(1, 13);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(584, 410);
			this.tabControl1.TabIndex = 2;
			this.tabControl1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseDoubleClick);
			// 
			// uarttab
			// 
			this.uarttab.BackColor = System.Drawing.SystemColors.Control;
			this.uarttab.Controls.Add(this.label22);
			this.uarttab.Controls.Add(this.label23);
			this.uarttab.Controls.Add(this.comboBox_keyword_action);
			this.uarttab.Controls.Add(this.label21);
			this.uarttab.Controls.Add(this.textBox_keyword);
			this.uarttab.Controls.Add(this.button2);
			this.uarttab.Controls.Add(this.checkBox_uart_out_hex);
			this.uarttab.Controls.Add(this.checkBox_uart_out_scroll);
			this.uarttab.Controls.Add(this.button_uart_out_clear);
			this.uarttab.Controls.Add(this.label_uart_rx);
			this.uarttab.Controls.Add(this.richTextBox_uart_out);
			this.uarttab.Controls.Add(this.label_uart_tx);
			this.uarttab.Location = new System.Drawing.Point(4, 22);
			this.uarttab.Name = "uarttab";
			this.uarttab.Padding = new System.Windows.Forms.Padding(3);
			this.uarttab.Size = new System.Drawing.Size(576, 384);
			this.uarttab.TabIndex = 1;
			this.uarttab.Text = "Uart";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label22.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label22.Location = new System.Drawing.Point(242, 361);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(11, 24);
			this.label22.TabIndex = 48;
			this.label22.Text = "|\r\n|";
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label23.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label23.Location = new System.Drawing.Point(400, 360);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(11, 24);
			this.label23.TabIndex = 47;
			this.label23.Text = "|\r\n|";
			// 
			// comboBox_keyword_action
			// 
			this.comboBox_keyword_action.FormattingEnabled = true;
			this.comboBox_keyword_action.ItemHeight = 12;
			this.comboBox_keyword_action.Items.AddRange(new object[] {
									"Mark",
									"atHead",
									"atTail"});
			this.comboBox_keyword_action.Location = new System.Drawing.Point(341, 364);
			this.comboBox_keyword_action.MaxDropDownItems = 10;
			this.comboBox_keyword_action.Name = "comboBox_keyword_action";
			this.comboBox_keyword_action.Size = new System.Drawing.Size(58, 20);
			this.comboBox_keyword_action.TabIndex = 23;
			this.comboBox_keyword_action.Text = "atHead";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(252, 368);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(47, 12);
			this.label21.TabIndex = 25;
			this.label21.Text = "KeyWord";
			// 
			// textBox_keyword
			// 
			this.textBox_keyword.Location = new System.Drawing.Point(297, 363);
			this.textBox_keyword.MaxLength = 32;
			this.textBox_keyword.Name = "textBox_keyword";
			this.textBox_keyword.Size = new System.Drawing.Size(38, 21);
			this.textBox_keyword.TabIndex = 22;
			this.textBox_keyword.Text = "68";
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.SystemColors.Control;
			this.button2.Location = new System.Drawing.Point(519, 364);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(45, 21);
			this.button2.TabIndex = 24;
			this.button2.Text = "Save";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// checkBox_uart_out_hex
			// 
			this.checkBox_uart_out_hex.AutoSize = true;
			this.checkBox_uart_out_hex.Checked = true;
			this.checkBox_uart_out_hex.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_uart_out_hex.Location = new System.Drawing.Point(148, 366);
			this.checkBox_uart_out_hex.Name = "checkBox_uart_out_hex";
			this.checkBox_uart_out_hex.Size = new System.Drawing.Size(42, 16);
			this.checkBox_uart_out_hex.TabIndex = 22;
			this.checkBox_uart_out_hex.Text = "Hex";
			this.checkBox_uart_out_hex.UseVisualStyleBackColor = true;
			this.checkBox_uart_out_hex.CheckedChanged += new System.EventHandler(this.checkBox_uart_out_hex_CheckedChanged);
			// 
			// checkBox_uart_out_scroll
			// 
			this.checkBox_uart_out_scroll.AutoSize = true;
			this.checkBox_uart_out_scroll.Checked = true;
			this.checkBox_uart_out_scroll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_uart_out_scroll.Location = new System.Drawing.Point(189, 366);
			this.checkBox_uart_out_scroll.Name = "checkBox_uart_out_scroll";
			this.checkBox_uart_out_scroll.Size = new System.Drawing.Size(60, 16);
			this.checkBox_uart_out_scroll.TabIndex = 22;
			this.checkBox_uart_out_scroll.Text = "Scroll";
			this.checkBox_uart_out_scroll.UseVisualStyleBackColor = true;
			// 
			// button_uart_out_clear
			// 
			this.button_uart_out_clear.BackColor = System.Drawing.SystemColors.Control;
			this.button_uart_out_clear.Location = new System.Drawing.Point(455, 364);
			this.button_uart_out_clear.Name = "button_uart_out_clear";
			this.button_uart_out_clear.Size = new System.Drawing.Size(45, 21);
			this.button_uart_out_clear.TabIndex = 22;
			this.button_uart_out_clear.Text = "Clear";
			this.button_uart_out_clear.UseVisualStyleBackColor = false;
			this.button_uart_out_clear.Click += new System.EventHandler(this.button_uart_out_clear_Click);
			// 
			// richTextBox_uart_out
			// 
			this.richTextBox_uart_out.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox_uart_out.Cursor = System.Windows.Forms.Cursors.Default;
			this.richTextBox_uart_out.Location = new System.Drawing.Point(0, 0);
			this.richTextBox_uart_out.MaxLength = 65535;
			this.richTextBox_uart_out.Name = "richTextBox_uart_out";
			this.richTextBox_uart_out.ReadOnly = true;
			this.richTextBox_uart_out.Size = new System.Drawing.Size(577, 360);
			this.richTextBox_uart_out.TabIndex = 0;
			this.richTextBox_uart_out.Text = "";
			// 
			// cantab
			// 
			this.cantab.BackColor = System.Drawing.SystemColors.Control;
			this.cantab.Controls.Add(this.checkBox_can_once);
			this.cantab.Controls.Add(this.checkBox_can_filter);
			this.cantab.Controls.Add(this.textBox_can_filter_id);
			this.cantab.Controls.Add(this.button_can_out_save);
			this.cantab.Controls.Add(this.label_can_rx);
			this.cantab.Controls.Add(this.checkBox_can_out_scroll);
			this.cantab.Controls.Add(this.button_can_out_clear);
			this.cantab.Controls.Add(this.label_can_tx);
			this.cantab.Controls.Add(this.listView_can_out);
			this.cantab.Controls.Add(this.label6);
			this.cantab.Location = new System.Drawing.Point(4, 22);
			this.cantab.Name = "cantab";
			this.cantab.Padding = new System.Windows.Forms.Padding(3);
			this.cantab.Size = new System.Drawing.Size(576, 384);
			this.cantab.TabIndex = 0;
			this.cantab.Text = "Can";
			// 
			// checkBox_can_once
			// 
			this.checkBox_can_once.AutoSize = true;
			this.checkBox_can_once.Checked = true;
			this.checkBox_can_once.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_can_once.Location = new System.Drawing.Point(218, 366);
			this.checkBox_can_once.Name = "checkBox_can_once";
			this.checkBox_can_once.Size = new System.Drawing.Size(48, 16);
			this.checkBox_can_once.TabIndex = 104;
			this.checkBox_can_once.Text = "Once";
			this.checkBox_can_once.UseVisualStyleBackColor = true;
			// 
			// checkBox_can_filter
			// 
			this.checkBox_can_filter.AutoSize = true;
			this.checkBox_can_filter.Location = new System.Drawing.Point(266, 366);
			this.checkBox_can_filter.Name = "checkBox_can_filter";
			this.checkBox_can_filter.Size = new System.Drawing.Size(60, 16);
			this.checkBox_can_filter.TabIndex = 102;
			this.checkBox_can_filter.Text = "Filter";
			this.checkBox_can_filter.UseVisualStyleBackColor = true;
			this.checkBox_can_filter.CheckedChanged += new System.EventHandler(this.checkBox_can_filter_CheckedChanged);
			// 
			// textBox_can_filter_id
			// 
			this.textBox_can_filter_id.Location = new System.Drawing.Point(323, 364);
			this.textBox_can_filter_id.MaxLength = 64;
			this.textBox_can_filter_id.Name = "textBox_can_filter_id";
			this.textBox_can_filter_id.Size = new System.Drawing.Size(130, 21);
			this.textBox_can_filter_id.TabIndex = 103;
			this.textBox_can_filter_id.Text = "01,aa,10200001";
			// 
			// button_can_out_save
			// 
			this.button_can_out_save.BackColor = System.Drawing.SystemColors.Control;
            this.button_can_out_save.Location = new System.Drawing.Point(519, 364);
			this.button_can_out_save.Name = "button_can_out_save";
			this.button_can_out_save.Size = new System.Drawing.Size(45, 21);
			this.button_can_out_save.TabIndex = 28;
			this.button_can_out_save.Text = "Save";
			this.button_can_out_save.UseVisualStyleBackColor = false;
			this.button_can_out_save.Click += new System.EventHandler(this.button_can_out_save_Click);
			
			// 
			// label_can_rx
			// 
			this.label_can_rx.AutoSize = true;
			this.label_can_rx.Location = new System.Drawing.Point(73, 368);
			this.label_can_rx.Name = "label_can_rx";
			this.label_can_rx.Size = new System.Drawing.Size(29, 12);
			this.label_can_rx.TabIndex = 16;
			this.label_can_rx.Text = "Rx:0";
			this.label_can_rx.Click += new System.EventHandler(this.label_can_rx_Click);
			// 
			// checkBox_can_out_scroll
			// 
			this.checkBox_can_out_scroll.AutoSize = true;
			this.checkBox_can_out_scroll.Checked = true;
			this.checkBox_can_out_scroll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_can_out_scroll.Location = new System.Drawing.Point(164, 366);
			this.checkBox_can_out_scroll.Name = "checkBox_can_out_scroll";
			this.checkBox_can_out_scroll.Size = new System.Drawing.Size(60, 16);
			this.checkBox_can_out_scroll.TabIndex = 26;
			
			this.checkBox_can_out_scroll.Text = "Scroll";
			this.checkBox_can_out_scroll.UseVisualStyleBackColor = true;
			// 
			// button_can_out_clear
			// 
			this.button_can_out_clear.BackColor = System.Drawing.SystemColors.Control;
            this.button_can_out_clear.Location = new System.Drawing.Point(455, 364);
			this.button_can_out_clear.Name = "button_can_out_clear";
			this.button_can_out_clear.Size = new System.Drawing.Size(45, 21);
			this.button_can_out_clear.TabIndex = 25;
			
			this.button_can_out_clear.Text = "Clear";
			this.button_can_out_clear.UseVisualStyleBackColor = false;
			this.button_can_out_clear.Click += new System.EventHandler(this.button_can_out_clear_Click);
			
			// 
			// label_can_tx
			// 
			this.label_can_tx.AutoSize = true;
			this.label_can_tx.Location = new System.Drawing.Point(6, 368);
			this.label_can_tx.Name = "label_can_tx";
			this.label_can_tx.Size = new System.Drawing.Size(29, 12);
			this.label_can_tx.TabIndex = 12;
			this.label_can_tx.Text = "Tx:0";
			this.label_can_tx.Click += new System.EventHandler(this.label_can_tx_Click);
			
			// 
			// listView_can_out
			// 
			this.listView_can_out.AllowColumnReorder = true;
			this.listView_can_out.BackColor = System.Drawing.SystemColors.Window;
			this.listView_can_out.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.No,
									this.Dir,
									this.Ch,
									this.Time,
									this.ID,
									this.Type,
									this.Length,
									this.Data});
            
			this.listView_can_out.GridLines = true;
			this.listView_can_out.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_can_out.Location = new System.Drawing.Point(0, 0);
			this.listView_can_out.Name = "listView_can_out";
			this.listView_can_out.Size = new System.Drawing.Size(577, 360);
			this.listView_can_out.TabIndex = 0;
			this.listView_can_out.UseCompatibleStateImageBehavior = false;
			this.listView_can_out.View = System.Windows.Forms.View.Details;
			
			// 
			// No
			// 
			this.No.Text = "No.";
			this.No.Width = 41;
			// 
			// Dir
			// 
			this.Dir.Text = "Dir";
			this.Dir.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Dir.Width = 39;
			// 
			// Ch
			// 
			this.Ch.Text = "Ch";
			this.Ch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Ch.Width = 29;
			// 
			// Time
			// 
			this.Time.Text = "Time";
			this.Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Time.Width = 112;
			// 
			// ID
			// 
			this.ID.Text = "ID";
			this.ID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ID.Width = 66;
			// 
			// Type
			// 
			this.Type.Text = "Type";
			this.Type.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Type.Width = 54;
			// 
			// Length
			// 
			this.Length.Text = "Len";
			this.Length.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Length.Width = 46;
			// 
			// Data
			// 
			this.Data.Text = "Data";
			this.Data.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Data.Width = 163;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(655, 33);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 12);
			this.label6.TabIndex = 15;
			this.label6.Text = "Timed";
			
			
			// 
			// lintab
			// 
			this.lintab.BackColor = System.Drawing.SystemColors.Control;
			this.lintab.Controls.Add(this.checkBox_lin_once);
			this.lintab.Controls.Add(this.textBox_lin_filter_id);
			this.lintab.Controls.Add(this.checkBox_lin_filter);
			this.lintab.Controls.Add(this.checkBox_lin_msg);
			this.lintab.Controls.Add(this.button_lin_out_save);
			this.lintab.Controls.Add(this.listView_lin_out);
			this.lintab.Controls.Add(this.button_lin_out_clear);
			this.lintab.Controls.Add(this.label_lin_rx);
			this.lintab.Controls.Add(this.label_lin_err);
			this.lintab.Controls.Add(this.checkBox_lin_out_scroll);
			this.lintab.Location = new System.Drawing.Point(4, 22);
			this.lintab.Name = "lintab";
			this.lintab.Size = new System.Drawing.Size(576, 384);
			this.lintab.TabIndex = 3;
			this.lintab.Text = "LIN";
			// 
			// checkBox_lin_once
			// 
			this.checkBox_lin_once.AutoSize = true;
			this.checkBox_lin_once.Checked = true;
			this.checkBox_lin_once.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_lin_once.Location = new System.Drawing.Point(256, 366);
			this.checkBox_lin_once.Name = "checkBox_lin_once";
			this.checkBox_lin_once.Size = new System.Drawing.Size(48, 16);
			this.checkBox_lin_once.TabIndex = 102;
			this.checkBox_lin_once.Text = "Once";
			this.checkBox_lin_once.UseVisualStyleBackColor = true;
			
			// 
			// textBox_lin_filter_id
			// 
			this.textBox_lin_filter_id.Location = new System.Drawing.Point(360, 364);
			this.textBox_lin_filter_id.MaxLength = 64;
			this.textBox_lin_filter_id.Name = "textBox_lin_filter_id";
			this.textBox_lin_filter_id.Size = new System.Drawing.Size(86, 21);
			this.textBox_lin_filter_id.TabIndex = 101;
			this.textBox_lin_filter_id.Text = "01,0A,11";

			// 
			// checkBox_lin_filter
			// 
			this.checkBox_lin_filter.AutoSize = true;
			this.checkBox_lin_filter.Location = new System.Drawing.Point(304, 366);
			this.checkBox_lin_filter.Name = "checkBox_lin_filter";
			this.checkBox_lin_filter.Size = new System.Drawing.Size(60, 16);
			this.checkBox_lin_filter.TabIndex = 40;
			this.checkBox_lin_filter.Text = "Filter";
			this.checkBox_lin_filter.UseVisualStyleBackColor = true;
			this.checkBox_lin_filter.CheckedChanged += new System.EventHandler(this.checkBox_lin_filter_CheckedChanged);
			
			// 
			// checkBox_lin_msg
			// 
			this.checkBox_lin_msg.AutoSize = true;
			this.checkBox_lin_msg.Location = new System.Drawing.Point(217, 366);
			this.checkBox_lin_msg.Name = "checkBox_lin_msg";
			this.checkBox_lin_msg.Size = new System.Drawing.Size(42, 16);
			this.checkBox_lin_msg.TabIndex = 39;
			this.checkBox_lin_msg.Text = "Msg";
			this.checkBox_lin_msg.UseVisualStyleBackColor = true;
			// 
			// button_lin_out_save
			// 
			this.button_lin_out_save.BackColor = System.Drawing.SystemColors.Control;
			this.button_lin_out_save.Location = new System.Drawing.Point(516, 364);
			this.button_lin_out_save.Name = "button_lin_out_save";
			this.button_lin_out_save.Size = new System.Drawing.Size(45, 21);
			this.button_lin_out_save.TabIndex = 38;
			this.button_lin_out_save.Text = "Save";
			this.button_lin_out_save.UseVisualStyleBackColor = false;
			this.button_lin_out_save.Click += new System.EventHandler(this.button_lin_out_save_Click);
			// 
			// listView_lin_out
			// 
			this.listView_lin_out.AllowColumnReorder = true;
			this.listView_lin_out.BackColor = System.Drawing.SystemColors.Window;
			this.listView_lin_out.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader4,
									this.columnHeader5,
									this.columnHeader6,
									this.columnHeader7,
									this.columnHeader8,
									this.columnHeader9,
									this.columnHeader10,
									this.columnHeader11});
			this.listView_lin_out.GridLines = true;
			this.listView_lin_out.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_lin_out.Location = new System.Drawing.Point(0, 0);
			this.listView_lin_out.Name = "listView_lin_out";
			this.listView_lin_out.Size = new System.Drawing.Size(577, 360);
			this.listView_lin_out.TabIndex = 29;
			this.listView_lin_out.UseCompatibleStateImageBehavior = false;
			this.listView_lin_out.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "No.";
			this.columnHeader4.Width = 41;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Dir";
			this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader5.Width = 44;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Ch";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader6.Width = 29;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Time";
			this.columnHeader7.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader7.Width = 112;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "ID";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader8.Width = 48;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "E-Code";
			this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader9.Width = 68;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Len";
			this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader10.Width = 50;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Data";
			this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader11.Width = 163;
			// 
			// button_lin_out_clear
			// 
			this.button_lin_out_clear.BackColor = System.Drawing.SystemColors.Control;
			this.button_lin_out_clear.Location = new System.Drawing.Point(452, 364);
			this.button_lin_out_clear.Name = "button_lin_out_clear";
			this.button_lin_out_clear.Size = new System.Drawing.Size(45, 21);
			this.button_lin_out_clear.TabIndex = 36;
			this.button_lin_out_clear.Text = "Clear";
			this.button_lin_out_clear.UseVisualStyleBackColor = false;
			this.button_lin_out_clear.Click += new System.EventHandler(this.button_lin_out_clear_Click);
			// 
			// label_lin_rx
			// 
			this.label_lin_rx.AutoSize = true;
			this.label_lin_rx.Location = new System.Drawing.Point(3, 368);
			this.label_lin_rx.Name = "label_lin_rx";
			this.label_lin_rx.Size = new System.Drawing.Size(29, 12);
			this.label_lin_rx.TabIndex = 35;
			this.label_lin_rx.Text = "Rx:0";
			this.label_lin_rx.Click += new System.EventHandler(this.label_lin_rx_Click);
			// 
			// label_lin_err
			// 
			this.label_lin_err.AutoSize = true;
			this.label_lin_err.Location = new System.Drawing.Point(70, 368);
			this.label_lin_err.Name = "label_lin_err";
			this.label_lin_err.Size = new System.Drawing.Size(35, 12);
			this.label_lin_err.TabIndex = 34;
			this.label_lin_err.Text = "Err:0";
			this.label_lin_err.Click += new System.EventHandler(this.label_lin_err_Click);
			// 
			// checkBox_lin_out_scroll
			// 
			this.checkBox_lin_out_scroll.AutoSize = true;
			this.checkBox_lin_out_scroll.Checked = true;
			this.checkBox_lin_out_scroll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_lin_out_scroll.Location = new System.Drawing.Point(158, 366);
			this.checkBox_lin_out_scroll.Name = "checkBox_lin_out_scroll";
			this.checkBox_lin_out_scroll.Size = new System.Drawing.Size(60, 16);
			this.checkBox_lin_out_scroll.TabIndex = 37;
			this.checkBox_lin_out_scroll.Text = "Scroll";
			this.checkBox_lin_out_scroll.UseVisualStyleBackColor = true;
			// 
			// modtab
			// 
			this.modtab.BackColor = System.Drawing.SystemColors.Control;
			this.modtab.Controls.Add(this.checkBox_mb_addrbase);
			this.modtab.Controls.Add(this.label35);
			this.modtab.Controls.Add(this.checkBox_mb_autoclear);
			this.modtab.Controls.Add(this.comboBox_mb_outstyle);
			this.modtab.Controls.Add(this.label_mb_err);
			this.modtab.Controls.Add(this.label_mb_rx);
			this.modtab.Controls.Add(this.label_mb_tx);
			this.modtab.Controls.Add(this.button_mb_clear);
			this.modtab.Controls.Add(this.button3);
			this.modtab.Controls.Add(this.richTextBox_mbout);
			this.modtab.Location = new System.Drawing.Point(4, 22);
			this.modtab.Name = "modtab";
			this.modtab.Padding = new System.Windows.Forms.Padding(3);
			this.modtab.Size = new System.Drawing.Size(576, 384);
			this.modtab.TabIndex = 2;
			this.modtab.Text = "Modbus";
			// 
			// checkBox_mb_addrbase
			// 
			this.checkBox_mb_addrbase.AutoSize = true;
			this.checkBox_mb_addrbase.Checked = true;
			this.checkBox_mb_addrbase.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_mb_addrbase.Location = new System.Drawing.Point(309, 366);
			this.checkBox_mb_addrbase.Name = "checkBox_mb_addrbase";
			this.checkBox_mb_addrbase.Size = new System.Drawing.Size(66, 16);
			this.checkBox_mb_addrbase.TabIndex = 79;
			this.checkBox_mb_addrbase.Text = "Base(1)";
			this.checkBox_mb_addrbase.UseVisualStyleBackColor = true;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.Location = new System.Drawing.Point(190, 367);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(53, 12);
			this.label35.TabIndex = 78;
			this.label35.Text = "Display:";
			// 
			// checkBox_mb_autoclear
			// 
			this.checkBox_mb_autoclear.AutoSize = true;
			this.checkBox_mb_autoclear.Checked = true;
			this.checkBox_mb_autoclear.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_mb_autoclear.Location = new System.Drawing.Point(375, 366);
			this.checkBox_mb_autoclear.Name = "checkBox_mb_autoclear";
			this.checkBox_mb_autoclear.Size = new System.Drawing.Size(78, 16);
			this.checkBox_mb_autoclear.TabIndex = 49;
			this.checkBox_mb_autoclear.Text = "AutoClear";
			this.checkBox_mb_autoclear.UseVisualStyleBackColor = true;
			// 
			// comboBox_mb_outstyle
			// 
			this.comboBox_mb_outstyle.FormattingEnabled = true;
			this.comboBox_mb_outstyle.ItemHeight = 12;
			this.comboBox_mb_outstyle.Items.AddRange(new object[] {
									"Char",
									"Uint8",
									"Int8",
									"Uint16",
									"Int16",
									"HEX",
									"BIN"});
			this.comboBox_mb_outstyle.Location = new System.Drawing.Point(245, 364);
			this.comboBox_mb_outstyle.MaxDropDownItems = 10;
			this.comboBox_mb_outstyle.Name = "comboBox_mb_outstyle";
			this.comboBox_mb_outstyle.Size = new System.Drawing.Size(60, 20);
			this.comboBox_mb_outstyle.TabIndex = 77;
			this.comboBox_mb_outstyle.Text = "Uint16";
			// 
			// label_mb_err
			// 
			this.label_mb_err.AutoSize = true;
			this.label_mb_err.Location = new System.Drawing.Point(140, 368);
			this.label_mb_err.Name = "label_mb_err";
			this.label_mb_err.Size = new System.Drawing.Size(35, 12);
			this.label_mb_err.TabIndex = 52;
			this.label_mb_err.Text = "Err:0";
			this.label_mb_err.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label_mb_err_MouseDoubleClick);
			// 
			// label_mb_rx
			// 
			this.label_mb_rx.AutoSize = true;
			this.label_mb_rx.Location = new System.Drawing.Point(73, 368);
			this.label_mb_rx.Name = "label_mb_rx";
			this.label_mb_rx.Size = new System.Drawing.Size(29, 12);
			this.label_mb_rx.TabIndex = 51;
			this.label_mb_rx.Text = "Rx:0";
			this.label_mb_rx.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label_mb_rx_MouseDoubleClick);
			// 
			// label_mb_tx
			// 
			this.label_mb_tx.AutoSize = true;
			this.label_mb_tx.Location = new System.Drawing.Point(6, 368);
			this.label_mb_tx.Name = "label_mb_tx";
			this.label_mb_tx.Size = new System.Drawing.Size(29, 12);
			this.label_mb_tx.TabIndex = 49;
			this.label_mb_tx.Text = "Tx:0";
			this.label_mb_tx.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.label_mb_tx_MouseDoubleClick);
			// 
			// button_mb_clear
			// 
			this.button_mb_clear.BackColor = System.Drawing.SystemColors.Control;
			this.button_mb_clear.Location = new System.Drawing.Point(455, 364);
			this.button_mb_clear.Name = "button_mb_clear";
			this.button_mb_clear.Size = new System.Drawing.Size(45, 21);
			this.button_mb_clear.TabIndex = 50;
			this.button_mb_clear.Text = "Clear";
			this.button_mb_clear.UseVisualStyleBackColor = false;
			this.button_mb_clear.Click += new System.EventHandler(this.button_mb_clear_Click);
			// 
			// button3
			// 
			this.button3.BackColor = System.Drawing.SystemColors.Control;
			this.button3.Location = new System.Drawing.Point(519, 364);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(45, 21);
			this.button3.TabIndex = 49;
			this.button3.Text = "Save";
			this.button3.UseVisualStyleBackColor = false;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// richTextBox_mbout
			// 
			this.richTextBox_mbout.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox_mbout.Cursor = System.Windows.Forms.Cursors.Default;
			this.richTextBox_mbout.Location = new System.Drawing.Point(0, 0);
			this.richTextBox_mbout.MaxLength = 65535;
			this.richTextBox_mbout.Name = "richTextBox_mbout";
			this.richTextBox_mbout.ReadOnly = true;
			this.richTextBox_mbout.Size = new System.Drawing.Size(577, 360);
			this.richTextBox_mbout.TabIndex = 6;
			this.richTextBox_mbout.Text = "";
			// 
			// dltab
			// 
			this.dltab.BackColor = System.Drawing.SystemColors.Control;
			this.dltab.Controls.Add(this.checkBox_dl645_scroll);
			this.dltab.Controls.Add(this.label_dl645_err);
			this.dltab.Controls.Add(this.checkBox_dl645_start);
			this.dltab.Controls.Add(this.checkBox_dl645_autoclear);
			this.dltab.Controls.Add(this.richTextBox_dl645_out);
			this.dltab.Controls.Add(this.label_dl645_tx);
			this.dltab.Controls.Add(this.label_dl645_rx);
			this.dltab.Controls.Add(this.button_dl645_clear);
			this.dltab.Controls.Add(this.button_dl645_save);
			this.dltab.Location = new System.Drawing.Point(4, 22);
			this.dltab.Name = "dltab";
			this.dltab.Size = new System.Drawing.Size(576, 384);
			this.dltab.TabIndex = 4;
			this.dltab.Text = "DL645";
			// 
			// checkBox_dl645_scroll
			// 
			this.checkBox_dl645_scroll.AutoSize = true;
			this.checkBox_dl645_scroll.Checked = true;
			this.checkBox_dl645_scroll.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_dl645_scroll.Location = new System.Drawing.Point(201, 366);
			this.checkBox_dl645_scroll.Name = "checkBox_dl645_scroll";
			this.checkBox_dl645_scroll.Size = new System.Drawing.Size(60, 16);
			this.checkBox_dl645_scroll.TabIndex = 87;
			this.checkBox_dl645_scroll.Text = "Scroll";
			this.checkBox_dl645_scroll.UseVisualStyleBackColor = true;
			// 
			// label_dl645_err
			// 
			this.label_dl645_err.AutoSize = true;
			this.label_dl645_err.Location = new System.Drawing.Point(140, 368);
			this.label_dl645_err.Name = "label_dl645_err";
			this.label_dl645_err.Size = new System.Drawing.Size(35, 12);
			this.label_dl645_err.TabIndex = 86;
			this.label_dl645_err.Text = "Err:0";
			this.label_dl645_err.Click += new System.EventHandler(this.label_dl645_err_Click);
			// 
			// checkBox_dl645_start
			// 
			this.checkBox_dl645_start.AutoSize = true;
			this.checkBox_dl645_start.Location = new System.Drawing.Point(290, 365);
			this.checkBox_dl645_start.Name = "checkBox_dl645_start";
			this.checkBox_dl645_start.Size = new System.Drawing.Size(54, 16);
			this.checkBox_dl645_start.TabIndex = 85;
			this.checkBox_dl645_start.Text = "Start";
			this.checkBox_dl645_start.UseVisualStyleBackColor = true;
			// 
			// checkBox_dl645_autoclear
			// 
			this.checkBox_dl645_autoclear.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.checkBox_dl645_autoclear.AutoSize = true;
			this.checkBox_dl645_autoclear.Checked = true;
			this.checkBox_dl645_autoclear.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_dl645_autoclear.Location = new System.Drawing.Point(375, 366);
			this.checkBox_dl645_autoclear.Name = "checkBox_dl645_autoclear";
			this.checkBox_dl645_autoclear.Size = new System.Drawing.Size(78, 16);
			this.checkBox_dl645_autoclear.TabIndex = 82;
			this.checkBox_dl645_autoclear.Text = "AutoClear";
			this.checkBox_dl645_autoclear.UseVisualStyleBackColor = true;
			// 
			// richTextBox_dl645_out
			// 
			this.richTextBox_dl645_out.BackColor = System.Drawing.SystemColors.Window;
			this.richTextBox_dl645_out.Cursor = System.Windows.Forms.Cursors.Default;
			this.richTextBox_dl645_out.Location = new System.Drawing.Point(0, 0);
			this.richTextBox_dl645_out.MaxLength = 65535;
			this.richTextBox_dl645_out.Name = "richTextBox_dl645_out";
			this.richTextBox_dl645_out.ReadOnly = true;
			this.richTextBox_dl645_out.Size = new System.Drawing.Size(577, 360);
			this.richTextBox_dl645_out.TabIndex = 49;
			this.richTextBox_dl645_out.Text = "";
			// 
			// label_dl645_tx
			// 
			this.label_dl645_tx.AutoSize = true;
			this.label_dl645_tx.Location = new System.Drawing.Point(6, 368);
			this.label_dl645_tx.Name = "label_dl645_tx";
			this.label_dl645_tx.Size = new System.Drawing.Size(29, 12);
			this.label_dl645_tx.TabIndex = 80;
			this.label_dl645_tx.Text = "Tx:0";
			this.label_dl645_tx.Click += new System.EventHandler(this.label_dl645_tx_Click);
			// 
			// label_dl645_rx
			// 
			this.label_dl645_rx.AutoSize = true;
			this.label_dl645_rx.Location = new System.Drawing.Point(73, 368);
			this.label_dl645_rx.Name = "label_dl645_rx";
			this.label_dl645_rx.Size = new System.Drawing.Size(29, 12);
			this.label_dl645_rx.TabIndex = 84;
			this.label_dl645_rx.Text = "Rx:0";
			this.label_dl645_rx.Click += new System.EventHandler(this.label_dl645_rx_Click);
			// 
			// button_dl645_clear
			// 
			this.button_dl645_clear.BackColor = System.Drawing.SystemColors.Control;
			this.button_dl645_clear.Location = new System.Drawing.Point(455, 364);
			this.button_dl645_clear.Name = "button_dl645_clear";
			this.button_dl645_clear.Size = new System.Drawing.Size(45, 21);
			this.button_dl645_clear.TabIndex = 83;
			this.button_dl645_clear.Text = "Clear";
			this.button_dl645_clear.UseVisualStyleBackColor = false;
			this.button_dl645_clear.Click += new System.EventHandler(this.button_dl645_clear_Click);
			// 
			// button_dl645_save
			// 
			this.button_dl645_save.BackColor = System.Drawing.SystemColors.Control;
			this.button_dl645_save.Location = new System.Drawing.Point(519, 364);
			this.button_dl645_save.Name = "button_dl645_save";
			this.button_dl645_save.Size = new System.Drawing.Size(45, 21);
			this.button_dl645_save.TabIndex = 81;
			this.button_dl645_save.Text = "Save";
			this.button_dl645_save.UseVisualStyleBackColor = false;
			this.button_dl645_save.Click += new System.EventHandler(this.button_dl645_save_Click);
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.uart);
			this.tabControl2.Controls.Add(this.Can);
			this.tabControl2.Controls.Add(this.LIN);
			this.tabControl2.Controls.Add(this.Modbus);
			this.tabControl2.Controls.Add(this.DL645);
			this.tabControl2.ItemSize = new System.Drawing.Size(48, 18);
			this.tabControl2.Location = new System.Drawing.Point(1, 13);
			this.tabControl2.Multiline = true;
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(579, 96);
			this.tabControl2.TabIndex = 3;
			this.tabControl2.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabControl2_MouseDoubleClick);
			// 
			// uart
			// 
			this.uart.BackColor = System.Drawing.SystemColors.Control;
			this.uart.Controls.Add(this.textBox_uart_send_hex);
			this.uart.Controls.Add(this.checkBox_terminal);
			this.uart.Controls.Add(this.button_sendfile);
			this.uart.Controls.Add(this.checkBox_newline);
			this.uart.Controls.Add(this.label7);
			this.uart.Controls.Add(this.textBox_sendcyc);
			this.uart.Controls.Add(this.checkBox_uart_hex);
			this.uart.Controls.Add(this.button_uart_send);
			this.uart.Controls.Add(this.textBox_uart_send);
			this.uart.Location = new System.Drawing.Point(4, 22);
			this.uart.Name = "uart";
			this.uart.Padding = new System.Windows.Forms.Padding(3);
			this.uart.Size = new System.Drawing.Size(571, 70);
			this.uart.TabIndex = 1;
			this.uart.Text = "Uart";
			// 
			// textBox_uart_send_hex
			// 
			this.textBox_uart_send_hex.Location = new System.Drawing.Point(0, 0);
			this.textBox_uart_send_hex.MaxLength = 2048;
			this.textBox_uart_send_hex.Multiline = true;
			this.textBox_uart_send_hex.Name = "textBox_uart_send_hex";
			this.textBox_uart_send_hex.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_uart_send_hex.Size = new System.Drawing.Size(419, 70);
			this.textBox_uart_send_hex.TabIndex = 23;
			// 
			// checkBox_terminal
			// 
			this.checkBox_terminal.AutoSize = true;
			this.checkBox_terminal.Enabled = false;
			this.checkBox_terminal.Location = new System.Drawing.Point(425, 6);
			this.checkBox_terminal.Name = "checkBox_terminal";
			this.checkBox_terminal.Size = new System.Drawing.Size(72, 16);
			this.checkBox_terminal.TabIndex = 22;
			this.checkBox_terminal.Text = "Terminal";
			this.checkBox_terminal.UseVisualStyleBackColor = true;
			// 
			// button_sendfile
			// 
			this.button_sendfile.BackColor = System.Drawing.SystemColors.Control;
			this.button_sendfile.Enabled = false;
			this.button_sendfile.Location = new System.Drawing.Point(499, 3);
			this.button_sendfile.Name = "button_sendfile";
			this.button_sendfile.Size = new System.Drawing.Size(64, 21);
			this.button_sendfile.TabIndex = 21;
			this.button_sendfile.Text = "SendFile";
			this.button_sendfile.UseVisualStyleBackColor = false;
			// 
			// checkBox_newline
			// 
			this.checkBox_newline.AutoSize = true;
			this.checkBox_newline.Enabled = false;
			this.checkBox_newline.Location = new System.Drawing.Point(425, 27);
			this.checkBox_newline.Name = "checkBox_newline";
			this.checkBox_newline.Size = new System.Drawing.Size(36, 16);
			this.checkBox_newline.TabIndex = 20;
			this.checkBox_newline.Text = "CR";
			this.checkBox_newline.UseVisualStyleBackColor = true;
			this.checkBox_newline.CheckedChanged += new System.EventHandler(this.checkBox_newline_CheckedChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(546, 31);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(17, 12);
			this.label7.TabIndex = 18;
			this.label7.Text = "ms";
			// 
			// textBox_sendcyc
			// 
			this.textBox_sendcyc.Location = new System.Drawing.Point(501, 25);
			this.textBox_sendcyc.MaxLength = 8;
			this.textBox_sendcyc.Name = "textBox_sendcyc";
			this.textBox_sendcyc.Size = new System.Drawing.Size(41, 21);
			this.textBox_sendcyc.TabIndex = 15;
			this.textBox_sendcyc.Text = "0";
			// 
			// checkBox_uart_hex
			// 
			this.checkBox_uart_hex.AutoSize = true;
			this.checkBox_uart_hex.Location = new System.Drawing.Point(425, 50);
			this.checkBox_uart_hex.Name = "checkBox_uart_hex";
			this.checkBox_uart_hex.Size = new System.Drawing.Size(42, 16);
			this.checkBox_uart_hex.TabIndex = 17;
			this.checkBox_uart_hex.Text = "Hex";
			this.checkBox_uart_hex.UseVisualStyleBackColor = true;
			this.checkBox_uart_hex.CheckedChanged += new System.EventHandler(this.checkBox_uart_hex_CheckedChanged);
			// 
			// button_uart_send
			// 
			this.button_uart_send.BackColor = System.Drawing.SystemColors.Control;
			this.button_uart_send.Enabled = false;
			this.button_uart_send.Location = new System.Drawing.Point(499, 47);
			this.button_uart_send.Name = "button_uart_send";
			this.button_uart_send.Size = new System.Drawing.Size(64, 21);
			this.button_uart_send.TabIndex = 16;
			this.button_uart_send.Text = "Send";
			this.button_uart_send.UseVisualStyleBackColor = false;
			this.button_uart_send.Click += new System.EventHandler(this.button_uart_send_Click);
			
			// 
			// textBox_uart_send
			// 
			this.textBox_uart_send.Location = new System.Drawing.Point(0, 0);
			this.textBox_uart_send.MaxLength = 1024;
			this.textBox_uart_send.Multiline = true;
			this.textBox_uart_send.Name = "textBox_uart_send";
			this.textBox_uart_send.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_uart_send.Size = new System.Drawing.Size(419, 70);
			this.textBox_uart_send.TabIndex = 14;
			// 
			// Can
			// 
			this.Can.BackColor = System.Drawing.SystemColors.Control;
			this.Can.Controls.Add(this.checkBox_can_ack);
			this.Can.Controls.Add(this.checkBox_can_sdline);
			this.Can.Controls.Add(this.button_filter_id_del);
			this.Can.Controls.Add(this.label13);
			this.Can.Controls.Add(this.comboBox_fiter_id_mode);
			this.Can.Controls.Add(this.button_filter_id_add);
			this.Can.Controls.Add(this.label20);
			this.Can.Controls.Add(this.comboBox_can_filer_mode);
			this.Can.Controls.Add(this.label19);
			this.Can.Controls.Add(this.label18);
			this.Can.Controls.Add(this.label17);
			this.Can.Controls.Add(this.label16);
			this.Can.Controls.Add(this.textBox_filter_id1);
			this.Can.Controls.Add(this.textBox_filter_id0);
			this.Can.Controls.Add(this.button_can_link);
			this.Can.Controls.Add(this.label15);
			this.Can.Controls.Add(this.label14);
			this.Can.Controls.Add(this.comboBox_can_send_frame);
			this.Can.Controls.Add(this.checkBox_can_id_add);
			this.Can.Controls.Add(this.textBox_can_send_id);
			this.Can.Controls.Add(this.label12);
			this.Can.Controls.Add(this.textBox_can_send_data);
			this.Can.Controls.Add(this.label11);
			this.Can.Controls.Add(this.label10);
			this.Can.Controls.Add(this.label9);
			this.Can.Controls.Add(this.textBox_can_send_cyc);
			this.Can.Controls.Add(this.canbps);
			this.Can.Controls.Add(this.button_can_send);
			this.Can.Location = new System.Drawing.Point(4, 22);
			this.Can.Name = "Can";
			this.Can.Padding = new System.Windows.Forms.Padding(3);
			this.Can.Size = new System.Drawing.Size(571, 70);
			this.Can.TabIndex = 0;
			this.Can.Text = "Can";
			// 
			// checkBox_can_ack
			// 
			this.checkBox_can_ack.AutoSize = true;
			this.checkBox_can_ack.Checked = true;
			this.checkBox_can_ack.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_can_ack.Location = new System.Drawing.Point(45, 47);
			this.checkBox_can_ack.Name = "checkBox_can_ack";
			this.checkBox_can_ack.Size = new System.Drawing.Size(42, 16);
			this.checkBox_can_ack.TabIndex = 50;
			this.checkBox_can_ack.Text = "Ack";
			this.checkBox_can_ack.UseVisualStyleBackColor = true;
			this.checkBox_can_ack.CheckedChanged += new System.EventHandler(this.checkBox_can_ack_CheckedChanged);
			// 
			// checkBox_can_sdline
			// 
			this.checkBox_can_sdline.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.checkBox_can_sdline.AutoSize = true;
			this.checkBox_can_sdline.Checked = true;
			this.checkBox_can_sdline.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_can_sdline.Location = new System.Drawing.Point(5, 47);
			this.checkBox_can_sdline.Name = "checkBox_can_sdline";
			this.checkBox_can_sdline.Size = new System.Drawing.Size(42, 16);
			this.checkBox_can_sdline.TabIndex = 49;
			this.checkBox_can_sdline.Text = "S/D";
			this.checkBox_can_sdline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_can_sdline.UseVisualStyleBackColor = true;
			this.checkBox_can_sdline.CheckedChanged += new System.EventHandler(this.checkBox_can_sdline_CheckedChanged);
			// 
			// button_filter_id_del
			// 
			this.button_filter_id_del.BackColor = System.Drawing.SystemColors.Control;
			this.button_filter_id_del.Enabled = false;
			this.button_filter_id_del.Location = new System.Drawing.Point(189, 47);
			this.button_filter_id_del.Name = "button_filter_id_del";
			this.button_filter_id_del.Size = new System.Drawing.Size(35, 21);
			this.button_filter_id_del.TabIndex = 49;
			this.button_filter_id_del.Text = "Del";
			this.button_filter_id_del.UseVisualStyleBackColor = false;
			this.button_filter_id_del.Click += new System.EventHandler(this.button_filter_id_del_Click);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(100, 5);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(29, 12);
			this.label13.TabIndex = 37;
			this.label13.Text = "Mode";
			// 
			// comboBox_fiter_id_mode
			// 
			this.comboBox_fiter_id_mode.FormattingEnabled = true;
			this.comboBox_fiter_id_mode.ItemHeight = 12;
			this.comboBox_fiter_id_mode.Items.AddRange(new object[] {
									"FullCan",
									"StdExplicit",
									"StdGroup",
									"ExtExplicit",
									"ExtGroup"});
			this.comboBox_fiter_id_mode.Location = new System.Drawing.Point(130, 2);
			this.comboBox_fiter_id_mode.MaxDropDownItems = 10;
			this.comboBox_fiter_id_mode.Name = "comboBox_fiter_id_mode";
			this.comboBox_fiter_id_mode.Size = new System.Drawing.Size(53, 20);
			this.comboBox_fiter_id_mode.TabIndex = 30;
			this.comboBox_fiter_id_mode.Text = "FullCan";
			this.comboBox_fiter_id_mode.SelectedIndexChanged += new System.EventHandler(this.comboBox_fiter_id_mode_SelectedIndexChanged);
			// 
			// button_filter_id_add
			// 
			this.button_filter_id_add.BackColor = System.Drawing.SystemColors.Control;
			this.button_filter_id_add.Enabled = false;
			this.button_filter_id_add.Location = new System.Drawing.Point(189, 24);
			this.button_filter_id_add.Name = "button_filter_id_add";
			this.button_filter_id_add.Size = new System.Drawing.Size(35, 21);
			this.button_filter_id_add.TabIndex = 48;
			this.button_filter_id_add.Text = "Add";
			this.button_filter_id_add.UseVisualStyleBackColor = false;
			this.button_filter_id_add.Click += new System.EventHandler(this.button_filter_id_add_Click);
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(259, 29);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(41, 12);
			this.label20.TabIndex = 47;
			this.label20.Text = "Filter";
			// 
			// comboBox_can_filer_mode
			// 
			this.comboBox_can_filer_mode.FormattingEnabled = true;
			this.comboBox_can_filer_mode.ItemHeight = 12;
			this.comboBox_can_filer_mode.Items.AddRange(new object[] {
									"Off",
									"Bypass",
									"Operating",
									"FullCan"});
			this.comboBox_can_filer_mode.Location = new System.Drawing.Point(228, 46);
			this.comboBox_can_filer_mode.MaxDropDownItems = 10;
			this.comboBox_can_filer_mode.Name = "comboBox_can_filer_mode";
			this.comboBox_can_filer_mode.Size = new System.Drawing.Size(76, 20);
			this.comboBox_can_filer_mode.TabIndex = 46;
			this.comboBox_can_filer_mode.Text = "Bypass";
			this.comboBox_can_filer_mode.SelectedIndexChanged += new System.EventHandler(this.comboBox_can_filer_mode_SelectedIndexChanged);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label19.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label19.Location = new System.Drawing.Point(87, 5);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(11, 60);
			this.label19.TabIndex = 45;
			this.label19.Text = "|\r\n|\r\n|\r\n|\r\n|";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label18.Location = new System.Drawing.Point(62, 6);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(0, 12);
			this.label18.TabIndex = 44;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label17.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label17.Location = new System.Drawing.Point(304, 6);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(11, 60);
			this.label17.TabIndex = 43;
			this.label17.Text = "|\r\n|\r\n|\r\n|\r\n|\r\n";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(505, 3);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(35, 12);
			this.label16.TabIndex = 42;
			this.label16.Text = "Cycle";
			// 
			// textBox_filter_id1
			// 
			this.textBox_filter_id1.Location = new System.Drawing.Point(129, 46);
			this.textBox_filter_id1.MaxLength = 16;
			this.textBox_filter_id1.Name = "textBox_filter_id1";
			this.textBox_filter_id1.Size = new System.Drawing.Size(54, 21);
			this.textBox_filter_id1.TabIndex = 41;
			this.textBox_filter_id1.Text = "00000002";
			// 
			// textBox_filter_id0
			// 
			this.textBox_filter_id0.Location = new System.Drawing.Point(129, 24);
			this.textBox_filter_id0.MaxLength = 16;
			this.textBox_filter_id0.Name = "textBox_filter_id0";
			this.textBox_filter_id0.Size = new System.Drawing.Size(54, 21);
			this.textBox_filter_id0.TabIndex = 40;
			this.textBox_filter_id0.Text = "00000001";
			// 
			// button_can_link
			// 
			this.button_can_link.BackColor = System.Drawing.SystemColors.Control;
			this.button_can_link.Location = new System.Drawing.Point(3, 2);
			this.button_can_link.Name = "button_can_link";
			this.button_can_link.Size = new System.Drawing.Size(78, 21);
			this.button_can_link.TabIndex = 39;
			this.button_can_link.Text = "Link";
			this.button_can_link.UseVisualStyleBackColor = false;
			this.button_can_link.Click += new System.EventHandler(this.button_can_link_Click);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(550, 21);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(17, 12);
			this.label15.TabIndex = 25;
			this.label15.Text = "ms";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(433, 3);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(35, 12);
			this.label14.TabIndex = 38;
			this.label14.Text = "Frame";
			// 
			// comboBox_can_send_frame
			// 
			this.comboBox_can_send_frame.FormattingEnabled = true;
			this.comboBox_can_send_frame.ItemHeight = 12;
			this.comboBox_can_send_frame.Items.AddRange(new object[] {
									"STD_DAT",
									"EXT_DAT",
									"STD_RMT",
									"EXT_RMT"});
			this.comboBox_can_send_frame.Location = new System.Drawing.Point(435, 18);
			this.comboBox_can_send_frame.MaxDropDownItems = 10;
			this.comboBox_can_send_frame.Name = "comboBox_can_send_frame";
			this.comboBox_can_send_frame.Size = new System.Drawing.Size(63, 20);
			this.comboBox_can_send_frame.TabIndex = 36;
			this.comboBox_can_send_frame.Text = "STD_DF";
			// 
			// checkBox_can_id_add
			// 
			this.checkBox_can_id_add.AutoSize = true;
			this.checkBox_can_id_add.Location = new System.Drawing.Point(379, 20);
			this.checkBox_can_id_add.Name = "checkBox_can_id_add";
			this.checkBox_can_id_add.Size = new System.Drawing.Size(48, 16);
			this.checkBox_can_id_add.TabIndex = 35;
			this.checkBox_can_id_add.Text = "ID++";
			this.checkBox_can_id_add.UseVisualStyleBackColor = true;
			
			// 
			// textBox_can_send_id
			// 
			this.textBox_can_send_id.Location = new System.Drawing.Point(320, 18);
			this.textBox_can_send_id.MaxLength = 16;
			this.textBox_can_send_id.Name = "textBox_can_send_id";
			this.textBox_can_send_id.Size = new System.Drawing.Size(54, 21);
			this.textBox_can_send_id.TabIndex = 34;
			this.textBox_can_send_id.Text = "12345678";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(318, 3);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(17, 12);
			this.label12.TabIndex = 33;
			this.label12.Text = "ID";
			// 
			// textBox_can_send_data
			// 
			this.textBox_can_send_data.Location = new System.Drawing.Point(351, 46);
			this.textBox_can_send_data.MaxLength = 32;
			this.textBox_can_send_data.Name = "textBox_can_send_data";
			this.textBox_can_send_data.Size = new System.Drawing.Size(147, 21);
			this.textBox_can_send_data.TabIndex = 32;
			this.textBox_can_send_data.Text = "31 32 33 34 35 36 37 38";

			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(319, 51);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(29, 12);
			this.label11.TabIndex = 31;
			this.label11.Text = "Data";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(100, 48);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(23, 12);
			this.label10.TabIndex = 28;
			this.label10.Text = "ID2";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(100, 27);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(23, 12);
			this.label9.TabIndex = 23;
			this.label9.Text = "ID1";
			// 
			// textBox_can_send_cyc
			// 
			this.textBox_can_send_cyc.Location = new System.Drawing.Point(507, 18);
			this.textBox_can_send_cyc.MaxLength = 8;
			this.textBox_can_send_cyc.Name = "textBox_can_send_cyc";
			this.textBox_can_send_cyc.Size = new System.Drawing.Size(41, 21);
			this.textBox_can_send_cyc.TabIndex = 25;
			this.textBox_can_send_cyc.Text = "0";
			// 
			// canbps
			// 
			this.canbps.FormattingEnabled = true;
			this.canbps.ItemHeight = 12;
			this.canbps.Items.AddRange(new object[] {
									"5k",
									"10k",
									"20k",
									"25k",
									"33.3k",
									"50k",
									"62.5k",
									"80k",
									"83.3k",
									"100k",
									"125k",
									"250k",
									"500k",
									"666.7k",
									"800k",
									"1000k"});
			this.canbps.Location = new System.Drawing.Point(3, 25);
			this.canbps.MaxDropDownItems = 10;
			this.canbps.Name = "canbps";
			this.canbps.Size = new System.Drawing.Size(78, 20);
			this.canbps.TabIndex = 23;
			this.canbps.Text = "50k";
			this.canbps.SelectedIndexChanged += new System.EventHandler(this.canbps_SelectedIndexChanged);
			// 
			// button_can_send
			// 
			this.button_can_send.BackColor = System.Drawing.SystemColors.Control;
			this.button_can_send.Enabled = false;
			this.button_can_send.Location = new System.Drawing.Point(505, 45);
			this.button_can_send.Name = "button_can_send";
			this.button_can_send.Size = new System.Drawing.Size(64, 21);
			this.button_can_send.TabIndex = 26;
			this.button_can_send.Text = "Send";
			this.button_can_send.UseVisualStyleBackColor = false;
			this.button_can_send.Click += new System.EventHandler(this.button_can_send_Click);
			// 
			// LIN
			// 
			this.LIN.BackColor = System.Drawing.SystemColors.Control;
			this.LIN.Controls.Add(this.button_lin_auto);
			this.LIN.Controls.Add(this.textBox_lin_resdat_edit);
			this.LIN.Controls.Add(this.textBox_lin_id_edit);
			this.LIN.Controls.Add(this.comboBox_slave_dat_style);
			this.LIN.Controls.Add(this.label40);
			this.LIN.Controls.Add(this.button_slave_upload);
			this.LIN.Controls.Add(this.label39);
			this.LIN.Controls.Add(this.checkBox_lin_set_length);
			this.LIN.Controls.Add(this.listView_lin_slave_dat);
			this.LIN.Controls.Add(this.label38);
			this.LIN.Controls.Add(this.label37);
			this.LIN.Controls.Add(this.textBox_lin_mcyc);
			this.LIN.Controls.Add(this.button_lin_mstart);
			this.LIN.Controls.Add(this.listView_lin_mtask);
			this.LIN.Controls.Add(this.checkBox_lin_version);
			this.LIN.Controls.Add(this.checkBox_lin_master);
            this.LIN.Controls.Add(this.button_lin_link);
			this.LIN.Controls.Add(this.label36);
			this.LIN.Location = new System.Drawing.Point(4, 22);
			this.LIN.Name = "LIN";
			this.LIN.Size = new System.Drawing.Size(571, 70);
			this.LIN.TabIndex = 3;
			this.LIN.Text = "LIN";
			// 
			// button_lin_auto
			// 
			this.button_lin_auto.BackColor = System.Drawing.SystemColors.Control;
			this.button_lin_auto.Location = new System.Drawing.Point(4, 24);
			this.button_lin_auto.Name = "button_lin_auto";
			this.button_lin_auto.Size = new System.Drawing.Size(62, 21);
			this.button_lin_auto.TabIndex = 86;
			this.button_lin_auto.Text = "Auto";
			this.button_lin_auto.UseVisualStyleBackColor = false;
			this.button_lin_auto.Click += new System.EventHandler(this.button_lin_auto_Click);
			// 
			// textBox_lin_resdat_edit
			// 
			this.textBox_lin_resdat_edit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_lin_resdat_edit.Location = new System.Drawing.Point(381, 26);
			this.textBox_lin_resdat_edit.MaxLength = 32;
			this.textBox_lin_resdat_edit.Name = "textBox_lin_resdat_edit";
			this.textBox_lin_resdat_edit.Size = new System.Drawing.Size(164, 21);
			this.textBox_lin_resdat_edit.TabIndex = 85;
			this.textBox_lin_resdat_edit.Text = "00";
			this.textBox_lin_resdat_edit.Visible = false;
			this.textBox_lin_resdat_edit.TextChanged += new System.EventHandler(this.textBox_lin_resdat_edit_TextChanged);
			this.textBox_lin_resdat_edit.Leave += new System.EventHandler(this.textBox_lin_resdat_edit_Leave);
			this.textBox_lin_resdat_edit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox_lin_resdat_edit_MouseDoubleClick);
			// 
			// textBox_lin_id_edit
			// 
			this.textBox_lin_id_edit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_lin_id_edit.Location = new System.Drawing.Point(201, 29);
			this.textBox_lin_id_edit.MaxLength = 32;
			this.textBox_lin_id_edit.Name = "textBox_lin_id_edit";
			this.textBox_lin_id_edit.Size = new System.Drawing.Size(49, 21);
			this.textBox_lin_id_edit.TabIndex = 77;
			this.textBox_lin_id_edit.Text = "00";
			this.textBox_lin_id_edit.Visible = false;
			this.textBox_lin_id_edit.TextChanged += new System.EventHandler(this.textBox_lin_id_edit_TextChanged);
			this.textBox_lin_id_edit.Leave += new System.EventHandler(this.textBox_lin_id_edit_Leave);
			this.textBox_lin_id_edit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox_lin_id_edit_MouseDoubleClick);
			// 
			// comboBox_slave_dat_style
			// 
			this.comboBox_slave_dat_style.FormattingEnabled = true;
			this.comboBox_slave_dat_style.ItemHeight = 12;
			this.comboBox_slave_dat_style.Items.AddRange(new object[] {
									"HEX"});
			this.comboBox_slave_dat_style.Location = new System.Drawing.Point(294, 47);
			this.comboBox_slave_dat_style.MaxDropDownItems = 10;
			this.comboBox_slave_dat_style.Name = "comboBox_slave_dat_style";
			this.comboBox_slave_dat_style.Size = new System.Drawing.Size(60, 20);
			this.comboBox_slave_dat_style.TabIndex = 77;
			this.comboBox_slave_dat_style.Text = "HEX";
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.Location = new System.Drawing.Point(290, 3);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(41, 12);
			this.label40.TabIndex = 84;
			this.label40.Text = "S.Task";
			
			// 
			// button_slave_upload
			// 
			this.button_slave_upload.BackColor = System.Drawing.SystemColors.Control;
			this.button_slave_upload.Enabled = false;
			this.button_slave_upload.Location = new System.Drawing.Point(294, 23);
			this.button_slave_upload.Name = "button_slave_upload";
			this.button_slave_upload.Size = new System.Drawing.Size(60, 21);
			this.button_slave_upload.TabIndex = 83;
			this.button_slave_upload.Text = "Upload";
			this.button_slave_upload.UseVisualStyleBackColor = false;
			this.button_slave_upload.Click += new System.EventHandler(this.button_slave_upload_Click);
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(84, 3);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(41, 12);
			this.label39.TabIndex = 82;
			this.label39.Text = "M.Task";
			// 
			// checkBox_lin_set_length
			// 
			this.checkBox_lin_set_length.AutoSize = true;
			this.checkBox_lin_set_length.Enabled = false;
			this.checkBox_lin_set_length.Location = new System.Drawing.Point(89, 51);
			this.checkBox_lin_set_length.Name = "checkBox_lin_set_length";
			this.checkBox_lin_set_length.Size = new System.Drawing.Size(84, 16);
			this.checkBox_lin_set_length.TabIndex = 81;
			this.checkBox_lin_set_length.Text = "Set Length";
			this.checkBox_lin_set_length.UseVisualStyleBackColor = true;
			this.checkBox_lin_set_length.CheckedChanged += new System.EventHandler(this.checkBox_lin_set_length_CheckedChanged);
			
			
			// 
			// listView_lin_slave_dat
			// 
			this.listView_lin_slave_dat.AllowColumnReorder = true;
			this.listView_lin_slave_dat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_lin_slave_dat.CheckBoxes = true;
			this.listView_lin_slave_dat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader13});
			this.listView_lin_slave_dat.GridLines = true;
			this.listView_lin_slave_dat.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem(new string[] {
									"01,11 22",
									"11 22 33 44 55 66 77 88"}, -1);
			System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("02,33 44");
			System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("0A,55 66");
			System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem("10,77 88");
			System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem("05,AA BB");
			System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem("20,AA BB CC DD");
			System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem("30,11 33 44 55 66 77 88");
			listViewItem8.Checked = true;
			listViewItem8.StateImageIndex = 1;
			listViewItem9.StateImageIndex = 0;
			listViewItem10.StateImageIndex = 0;
			listViewItem11.StateImageIndex = 0;
			listViewItem12.StateImageIndex = 0;
			listViewItem13.StateImageIndex = 0;
			listViewItem14.StateImageIndex = 0;
			this.listView_lin_slave_dat.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
									listViewItem8,
									listViewItem9,
									listViewItem10,
									listViewItem11,
									listViewItem12,
									listViewItem13,
									listViewItem14});
			this.listView_lin_slave_dat.Location = new System.Drawing.Point(360, 0);
			this.listView_lin_slave_dat.MultiSelect = false;
			this.listView_lin_slave_dat.Name = "listView_lin_slave_dat";
			this.listView_lin_slave_dat.Size = new System.Drawing.Size(208, 70);
			this.listView_lin_slave_dat.TabIndex = 80;
			this.listView_lin_slave_dat.UseCompatibleStateImageBehavior = false;
			this.listView_lin_slave_dat.View = System.Windows.Forms.View.Details;
			this.listView_lin_slave_dat.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_lin_slave_dat_MouseClick);
			
			// 
			// columnHeader13
			// 
			this.columnHeader13.Text = "ID";
			this.columnHeader13.Width = 184;
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label38.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label38.Location = new System.Drawing.Point(277, 5);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(11, 60);
			this.label38.TabIndex = 79;
			this.label38.Text = "|\r\n|\r\n|\r\n|\r\n|";
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(87, 30);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(47, 12);
			this.label37.TabIndex = 52;
			this.label37.Text = "Cyc(ms)";
			// 
			// textBox_lin_mcyc
			// 
			this.textBox_lin_mcyc.Location = new System.Drawing.Point(135, 27);
			this.textBox_lin_mcyc.MaxLength = 8;
			this.textBox_lin_mcyc.Name = "textBox_lin_mcyc";
			this.textBox_lin_mcyc.Size = new System.Drawing.Size(41, 21);
			this.textBox_lin_mcyc.TabIndex = 50;
			this.textBox_lin_mcyc.Text = "0";
			// 
			// button_lin_mstart
			// 
			this.button_lin_mstart.BackColor = System.Drawing.SystemColors.Control;
			this.button_lin_mstart.Enabled = false;
			this.button_lin_mstart.Location = new System.Drawing.Point(129, 5);
			this.button_lin_mstart.Name = "button_lin_mstart";
			this.button_lin_mstart.Size = new System.Drawing.Size(47, 21);
			this.button_lin_mstart.TabIndex = 51;
			this.button_lin_mstart.Text = "Start";
			this.button_lin_mstart.UseVisualStyleBackColor = false;
			this.button_lin_mstart.Click += new System.EventHandler(this.button_lin_mstart_Click);
			// 
			// listView_lin_mtask
			// 
			this.listView_lin_mtask.AllowColumnReorder = true;
			this.listView_lin_mtask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_lin_mtask.CheckBoxes = true;
			this.listView_lin_mtask.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader12});
			this.listView_lin_mtask.GridLines = true;
			this.listView_lin_mtask.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("00,4");
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("01,8");
			System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
									"01",
									"8"}, -1);
			System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
									"3C,8",
									"8"}, -1);
			System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem(new string[] {
									"05",
									"8"}, -1);
			System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem(new string[] {
									"06",
									"8"}, -1);
			System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem(new string[] {
									"",
									"8"}, -1);
			listViewItem1.Checked = true;
			listViewItem1.StateImageIndex = 1;
			listViewItem2.StateImageIndex = 0;
			listViewItem3.StateImageIndex = 0;
			listViewItem4.StateImageIndex = 0;
			listViewItem5.StateImageIndex = 0;
			listViewItem6.StateImageIndex = 0;
			listViewItem7.StateImageIndex = 0;
			this.listView_lin_mtask.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
									listViewItem1,
									listViewItem2,
									listViewItem3,
									listViewItem4,
									listViewItem5,
									listViewItem6,
									listViewItem7});
			this.listView_lin_mtask.Location = new System.Drawing.Point(180, 0);
			this.listView_lin_mtask.MultiSelect = false;
			this.listView_lin_mtask.Name = "listView_lin_mtask";
			this.listView_lin_mtask.Size = new System.Drawing.Size(90, 70);
			this.listView_lin_mtask.TabIndex = 77;
			this.listView_lin_mtask.UseCompatibleStateImageBehavior = false;
			this.listView_lin_mtask.View = System.Windows.Forms.View.Details;
			this.listView_lin_mtask.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_lin_mtask_MouseClick);
			
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "ID";
			this.columnHeader12.Width = 66;
			// 
			// checkBox_lin_version
			// 
			this.checkBox_lin_version.AutoSize = true;
			this.checkBox_lin_version.Enabled = false;
			this.checkBox_lin_version.Location = new System.Drawing.Point(34, 51);
			this.checkBox_lin_version.Name = "checkBox_lin_version";
			this.checkBox_lin_version.Size = new System.Drawing.Size(42, 16);
			this.checkBox_lin_version.TabIndex = 78;
			this.checkBox_lin_version.Text = "2.X";
			this.checkBox_lin_version.UseVisualStyleBackColor = true;
			this.checkBox_lin_version.CheckedChanged += new System.EventHandler(this.checkBox_lin_version_CheckedChanged);
			// 
			// checkBox_lin_master
			// 
			this.checkBox_lin_master.AutoSize = true;
			this.checkBox_lin_master.Enabled = false;
			this.checkBox_lin_master.Location = new System.Drawing.Point(3, 51);
			this.checkBox_lin_master.Name = "checkBox_lin_master";
			this.checkBox_lin_master.Size = new System.Drawing.Size(30, 16);
			this.checkBox_lin_master.TabIndex = 23;
			this.checkBox_lin_master.Text = "M";
			this.checkBox_lin_master.UseVisualStyleBackColor = true;
			this.checkBox_lin_master.CheckedChanged += new System.EventHandler(this.checkBox_lin_master_CheckedChanged);
			
			// 
			// button_lin_link
			// 
			this.button_lin_link.BackColor = System.Drawing.SystemColors.Control;
			this.button_lin_link.Location = new System.Drawing.Point(3, 2);
			this.button_lin_link.Name = "button_lin_link";
			this.button_lin_link.Size = new System.Drawing.Size(62, 21);
			this.button_lin_link.TabIndex = 50;
			this.button_lin_link.Text = "Link";
			this.button_lin_link.UseVisualStyleBackColor = false;
			this.button_lin_link.Click += new System.EventHandler(this.button_lin_link_Click);
			
			// 
			// label36
			// 
			this.label36.AutoSize = true;
			this.label36.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label36.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label36.Location = new System.Drawing.Point(72, 5);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(11, 60);
			this.label36.TabIndex = 77;
			this.label36.Text = "|\r\n|\r\n|\r\n|\r\n|";
			// 
			// Modbus
			// 
			this.Modbus.BackColor = System.Drawing.SystemColors.Control;
			this.Modbus.Controls.Add(this.textBox_mb_write_edit);
			this.Modbus.Controls.Add(this.listView_mb_write_list);
			this.Modbus.Controls.Add(this.label29);
			this.Modbus.Controls.Add(this.textBox_mb_port);
			this.Modbus.Controls.Add(this.comboBox_mb_write_style);
			this.Modbus.Controls.Add(this.textBox_mb_write_length);
			this.Modbus.Controls.Add(this.button_mb_write);
			this.Modbus.Controls.Add(this.label32);
			this.Modbus.Controls.Add(this.comboBox_mb_write_func);
			this.Modbus.Controls.Add(this.label33);
			this.Modbus.Controls.Add(this.textBox_mb_write_addr);
			this.Modbus.Controls.Add(this.label34);
			this.Modbus.Controls.Add(this.label31);
			this.Modbus.Controls.Add(this.button_mb_read);
			this.Modbus.Controls.Add(this.label30);
			this.Modbus.Controls.Add(this.textBox_mb_send_cycle);
			this.Modbus.Controls.Add(this.label27);
			this.Modbus.Controls.Add(this.textBox_mb_read_length);
			this.Modbus.Controls.Add(this.comboBox_mb_read_func);
			this.Modbus.Controls.Add(this.label26);
			this.Modbus.Controls.Add(this.textBox_mb_read_addr);
			this.Modbus.Controls.Add(this.label1);
			this.Modbus.Controls.Add(this.label28);
			this.Modbus.Controls.Add(this.mb_comm_label);
			this.Modbus.Controls.Add(this.mb_port_label);
			this.Modbus.Controls.Add(this.textBox_mb_addr);
			this.Modbus.Controls.Add(this.mb_ip_label);
			this.Modbus.Controls.Add(this.textBox_mb_ip);
			this.Modbus.Controls.Add(this.comboBox_mb_if);
			this.Modbus.Location = new System.Drawing.Point(4, 22);
			this.Modbus.Name = "Modbus";
			this.Modbus.Padding = new System.Windows.Forms.Padding(3);
			this.Modbus.Size = new System.Drawing.Size(571, 70);
			this.Modbus.TabIndex = 2;
			this.Modbus.Text = "Modbus";
			// 
			// textBox_mb_write_edit
			// 
			this.textBox_mb_write_edit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_mb_write_edit.Location = new System.Drawing.Point(514, 19);
			this.textBox_mb_write_edit.MaxLength = 32;
			this.textBox_mb_write_edit.Name = "textBox_mb_write_edit";
			this.textBox_mb_write_edit.Size = new System.Drawing.Size(107, 21);
			this.textBox_mb_write_edit.TabIndex = 76;
			this.textBox_mb_write_edit.Text = "00000000 00000000";
			this.textBox_mb_write_edit.Visible = false;
			this.textBox_mb_write_edit.TextChanged += new System.EventHandler(this.textBox_mb_write_edit_TextChanged);
			this.textBox_mb_write_edit.Leave += new System.EventHandler(this.textBox_mb_write_edit_Leave);
			this.textBox_mb_write_edit.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox_mb_write_edit_MouseDoubleClick);
			// 
			// listView_mb_write_list
			// 
			this.listView_mb_write_list.AllowColumnReorder = true;
			this.listView_mb_write_list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_mb_write_list.CheckBoxes = true;
			this.listView_mb_write_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader3});
			this.listView_mb_write_list.GridLines = true;
			this.listView_mb_write_list.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem("Coil00010");
			listViewItem15.Checked = true;
			listViewItem15.StateImageIndex = 1;
			this.listView_mb_write_list.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
									listViewItem15});
			this.listView_mb_write_list.Location = new System.Drawing.Point(455, 0);
			this.listView_mb_write_list.MultiSelect = false;
			this.listView_mb_write_list.Name = "listView_mb_write_list";
			this.listView_mb_write_list.Size = new System.Drawing.Size(118, 70);
			this.listView_mb_write_list.TabIndex = 49;
			this.listView_mb_write_list.UseCompatibleStateImageBehavior = false;
			this.listView_mb_write_list.View = System.Windows.Forms.View.Details;
			this.listView_mb_write_list.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_mb_write_list_MouseClick);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "05";
			this.columnHeader3.Width = 200;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(0, 28);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(29, 12);
			this.label29.TabIndex = 75;
			this.label29.Text = "Port";
			// 
			// textBox_mb_port
			// 
			this.textBox_mb_port.Location = new System.Drawing.Point(35, 25);
			this.textBox_mb_port.MaxLength = 5;
			this.textBox_mb_port.Name = "textBox_mb_port";
			this.textBox_mb_port.Size = new System.Drawing.Size(37, 21);
			this.textBox_mb_port.TabIndex = 74;
			this.textBox_mb_port.Text = "1000";
			// 
			// comboBox_mb_write_style
			// 
			this.comboBox_mb_write_style.FormattingEnabled = true;
			this.comboBox_mb_write_style.ItemHeight = 12;
			this.comboBox_mb_write_style.Items.AddRange(new object[] {
									"Char",
									"Uint8",
									"Int8",
									"Uint16",
									"Int16",
									"HEX",
									"BIN"});
			this.comboBox_mb_write_style.Location = new System.Drawing.Point(393, 26);
			this.comboBox_mb_write_style.MaxDropDownItems = 10;
			this.comboBox_mb_write_style.Name = "comboBox_mb_write_style";
			this.comboBox_mb_write_style.Size = new System.Drawing.Size(60, 20);
			this.comboBox_mb_write_style.TabIndex = 72;
			this.comboBox_mb_write_style.Text = "Uint16";
			this.comboBox_mb_write_style.SelectedIndexChanged += new System.EventHandler(this.comboBox_mb_write_style_SelectedIndexChanged);
			// 
			// textBox_mb_write_length
			// 
			this.textBox_mb_write_length.Location = new System.Drawing.Point(341, 47);
			this.textBox_mb_write_length.MaxLength = 16;
			this.textBox_mb_write_length.Name = "textBox_mb_write_length";
			this.textBox_mb_write_length.Size = new System.Drawing.Size(36, 21);
			this.textBox_mb_write_length.TabIndex = 71;
			this.textBox_mb_write_length.Text = "10";
			this.textBox_mb_write_length.TextChanged += new System.EventHandler(this.textBox_mb_write_length_TextChanged);
			// 
			// button_mb_write
			// 
			this.button_mb_write.BackColor = System.Drawing.SystemColors.Control;
			this.button_mb_write.Location = new System.Drawing.Point(403, 50);
			this.button_mb_write.Name = "button_mb_write";
			this.button_mb_write.Size = new System.Drawing.Size(50, 21);
			this.button_mb_write.TabIndex = 70;
			this.button_mb_write.Text = "Write";
			this.button_mb_write.UseVisualStyleBackColor = false;
			this.button_mb_write.Click += new System.EventHandler(this.button_mb_write_Click);
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(305, 50);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(35, 12);
			this.label32.TabIndex = 69;
			this.label32.Text = "Lengh";
			// 
			// comboBox_mb_write_func
			// 
			this.comboBox_mb_write_func.FormattingEnabled = true;
			this.comboBox_mb_write_func.ItemHeight = 12;
			this.comboBox_mb_write_func.Items.AddRange(new object[] {
									"05 Single Coil",
									"06 Single Register",
									"15 Multi Coils",
									"16 Multi Registers",
									"22 Mask Registers",
									"23 Read&Write Regs"});
			this.comboBox_mb_write_func.Location = new System.Drawing.Point(341, 1);
			this.comboBox_mb_write_func.MaxDropDownItems = 10;
			this.comboBox_mb_write_func.Name = "comboBox_mb_write_func";
			this.comboBox_mb_write_func.Size = new System.Drawing.Size(112, 20);
			this.comboBox_mb_write_func.TabIndex = 68;
			this.comboBox_mb_write_func.Text = "05 Single Coil";
			this.comboBox_mb_write_func.SelectedIndexChanged += new System.EventHandler(this.comboBox_mb_write_func_SelectedIndexChanged);
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(306, 27);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(29, 12);
			this.label33.TabIndex = 67;
			this.label33.Text = "Addr";
			// 
			// textBox_mb_write_addr
			// 
			this.textBox_mb_write_addr.Location = new System.Drawing.Point(341, 25);
			this.textBox_mb_write_addr.MaxLength = 16;
			this.textBox_mb_write_addr.Name = "textBox_mb_write_addr";
			this.textBox_mb_write_addr.Size = new System.Drawing.Size(36, 21);
			this.textBox_mb_write_addr.TabIndex = 66;
			this.textBox_mb_write_addr.Text = "10";
			this.textBox_mb_write_addr.TextChanged += new System.EventHandler(this.textBox_mb_write_addr_TextChanged);
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.Location = new System.Drawing.Point(306, 6);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(29, 12);
			this.label34.TabIndex = 65;
			this.label34.Text = "Func";
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label31.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label31.Location = new System.Drawing.Point(297, 5);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(11, 60);
			this.label31.TabIndex = 64;
			this.label31.Text = "|\r\n|\r\n|\r\n|\r\n|";
			// 
			// button_mb_read
			// 
			this.button_mb_read.BackColor = System.Drawing.SystemColors.Control;
			this.button_mb_read.Enabled = false;
			this.button_mb_read.Location = new System.Drawing.Point(246, 50);
			this.button_mb_read.Name = "button_mb_read";
			this.button_mb_read.Size = new System.Drawing.Size(50, 21);
			this.button_mb_read.TabIndex = 63;
			this.button_mb_read.Text = "Read";
			this.button_mb_read.UseVisualStyleBackColor = false;
			this.button_mb_read.Click += new System.EventHandler(this.button_mb_read_Click);
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(278, 26);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(17, 12);
			this.label30.TabIndex = 62;
			this.label30.Text = "ms";
			// 
			// textBox_mb_send_cycle
			// 
			this.textBox_mb_send_cycle.Location = new System.Drawing.Point(237, 24);
			this.textBox_mb_send_cycle.MaxLength = 16;
			this.textBox_mb_send_cycle.Name = "textBox_mb_send_cycle";
			this.textBox_mb_send_cycle.Size = new System.Drawing.Size(36, 21);
			this.textBox_mb_send_cycle.TabIndex = 60;
			this.textBox_mb_send_cycle.Text = "0";
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(148, 51);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(35, 12);
			this.label27.TabIndex = 59;
			this.label27.Text = "Lengh";
			// 
			// textBox_mb_read_length
			// 
			this.textBox_mb_read_length.Location = new System.Drawing.Point(184, 48);
			this.textBox_mb_read_length.MaxLength = 16;
			this.textBox_mb_read_length.Name = "textBox_mb_read_length";
			this.textBox_mb_read_length.Size = new System.Drawing.Size(36, 21);
			this.textBox_mb_read_length.TabIndex = 58;
			this.textBox_mb_read_length.Text = "10";
			// 
			// comboBox_mb_read_func
			// 
			this.comboBox_mb_read_func.FormattingEnabled = true;
			this.comboBox_mb_read_func.ItemHeight = 12;
			this.comboBox_mb_read_func.Items.AddRange(new object[] {
									"01 Coils",
									"02 Discrete Inputs",
									"03 Holding Registers",
									"04 Input Registers"});
			this.comboBox_mb_read_func.Location = new System.Drawing.Point(182, 2);
			this.comboBox_mb_read_func.MaxDropDownItems = 10;
			this.comboBox_mb_read_func.Name = "comboBox_mb_read_func";
			this.comboBox_mb_read_func.Size = new System.Drawing.Size(114, 20);
			this.comboBox_mb_read_func.TabIndex = 57;
			this.comboBox_mb_read_func.Text = "01 Coils";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(148, 28);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(29, 12);
			this.label26.TabIndex = 56;
			this.label26.Text = "Addr";
			// 
			// textBox_mb_read_addr
			// 
			this.textBox_mb_read_addr.Location = new System.Drawing.Point(184, 24);
			this.textBox_mb_read_addr.MaxLength = 16;
			this.textBox_mb_read_addr.Name = "textBox_mb_read_addr";
			this.textBox_mb_read_addr.Size = new System.Drawing.Size(36, 21);
			this.textBox_mb_read_addr.TabIndex = 55;
			this.textBox_mb_read_addr.Text = "10";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(148, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 12);
			this.label1.TabIndex = 54;
			this.label1.Text = "Func";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label28.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label28.Location = new System.Drawing.Point(140, 5);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(11, 60);
			this.label28.TabIndex = 46;
			this.label28.Text = "|\r\n|\r\n|\r\n|\r\n|";
			// 
			// mb_comm_label
			// 
			this.mb_comm_label.AutoSize = true;
			this.mb_comm_label.Location = new System.Drawing.Point(0, 5);
			this.mb_comm_label.Name = "mb_comm_label";
			this.mb_comm_label.Size = new System.Drawing.Size(29, 12);
			this.mb_comm_label.TabIndex = 50;
			this.mb_comm_label.Text = "Mode";
			// 
			// mb_port_label
			// 
			this.mb_port_label.AutoSize = true;
			this.mb_port_label.Location = new System.Drawing.Point(73, 28);
			this.mb_port_label.Name = "mb_port_label";
			this.mb_port_label.Size = new System.Drawing.Size(35, 12);
			this.mb_port_label.TabIndex = 49;
			this.mb_port_label.Text = "Slave";
			// 
			// textBox_mb_addr
			// 
			this.textBox_mb_addr.Location = new System.Drawing.Point(110, 25);
			this.textBox_mb_addr.MaxLength = 3;
			this.textBox_mb_addr.Name = "textBox_mb_addr";
			this.textBox_mb_addr.Size = new System.Drawing.Size(24, 21);
			this.textBox_mb_addr.TabIndex = 48;
			this.textBox_mb_addr.Text = "10";
			// 
			// mb_ip_label
			// 
			this.mb_ip_label.AutoSize = true;
			this.mb_ip_label.Location = new System.Drawing.Point(0, 50);
			this.mb_ip_label.Name = "mb_ip_label";
			this.mb_ip_label.Size = new System.Drawing.Size(17, 12);
			this.mb_ip_label.TabIndex = 45;
			this.mb_ip_label.Text = "IP";
			// 
			// textBox_mb_ip
			// 
			this.textBox_mb_ip.Location = new System.Drawing.Point(35, 47);
			this.textBox_mb_ip.MaxLength = 16;
			this.textBox_mb_ip.Name = "textBox_mb_ip";
			this.textBox_mb_ip.Size = new System.Drawing.Size(99, 21);
			this.textBox_mb_ip.TabIndex = 44;
			this.textBox_mb_ip.Text = "127.000.000.001";
			// 
			// comboBox_mb_if
			// 
			this.comboBox_mb_if.FormattingEnabled = true;
			this.comboBox_mb_if.ItemHeight = 12;
			this.comboBox_mb_if.Items.AddRange(new object[] {
									"Close",
									"SerialRTU",
									"SerialAscii",
									"TcpServer",
									"TcpClient"});
			this.comboBox_mb_if.Location = new System.Drawing.Point(35, 2);
			this.comboBox_mb_if.MaxDropDownItems = 10;
			this.comboBox_mb_if.Name = "comboBox_mb_if";
			this.comboBox_mb_if.Size = new System.Drawing.Size(91, 20);
			this.comboBox_mb_if.TabIndex = 31;
			this.comboBox_mb_if.Text = "Close";
			this.comboBox_mb_if.SelectedIndexChanged += new System.EventHandler(this.comboBox_mb_if_SelectedIndexChanged);
			
			// 
			// DL645
			// 
			this.DL645.BackColor = System.Drawing.SystemColors.Control;
			this.DL645.Controls.Add(this.comboBox_dl645_ccode07);
			this.DL645.Controls.Add(this.label_dl645_data_name);
			this.DL645.Controls.Add(this.textBox_dl645_data);
			this.DL645.Controls.Add(this.label49);
			this.DL645.Controls.Add(this.label48);
			this.DL645.Controls.Add(this.label47);
			this.DL645.Controls.Add(this.label46);
			this.DL645.Controls.Add(this.label45);
			this.DL645.Controls.Add(this.textBox_dl645_sendcyc);
			this.DL645.Controls.Add(this.button_dl645_send);
			this.DL645.Controls.Add(this.button4);
			this.DL645.Controls.Add(this.textBox_dl645_frame);
			this.DL645.Controls.Add(this.textBox_dl645_pw);
			this.DL645.Controls.Add(this.comboBox_dl645_precode);
			this.DL645.Controls.Add(this.label44);
			this.DL645.Controls.Add(this.checkBox_dl645_broadcast);
			this.DL645.Controls.Add(this.label43);
			this.DL645.Controls.Add(this.label42);
			this.DL645.Controls.Add(this.label41);
			this.DL645.Controls.Add(this.textBox_dl645_di);
			this.DL645.Controls.Add(this.comboBox_dl645_ccode97);
			this.DL645.Controls.Add(this.textBox_dl645_addr);
			this.DL645.Controls.Add(this.comboBox_dl645_protocol);
			this.DL645.Location = new System.Drawing.Point(4, 22);
			this.DL645.Name = "DL645";
			this.DL645.Size = new System.Drawing.Size(571, 70);
			this.DL645.TabIndex = 4;
			this.DL645.Text = "DL645";
			// 
			// comboBox_dl645_ccode07
			// 
			this.comboBox_dl645_ccode07.FormattingEnabled = true;
			this.comboBox_dl645_ccode07.ItemHeight = 12;
			this.comboBox_dl645_ccode07.Items.AddRange(new object[] {
									"08-广播校时",
									"11-读数据",
									"11-读负荷记录",
									"11-读负荷记录+",
									"12-读后续数据",
									"13-读通信地址",
									"14-写数据",
									"15-写通信地址",
									"16-冻结命令",
									"17-更改通信速率",
									"18-修改密码",
									"19-最大需量清零",
									"1A-电表清零",
									"1B-事件清零",
									"1C-跳合闸报警保电"});
			this.comboBox_dl645_ccode07.Location = new System.Drawing.Point(211, 2);
			this.comboBox_dl645_ccode07.MaxDropDownItems = 10;
			this.comboBox_dl645_ccode07.Name = "comboBox_dl645_ccode07";
			this.comboBox_dl645_ccode07.Size = new System.Drawing.Size(97, 20);
			this.comboBox_dl645_ccode07.TabIndex = 100;
			this.comboBox_dl645_ccode07.Text = "11-读数据";
			this.comboBox_dl645_ccode07.SelectedIndexChanged += new System.EventHandler(this.comboBox_dl645_ccode07_SelectedIndexChanged);
			// 
			// label_dl645_data_name
			// 
			this.label_dl645_data_name.AutoSize = true;
			this.label_dl645_data_name.Location = new System.Drawing.Point(314, 27);
			this.label_dl645_data_name.Name = "label_dl645_data_name";
			this.label_dl645_data_name.Size = new System.Drawing.Size(41, 12);
			this.label_dl645_data_name.TabIndex = 99;
			this.label_dl645_data_name.Text = "数  据";
			// 
			// textBox_dl645_data
			// 
			this.textBox_dl645_data.Location = new System.Drawing.Point(369, 24);
			this.textBox_dl645_data.MaxLength = 64;
			this.textBox_dl645_data.Name = "textBox_dl645_data";
			this.textBox_dl645_data.Size = new System.Drawing.Size(120, 21);
			this.textBox_dl645_data.TabIndex = 98;
			this.textBox_dl645_data.Text = "11 22";
			this.textBox_dl645_data.TextChanged += new System.EventHandler(this.textBox_dl645_data_TextChanged);
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(167, 50);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(41, 12);
			this.label49.TabIndex = 97;
			this.label49.Text = "发送帧";
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(167, 28);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(41, 12);
			this.label48.TabIndex = 96;
			this.label48.Text = "密  码";
			// 
			// label47
			// 
			this.label47.AutoSize = true;
			this.label47.Location = new System.Drawing.Point(314, 6);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(53, 12);
			this.label47.TabIndex = 95;
			this.label47.Text = "数据标识";
			// 
			// label46
			// 
			this.label46.AutoSize = true;
			this.label46.Location = new System.Drawing.Point(167, 6);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(41, 12);
			this.label46.TabIndex = 94;
			this.label46.Text = "功能码";
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.Location = new System.Drawing.Point(553, 6);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(17, 12);
			this.label45.TabIndex = 93;
			this.label45.Text = "ms";
			// 
			// textBox_dl645_sendcyc
			// 
			this.textBox_dl645_sendcyc.Location = new System.Drawing.Point(491, 2);
			this.textBox_dl645_sendcyc.MaxLength = 8;
			this.textBox_dl645_sendcyc.Name = "textBox_dl645_sendcyc";
			this.textBox_dl645_sendcyc.Size = new System.Drawing.Size(61, 21);
			this.textBox_dl645_sendcyc.TabIndex = 92;
			this.textBox_dl645_sendcyc.Text = "0";
			// 
			// button_dl645_send
			// 
			this.button_dl645_send.BackColor = System.Drawing.SystemColors.Control;
			this.button_dl645_send.Enabled = false;
			this.button_dl645_send.Location = new System.Drawing.Point(491, 23);
			this.button_dl645_send.Name = "button_dl645_send";
			this.button_dl645_send.Size = new System.Drawing.Size(79, 21);
			this.button_dl645_send.TabIndex = 91;
			this.button_dl645_send.Text = "Send";
			this.button_dl645_send.UseVisualStyleBackColor = false;
			this.button_dl645_send.Click += new System.EventHandler(this.button_dl645_send_Click);
			// 
			// button4
			// 
			this.button4.BackColor = System.Drawing.SystemColors.Control;
			this.button4.Location = new System.Drawing.Point(436, 2);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(53, 21);
			this.button4.TabIndex = 77;
			this.button4.Text = "...";
			this.button4.UseVisualStyleBackColor = false;
			// 
			// textBox_dl645_frame
			// 
			this.textBox_dl645_frame.Location = new System.Drawing.Point(211, 46);
			this.textBox_dl645_frame.MaxLength = 1024;
			this.textBox_dl645_frame.Name = "textBox_dl645_frame";
			this.textBox_dl645_frame.Size = new System.Drawing.Size(362, 21);
			this.textBox_dl645_frame.TabIndex = 90;
			this.textBox_dl645_frame.Text = "FE 68 23 01 00 00 00 00 68 81 0a 43 C3 33 34 35 36 00 00 00 00 57 16 ";
			// 
			// textBox_dl645_pw
			// 
			this.textBox_dl645_pw.Location = new System.Drawing.Point(211, 24);
			this.textBox_dl645_pw.MaxLength = 12;
			this.textBox_dl645_pw.Name = "textBox_dl645_pw";
			this.textBox_dl645_pw.Size = new System.Drawing.Size(97, 21);
			this.textBox_dl645_pw.TabIndex = 89;
			this.textBox_dl645_pw.Text = "00 00 00 00";
			this.textBox_dl645_pw.TextChanged += new System.EventHandler(this.textBox_dl645_pw_TextChanged);
			// 
			// comboBox_dl645_precode
			// 
			this.comboBox_dl645_precode.FormattingEnabled = true;
			this.comboBox_dl645_precode.ItemHeight = 12;
			this.comboBox_dl645_precode.Items.AddRange(new object[] {
									"0",
									"1",
									"2",
									"3",
									"4"});
			this.comboBox_dl645_precode.Location = new System.Drawing.Point(56, 24);
			this.comboBox_dl645_precode.MaxDropDownItems = 10;
			this.comboBox_dl645_precode.Name = "comboBox_dl645_precode";
			this.comboBox_dl645_precode.Size = new System.Drawing.Size(31, 20);
			this.comboBox_dl645_precode.TabIndex = 87;
			this.comboBox_dl645_precode.Text = "1";
			this.comboBox_dl645_precode.SelectedIndexChanged += new System.EventHandler(this.comboBox_dl645_precode_SelectedIndexChanged);
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.ForeColor = System.Drawing.SystemColors.ControlDark;
			this.label44.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label44.Location = new System.Drawing.Point(152, 6);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(11, 60);
			this.label44.TabIndex = 77;
			this.label44.Text = "|\r\n|\r\n|\r\n|\r\n|";
			// 
			// checkBox_dl645_broadcast
			// 
			this.checkBox_dl645_broadcast.AutoSize = true;
			this.checkBox_dl645_broadcast.Location = new System.Drawing.Point(105, 29);
			this.checkBox_dl645_broadcast.Name = "checkBox_dl645_broadcast";
			this.checkBox_dl645_broadcast.Size = new System.Drawing.Size(48, 16);
			this.checkBox_dl645_broadcast.TabIndex = 86;
			this.checkBox_dl645_broadcast.Text = "广播";
			this.checkBox_dl645_broadcast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBox_dl645_broadcast.UseVisualStyleBackColor = true;
			this.checkBox_dl645_broadcast.CheckedChanged += new System.EventHandler(this.checkBox_dl645_broadcast_CheckedChanged);
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.Location = new System.Drawing.Point(1, 6);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(29, 12);
			this.label43.TabIndex = 82;
			this.label43.Text = "规约";
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new System.Drawing.Point(1, 28);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(53, 12);
			this.label42.TabIndex = 81;
			this.label42.Text = "前导字节";
			// 
			// label41
			// 
			this.label41.AutoSize = true;
			this.label41.Location = new System.Drawing.Point(1, 50);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(41, 12);
			this.label41.TabIndex = 77;
			this.label41.Text = "表地址";
			// 
			// textBox_dl645_di
			// 
			this.textBox_dl645_di.Location = new System.Drawing.Point(369, 2);
			this.textBox_dl645_di.MaxLength = 8;
			this.textBox_dl645_di.Name = "textBox_dl645_di";
			this.textBox_dl645_di.Size = new System.Drawing.Size(63, 21);
			this.textBox_dl645_di.TabIndex = 79;
			this.textBox_dl645_di.Text = "9010";
			this.textBox_dl645_di.TextChanged += new System.EventHandler(this.textBox_dl645_di_TextChanged);
			// 
			// comboBox_dl645_ccode97
			// 
			this.comboBox_dl645_ccode97.FormattingEnabled = true;
			this.comboBox_dl645_ccode97.ItemHeight = 12;
			this.comboBox_dl645_ccode97.Items.AddRange(new object[] {
									"01-读数据",
									"02-读后续数据",
									"03-重读数据",
									"04-写数据",
									"08-广播校时",
									"0A-写设备地址",
									"0C-更改通信速率",
									"0F-修改密码",
									"10-最大需量清零"});
			this.comboBox_dl645_ccode97.Location = new System.Drawing.Point(211, 2);
			this.comboBox_dl645_ccode97.MaxDropDownItems = 10;
			this.comboBox_dl645_ccode97.Name = "comboBox_dl645_ccode97";
			this.comboBox_dl645_ccode97.Size = new System.Drawing.Size(97, 20);
			this.comboBox_dl645_ccode97.TabIndex = 78;
			this.comboBox_dl645_ccode97.Text = "01-读数据";
			this.comboBox_dl645_ccode97.SelectedIndexChanged += new System.EventHandler(this.comboBox_dl645_ccode97_SelectedIndexChanged);
			// 
			// textBox_dl645_addr
			// 
			this.textBox_dl645_addr.Location = new System.Drawing.Point(56, 46);
			this.textBox_dl645_addr.MaxLength = 12;
			this.textBox_dl645_addr.Name = "textBox_dl645_addr";
			this.textBox_dl645_addr.Size = new System.Drawing.Size(92, 21);
			this.textBox_dl645_addr.TabIndex = 77;
			this.textBox_dl645_addr.Text = "123";
			this.textBox_dl645_addr.TextChanged += new System.EventHandler(this.textBox_dl645_addr_TextChanged);
			// 
			// comboBox_dl645_protocol
			// 
			this.comboBox_dl645_protocol.FormattingEnabled = true;
			this.comboBox_dl645_protocol.ItemHeight = 12;
			this.comboBox_dl645_protocol.Items.AddRange(new object[] {
									"DL645-97",
									"DL645-07"});
			this.comboBox_dl645_protocol.Location = new System.Drawing.Point(56, 2);
			this.comboBox_dl645_protocol.MaxDropDownItems = 10;
			this.comboBox_dl645_protocol.Name = "comboBox_dl645_protocol";
			this.comboBox_dl645_protocol.Size = new System.Drawing.Size(92, 20);
			this.comboBox_dl645_protocol.TabIndex = 32;
			this.comboBox_dl645_protocol.Text = "DL645-97";
			this.comboBox_dl645_protocol.SelectedIndexChanged += new System.EventHandler(this.comboBox_dl645_protocol_SelectedIndexChanged);
			// 
			// serialPort1
			// 
			this.serialPort1.ReadTimeout = 1;
			this.serialPort1.WriteTimeout = 10;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tabControl2);
			this.groupBox2.Location = new System.Drawing.Point(2, 42);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(584, 109);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Send";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tabControl1);
			this.groupBox3.Location = new System.Drawing.Point(2, 149);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(584, 429);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Recv";
			// 
			// timer_uart_send
			// 
			this.timer_uart_send.Tick += new System.EventHandler(this.timer_uart_send_Tick);
			// 
			// timer_can_link
			// 
			this.timer_can_link.Tick += new System.EventHandler(this.timer_can_link_Tick);
			// 
			// timer_can_send
			// 
			this.timer_can_send.Tick += new System.EventHandler(this.timer_can_send_Tick);
			// 
			// groupadv
			// 
			this.groupadv.Controls.Add(this.pictureBox_out);
			this.groupadv.Controls.Add(this.linkLabel_web);
			this.groupadv.Controls.Add(this.tabControl3);
			this.groupadv.Controls.Add(this.button1);
			this.groupadv.Location = new System.Drawing.Point(589, 0);
			this.groupadv.Name = "groupadv";
			this.groupadv.Size = new System.Drawing.Size(189, 570);
			this.groupadv.TabIndex = 5;
			this.groupadv.TabStop = false;
			this.groupadv.Text = "Advanced";
			// 
			// pictureBox_out
			// 
			this.pictureBox_out.Location = new System.Drawing.Point(0, 514);
			this.pictureBox_out.Name = "pictureBox_out";
			this.pictureBox_out.Size = new System.Drawing.Size(181, 36);
			this.pictureBox_out.TabIndex = 25;
			this.pictureBox_out.TabStop = false;
			// 
			// linkLabel_web
			// 
			this.linkLabel_web.AutoSize = true;
			this.linkLabel_web.Location = new System.Drawing.Point(4, 553);
			this.linkLabel_web.Name = "linkLabel_web";
			this.linkLabel_web.Size = new System.Drawing.Size(131, 12);
			this.linkLabel_web.TabIndex = 24;
			this.linkLabel_web.TabStop = true;
			this.linkLabel_web.Text = "www.vendor-site.example";
			this.linkLabel_web.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_web_LinkClicked);
			// 
			// tabControl3
			// 
			this.tabControl3.Controls.Add(this.tabPage1);
			this.tabControl3.Controls.Add(this.tabPage2);
			this.tabControl3.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl3.Location = new System.Drawing.Point(3, 17);
			this.tabControl3.Multiline = true;
			this.tabControl3.Name = "tabControl3";
			this.tabControl3.SelectedIndex = 0;
			this.tabControl3.Size = new System.Drawing.Size(183, 495);
			this.tabControl3.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.listView_his);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(175, 469);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "History";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// listView_his
			// 
			this.listView_his.AllowColumnReorder = true;
			this.listView_his.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_his.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader1});
			this.listView_his.GridLines = true;
			this.listView_his.Location = new System.Drawing.Point(0, 0);
			this.listView_his.MultiSelect = false;
			this.listView_his.Name = "listView_his";
			this.listView_his.Size = new System.Drawing.Size(176, 473);
			this.listView_his.TabIndex = 0;
			this.listView_his.UseCompatibleStateImageBehavior = false;
			this.listView_his.View = System.Windows.Forms.View.Details;
			this.listView_his.DoubleClick += new System.EventHandler(this.listView_his_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "History";
			this.columnHeader1.Width = 500;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage2.Controls.Add(this.button_fsend24);
			this.tabPage2.Controls.Add(this.button_fsend23);
			this.tabPage2.Controls.Add(this.button_fsend22);
			this.tabPage2.Controls.Add(this.button_fsend21);
			this.tabPage2.Controls.Add(this.label25);
			this.tabPage2.Controls.Add(this.label24);
			this.tabPage2.Controls.Add(this.textBox_ft_cyc);
			this.tabPage2.Controls.Add(this.Button_FT);
			this.tabPage2.Controls.Add(this.button_fsend20);
			this.tabPage2.Controls.Add(this.button_fsend19);
			this.tabPage2.Controls.Add(this.button_fsend18);
			this.tabPage2.Controls.Add(this.button_fsend17);
			this.tabPage2.Controls.Add(this.button_fsend16);
			this.tabPage2.Controls.Add(this.button_fsend15);
			this.tabPage2.Controls.Add(this.button_fsend14);
			this.tabPage2.Controls.Add(this.button_fsend13);
			this.tabPage2.Controls.Add(this.button_fsend12);
			this.tabPage2.Controls.Add(this.button_fsend11);
			this.tabPage2.Controls.Add(this.button_fsend10);
			this.tabPage2.Controls.Add(this.button_fsend9);
			this.tabPage2.Controls.Add(this.button_fsend8);
			this.tabPage2.Controls.Add(this.button_fsend7);
			this.tabPage2.Controls.Add(this.button_fsend6);
			this.tabPage2.Controls.Add(this.button_fsend5);
			this.tabPage2.Controls.Add(this.button_fsend4);
			this.tabPage2.Controls.Add(this.button_fsend3);
			this.tabPage2.Controls.Add(this.button_fsend2);
			this.tabPage2.Controls.Add(this.button_fsend1);
			this.tabPage2.Controls.Add(this.textBox_favor_edit);
			this.tabPage2.Controls.Add(this.button_fsend0);
			this.tabPage2.Controls.Add(this.listView_favor);
			this.tabPage2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(175, 469);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Favorites";
			
			
			// 
			// button_fsend24
			// 
			this.button_fsend24.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend24.Enabled = false;
			this.button_fsend24.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend24.Location = new System.Drawing.Point(159, 407);
			this.button_fsend24.Name = "button_fsend24";
			this.button_fsend24.Size = new System.Drawing.Size(16, 17);
			this.button_fsend24.TabIndex = 48;
			this.button_fsend24.Text = "S1";
			this.button_fsend24.UseVisualStyleBackColor = false;
			this.button_fsend24.Click += new System.EventHandler(this.button_fsend24_Click);
			
			// 
			// button_fsend23
			// 
			this.button_fsend23.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend23.Enabled = false;
			this.button_fsend23.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend23.Location = new System.Drawing.Point(159, 391);
			this.button_fsend23.Name = "button_fsend23";
			this.button_fsend23.Size = new System.Drawing.Size(16, 17);
			this.button_fsend23.TabIndex = 47;
			this.button_fsend23.Text = "S1";
			this.button_fsend23.UseVisualStyleBackColor = false;
			this.button_fsend23.Click += new System.EventHandler(this.button_fsend23_Click);
			
			// 
			// button_fsend22
			// 
			this.button_fsend22.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend22.Enabled = false;
			this.button_fsend22.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend22.Location = new System.Drawing.Point(159, 375);
			this.button_fsend22.Name = "button_fsend22";
			this.button_fsend22.Size = new System.Drawing.Size(16, 17);
			this.button_fsend22.TabIndex = 46;
			this.button_fsend22.Text = "S1";
			this.button_fsend22.UseVisualStyleBackColor = false;
			this.button_fsend22.Click += new System.EventHandler(this.button_fsend22_Click);
			
			// 
			// button_fsend21
			// 
			this.button_fsend21.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend21.Enabled = false;
			this.button_fsend21.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend21.Location = new System.Drawing.Point(159, 359);
			this.button_fsend21.Name = "button_fsend21";
			this.button_fsend21.Size = new System.Drawing.Size(16, 17);
			this.button_fsend21.TabIndex = 45;
			this.button_fsend21.Text = "S1";
			this.button_fsend21.UseVisualStyleBackColor = false;
			this.button_fsend21.Click += new System.EventHandler(this.button_fsend21_Click);
			
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(2, 451);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(35, 12);
			this.label25.TabIndex = 44;
			this.label25.Text = "Timed";
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(85, 451);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(47, 12);
			this.label24.TabIndex = 22;
			this.label24.Text = "ms Auto";
			// 
			// textBox_ft_cyc
			// 
			this.textBox_ft_cyc.Location = new System.Drawing.Point(43, 446);
			this.textBox_ft_cyc.MaxLength = 8;
			this.textBox_ft_cyc.Name = "textBox_ft_cyc";
			this.textBox_ft_cyc.Size = new System.Drawing.Size(39, 21);
			this.textBox_ft_cyc.TabIndex = 22;
			this.textBox_ft_cyc.Text = "100";
			// 
			// Button_FT
			// 
			this.Button_FT.BackColor = System.Drawing.SystemColors.Control;
			this.Button_FT.Enabled = false;
			this.Button_FT.Location = new System.Drawing.Point(132, 446);
			this.Button_FT.Name = "Button_FT";
			this.Button_FT.Size = new System.Drawing.Size(44, 21);
			this.Button_FT.TabIndex = 22;
			this.Button_FT.Tag = "";
			this.Button_FT.Text = "Send";
			this.Button_FT.UseVisualStyleBackColor = false;
			this.Button_FT.Click += new System.EventHandler(this.Button_FT_Click);
			// 
			// button_fsend20
			// 
			this.button_fsend20.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend20.Enabled = false;
			this.button_fsend20.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend20.Location = new System.Drawing.Point(159, 343);
			this.button_fsend20.Name = "button_fsend20";
			this.button_fsend20.Size = new System.Drawing.Size(16, 17);
			this.button_fsend20.TabIndex = 42;
			this.button_fsend20.Text = "S1";
			this.button_fsend20.UseVisualStyleBackColor = false;
			this.button_fsend20.Click += new System.EventHandler(this.button_fsend20_Click);
			
			// 
			// button_fsend19
			// 
			this.button_fsend19.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend19.Enabled = false;
			this.button_fsend19.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend19.Location = new System.Drawing.Point(159, 327);
			this.button_fsend19.Name = "button_fsend19";
			this.button_fsend19.Size = new System.Drawing.Size(16, 17);
			this.button_fsend19.TabIndex = 41;
			this.button_fsend19.Text = "S0";
			this.button_fsend19.UseVisualStyleBackColor = false;
			this.button_fsend19.Click += new System.EventHandler(this.button_fsend19_Click);
			
			// 
			// button_fsend18
			// 
			this.button_fsend18.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend18.Enabled = false;
			this.button_fsend18.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend18.Location = new System.Drawing.Point(159, 311);
			this.button_fsend18.Name = "button_fsend18";
			this.button_fsend18.Size = new System.Drawing.Size(16, 17);
			this.button_fsend18.TabIndex = 40;
			this.button_fsend18.Text = "S1";
			this.button_fsend18.UseVisualStyleBackColor = false;
			this.button_fsend18.Click += new System.EventHandler(this.button_fsend18_Click);
			
			// 
			// button_fsend17
			// 
			this.button_fsend17.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend17.Enabled = false;
			this.button_fsend17.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend17.Location = new System.Drawing.Point(159, 295);
			this.button_fsend17.Name = "button_fsend17";
			this.button_fsend17.Size = new System.Drawing.Size(16, 17);
			this.button_fsend17.TabIndex = 39;
			this.button_fsend17.Text = "S1";
			this.button_fsend17.UseVisualStyleBackColor = false;
			this.button_fsend17.Click += new System.EventHandler(this.button_fsend17_Click);
			
			// 
			// button_fsend16
			// 
			this.button_fsend16.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend16.Enabled = false;
			this.button_fsend16.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend16.Location = new System.Drawing.Point(159, 279);
			this.button_fsend16.Name = "button_fsend16";
			this.button_fsend16.Size = new System.Drawing.Size(16, 17);
			this.button_fsend16.TabIndex = 38;
			this.button_fsend16.Text = "S1";
			this.button_fsend16.UseVisualStyleBackColor = false;
			this.button_fsend16.Click += new System.EventHandler(this.button_fsend16_Click);
			
			// 
			// button_fsend15
			// 
			this.button_fsend15.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend15.Enabled = false;
			this.button_fsend15.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend15.Location = new System.Drawing.Point(159, 263);
			this.button_fsend15.Name = "button_fsend15";
			this.button_fsend15.Size = new System.Drawing.Size(16, 17);
			this.button_fsend15.TabIndex = 37;
			this.button_fsend15.Text = "S0";
			this.button_fsend15.UseVisualStyleBackColor = false;
			this.button_fsend15.Click += new System.EventHandler(this.button_fsend15_Click);
			
			// 
			// button_fsend14
			// 
			this.button_fsend14.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend14.Enabled = false;
			this.button_fsend14.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend14.Location = new System.Drawing.Point(159, 247);
			this.button_fsend14.Name = "button_fsend14";
			this.button_fsend14.Size = new System.Drawing.Size(16, 17);
			this.button_fsend14.TabIndex = 36;
			this.button_fsend14.Text = "S1";
			this.button_fsend14.UseVisualStyleBackColor = false;
			this.button_fsend14.Click += new System.EventHandler(this.button_fsend14_Click);
			
			// 
			// button_fsend13
			// 
			this.button_fsend13.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend13.Enabled = false;
			this.button_fsend13.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend13.Location = new System.Drawing.Point(159, 231);
			this.button_fsend13.Name = "button_fsend13";
			this.button_fsend13.Size = new System.Drawing.Size(16, 17);
			this.button_fsend13.TabIndex = 35;
			this.button_fsend13.Text = "S1";
			this.button_fsend13.UseVisualStyleBackColor = false;
			this.button_fsend13.Click += new System.EventHandler(this.button_fsend13_Click);
			
			// 
			// button_fsend12
			// 
			this.button_fsend12.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend12.Enabled = false;
			this.button_fsend12.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend12.Location = new System.Drawing.Point(159, 215);
			this.button_fsend12.Name = "button_fsend12";
			this.button_fsend12.Size = new System.Drawing.Size(16, 17);
			this.button_fsend12.TabIndex = 34;
			this.button_fsend12.Text = "S0";
			this.button_fsend12.UseVisualStyleBackColor = false;
			this.button_fsend12.Click += new System.EventHandler(this.button_fsend12_Click);
			
			// 
			// button_fsend11
			// 
			this.button_fsend11.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend11.Enabled = false;
			this.button_fsend11.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend11.Location = new System.Drawing.Point(159, 199);
			this.button_fsend11.Name = "button_fsend11";
			this.button_fsend11.Size = new System.Drawing.Size(16, 17);
			this.button_fsend11.TabIndex = 33;
			this.button_fsend11.Text = "S1";
			this.button_fsend11.UseVisualStyleBackColor = false;
			this.button_fsend11.Click += new System.EventHandler(this.button_fsend11_Click);
			
			// 
			// button_fsend10
			// 
			this.button_fsend10.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend10.Enabled = false;
			this.button_fsend10.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend10.Location = new System.Drawing.Point(159, 183);
			this.button_fsend10.Name = "button_fsend10";
			this.button_fsend10.Size = new System.Drawing.Size(16, 17);
			this.button_fsend10.TabIndex = 32;
			this.button_fsend10.Text = "S1";
			this.button_fsend10.UseVisualStyleBackColor = false;
			this.button_fsend10.Click += new System.EventHandler(this.button_fsend10_Click);
			
			// 
			// button_fsend9
			// 
			this.button_fsend9.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend9.Enabled = false;
			this.button_fsend9.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend9.Location = new System.Drawing.Point(159, 167);
			this.button_fsend9.Name = "button_fsend9";
			this.button_fsend9.Size = new System.Drawing.Size(16, 17);
			this.button_fsend9.TabIndex = 31;
			this.button_fsend9.Text = "S0";
			this.button_fsend9.UseVisualStyleBackColor = false;
			this.button_fsend9.Click += new System.EventHandler(this.button_fsend9_Click);
			
			// 
			// button_fsend8
			// 
			this.button_fsend8.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend8.Enabled = false;
			this.button_fsend8.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend8.Location = new System.Drawing.Point(159, 151);
			this.button_fsend8.Name = "button_fsend8";
			this.button_fsend8.Size = new System.Drawing.Size(16, 17);
			this.button_fsend8.TabIndex = 30;
			this.button_fsend8.Text = "S1";
			this.button_fsend8.UseVisualStyleBackColor = false;
			this.button_fsend8.Click += new System.EventHandler(this.button_fsend8_Click);
			
			// 
			// button_fsend7
			// 
			this.button_fsend7.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend7.Enabled = false;
			this.button_fsend7.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend7.Location = new System.Drawing.Point(159, 135);
			this.button_fsend7.Name = "button_fsend7";
			this.button_fsend7.Size = new System.Drawing.Size(16, 17);
			this.button_fsend7.TabIndex = 29;
			this.button_fsend7.Text = "S1";
			this.button_fsend7.UseVisualStyleBackColor = false;
			this.button_fsend7.Click += new System.EventHandler(this.button_fsend7_Click);
			
			// 
			// button_fsend6
			// 
			this.button_fsend6.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend6.Enabled = false;
			this.button_fsend6.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend6.Location = new System.Drawing.Point(159, 119);
			this.button_fsend6.Name = "button_fsend6";
			this.button_fsend6.Size = new System.Drawing.Size(16, 17);
			this.button_fsend6.TabIndex = 28;
			this.button_fsend6.Text = "S0";
			this.button_fsend6.UseVisualStyleBackColor = false;
			this.button_fsend6.Click += new System.EventHandler(this.button_fsend6_Click);
			
			// 
			// button_fsend5
			// 
			this.button_fsend5.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend5.Enabled = false;
			this.button_fsend5.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend5.Location = new System.Drawing.Point(159, 103);
			this.button_fsend5.Name = "button_fsend5";
			this.button_fsend5.Size = new System.Drawing.Size(16, 17);
			this.button_fsend5.TabIndex = 27;
			this.button_fsend5.Text = "S1";
			this.button_fsend5.UseVisualStyleBackColor = false;
			this.button_fsend5.Click += new System.EventHandler(this.button_fsend5_Click);
			
			// 
			// button_fsend4
			// 
			this.button_fsend4.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend4.Enabled = false;
			this.button_fsend4.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend4.Location = new System.Drawing.Point(159, 87);
			this.button_fsend4.Name = "button_fsend4";
			this.button_fsend4.Size = new System.Drawing.Size(16, 17);
			this.button_fsend4.TabIndex = 26;
			this.button_fsend4.Text = "S1";
			this.button_fsend4.UseVisualStyleBackColor = false;
			this.button_fsend4.Click += new System.EventHandler(this.button_fsend4_Click_1);
			
			// 
			// button_fsend3
			// 
			this.button_fsend3.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend3.Enabled = false;
			this.button_fsend3.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend3.Location = new System.Drawing.Point(159, 71);
			this.button_fsend3.Name = "button_fsend3";
			this.button_fsend3.Size = new System.Drawing.Size(16, 17);
			this.button_fsend3.TabIndex = 25;
			this.button_fsend3.Text = "S0";
			this.button_fsend3.UseVisualStyleBackColor = false;
			this.button_fsend3.Click += new System.EventHandler(this.button_fsend3_Click);
			
			// 
			// button_fsend2
			// 
			this.button_fsend2.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend2.Enabled = false;
			this.button_fsend2.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend2.Location = new System.Drawing.Point(159, 55);
			this.button_fsend2.Name = "button_fsend2";
			this.button_fsend2.Size = new System.Drawing.Size(16, 17);
			this.button_fsend2.TabIndex = 24;
			this.button_fsend2.Text = "S1";
			this.button_fsend2.UseVisualStyleBackColor = false;
			this.button_fsend2.Click += new System.EventHandler(this.button_fsend2_Click);
			
			// 
			// button_fsend1
			// 
			this.button_fsend1.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend1.Enabled = false;
			this.button_fsend1.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend1.Location = new System.Drawing.Point(159, 39);
			this.button_fsend1.Name = "button_fsend1";
			this.button_fsend1.Size = new System.Drawing.Size(16, 17);
			this.button_fsend1.TabIndex = 23;
			this.button_fsend1.Text = "S1";
			this.button_fsend1.UseVisualStyleBackColor = false;
			this.button_fsend1.Click += new System.EventHandler(this.button_fsend1_Click);
			
			// 
			// textBox_favor_edit
			// 
			this.textBox_favor_edit.Location = new System.Drawing.Point(19, 90);
			this.textBox_favor_edit.MaxLength = 1024;
			this.textBox_favor_edit.Multiline = true;
			this.textBox_favor_edit.Name = "textBox_favor_edit";
			this.textBox_favor_edit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox_favor_edit.Size = new System.Drawing.Size(139, 46);
			this.textBox_favor_edit.TabIndex = 22;
			this.textBox_favor_edit.Text = "11 22 33 44";
			this.textBox_favor_edit.Visible = false;
			this.textBox_favor_edit.TextChanged += new System.EventHandler(this.textBox_favor_edit_TextChanged);
			this.textBox_favor_edit.Leave += new System.EventHandler(this.textBox_favor_edit_Leave);
			// 
			// button_fsend0
			// 
			this.button_fsend0.BackColor = System.Drawing.SystemColors.Control;
			this.button_fsend0.Enabled = false;
			this.button_fsend0.Font = new System.Drawing.Font("宋体", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.button_fsend0.Location = new System.Drawing.Point(159, 23);
			this.button_fsend0.Name = "button_fsend0";
			this.button_fsend0.Size = new System.Drawing.Size(16, 17);
			this.button_fsend0.TabIndex = 22;
			this.button_fsend0.Text = "S0";
			this.button_fsend0.UseVisualStyleBackColor = false;
			this.button_fsend0.Click += new System.EventHandler(this.button_fsend0_Click);
			// 
			// listView_favor
			// 
			this.listView_favor.AllowColumnReorder = true;
			this.listView_favor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView_favor.CheckBoxes = true;
			this.listView_favor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnHeader2});
			this.listView_favor.GridLines = true;
			System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem(new string[] {
									"H: 11 22 33 44 55 66"}, -1, System.Drawing.Color.Empty, System.Drawing.SystemColors.Window, null);
			System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem("S: at");
			System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem21 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem22 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem23 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem24 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem25 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem26 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem27 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem28 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem29 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem30 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem31 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem32 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem33 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem34 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem35 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem36 = new System.Windows.Forms.ListViewItem("H: ");
			System.Windows.Forms.ListViewItem listViewItem37 = new System.Windows.Forms.ListViewItem("H: 0D 0A");
			System.Windows.Forms.ListViewItem listViewItem38 = new System.Windows.Forms.ListViewItem("H: 0D 0A");
			System.Windows.Forms.ListViewItem listViewItem39 = new System.Windows.Forms.ListViewItem("H: 0D 0A");
			System.Windows.Forms.ListViewItem listViewItem40 = new System.Windows.Forms.ListViewItem("H: 0D 0A");
			listViewItem16.Checked = true;
			listViewItem16.StateImageIndex = 1;
			listViewItem17.StateImageIndex = 0;
			listViewItem18.StateImageIndex = 0;
			listViewItem19.StateImageIndex = 0;
			listViewItem20.StateImageIndex = 0;
			listViewItem21.StateImageIndex = 0;
			listViewItem22.StateImageIndex = 0;
			listViewItem23.StateImageIndex = 0;
			listViewItem24.StateImageIndex = 0;
			listViewItem25.StateImageIndex = 0;
			listViewItem26.StateImageIndex = 0;
			listViewItem27.StateImageIndex = 0;
			listViewItem28.StateImageIndex = 0;
			listViewItem29.StateImageIndex = 0;
			listViewItem30.StateImageIndex = 0;
			listViewItem31.StateImageIndex = 0;
			listViewItem32.StateImageIndex = 0;
			listViewItem33.StateImageIndex = 0;
			listViewItem34.StateImageIndex = 0;
			listViewItem35.StateImageIndex = 0;
			listViewItem36.StateImageIndex = 0;
			listViewItem37.StateImageIndex = 0;
			listViewItem38.StateImageIndex = 0;
			listViewItem39.StateImageIndex = 0;
			listViewItem40.StateImageIndex = 0;
			this.listView_favor.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
									listViewItem16,
									listViewItem17,
									listViewItem18,
									listViewItem19,
									listViewItem20,
									listViewItem21,
									listViewItem22,
									listViewItem23,
									listViewItem24,
									listViewItem25,
									listViewItem26,
									listViewItem27,
									listViewItem28,
									listViewItem29,
									listViewItem30,
									listViewItem31,
									listViewItem32,
									listViewItem33,
									listViewItem34,
									listViewItem35,
									listViewItem36,
									listViewItem37,
									listViewItem38,
									listViewItem39,
									listViewItem40});
			this.listView_favor.Location = new System.Drawing.Point(0, 0);
			this.listView_favor.MultiSelect = false;
			this.listView_favor.Name = "listView_favor";
			this.listView_favor.Size = new System.Drawing.Size(175, 442);
			this.listView_favor.TabIndex = 1;
			this.listView_favor.UseCompatibleStateImageBehavior = false;
			this.listView_favor.View = System.Windows.Forms.View.Details;
			this.listView_favor.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_favor_MouseClick);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Click String to Edit　";
			this.columnHeader2.Width = 1000;
			// 
			// timer_fav_send
			// 
			this.timer_fav_send.Tick += new System.EventHandler(this.timer_fav_send_Tick);
			// 
			// timer_mb_response
			// 
			this.timer_mb_response.Interval = 5000;
			this.timer_mb_response.Tick += new System.EventHandler(this.timer_mb_response_Tick);
			// 
			// timer_mb_35ms
			// 
			this.timer_mb_35ms.Interval = 1;
			this.timer_mb_35ms.Tick += new System.EventHandler(this.timer_mb_35ms_Tick);
			// 
			// timer_mb_read
			// 
			this.timer_mb_read.Tick += new System.EventHandler(this.timer_mb_read_Tick);
			// 
			// timer_lin_link
			// 
			this.timer_lin_link.Tick += new System.EventHandler(this.timer_lin_link_Tick);
			// 
			// timer_lin_ms_head
			// 
			this.timer_lin_ms_head.Tick += new System.EventHandler(this.timer_lin_ms_head_Tick);
			// 
			// timer_dl645_send
			// 
			this.timer_dl645_send.Tick += new System.EventHandler(this.timer_dl645_send_Tick);
			// 
			// timer_dl645_response
			// 
			this.timer_dl645_response.Interval = 1000;
			this.timer_dl645_response.Tick += new System.EventHandler(this.timer_dl645_response_Tick);
			// 
			// timer_uart_read
			// 
			this.timer_uart_read.Interval = 1;
			this.timer_uart_read.Tick += new System.EventHandler(this.timer_uart_read_Tick);
			// 
			// Form1
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(770, 570);
			this.Controls.Add(this.groupadv);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Uart2any";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.uarttab.ResumeLayout(false);
			this.uarttab.PerformLayout();
			this.cantab.ResumeLayout(false);
			this.cantab.PerformLayout();
			this.lintab.ResumeLayout(false);
			this.lintab.PerformLayout();
			this.modtab.ResumeLayout(false);
			this.modtab.PerformLayout();
			this.dltab.ResumeLayout(false);
			this.dltab.PerformLayout();
			this.tabControl2.ResumeLayout(false);
			this.uart.ResumeLayout(false);
			this.uart.PerformLayout();
			this.Can.ResumeLayout(false);
			this.Can.PerformLayout();
			this.LIN.ResumeLayout(false);
			this.LIN.PerformLayout();
			this.Modbus.ResumeLayout(false);
			this.Modbus.PerformLayout();
			this.DL645.ResumeLayout(false);
			this.DL645.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupadv.ResumeLayout(false);
			this.groupadv.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_out)).EndInit();
			this.tabControl3.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
