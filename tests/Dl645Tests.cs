/*
 * Tests the DL645 tab: that the frame text follows every field, and that sending through the
 * meter.py script shows the request, the reply and its decoded fields. It also checks that errors
 * are counted, a missing reply is reported and a timed send repeats. Send waits for the Rx label
 * to change, so it suits only requests the script answers. Tests that expect no reply click the
 * button directly and then pump or wait on Boxes. Frames are compared as exact hex text, both in
 * the form's frame box and in the script's logged lines.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Uart2Can.Tests
{
    public class Dl645Tests
    {
        static void Send(Rig rig)
        {
            // Capturing the label first lets the wait detect any change, whatever the count was.
            var rx = rig.Text("label_dl645_rx");
            rig.Click("button_dl645_send");
            Assert.True(rig.Until(() => rig.Text("label_dl645_rx") != rx));
        }

        [Fact]
        public void EveryFieldRegeneratesTheFrame()
        {
            // No script and no open port: frame building works on the form alone.
            using (var rig = new Rig())
            {
                Assert.Equal("FE 68 23 01 00 00 00 00 68 01 02 43 C3 FD 16", rig.Text("textBox_dl645_frame"));

                rig.Set("textBox_dl645_di", "90G0");
                rig.Set("textBox_dl645_addr", "12B");
                // After a non-hex DI and this address edit the frame is still the default one.
                Assert.Equal("FE 68 23 01 00 00 00 00 68 01 02 43 C3 FD 16", rig.Text("textBox_dl645_frame"));

                rig.Set("textBox_dl645_addr", "112233445566");
                rig.Set("textBox_dl645_di", "C032");
                rig.Get<ComboBox>("comboBox_dl645_precode").SelectedItem = "2";
                // Address digits are laid out byte-reversed, 112233445566 giving 66 55 44 33 22
                // 11, and precode 2 gives two leading FE bytes.
                Assert.Equal("FE FE 68 66 55 44 33 22 11 68 01 02 65 F3 90 16", rig.Text("textBox_dl645_frame"));

                rig.Check("checkBox_dl645_broadcast", true);
                rig.Get<ComboBox>("comboBox_dl645_ccode97").SelectedItem = "08-广播校时";
                // Broadcast replaces the address with six 99 bytes.
                Assert.Equal("FE FE 68 99 99 99 99 99 99 68 08 06 8C 8C 56 5B 35 46 B8 16", rig.Text("textBox_dl645_frame"));

                rig.Check("checkBox_dl645_broadcast", false);
                rig.Get<ComboBox>("comboBox_dl645_ccode97").SelectedItem = "04-写数据";
                rig.Set("textBox_dl645_pw", "00 00 00 02");
                rig.Set("textBox_dl645_data", "12 34");
                Assert.Equal("FE FE 68 66 55 44 33 22 11 68 04 08 65 F3 35 33 33 33 67 45 13 16", rig.Text("textBox_dl645_frame"));

                rig.Set("textBox_dl645_addr", "123");
                rig.Get<ComboBox>("comboBox_dl645_precode").SelectedItem = "1";
                rig.Get<ComboBox>("comboBox_dl645_protocol").SelectedItem = "DL645-07";
                rig.Get<ComboBox>("comboBox_dl645_ccode07").SelectedItem = "11-读数据";
                Assert.Equal("00010000", rig.Text("textBox_dl645_di"));
                // Choosing DL645-07 sets the DI field to 00010000 by itself.
                Assert.Equal("FE 68 23 01 00 00 00 00 68 11 04 33 33 34 33 D6 16", rig.Text("textBox_dl645_frame"));

                rig.Get<ComboBox>("comboBox_dl645_ccode07").SelectedItem = "11-读负荷记录+";
                Assert.Equal("FE 68 23 01 00 00 00 00 68 11 0A 33 33 34 33 34 33 45 53 34 46 55 16", rig.Text("textBox_dl645_frame"));

                rig.Get<ComboBox>("comboBox_dl645_ccode07").SelectedItem = "13-读通信地址";
                rig.Set("textBox_dl645_addr", "AAAAAAAAAAAA");
                // The typed AAAAAAAAAAAA address appears as six AA bytes in the frame.
                Assert.Equal("FE 68 AA AA AA AA AA AA 68 13 00 DF 16", rig.Text("textBox_dl645_frame"));
            }
        }

        [Fact]
        public void SendShowsAndDecodesTheMetersReplyAndTimedSendRepeats()
        {
            using (var rig = new Rig("meter.py DEVICE"))
            {
                rig.Open();
                // Twelve bytes are written from the pair's other end before any request; the Err:0
                // that follows shows they are not counted as a DL645 error.
                using (var adapter = rig.Peer())
                    adapter.Write(new byte[] { 0x68, 0x02, 0x00, 0x41, 0x6C, 0x17, 0x16, 0x68, 0x15, 0x00, 0x81, 0x00 }, 0, 12);
                Assert.True(rig.Until(() => rig.Text("label_uart_rx") == "Rx:12"));
                Send(rig);
                Assert.Equal("Err:0", rig.Text("label_dl645_err"));
                // The script logged the request without the leading FE that the frame box shows;
                // Single proves only one request went out.
                Assert.Equal("68 23 01 00 00 00 00 68 01 02 43 C3 FD 16", rig.DeviceLines().Single());
                // Output lines are split and stripped of carriage returns and blanks before
                // comparing.
                var lines = rig.Text("richTextBox_dl645_out").Split('\n').Select(l => l.Trim('\r')).Where(l => l != "").ToArray();
                Assert.Equal(new[]
                {
                    "Dl645 Send->FE 68 23 01 00 00 00 00 68 01 02 43 C3 FD 16",
                    "Dl645 Recv<-68 23 01 00 00 00 00 68 81 06 43 C3 AB 89 67 45 61 16",
                    "DI:9010",
                    "Data: 12 34 56 78",
                }, lines);
                Assert.Equal("Tx:1", rig.Text("label_dl645_tx"));
                Assert.Equal("Rx:1", rig.Text("label_dl645_rx"));

                rig.Check("checkBox_dl645_autoclear", true);
                rig.Set("textBox_dl645_sendcyc", "200");
                rig.Click("button_dl645_send");
                Assert.Equal("Timed", rig.Text("button_dl645_send"));
                // From Rx:1, three more timed replies are awaited; with autoclear only the last
                // request's Send line stays in the output.
                Assert.True(rig.Until(() => rig.Text("label_dl645_rx") == "Rx:4"));
                rig.Click("button_dl645_send");
                Assert.Equal("Send", rig.Text("button_dl645_send"));
                Assert.Equal(1, rig.Text("richTextBox_dl645_out").Split('\n').Count(l => l.StartsWith("Dl645 Send->")));

                var file = Path.Combine(rig.Dir, "dl645.txt");
                rig.Save("button_dl645_save", file);
                // The saved file holds the decoded data line of the last reply.
                Assert.Contains("Data: 12 34 56 78", File.ReadAllText(file));
                rig.Click("button_dl645_clear");
                Assert.Equal(new[] { "Tx:0", "Rx:0", "Err:0" }, new[] { rig.Text("label_dl645_tx"), rig.Text("label_dl645_rx"), rig.Text("label_dl645_err") });
                // No box was raised during the whole run.
                Assert.Empty(rig.Boxes);
            }
        }

        [Fact]
        public void ErrorReplyNoReplyAndBroadcast()
        {
            using (var rig = new Rig("meter.py DEVICE"))
            {
                rig.Open();
                rig.Set("textBox_dl645_di", "1234");
                Send(rig);
                // DI 1234 draws an error reply, counted in Err and still echoed in the output.
                Assert.Equal("Err:1", rig.Text("label_dl645_err"));
                Assert.Contains("Dl645 Recv<-68 23 01 00 00 00 00 68 C1 01 35", rig.Text("richTextBox_dl645_out"));

                rig.Set("textBox_dl645_addr", "124");
                // Clicked directly, since the Rx label may not move; only the four bytes written
                // from the peer arrive, and the form reports the missing reply with one box.
                rig.Click("button_dl645_send");
                using (var meter = rig.Peer())
                    meter.Write(new byte[] { 0x68, 0x24, 0x01, 0x00 }, 0, 4);
                Assert.True(rig.Until(() => rig.Boxes.Count == 1));
                Assert.Equal("Response Tineout", rig.Boxes[0]);
                rig.Set("textBox_dl645_addr", "AAAAAAAAAAAA");
                rig.Get<ComboBox>("comboBox_dl645_protocol").SelectedItem = "DL645-07";
                rig.Get<ComboBox>("comboBox_dl645_ccode07").SelectedItem = "13-读通信地址";
                Send(rig);
                // A read with the all-AA address is answered, and its data line ends the output.
                Assert.EndsWith("Data: 00 00 00 00 01 23", rig.Text("richTextBox_dl645_out"));
                rig.Get<ComboBox>("comboBox_dl645_protocol").SelectedItem = "DL645-97";

                rig.Check("checkBox_dl645_broadcast", true);
                rig.Get<ComboBox>("comboBox_dl645_ccode97").SelectedItem = "08-广播校时";
                rig.Set("textBox_dl645_sendcyc", "200");
                rig.Click("button_dl645_send");
                // The broadcast runs on a 200 ms cycle for 2.5 s before it is stopped.
                rig.Pump(2500);
                rig.Click("button_dl645_send");
                // Exactly one more box appears during the broadcast run and at least five
                // broadcast requests are logged. Rx stays at the two replies counted before, so
                // the broadcasts drew no reply.
                Assert.Equal(2, rig.Boxes.Count);
                Assert.True(rig.DeviceLines().Count(l => l.StartsWith("68 99 99")) >= 5);
                Assert.Equal("Rx:2", rig.Text("label_dl645_rx"));
            }
        }
    }
}
