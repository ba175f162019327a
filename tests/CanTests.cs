/*
 * Drives the CAN tab of Form1 through Rig against the adapter.py script, checking the frames the
 * script logs, what the output list shows and which message boxes appear. The tab's send and
 * filter buttons stay disabled until the port is open and the link button reads Linked. Each test
 * therefore starts from Linked, except the first, which builds that state by hand. Frames are
 * compared as the script's logged hex lines, read through DeviceLines.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Uart2Can.Tests
{
    public class CanTests
    {
        /// <summary>A rig with the adapter stand-in, port open and the CAN link up.</summary>
        internal static Rig Linked(string button = "button_can_link")
        {
            var rig = new Rig("adapter.py DEVICE");
            rig.Open();
            rig.Click(button);
            Assert.True(rig.Until(() => rig.Text(button) == "Linked"));
            // The caller owns the returned rig and must dispose it, which closes the form and ends
            // the script and the serial pair.
            return rig;
        }

        /// <summary>
        /// Flattens a list row into its column texts, index 0 being the item's own text, so rows
        /// compare as string arrays.
        /// </summary>
        static string[] Row(ListViewItem item) => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();

        [Fact]
        public void LinkEnablesTheTabAndSettingsWriteTheirFrames()
        {
            using (var rig = new Rig("adapter.py DEVICE"))
            {
                rig.Click("button_can_link");
                // Clicking link before the port is open only raises a box; Single also proves no
                // other box appeared.
                Assert.Equal("Please Open Port First", rig.Boxes.Single());
                rig.Open();
                Assert.False(rig.Get<Button>("button_can_send").Enabled);
                rig.Click("button_can_link");
                Assert.True(rig.Until(() => rig.Text("button_can_link") == "Linked"));
                Assert.True(rig.Get<Button>("button_can_send").Enabled);
                Assert.True(rig.Get<Button>("button_filter_id_add").Enabled);
                Assert.True(rig.Get<Button>("button_filter_id_del").Enabled);

                rig.Get<ComboBox>("canbps").SelectedItem = "125k";
                rig.Get<ComboBox>("comboBox_can_filer_mode").SelectedItem = "Off";
                rig.Set("textBox_filter_id0", "123");
                rig.Set("textBox_filter_id1", "");
                rig.Get<ComboBox>("comboBox_fiter_id_mode").SelectedItem = "StdExplicit";
                rig.Click("button_filter_id_add");
                rig.Click("button_filter_id_del");
                var expected = new[]
                {
                    "68 07 00 04 00 48 E8 01 00 03 A7 16",
                    "68 02 00 05 01 70 16",
                    "68 06 00 47 00 21 01 23 01 FB 16",
                    "68 06 00 47 00 01 01 23 01 DB 16",
                };
                // At least five lines are awaited; the first is skipped and the remaining four
                // must match exactly and in this order.
                Assert.True(rig.Until(() => rig.DeviceLines().Length >= 5));
                Assert.Equal(expected, rig.DeviceLines().Skip(1));

                rig.Set("textBox_filter_id0", "12G");
                rig.Click("button_filter_id_add");
                // One add click with the bad ID raises two boxes, Illegal Character then Need
                // Input ID, after the earlier open-port box; Boxes keeps every box of the rig in
                // order.
                Assert.Equal(new[] { "Please Open Port First", "Illegal Character", "Need Input ID" }, rig.Boxes);
            }
        }

        [Fact]
        public void SendsOnceThenTimedWithIdPlusAndListsTheEchoes()
        {
            using (var rig = Linked())
            {
                var list = rig.Get<ListView>("listView_can_out");
                rig.Set("textBox_can_send_id", "123");
                rig.Set("comboBox_can_send_frame", "EXT_DAT");
                rig.Set("textBox_can_send_data", "11 22 33");
                rig.Click("button_can_send");
                // The send counts as done when the adapter's echo adds the first row.
                Assert.True(rig.Until(() => list.Items.Count == 1));
                Assert.Equal("68 0B 00 01 00 01 23 01 00 00 03 11 22 33 02 16", rig.DeviceLines().Last());
                var row = Row(list.Items[0]);
                // Columns 0 to 2 and 4 onward are compared; column 3 is left out.
                Assert.Equal(new[] { "1", "Rx", "0" }, row.Take(3));
                // The extended ID 123 is listed zero-padded to eight hex digits, 00000123, while
                // the standard rows below show 123.
                Assert.Equal(new[] { "00000123", "EXT_DAT", "3", "11 22 33" }, row.Skip(4));
                Assert.Equal("Tx:1", rig.Text("label_can_tx"));
                Assert.Equal("Rx:1", rig.Text("label_can_rx"));

                rig.Set("comboBox_can_send_frame", "STD_DF");
                rig.Check("checkBox_can_id_add", true);
                rig.Set("textBox_can_send_cyc", "30");
                rig.Click("button_can_send");
                // With a cycle set, the button switches to Timed and keeps sending until clicked
                // again, when it returns to Send.
                Assert.Equal("Timed", rig.Text("button_can_send"));
                Assert.True(rig.Until(() => list.Items.Count >= 4));
                rig.Click("button_can_send");
                Assert.Equal("Send", rig.Text("button_can_send"));
                // The timed rows show ID 123 and then 124, so with checkBox_can_id_add checked
                // each timed send raises the ID by one.
                Assert.Equal(new[] { "123", "STD_DAT", "3", "11 22 33" }, Row(list.Items[1]).Skip(4));
                Assert.Equal("124", Row(list.Items[2])[4]);
            }
        }

        [Fact]
        public void FilterAndOnceDecideTheRowsThenSaveAndClear()
        {
            using (var rig = Linked())
            {
                var list = rig.Get<ListView>("listView_can_out");
                rig.Set("textBox_can_filter_id", "01,aa,10200001");
                rig.Check("checkBox_can_filter", true);
                // Four sends with IDs 1, 2, 10200001 and 1 again; the filter list 01,aa,10200001
                // matches the first, third and fourth.
                foreach (var (id, frame, data) in new[] { ("1", "STD_DAT", "01"), ("2", "STD_DAT", "02"), ("10200001", "EXT_DAT", "03"), ("1", "STD_DAT", "04") })
                {
                    rig.Set("textBox_can_send_id", id);
                    rig.Set("comboBox_can_send_frame", frame);
                    rig.Set("textBox_can_send_data", data);
                    rig.Click("button_can_send");
                }
                Assert.True(rig.Until(() => rig.Text("label_can_rx") == "Rx:4"));
                // Rx:4 counts every echo, yet only two rows exist: ID 2 is filtered out, and while
                // checkBox_can_once is checked the second ID 1 reuses the first row, which then
                // holds the later data 04.
                Assert.Equal(new[] { "001", "10200001" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[4].Text));
                Assert.Equal("04", list.Items[0].SubItems[7].Text);

                rig.Check("checkBox_can_once", false);
                rig.Click("button_can_send");
                // With once cleared, resending ID 1 appends a third row instead of updating the
                // first.
                Assert.True(rig.Until(() => list.Items.Count == 3));

                var file = Path.Combine(rig.Dir, "can.txt");
                rig.Save("button_can_out_save", file);
                var lines = File.ReadAllLines(file);
                Assert.Equal(3, lines.Length);
                // Saved rows are tab-separated with a trailing tab, one line per row, the newest
                // last.
                Assert.EndsWith("\t001\tSTD_DAT\t1\t04\t", lines[2]);

                rig.Click("button_can_out_clear");
                Assert.Empty(list.Items);
                Assert.Equal("Rx:0", rig.Text("label_can_rx"));
                // Clearing empties the rows and resets Rx but keeps all eight columns.
                Assert.Equal(8, list.Columns.Count);
            }
        }
    }
}
