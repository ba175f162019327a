/*
 * Tests the LIN tab on a rig linked with button_lin_link against adapter.py. It checks that
 * linking enables the master and slave controls and that configuration writes its frames. It also
 * checks that the master schedule polls the checked ID rows, shows answered and unanswered polls,
 * reports bad rows and filters its output. Tasks and Upload fill the fixed rows of the two list
 * views in place and blank the rest, so each test states the complete schedule and response set it
 * relies on.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Uart2Can.Tests
{
    public class LinTests
    {
        /// <summary>Leaves only the given master-task rows, all checked.</summary>
        static void Tasks(Rig rig, params string[] rows)
        {
            var tasks = rig.Get<ListView>("listView_lin_mtask");
            for (int i = 0; i < tasks.Items.Count; i++)
            {
                // Rows past the given ones are emptied and unchecked, so rows left from loading or
                // earlier steps take no part.
                tasks.Items[i].Text = i < rows.Length ? rows[i] : "";
                tasks.Items[i].Checked = i < rows.Length;
            }
        }

        /// <summary>Uploads the given slave responses ("ID data...") as the only checked rows.</summary>
        static void Upload(Rig rig, params string[] rows)
        {
            var data = rig.Get<ListView>("listView_lin_slave_dat");
            for (int i = 0; i < data.Items.Count; i++)
            {
                data.Items[i].Text = i < rows.Length ? rows[i] : "";
                data.Items[i].Checked = i < rows.Length;
            }
            // The upload click sends the checked rows to the adapter.
            rig.Click("button_slave_upload");
        }

        [Fact]
        public void LinkEnablesTheTabAndConfigWritesItsFrames()
        {
            using (var rig = CanTests.Linked("button_lin_link"))
            {
                foreach (var name in new[] { "checkBox_lin_master", "checkBox_lin_version", "button_lin_mstart", "button_slave_upload", "checkBox_lin_set_length" })
                    Assert.True(rig.Get<Control>(name).Enabled, name);

                rig.Check("checkBox_lin_master", true);
                rig.Check("checkBox_lin_version", true);
                rig.Click("button_lin_auto");
                Tasks(rig, "0A,2", "0B,1");
                rig.Check("checkBox_lin_set_length", true);
                // The length table is 64 bytes, 10 + 2 + 52, with 02 and 01 at positions 0x0A and
                // 0x0B, matching tasks 0A,2 and 0B,1.
                var lengths = "68 42 00 55 00 " + string.Concat(Enumerable.Repeat("00 ", 10)) + "02 01 " + string.Concat(Enumerable.Repeat("00 ", 52)) + "02 16";
                var expected = new[]
                {
                    "68 03 00 53 00 01 BF 16",
                    "68 03 00 53 00 05 C3 16",
                    "68 03 00 53 00 0D CB 16",
                    lengths,
                };
                Assert.True(rig.Until(() => rig.DeviceLines().Contains(lengths)));
                // Comparison starts at the first line containing 53, skipping whatever the link
                // wrote; exactly these four lines must follow.
                Assert.Equal(expected, rig.DeviceLines().SkipWhile(l => !l.Contains(" 53 ")));
            }
        }

        [Fact]
        public void MasterSchedulePollsTheCheckedIdsAndShowsResponsesAndErrors()
        {
            using (var rig = CanTests.Linked("button_lin_link"))
            {
                var list = rig.Get<ListView>("listView_lin_out");
                Tasks(rig);
                rig.Click("button_lin_mstart");
                // With no checked row the start is refused with one box.
                Assert.Equal("No ID Checked", rig.Boxes.Single());

                Tasks(rig, "0G,2");
                rig.Set("textBox_lin_mcyc", "30");
                rig.Click("button_lin_mstart");
                // After 100 ms the box names the bad row, and the form is back to idle: the button
                // reads Start and the master box is enabled again.
                rig.Pump(100);
                Assert.Equal("Illegal Value: 0G,2", rig.Boxes.Last());
                Assert.Equal("Start", rig.Text("button_lin_mstart"));
                Assert.True(rig.Get<Control>("checkBox_lin_master").Enabled);
                Tasks(rig, "0A,2", "0G,1");
                rig.Click("button_lin_mstart");
                // A bad second row after a good first one also stops the schedule, with a box
                // naming that row.
                Assert.True(rig.Until(() => rig.Boxes.Last() == "Illegal Value: 0G,1"));
                Assert.Equal("Start", rig.Text("button_lin_mstart"));
                Assert.True(rig.Get<Control>("checkBox_lin_master").Enabled);

                // Responses exist for 0A and 05, but the scheduled 0B has none.
                Upload(rig, "0A 11 22", "05 33");
                Tasks(rig, "0A,2", "0B,1");
                rig.Set("textBox_lin_mcyc", "30");
                rig.Click("button_lin_mstart");
                // Waits for a row per polled ID and a nonzero Err count from the unanswered 0B.
                Assert.True(rig.Until(() => list.Items.Count == 2 && rig.Text("label_lin_err") != "Err:0"));
                rig.Click("button_lin_mstart");
                Assert.Equal("Start", rig.Text("button_lin_mstart"));

                // The upload frame carries both uploaded rows, with their data bytes 11 22 and 33.
                Assert.Contains("68 0A 00 52 00 02 0A 02 11 22 05 01 33 3E 16", rig.DeviceLines());
                Assert.Equal(new[] { "Rx", "0" }, new[] { list.Items[0].SubItems[1].Text, list.Items[0].SubItems[2].Text });
                // The answered 0A row shows 00 in column 5, length 2 and data 11 22; the
                // unanswered 0B row shows 01, length 0 and no data.
                Assert.Equal(new[] { "0A", "00", "2", "11 22" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(4).Select(s => s.Text));
                Assert.Equal(new[] { "0B", "01", "0", "" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(4).Select(s => s.Text));
                Assert.NotEqual("Rx:0", rig.Text("label_lin_rx"));
            }
        }

        [Fact]
        public void FilterAndOnceDecideTheRowsThenSaveAndClear()
        {
            using (var rig = CanTests.Linked("button_lin_link"))
            {
                var list = rig.Get<ListView>("listView_lin_out");
                // Filter 01,0A,11 admits only 0A of the scheduled IDs, and with once off each poll
                // adds a row.
                rig.Set("textBox_lin_filter_id", "01,0A,11");
                rig.Check("checkBox_lin_filter", true);
                rig.Check("checkBox_lin_once", false);
                Upload(rig, "0A 11 22");
                Tasks(rig, "0A,2", "0B,1");
                rig.Set("textBox_lin_mcyc", "30");
                rig.Click("button_lin_mstart");
                Assert.True(rig.Until(() => list.Items.Count >= 3));
                rig.Click("button_lin_mstart");
                Assert.All(list.Items.Cast<ListViewItem>(), i => Assert.Equal("0A", i.SubItems[4].Text));
                // The unanswered 0B polls still raise Err although their rows are filtered out.
                Assert.NotEqual("Err:0", rig.Text("label_lin_err"));

                var file = Path.Combine(rig.Dir, "lin.txt");
                rig.Save("button_lin_out_save", file);
                // The first saved line is the first answered row, tab-separated with a trailing
                // tab.
                Assert.EndsWith("\t0A\t00\t2\t11 22\t", File.ReadAllLines(file)[0]);

                rig.Click("button_lin_out_clear");
                Assert.Empty(list.Items);
                // Clearing also resets the Err count.
                Assert.Equal("Err:0", rig.Text("label_lin_err"));
            }
        }
    }
}
