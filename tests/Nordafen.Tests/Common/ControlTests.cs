/*
 * Drives the shared WinForms controls and dialogs directly from the test thread. The areas covered
 * are the wrappers and combo helpers, the message display grid and its filter dialog, the progress
 * dialog's worker handshake, the debug view and its log file, message boxes, parameter validation,
 * the file selector and the form restorer. Private members are reached by name through Field, so
 * renaming a private field breaks these tests at run time, not at compile time. A modal dialog is
 * handled by arming WhenShown before the call that opens it, because that call blocks in the
 * dialog's message loop. Pump keeps the queue moving while work from other threads is awaited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nordafen.Common.Controls;
using Nordafen.Common.GUI;
using Nordafen.Common.Utility;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Nordafen.Tests.Common.WinFormsFirst", "Nordafen.Tests")]

namespace Nordafen.Tests.Common
{
    /// <summary>
    /// Runs the WinForms collection before the others: under Mono a modal dialog on the test thread
    /// hangs once another thread (a program window's, as the SpriteConfigurator tests start) has run
    /// a message loop.
    /// </summary>
    public class WinFormsFirst : ITestCollectionOrderer
    {
        /// <summary>
        /// The collection named "WinForms" gets key 0 and every other collection gets 1. OrderBy is
        /// stable, so the others keep their given order.
        /// </summary>
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections) =>
            collections.OrderBy(c => c.DisplayName == "WinForms" ? 0 : 1);
    }

    /// <summary>
    /// Flag values 1, 2 and 4 let the bit mask test map a Value of 5 to the first and third items.
    /// </summary>
    [Flags]
    public enum Modes : uint { Gps = 1, Glonass = 2, Galileo = 4 }

    /// <summary>Controls and dialogs of 002, created under Xvfb; one collection so WinForms runs one test at a time.</summary>
    [Collection("WinForms")]
    public class ControlTests
    {
        /// <summary>
        /// Lists every descendant depth first, each child followed by its own children. The root
        /// control itself is not in the list.
        /// </summary>
        static IEnumerable<Control> All(Control c) =>
            c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        /// <summary>
        /// Searches the runtime type, then each base type in turn, because GetField with these
        /// flags does not return private fields declared on a base class.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            for (var t = o.GetType(); ; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        /// <summary>
        /// Works like WaitFor but also runs Application.DoEvents each round, so Invoke-ed updates
        /// and timer ticks on this thread are handled while it waits. The default limit is 10 s.
        /// </summary>
        static void Pump(Func<bool> until, string what, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!until())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Acts on the first shown form of type T once a modal loop shows it; whatever
        /// happens, a modal form left open is closed (after 10 s at most) so a test fails instead of hanging.</summary>
        static void WhenShown<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            // A WinForms timer ticks on the thread running the message loop, here the modal loop
            // of the dialog the test is about to open. This lets the handler act while Show
            // blocks.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            int ticks = 0;
            timer.Tick += (s, e) =>
            {
                var shown = Application.OpenForms.OfType<T>().Where(x => x.Visible).ToList();
                var f = shown.FirstOrDefault(x => match == null || match(x));
                // Gives up after 200 ticks of 50 ms, the 10 s in the summary. On timeout f is
                // null, act is skipped, and only the visible modal forms of type T are closed.
                if (f == null && ++ticks < 200) return;
                timer.Stop();
                // Exceptions from act are swallowed so that finally still closes the dialog. A
                // failed action then shows up as a later assertion failure.
                try { if (f != null) act(f); }
                catch { }
                finally { shown.Where(x => x.Visible && x.Modal).ToList().ForEach(x => x.Close()); }
            };
            timer.Start();
        }

        [Fact]
        public void WrappersLabelTheirControlAndSmartComboBoxSelectsValues()
        {
            var combo = new ComboBoxWrapper { DisplayName = "Baud", HelpDescription = "Port speed" };
            Assert.Contains(All(combo).OfType<Label>(), l => l.Text == "Baud");
            Assert.Equal("Port speed", Field<ToolTip>(combo, "_toolTip").GetToolTip(combo.Control));
            // The setter must throw for 1.5, so NameWeight is range checked.
            Assert.Throws<ArgumentException>(() => combo.NameWeight = 1.5f);

            // The lambda formats each value's text, so selecting 38400 shows "38400 baud" in the
            // underlying ComboBox.
            var smart = new SmartComboBox<int>(combo.Control, v => v + " baud");
            smart.AddMAny(9600, 38400, 115200);
            smart.SetSelection(38400);
            Assert.Equal("38400 baud", combo.Control.Text);
            Assert.Equal(38400, smart.GetSelection());
            // ReplaceEntries drops the old list and the selection with it, leaving 4800 at index 0
            // and nothing selected.
            smart.ReplaceEntries(4800);
            Assert.False(smart.HasSelection);
            Assert.Equal(4800, smart.GetValueFromIndex(0));

            var mask = new BitMaskWrapper();
            mask.Control.SetItems(typeof(Modes));
            // 5 is Gps (1) plus Galileo (4), so items 0 and 2 are checked and Glonass is not.
            // Reading Value back gives 5 again.
            mask.Control.Value = 5;
            Assert.Equal(new[] { true, false, true }, Enumerable.Range(0, 3).Select(mask.Control.GetItemChecked));
            Assert.Equal(5u, mask.Control.Value);
        }

        [Fact]
        public void MessageDisplayControlFiltersPausesAndMatchesText()
        {
            using (var form = new Form())
            {
                // The control is hosted in a shown form before any message is added. MaxRowCount
                // 100 is far above the rows this test adds.
                var md = new MessageDisplayControl { Dock = DockStyle.Fill, MaxRowCount = 100 };
                form.Controls.Add(md);
                form.Show();
                md.AddFilters(new object[] { "UBX", "NMEA" }, f => (string)f);
                md.DisplayMessage("UBX", "ack");
                md.DisplayMessage("NMEA", "$GPGGA");
                // Once filters exist, a message without a filter name is not shown, so the grid
                // gets two rows, not three.
                md.DisplayMessage("no filter");
                // Column 2 holds the message text and column 1 the filter name.
                Assert.Equal(new[] { "ack", "$GPGGA" }, md.Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value));
                Assert.Equal("UBX", md.Grid.Rows[0].Cells[1].Value);

                // The Filter... button opens the filter dialog; unchecking NMEA there hides NMEA.
                WhenShown<MessageFilterForm>(f =>
                {
                    Field<CheckedListBox>(f, "_listBox").SetItemChecked(1, false);
                    Field<Button>(f, "_okButton").PerformClick();
                });
                // The click opens the modal MessageFilterForm and blocks until the timer armed
                // above presses OK.
                Field<ToolStripButton>(md, "_filterButton").PerformClick();
                Assert.Equal(new object[] { "UBX" }, md.EnabledFilters);
                md.DisplayMessage("NMEA", "$GPRMC");
                // The NMEA message is dropped now, so the count stays at 2.
                Assert.Equal(2, md.Grid.Rows.Count);

                // With a match text set, only messages containing it are added: "ack 2" is dropped
                // and "nak 1" becomes the third row.
                Field<ToolStripTextBox>(md, "_matchTextBox").Text = "nak";
                md.DisplayMessage("UBX", "ack 2");
                md.DisplayMessage("UBX", "nak 1");
                Assert.Equal("nak 1", md.Grid.Rows[2].Cells[2].Value);
                // Clearing the match text lets filtered messages through again.
                Field<ToolStripTextBox>(md, "_matchTextBox").Text = "";

                Field<ToolStripButton>(md, "_pauseButton").PerformClick();
                Assert.True(md.Paused);
                // While paused the message is not added, so the count stays at 3.
                md.DisplayMessage("UBX", "while paused");
                Assert.Equal(3, md.Grid.Rows.Count);

                // With DontUseInvokes set, a message from a worker thread appears only once
                // DisplayAsyncMessages runs on this thread.
                md.DontUseInvokes = true;
                // A second click on the pause button resumes display.
                Field<ToolStripButton>(md, "_pauseButton").PerformClick();
                var t = new Thread(() => md.DisplayMessage("UBX", "from worker"));
                t.Start();
                Assert.True(t.Join(5000));
                md.DisplayAsyncMessages();
                Assert.Equal("from worker", md.Grid.Rows[3].Cells[2].Value);
            }
        }

        [Fact]
        public void ProgressDialogRunsWorkerThroughConfirmationToCompletion()
        {
            bool? answer = null;
            // The worker gets the dialog as an IProcessMaster. It reports 40 % and then waits in
            // RequestConfirmation for the operator's answer.
            using (var pd = new ProgressDialog("Read Configuration", "Reading", o =>
            {
                var pm = (IProcessMaster)o;
                pm.UpdateProgress(40, "half");
                answer = pm.RequestConfirmation("Write anyway?");
                pm.ProcessComplete(pm.KeepRunning, "done");
            }))
            {
                pd.Show();
                // Clicking Start runs the worker. The dialog asks for confirmation by relabelling
                // the start button "Continue" and enabling it.
                Field<Button>(pd, "_startButton").PerformClick();
                var start = Field<Button>(pd, "_startButton");
                // Pump processes the UI updates the worker posts, so the 40 % from UpdateProgress
                // shows by then.
                Pump(() => start.Text == "Continue" && start.Enabled, "confirmation");
                Assert.Equal(40, pd.PercentageComplete);
                // Pressing Continue answers the confirmation with yes, which is why answer becomes
                // true.
                start.PerformClick();
                var ok = Field<Button>(pd, "_okButton");
                // OK is enabled after ProcessComplete. The percentage then reads 100 and the final
                // text appears as a label.
                Pump(() => ok.Enabled, "completion");
                Assert.True(answer);
                Assert.Equal(100, pd.PercentageComplete);
                Assert.Contains(All(pd).OfType<Label>(), l => l.Text == "done");
                pd.Close();
            }
        }

        [Fact]
        public void DebugViewShowsMessagesAndWritesItsLogFile()
        {
            // A folder of its own keeps this run's Debug_log.txt apart from any other.
            var dir = Path.Combine(Path.GetTempPath(), "nordafen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var form = new Form())
            {
                var tabs = new TabControl();
                form.Controls.Add(tabs);
                form.Show();
                // The view adds its tab to tabs and writes its log file into dir.
                var view = new DebugView(tabs, "Debug", true, dir, false, 5000);
                // One row comes through the event handler on this thread and one from AddMessage
                // on a worker. Pump waits because the worker's row reaches the grid through the UI
                // thread.
                view.DebugMessageDelegate(this, new DebugMessageEventArgs("CONNECTED"));
                var t = new Thread(() => view.AddMessage("from worker"));
                t.Start();
                Assert.True(t.Join(5000));
                Pump(() => view.DataGridView.Rows.Count == 2, "rows");
                Assert.Equal("CONNECTED", view.DataGridView.Rows[0].Cells[1].Value);
                // FileShare.ReadWrite lets the file be read while the view still holds it open for
                // writing.
                using (var s = new FileStream(Path.Combine(dir, "Debug_log.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var log = new StreamReader(s).ReadToEnd();
                    Assert.Contains("*** Log opened", log);
                    // Each message is logged as "<- ", a bracketed field and the text, ending with
                    // CRLF. The worker's message has to be the last thing in the file.
                    Assert.Matches(@"<- \[.+\] CONNECTED\r\n<- \[.+\] from worker\r\n$", log);
                }
            }
        }

        [Fact]
        public void MyMessageBoxAndParameterControlsValidateInput()
        {
            // Armed before Show, because Show blocks in a modal loop. Pressing OK makes Show
            // return true.
            WhenShown<MyMessageBox>(f => Field<Button>(f, "_okButton").PerformClick());
            Assert.True(MyMessageBox.Show("Title", "Proceed?", true));
            // Closing the box without OK makes Show return false.
            WhenShown<MyMessageBox>(f => f.Close());
            Assert.False(MyMessageBox.Show("Title", "Proceed?", true, image: MyMessageBox.Image.ExclamationTriangle));

            using (var form = new Form())
            {
                var ints = new ParameterControlInt("Rate", "Report rate", "s") { LowerBound = 1, UpperBound = 60 };
                var ip = new ParameterControlIpAddress("Server", "Server address");
                var dbl = new ParameterControlDouble("Gain", "Gain", "dB");
                var str = new ParameterControlString("Name", "Unit name", "");
                var panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
                panel.Controls.AddRange(new Control[] { ints, ip, dbl, str });
                form.Controls.Add(panel);
                form.Show();
                // Values go in through a DataUnion: ints uses Int, the IP control UInt and the
                // string control Opaque8.
                ints.SetValue(new DataUnion { Int = 30 });
                ip.SetValue(new DataUnion { UInt = 0xC0A80114 });
                // Eight bytes: two characters, then zero padding. They read back as the same eight
                // bytes, padding included.
                str.SetValue(new DataUnion { Opaque8 = new byte[] { 65, 66, 0, 0, 0, 0, 0, 0 } });
                // DoEvents lets the controls apply the values before they are validated.
                Application.DoEvents();
                var v = new DataUnion();
                // This overload validates without telling the operator and returns the reason
                // through its out string.
                Assert.True(ints.ValidateAndGet(ref v, out _));
                Assert.Equal(30, v.Int);
                Assert.True(ip.ValidateAndGet(ref v, out _));
                Assert.Equal(0xC0A80114u, v.UInt);
                Assert.Equal("192.168.1.20", All(ip).OfType<TextBox>().Single().Text);
                Assert.True(str.ValidateAndGet(ref v, out _));
                Assert.Equal(new byte[] { 65, 66, 0, 0, 0, 0, 0, 0 }, v.Opaque8);

                // 61 is above UpperBound 60, which gives the exact error text asserted below.
                ints.SetValue(new DataUnion { Int = 61 });
                Application.DoEvents();
                Assert.False(ints.ValidateAndGet(ref v, out string err));
                Assert.Equal("Value must be less or equal than 60.", err);
                // 300 is outside the range of an IPv4 octet, so validation fails.
                All(ip).OfType<TextBox>().Single().Text = "300.1.1.1";
                Assert.False(ip.ValidateAndGet(ref v, out err));
                All(dbl).OfType<TextBox>().Single().Text = "x";
                Assert.False(dbl.ValidateAndGet(ref v, out err));

                // The one-argument form tells the operator: ValidationError, then a message box.
                bool raised = false;
                string shown = null;
                ints.ValidationError += (s, e) => raised = true;
                WhenShown<MyMessageBox>(f => { shown = f.Label.Text; f.Close(); });
                // The box text puts "Invalid value for parameter" and the name Rate before the
                // same error text.
                Assert.False(ints.ValidateAndGet(ref v));
                Pump(() => shown != null, "validation box");
                Assert.True(raised);
                Assert.Equal("Invalid value for parameter Rate: Value must be less or equal than 60.", shown);
            }
        }

        [Fact]
        public void FileSelectorPutsChosenFileInTextAndPopupFormClosesOnEscape()
        {
            // The dialog lists the file's folder: a folder of its own, since Mono's dialog can deadlock on
            // Open while it still makes thumbnails of the images in a shared folder.
            var file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, "chosen.txt");
            File.WriteAllText(file, "");
            // A PopupForm hosts the selector so that its Escape handling can be tested at the end.
            using (var form = new PopupForm())
            {
                var selector = new FileSelector { Opening = true, Wildcard = "All|*.*", DefaultFilename = file };
                form.Controls.Add(selector);
                form.Show();
                // The file-open dialog (not a save dialog) comes up with the default file name.
                WhenShown<Form>(d => All(d).OfType<Button>().First(b => b.Text == "Open").PerformClick(), d => d != form && d.Text == "Open");
                // WhenShown<Form> would otherwise match the PopupForm itself, so the match
                // requires another form titled "Open". Pressing the selector's only button opens
                // that dialog, and after Open the selector's Text holds the full path of
                // DefaultFilename.
                All(selector).OfType<Button>().Single().PerformClick();
                Assert.Equal(file, selector.Text);

                // OnKeyDown is protected, so reflection calls it directly with Escape. The form
                // has to hide itself.
                typeof(Form).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(Keys.Escape) });
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void FormRestorerAppliesAndTracksBounds()
        {
            using (var form = new Form())
            {
                var r = new FormRestorer(form);
                // RestoreTo is applied before Show, and the 300×200 size takes effect once the
                // form is shown.
                r.RestoreTo(FormWindowState.Normal, new Rectangle(40, 50, 300, 200));
                form.Show();
                Application.DoEvents();
                Assert.Equal(new Size(300, 200), form.Size);
                // Resizing afterwards updates Bounds, so the restorer keeps tracking the form
                // after restoring it.
                form.Size = new Size(320, 220);
                Assert.Equal(new Size(320, 220), r.Bounds.Size);
                Assert.Equal(FormWindowState.Normal, r.State);
                form.Close();
            }
        }
    }
}
