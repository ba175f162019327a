/*
 * Hosts one Form1 per test on a serial pair made by stubs/line.sh, with an optional Python script
 * from stubs on the pair's device end whose printed lines collect in Device. Tests drive the form
 * by control name and pump its message loop with Pump or Until. Meanwhile a 50 ms timer closes
 * message boxes and answers Save dialogs. Dispose closes the form and ends both processes. Each
 * rig switches the process-wide current directory and uses the one UI loop, so the assembly turns
 * off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Uart2Can.Tests
{
    /// <summary>
    /// The real Form1 on a stand-in serial line (stubs/line.sh), in a working directory of its
    /// own, with a device stand-in from stubs/ on the line's other end when asked. Message boxes
    /// are closed as they come and their texts kept in Boxes.
    /// </summary>
    sealed class Rig : IDisposable
    {
        /// <summary>
        /// Found once per run by walking up to the folder holding stubs.
        /// </summary>
        public static readonly string Repo = FindRepo();
        public readonly string Dir;
        public readonly Form1 Form;
        /// <summary>
        /// Texts of every closed box, in the order they appeared.
        /// </summary>
        public readonly List<string> Boxes = new List<string>();
        /// <summary>
        /// Lines printed by the script; these are added on the process's output thread, so they are
        /// read under its lock through DeviceLines.
        /// </summary>
        public readonly List<string> Device = new List<string>();
        /// <summary>
        /// Path to answer the next Save dialog with; null when no save is pending.
        /// </summary>
        string saveTo;
        readonly Process standIn;
        readonly string home;
        readonly System.Windows.Forms.Timer closer;

        public Rig(string standIn = null, string ini = null)
        {
            // A unique temporary directory per rig; line.sh must leave port, device and socat.pid
            // there before the form starts.
            Dir = Path.Combine(Path.GetTempPath(), "u2a-" + Guid.NewGuid().ToString("N"));
            Process.Start(new ProcessStartInfo("bash", $"{Repo}/stubs/line.sh {Dir}") { UseShellExecute = false }).WaitForExit();
            if (standIn != null)
            {
                // DEVICE in the argument text becomes the device end's path; -u keeps output
                // unbuffered so lines reach Device as printed.
                var info = new ProcessStartInfo("python3", $"-u {Repo}/stubs/{standIn.Replace("DEVICE", Dir + "/device")}")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                this.standIn = Process.Start(info);
                this.standIn.OutputDataReceived += (s, e) => { if (e.Data != null) lock (Device) Device.Add(e.Data); };
                this.standIn.BeginOutputReadLine();
            }
            home = Environment.CurrentDirectory;
            // The form reads and writes Uart2any.ini in the current directory, so the directory is
            // switched to Dir and any ini is written before the form is built.
            Environment.CurrentDirectory = Dir;
            if (ini != null)
                File.WriteAllText(Path.Combine(Dir, "Uart2any.ini"), ini);
            Form = new Form1();
            Form.Show();
            // This WinForms timer ticks on the UI thread, also inside modal loops, so it can close
            // a box while the PerformClick that opened it is still blocked.
            closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += CloseDialogs;
            closer.Start();
            // Lets the form finish loading.
            Pump(100);
        }

        static string FindRepo()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd is needed because GetDirectoryName of a path ending in a slash returns that
            // same directory.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        void CloseDialogs(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f == Form)
                    continue;
                // A form with a private msgbox_text field is treated as a message box and its text
                // recorded; any other form is taken as the Save dialog when a save is pending,
                // else its title is recorded.
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (saveTo != null && text == null)
                {
                    // The Save dialog: type the file name and press Save.
                    var dialog = Field<SaveFileDialog>(Form, typeof(Form1), "saveFileDialog1");
                    Field<ComboBox>(dialog, typeof(FileDialog), "fileNameComboBox").Text = saveTo;
                    // Cleared before the click so a later dialog is not answered with the same
                    // path.
                    saveTo = null;
                    Field<Button>(dialog, typeof(FileDialog), "openSaveButton").PerformClick();
                    return;
                }
                Boxes.Add(text != null ? (string)text.GetValue(f) : f.Text);
                f.Close();
                // Only one form is handled per tick; others wait for the next tick.
                return;
            }
        }

        /// <summary>
        /// The declaring type is passed explicitly because GetField does not return private fields
        /// declared on a base type.
        /// </summary>
        static T Field<T>(object owner, Type type, string name) =>
            (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>Clicks a Save button and answers its dialog with path.</summary>
        public void Save(string button, string path)
        {
            saveTo = path;
            Click(button);
        }

        /// <summary>
        /// Searches nested controls too; an unknown name fails with an index exception.
        /// </summary>
        public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true)[0];
        public string Text(string name) => Get<Control>(name).Text;
        public void Set(string name, string text) => Get<Control>(name).Text = text;
        public void Check(string name, bool on) => Get<CheckBox>(name).Checked = on;
        /// <summary>Clicks a button as a user would: its tab pages are brought to the front first.</summary>
        public void Click(string name)
        {
            var button = Get<Button>(name);
            // Walks outward so nested tab pages are all selected; PerformClick raises Click only
            // on a control that can be selected, which a button on a hidden page is not.
            for (Control c = button; c != null; c = c.Parent)
            {
                if (c is TabPage page)
                    ((TabControl)page.Parent).SelectedTab = page;
            }
            button.PerformClick();
        }

        public void Pump(int ms)
        {
            var watch = Stopwatch.StartNew();
            // Sleeping 2 ms between DoEvents keeps the wait from spinning while timers and serial
            // events run.
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
        }

        /// <summary>Pumps the UI until done holds, at most ms.</summary>
        public bool Until(Func<bool> done, int ms = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(2);
            }
            // Evaluated once more so a condition met at the deadline still counts; false means it
            // timed out.
            return done();
        }

        /// <summary>Opens the program's end of the line at 9600/8/None/1.</summary>
        public void Open()
        {
            // The port combo's text is set to the pair's port end.
            Set("uartseclect", Dir + "/port");
            Click("openbutton");
            Assert.Equal("Close", Text("openbutton"));
        }

        /// <summary>The line's other end, as a test's own port.</summary>
        public SerialPort Peer()
        {
            // The 1 ms timeout keeps reads short; Read below only takes bytes already waiting.
            var port = new SerialPort(Dir + "/device", 9600) { ReadTimeout = 1 };
            port.Open();
            return port;
        }

        /// <summary>Pumps until the peer has n bytes, then reads them.</summary>
        public byte[] Read(SerialPort peer, int n)
        {
            var got = new List<byte>();
            // Returns whatever arrived within the 5 s wait, which may be fewer than n bytes.
            Until(() =>
            {
                while (peer.BytesToRead > 0)
                    got.Add((byte)peer.ReadByte());
                return got.Count >= n;
            });
            return got.ToArray();
        }

        public string[] DeviceLines()
        {
            // A copy, so callers can enumerate it while the script keeps printing.
            lock (Device) return Device.ToArray();
        }

        public void Dispose()
        {
            // Closing the form writes its settings, which ConfigTests reads after Dispose; the
            // short pump lets the close finish.
            Form.Close();
            Pump(50);
            closer.Stop();
            // Dir itself stays on disk.
            Environment.CurrentDirectory = home;
            if (standIn != null && !standIn.HasExited)
                standIn.Kill();
            // Ends the process recorded in socat.pid, which removes the serial pair.
            Process.Start("kill", File.ReadAllText(Path.Combine(Dir, "socat.pid")).Trim()).WaitForExit();
        }
    }
}
