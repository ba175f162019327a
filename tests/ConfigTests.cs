/*
 * Checks that Form1 loads Uart2any.ini from the working directory into its controls and writes it
 * back when closed. The rig writes the ini text before building the form. After Dispose closes the
 * form, every original line must reappear in the written file, so sections and the "key= value"
 * form survive the round trip.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Uart2Can.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void SettingsLoadIntoTheFormAndCloseWritesThemBack()
        {
            var lines = new[]
            {
                "[UART]", "bps= 115200", "dtr= 1", "sends= ab\u0002cd", "recv_hex= 1", "keywordaction= atTail",
                "[CAN]", "sendid= 7FF", "once= 0", "sendframe= EXT_DAT",
                "[LIN]", "midlist= 1,0A,4",
                "[MODBUS]", "slave= 3", "writef= 16 Multi Registers",
                "[DL645]", "protocol= DL645-07", "di= 00010000",
                "[ADVANCED]", "his= H: 31 32", "fav= 1,S: hello",
            };
            string saved;
            using (var rig = new Rig(ini: string.Join("\r\n", lines) + "\r\n"))
            {
                Assert.Equal("115200", rig.Text("uartbps"));
                Assert.True(rig.Get<CheckBox>("checkBox_dtr").Checked);
                Assert.Equal("ab\ncd", rig.Text("textBox_uart_send"));
                Assert.Equal("atTail", rig.Text("comboBox_keyword_action"));
                Assert.Equal("7FF", rig.Text("textBox_can_send_id"));
                Assert.False(rig.Get<CheckBox>("checkBox_can_once").Checked);
                // The midlist entry 1,0A,4 shows as row text 0A,4.
                Assert.Equal("0A,4", rig.Get<ListView>("listView_lin_mtask").Items[0].Text);
                Assert.Equal("3", rig.Text("textBox_mb_addr"));
                Assert.Equal("H: 31 32", rig.Get<ListView>("listView_his").Items[0].Text);
                // The leading 1 of the fav entry shows as a checked row.
                Assert.True(rig.Get<ListView>("listView_favor").Items[0].Checked);
                // The path is taken inside the using block; Dispose leaves Dir and the written
                // file in place.
                saved = Path.Combine(rig.Dir, "Uart2any.ini");
            }
            var written = File.ReadAllLines(saved);
            foreach (var line in lines)
                Assert.Contains(line, written);
        }
    }
}
