/*
 * Tests drive the serial-port form through a Rig helper that finds controls by name, types into
 * them, clicks buttons, records message boxes and reads bytes from a peer port linked to the
 * opened one. Each test wraps its Rig, and any peer port, in using blocks so they are disposed
 * when the test ends. The four tests cover listing, opening and closing ports; sending text, hex,
 * timed and history data; showing received data with keyword handling, then saving and clearing
 * it; and sending favourites.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Uart2Can.Tests
{
    public class UartTests
    {
        /// <summary>
        /// Calls a protected or private instance method by name through reflection, such as
        /// OnDropDown, to fire events that have no public trigger; a wrong name makes GetMethod
        /// return null and the Invoke call throw.
        /// </summary>
        static void Raise(Control control, string handler, EventArgs e) =>
            control.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        [Fact]
        public void PortListOpenCloseAndOpenFail()
        {
            using (var rig = new Rig())
            {
                // Points the Mono registry path into the rig's directory, and the dropdown is then
                // expected to list exactly one port, the rig's "port" path.
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", rig.Dir + "/registry");
                var ports = rig.Get<ComboBox>("uartseclect");
                Raise(ports, "OnDropDown", EventArgs.Empty);
                Assert.Equal(new[] { rig.Dir + "/port" }, ports.Items.Cast<string>());

                ports.SelectedIndex = 0;
                // Opening switches the button caption to "Close" and enables sending, and closing
                // reverses both.
                rig.Click("openbutton");
                Assert.Equal("Close", rig.Text("openbutton"));
                Assert.True(rig.Get<Button>("button_uart_send").Enabled);
                rig.Click("openbutton");
                Assert.Equal("Open", rig.Text("openbutton"));
                Assert.False(rig.Get<Button>("button_uart_send").Enabled);

                // Opening a path that is not the listed port must fail with exactly one "<path>
                // Open Fail" box and leave the caption at "Open".
                rig.Set("uartseclect", rig.Dir + "/none");
                rig.Click("openbutton");
                Assert.Equal(rig.Dir + "/none Open Fail", rig.Boxes.Single());
                Assert.Equal("Open", rig.Text("openbutton"));
            }
        }

        [Fact]
        public void SendsTextWithLineEndingHexTimedAndFromHistory()
        {
            using (var rig = new Rig())
            {
                rig.Open();
                Assert.True(rig.Get<TextBox>("textBox_uart_send").Visible);
                Assert.False(rig.Get<TextBox>("textBox_uart_send_hex").Visible);
                Assert.True(rig.Get<CheckBox>("checkBox_newline").Enabled);
                using (var peer = rig.Peer())
                {
                    rig.Set("textBox_uart_send", "hello");
                    rig.Click("button_uart_send");
                    // By default a CR is appended, so the 5 characters of "hello" go out as 6
                    // bytes.
                    Assert.Equal("hello\r", Encoding.ASCII.GetString(rig.Read(peer, 6)));

                    rig.Check("checkBox_newline", true);
                    Assert.Equal("CR+LF", rig.Text("checkBox_newline"));
                    rig.Click("button_uart_send");
                    Assert.Equal("hello\r\n", Encoding.ASCII.GetString(rig.Read(peer, 7)));
                    // The Tx counter adds up both sends: 6 + 7 = 13 bytes.
                    Assert.Equal("Tx:13", rig.Text("label_uart_tx"));

                    // A nonempty cycle turns the send button into a timed repeat, captioned
                    // "Timed", so 14 bytes hold two CR+LF frames.
                    rig.Set("textBox_sendcyc", "30");
                    rig.Click("button_uart_send");
                    Assert.Equal("Timed", rig.Text("button_uart_send"));
                    Assert.StartsWith("hello\r\nhello\r\n", Encoding.ASCII.GetString(rig.Read(peer, 14)));
                    rig.Click("button_uart_send");
                    Assert.Equal("Send", rig.Text("button_uart_send"));
                    // Pumps messages and then discards the peer buffer, so frames sent before the
                    // timer stopped cannot leak into the hex check below.
                    rig.Pump(100);
                    peer.DiscardInBuffer();

                    rig.Set("textBox_sendcyc", "");
                    // Hex mode disables the line-ending option, so "31 32" becomes exactly two
                    // bytes with no terminator.
                    rig.Check("checkBox_uart_hex", true);
                    Assert.False(rig.Get<CheckBox>("checkBox_newline").Enabled);
                    rig.Set("textBox_uart_send_hex", "31 32");
                    rig.Click("button_uart_send");
                    Assert.Equal(new byte[] { 0x31, 0x32 }, rig.Read(peer, 2));
                    rig.Pump(100);
                    // Nothing more arrives after 100 ms, which shows that the cleared cycle
                    // produced a single send and not a timed one.
                    Assert.Equal(0, peer.BytesToRead);

                    var history = rig.Get<ListView>("listView_his");
                    Assert.Equal("S: hello", history.Items[0].Text);
                    Assert.Equal("H: 31 32", history.Items[3].Text);
                    history.Items[0].Selected = true;
                    // Double-clicking a history entry with the "S:" prefix loads its text back
                    // into the send box and switches hex mode off.
                    Raise(history, "OnDoubleClick", EventArgs.Empty);
                    Assert.False(rig.Get<CheckBox>("checkBox_uart_hex").Checked);
                    Assert.Equal("hello", rig.Text("textBox_uart_send"));
                }
            }
        }

        [Fact]
        public void ReceivesHexWithKeywordThenTextAndSavesAndClears()
        {
            using (var rig = new Rig())
            {
                rig.Open();
                using (var peer = rig.Peer())
                {
                    peer.Write(new byte[] { 0x68, 0x01, 0x02, 0x68, 0x03 }, 0, 5);
                    Assert.True(rig.Until(() => rig.Text("label_uart_rx") == "Rx:5"));
                    // Bytes are shown as two hex digits and a space, and each 0x68 starts a new
                    // line.
                    Assert.Equal("\n68 01 02 \n68 03 ", rig.Text("richTextBox_uart_out"));

                    // With the "Mark" action, 0x68 is coloured red in place of starting a new
                    // line, so the tail reads "01 68 " and only its last 3 characters are red.
                    rig.Get<ComboBox>("comboBox_keyword_action").SelectedItem = "Mark";
                    peer.Write(new byte[] { 0x01, 0x68 }, 0, 2);
                    Assert.True(rig.Until(() => rig.Text("label_uart_rx") == "Rx:7"));
                    var output = rig.Get<RichTextBox>("richTextBox_uart_out");
                    output.Select(output.TextLength - 3, 3);
                    Assert.Equal(Color.Red, output.SelectionColor);
                    output.Select(output.TextLength - 6, 3);
                    Assert.NotEqual(Color.Red, output.SelectionColor);

                    // With hex display off, the bytes are appended as characters, and Rx keeps
                    // counting cumulatively: 5, then 7, then 9.
                    rig.Check("checkBox_uart_out_hex", false);
                    peer.Write("ok");
                    Assert.True(rig.Until(() => rig.Text("label_uart_rx") == "Rx:9"));
                    Assert.EndsWith("01 68 ok", rig.Text("richTextBox_uart_out"));

                    var file = Path.Combine(rig.Dir, "out.txt");
                    rig.Save("button2", file);
                    Assert.EndsWith("01 68 ok", File.ReadAllText(file));

                    // Clearing empties the output and also resets the Rx counter.
                    rig.Click("button_uart_out_clear");
                    Assert.Equal("", rig.Text("richTextBox_uart_out"));
                    Assert.Equal("Rx:0", rig.Text("label_uart_rx"));
                }
            }
        }

        [Fact]
        public void FavouritesSendTheirRowAndCycleTheCheckedOnes()
        {
            using (var rig = new Rig())
            {
                rig.Open();
                var favourites = rig.Get<ListView>("listView_favor");
                foreach (ListViewItem item in favourites.Items)
                    item.Checked = false;
                // Starting a cycle with no row checked is refused with a box.
                rig.Click("Button_FT");
                Assert.Equal("No Items Checked", rig.Boxes.Single());

                favourites.Items[0].Text = "S: a";
                favourites.Items[2].Text = "H: 62";
                using (var peer = rig.Peer())
                {
                    // This button sends the hex row "H: 62", which arrives as the single byte 'b'.
                    rig.Click("button_fsend2");
                    Assert.Equal("b", Encoding.ASCII.GetString(rig.Read(peer, 1)));

                    favourites.Items[0].Checked = true;
                    favourites.Items[2].Checked = true;
                    // "3O" ends in a letter O, not a zero; it is refused and the button stays
                    // "Send".
                    rig.Set("textBox_ft_cyc", "3O");
                    rig.Click("Button_FT");
                    Assert.Equal("Timed Cycle Must > 0", rig.Boxes.Last());
                    Assert.Equal("Send", rig.Text("Button_FT"));
                    rig.Set("textBox_ft_cyc", "30");
                    rig.Click("Button_FT");
                    // The cycle sends the checked rows in list order and then repeats, giving
                    // "abab".
                    Assert.StartsWith("abab", Encoding.ASCII.GetString(rig.Read(peer, 4)));
                    rig.Click("Button_FT");
                    Assert.Equal("Send", rig.Text("Button_FT"));
                }
            }
        }
    }
}
