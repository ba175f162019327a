/*
 * Tests the Modbus tab against modbus.py, over a serial line in RTU or ASCII mode and over TCP as
 * client or server. The helpers set the read or write fields, click, wait for the Rx or Err label
 * to move and return the decoded value lines. Each test can thus write registers or coils and read
 * them back in a chosen display style. The expected reads assume registers read back their own
 * address until written.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Uart2Can.Tests
{
    public class ModbusTests
    {
        /// <summary>
        /// A random base port per run; TcpClient uses Port and Port + 1 and TcpServer uses Port +
        /// 2, so the TCP tests never share a port.
        /// </summary>
        static readonly int Port = new Random().Next(20000, 40000);

        /// <summary>The decoded value lines of the Modbus output.</summary>
        static string[] Values(Rig rig) =>
            rig.Text("richTextBox_mbout").Split('\n').Select(l => l.Trim('\r')).Where(l => l.Contains(" = ")).ToArray();

        /// <summary>Reads with func (e.g. "03 Holding Registers") and waits for the reply.</summary>
        static string[] Read(Rig rig, string func, string addr, string length)
        {
            rig.Get<ComboBox>("comboBox_mb_read_func").SelectedItem = func;
            rig.Set("textBox_mb_read_addr", addr);
            rig.Set("textBox_mb_read_length", length);
            return Reply(rig, "button_mb_read");
        }

        static string[] Reply(Rig rig, string button)
        {
            // Rx and Err are joined so the wait ends on either a reply or an error reply; with
            // neither, the assert fails after the default 5 s.
            var rx = rig.Text("label_mb_rx") + rig.Text("label_mb_err");
            rig.Click(button);
            Assert.True(rig.Until(() => rig.Text("label_mb_rx") + rig.Text("label_mb_err") != rx));
            return Values(rig);
        }

        /// <summary>Chooses the write function and sets the rows' text (coil rows: checked when "1").</summary>
        static void Rows(Rig rig, string func, params string[] rows)
        {
            rig.Get<ComboBox>("comboBox_mb_write_func").SelectedItem = func;
            // The length field is set only for multi-row writes other than 22, whose four rows are
            // its mask fields.
            if (rows.Length > 1 && !func.StartsWith("22"))
                rig.Set("textBox_mb_write_length", rows.Length.ToString());
            var list = rig.Get<ListView>("listView_mb_write_list");
            for (int i = 0; i < rows.Length; i++)
            {
                // Coil functions show check boxes, so their rows take "1" as checked; register
                // rows take the text as typed, such as 00010 = 01234.
                if (list.CheckBoxes)
                    list.Items[i].Checked = rows[i] == "1";
                else
                    list.Items[i].Text = rows[i];
            }
        }

        static Rig Serial(string mode, string iface)
        {
            var rig = new Rig("modbus.py " + mode + " DEVICE");
            // The caller owns the rig. Autoclear keeps only the latest reply in the output, so
            // Values sees one reply; addrbase off lists address 10 as 00010.
            rig.Open();
            rig.Get<ComboBox>("comboBox_mb_if").SelectedItem = iface;
            rig.Check("checkBox_mb_autoclear", true);
            rig.Check("checkBox_mb_addrbase", false);
            return rig;
        }

        [Fact]
        public void RtuReadsDecodeAndTimedReadRepeats()
        {
            using (var rig = Serial("rtu", "SerialRTU"))
            {
                using (var meter = rig.Peer())
                    meter.Write(new byte[] { 0x68, 0x23, 0x01, 0x00, 0x00, 0x00, 0x00, 0x68, 0xC1, 0x01, 0x35, 0x24, 0x16 }, 0, 13);
                Assert.True(rig.Until(() => rig.Text("label_uart_rx") == "Rx:13"));
                rig.Pump(100);
                Assert.Equal("Err:0", rig.Text("label_mb_err"));
                var values = Read(rig, "03 Holding Registers", "10", "10");
                // Last is the RTU request as the script logged it.
                Assert.Equal("0A 03 00 0A 00 0A E4 B4", rig.DeviceLines().Last());
                // Expected lines run from 00010 = 00010 to 00019 = 00019.
                Assert.Equal(Enumerable.Range(10, 10).Select(i => $"{i:D5} = {i:D5}"), values);
                rig.Get<ComboBox>("comboBox_mb_outstyle").SelectedItem = "HEX";
                // In HEX style register 19 reads 0x0013, the same value in hex.
                Assert.Equal("00019 = 0x0013", Read(rig, "03 Holding Registers", "10", "10").Last());
                Assert.Equal("Tx:2", rig.Text("label_mb_tx"));

                rig.Set("textBox_mb_send_cycle", "200");
                rig.Click("button_mb_read");
                Assert.Equal("Timed", rig.Text("button_mb_read"));
                // From Rx:2, three more timed replies are awaited before the timer is stopped.
                Assert.True(rig.Until(() => rig.Text("label_mb_rx") == "Rx:5"));
                rig.Click("button_mb_read");
                Assert.Equal("Read", rig.Text("button_mb_read"));
            }
        }

        [Fact]
        public void RtuWritesChangeWhatTheNextReadShows()
        {
            using (var rig = Serial("rtu", "SerialRTU"))
            {
                Rows(rig, "06 Single Register", "00010 = 01234");
                Reply(rig, "button_mb_write");
                Assert.Equal("0A 06 00 0A 04 D2 2A 2E", rig.DeviceLines().Last());
                Rows(rig, "16 Multi Registers", "00010 = 00100", "00011 = 65535");
                Reply(rig, "button_mb_write");
                // Register 12 was not written and still reads its own address.
                Assert.Equal(new[] { "00010 = 00100", "00011 = 65535", "00012 = 00012" }, Read(rig, "03 Holding Registers", "10", "3"));

                Rows(rig, "05 Single Coil", "1");
                // The single coil write sets coil 10, as the read below shows.
                Reply(rig, "button_mb_write");
                Rows(rig, "15 Multi Coils", "0", "0", "1");
                rig.Set("textBox_mb_write_addr", "11");
                Reply(rig, "button_mb_write");
                // The multi write at 11 sets coils 11 to 13 to 0, 0, 1, giving 1, 0, 0, 1, 0 for
                // coils 10 to 14.
                Assert.Equal(new[] { "00010 = 1", "00011 = 0", "00012 = 0", "00013 = 1", "00014 = 0" }, Read(rig, "01 Coils", "10", "5"));

                // 22: (0x0064 AND 0x00F0) OR (0x0005 AND NOT 0x00F0) = 0x0065
                rig.Set("textBox_mb_write_addr", "10");
                Rows(rig, "22 Mask Registers", "And_Hi= 00000000", "And_Lo= 11110000", "Or_Hi = 00000000", "Or_Lo = 00000101");
                // 0x0065 is 101, which the read below shows as 00101.
                Reply(rig, "button_mb_write");
                Rows(rig, "23 Read&Write Regs", "00011 = 00007");
                rig.Set("textBox_mb_write_addr", "11");
                // The first two reply lines show register 10 from the mask write and register 11
                // holding the 7 just written.
                Assert.Equal(new[] { "00010 = 00101", "00011 = 00007" }, Reply(rig, "button_mb_write").Take(2));

                Rows(rig, "06 Single Register", "00010 = abc");
                rig.Click("button_mb_write");
                // A non-numeric row is refused with one box naming the row.
                Assert.Equal("Illegal Value: 00010 = abc", rig.Boxes.Single());
            }
        }

        [Fact]
        public void DisplayStylesAndBaseShapeTheLines()
        {
            using (var rig = Serial("rtu", "SerialRTU"))
            {
                // Write rows are typed in hex; 0x6162 and 0xFF02 go to registers 10 and 11.
                rig.Get<ComboBox>("comboBox_mb_write_style").SelectedItem = "HEX";
                Rows(rig, "16 Multi Registers", "00010 = 0x6162", "00011 = 0xFF02");
                Reply(rig, "button_mb_write");
                // Traced through register 11 = 0xFF02: Char gives bytes 0xFF and 0x02, Uint8 gives
                // 255,002, Int8 gives -001,002, Uint16 gives 65282, and Int16 gives 65282 - 65536
                // = -254.
                var styles = new[]
                {
                    ("Char", "a,b", "\u00ff,\u0002"), ("Uint8", "097,098", "255,002"), ("Int8", "097,098", "-001,002"),
                    ("Uint16", "24930", "65282"), ("Int16", "24930", "-00254"), ("HEX", "0x6162", "0xFF02"),
                    ("BIN", "01100001 01100010", "11111111 00000010"),
                };
                foreach (var (style, first, second) in styles)
                {
                    rig.Get<ComboBox>("comboBox_mb_outstyle").SelectedItem = style;
                    Assert.Equal(new[] { "00010 = " + first, "00011 = " + second }, Read(rig, "03 Holding Registers", "10", "2"));
                }
                rig.Get<ComboBox>("comboBox_mb_outstyle").SelectedItem = "HEX";
                rig.Check("checkBox_mb_addrbase", true);
                // With addrbase on, the same read lists register 10 as 00011.
                Assert.Equal("00011 = 0x6162", Read(rig, "03 Holding Registers", "10", "2")[0]);

                var file = Path.Combine(rig.Dir, "mb.txt");
                // The Modbus save button is named button3.
                rig.Save("button3", file);
                Assert.Contains("00012 = 0xFF02", File.ReadAllText(file));
                rig.Click("button_mb_clear");
                Assert.Equal(new[] { "Tx:0", "Rx:0", "Err:0" }, new[] { rig.Text("label_mb_tx"), rig.Text("label_mb_rx"), rig.Text("label_mb_err") });
            }
        }

        [Fact]
        public void AsciiReadGoesOutAsTextAndDecodes()
        {
            using (var rig = Serial("ascii", "SerialAscii"))
            {
                var values = Read(rig, "04 Input Registers", "10", "10");
                // ASCII mode sends the request as a colon-led text line.
                Assert.Equal(":0A04000A000ADE", rig.DeviceLines().Last());
                Assert.Equal("00010 = 01010", values[0]);
                Assert.Equal(10, values.Length);
            }
        }

        [Fact]
        public void ExceptionReplyAndNoReplyAreReported()
        {
            using (var rig = Serial("rtu", "SerialRTU"))
            {
                // Reading 10 registers from 95 draws exception 02 from the script, which is
                // counted in Err.
                Read(rig, "03 Holding Registers", "95", "10");
                Assert.Contains("Exception 02", rig.Text("richTextBox_mbout"));
                Assert.Equal("Err:1", rig.Text("label_mb_err"));

                rig.Set("textBox_mb_addr", "11");
                rig.Click("button_mb_read");
                // Slave 11 does not answer; up to 7 s are allowed for the timeout box.
                Assert.True(rig.Until(() => rig.Boxes.Count > 0, 7000));
                Assert.Equal("Response Tineout", rig.Boxes.Single());
            }
        }

        [Fact]
        public void TcpClientReadsOnlyWhileLinked()
        {
            using (var rig = new Rig($"modbus.py tcp-listen {Port}"))
            {
                rig.Check("checkBox_mb_addrbase", false);
                rig.Set("textBox_mb_ip", "127.0.0.1");
                rig.Set("textBox_mb_port", (Port + 1).ToString());
                rig.Get<ComboBox>("comboBox_mb_if").SelectedItem = "TcpClient";
                // Nothing listens on Port + 1, so after 1 s read is still disabled.
                rig.Pump(1000);
                Assert.False(rig.Get<Button>("button_mb_read").Enabled);

                rig.Set("textBox_mb_port", Port.ToString());
                // Changing the port field alone leads to a connection, after which both buttons
                // enable.
                Assert.True(rig.Until(() => rig.Get<Button>("button_mb_read").Enabled));
                Assert.True(rig.Get<Button>("button_mb_write").Enabled);
                Assert.Equal("00010 = 00010", Read(rig, "03 Holding Registers", "10", "1").Single());
                // Only the tail of the logged request is compared, so its leading bytes are not
                // pinned.
                Assert.EndsWith(" 00 00 00 06 0A 03 00 0A 00 01", rig.DeviceLines().Last());

                rig.Get<ComboBox>("comboBox_mb_if").SelectedItem = "Close";
                // Choosing Close disables read within 700 ms.
                rig.Pump(700);
                Assert.False(rig.Get<Button>("button_mb_read").Enabled);
            }
        }

        [Fact]
        public void TcpServerTakesTheSlavesConnectionAndWrites()
        {
            using (var rig = new Rig($"modbus.py tcp-connect {Port + 2}"))
            {
                rig.Check("checkBox_mb_addrbase", false);
                rig.Set("textBox_mb_port", (Port + 2).ToString());
                // As server the form waits for the script to connect on Port + 2; write enables
                // once it has.
                rig.Get<ComboBox>("comboBox_mb_if").SelectedItem = "TcpServer";
                Assert.True(rig.Until(() => rig.Get<Button>("button_mb_write").Enabled));
                Rows(rig, "06 Single Register", "00010 = 00042");
                Reply(rig, "button_mb_write");
                Assert.Equal("00010 = 00042", Read(rig, "03 Holding Registers", "10", "1").Single());
            }
        }
    }
}
