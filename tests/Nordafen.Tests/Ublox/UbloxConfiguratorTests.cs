/*
 * UI tests that run the configurator in the test process and talk to a Python stub receiver
 * through a link file named COM41 in the current directory. ConfiguratorApp starts the program's
 * entry point once per test class and hands its main window to the tests. Every read or change of
 * a control goes through Ui, which marshals onto that UI thread. Modal windows are opened with
 * BeginInvoke and found by polling. Each test instance starts its own receiver in the constructor
 * and kills it in Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nordafen.Common.GUI;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using UbloxConfigurator;
using Xunit;

// libgdiplus is not thread-safe: windows of two test classes drawing at once crash the test host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Nordafen.Tests.Ublox
{
    /// <summary>The configurator started as Program.Main does, on its own UI thread, once for all tests.</summary>
    public class ConfiguratorApp : IDisposable
    {
        /// <summary>
        /// Looked up by reflection on the configurator assembly's Settings type, so the test can
        /// set the port the program reads without going through its dialog.
        /// </summary>
        private static readonly PropertyInfo ComPortSetting = typeof(CPU).Assembly.GetType("UbloxConfigurator.Properties.Settings").GetProperty("ComPort");
        /// <summary>
        /// Value of CPU's static non-public property S. ComPort is read from and written to this
        /// object, so both Dispose and the constructor use it.
        /// </summary>
        private readonly object _settings = typeof(CPU).GetProperty("S", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        private readonly object _savedPort;

        public MainForm Form { get; }

        /// <summary>The COM port setting, as Program > COM Port stores it; the user's own is put back on Dispose.</summary>
        public int ComPort { set => ComPortSetting.SetValue(_settings, value); }

        public void Dispose()
        {
            // The saved port is put back first, then the window is closed on its own thread,
            // because Close must not run on the test thread.
            ComPortSetting.SetValue(_settings, _savedPort);
            Form.Invoke((Action)Form.Close);
        }

        public ConfiguratorApp()
        {
            _savedPort = ComPortSetting.GetValue(_settings);
            // The entry point is called with an empty argument array on an STA thread, which
            // WinForms needs. IsBackground keeps this thread from holding the test host open.
            var ui = new Thread(() => typeof(CPU).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] })) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A form whose handle is not yet created cannot take Invoke, so only a created one
            // counts.
            Form = Wait(() => Application.OpenForms.OfType<MainForm>().FirstOrDefault(f => f.IsHandleCreated));
        }

        public static T Wait<T>(Func<T> get, int ms = 60000) where T : class
        {
            // Calls get every 50 ms until it gives a non-null value or ms (60 s by default) runs
            // out, then throws TimeoutException. The class constraint is why callers return "" or
            // null as a plain flag.
            for (var end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(50))
            {
                var value = get();
                if (value != null)
                    return value;
            }
            throw new TimeoutException();
        }
    }

    public class UbloxConfiguratorTests : IClassFixture<ConfiguratorApp>, IDisposable
    {
        /// <summary>
        /// The same number sets the program's port and names the link file.
        /// </summary>
        private const int Port = 41;
        private readonly MainForm _form;
        private Process _receiver;

        /// <summary>
        /// xUnit builds one instance per test, so each test sets the port, clears the stored file
        /// and gets a fresh receiver.
        /// </summary>
        public UbloxConfiguratorTests(ConfiguratorApp app)
        {
            _form = app.Form;
            app.ComPort = Port;
            // Deleting this file keeps what an earlier test stored with a permanent write from
            // carrying over.
            File.Delete(Link + ".flash.json");
            StartReceiver();
        }

        private static string Link => Path.Combine(Directory.GetCurrentDirectory(), "COM" + Port);

        private void StartReceiver()
        {
            // Climbs from the output folder toward the root until a folder holding
            // stubs/ublox_m8.py is found.
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "ublox_m8.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            _receiver = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "ublox_m8.py")}\" {Port} \"{Directory.GetCurrentDirectory()}\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the stub prints its first line, so no test opens the link before it
            // exists.
            _receiver.StandardOutput.ReadLine(); // the link is made
            // Drains the rest of the redirected output so the stub never stalls on a full pipe.
            _receiver.StandardOutput.BaseStream.CopyToAsync(Stream.Null);
        }

        private void StopReceiver()
        {
            // WaitForExit after Kill makes sure the process is gone before the link file is
            // removed.
            _receiver.Kill();
            _receiver.WaitForExit();
            File.Delete(Link);
        }

        public void Dispose()
        {
            StopReceiver();
            File.Delete(Link + ".flash.json");
        }

        private T Ui<T>(Func<T> f) => (T)_form.Invoke(f);

        /// <summary>
        /// Searches all descendants by Name. First throws if nothing matches, which fails the test.
        /// </summary>
        private static Control Find(Control parent, string name) => parent.Controls.Find(name, true).First();

        /// <summary>
        /// Yields the control itself, then its descendants depth first.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
            new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(All));

        private static T First<T>(Control c) where T : Control => All(c).OfType<T>().First();

        /// <summary>A tool bar button or menu item of the main window.</summary>
        private ToolStripItem Item(string name) => All(_form).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())
            .SelectMany(i => new[] { i }.Concat((i as ToolStripMenuItem)?.DropDownItems.Cast<ToolStripItem>() ?? new ToolStripItem[0]))
            .First(i => i.Name == name);

        private static string Texts(Control c) => string.Join(" ", All(c).Select(x => x.Text));

        /// <summary>Opens a modal window on the UI thread and returns it once it shows.</summary>
        private T Open<T>(Action open) where T : Form
        {
            // BeginInvoke returns at once, whereas Invoke would block inside the modal ShowDialog.
            // The window is then polled for until it is visible.
            _form.BeginInvoke(open);
            return ConfiguratorApp.Wait(() => Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)));
        }

        private void Close(Form f) => Ui(() => { f.Close(); return 0; });

        /// <summary>Presses a tool bar button, then Start in the progress dialog; returns the dialog's last text.</summary>
        private string RunJob(string button)
        {
            var dialog = Open<ProgressDialog>(() => Item(button).PerformClick());
            Ui(() => { ((Button)Find(dialog, "_startButton")).PerformClick(); return 0; });
            // Polls until the OK button is enabled, the sign that the job has finished.
            ConfiguratorApp.Wait(() => Ui(() => Find(dialog, "_okButton").Enabled ? "" : null));
            var text = Ui(() => Find(dialog, "_descriptionLabel").Text);
            // The dialog refuses to close until the job's thread has ended.
            ConfiguratorApp.Wait(() => Ui(() => { ((Button)Find(dialog, "_okButton")).PerformClick(); return dialog.Visible ? null : ""; }));
            return text;
        }

        /// <summary>
        /// Reads back the configuration the panels currently show.
        /// </summary>
        private ParamSet Shown() => Ui(() => _form.GetConfiguration());

        [Fact]
        public void StartsWithItsGroupsAndShowsAbout()
        {
            Assert.Equal("TW5X5X Configurator v0.9", Ui(() => _form.Text));
            // The group titles double as the controls' names.
            foreach (var title in new[] { "UART Port", "Rate", "1PPS", "SBAS", "GNSS", "Nav5", "NMEA", "NMEA Messages" })
                Assert.True(Ui(() => Find(_form, title).Visible));
            var about = Open<NordafenAboutBox>(() => Item("aboutToolStripMenuItem").PerformClick());
            Assert.Contains("TW5X5X Configurator", Ui(() => Texts(about)));
            Close(about);
        }

        [Fact]
        public void CommunicationCheckShowsVersions()
        {
            var text = RunJob("_checkButton");
            Assert.StartsWith("Communication Successful!", text);
            Assert.Contains("Software version: ROM CORE 3.01 (107888)\nHardware version: 00080000", text);
        }

        [Fact]
        public void ReadFillsThePanelsFromTheReceiver()
        {
            Assert.Equal("Configuration Read!", RunJob("_readButton"));
            var ps = Shown();
            Assert.Equal(9600u, ps.GetValues<UbxCfgPrt>().BaudRate);
            // The NMEA GSV message is expected to be enabled after a read.
            Assert.True(ps.GetUbxMsg(Nordafen.Ublox.Protocol.UBClassID.NMEA_GSV).Enabled);
            // After a successful read, _openLabel is expected to be hidden.
            Assert.False(Ui(() => Find(_form, "_openLabel").Visible));
        }

        private void SetRateAndBaud(int rateMs, string baud)
        {
            Ui(() =>
            {
                First<NumericUpDown>(Find(_form, "Rate")).Value = rateMs;
                var box = First<ComboBox>(Find(_form, "UART Port"));
                // Picks the first item whose displayed text equals baud. First throws if the list
                // lacks it.
                box.SelectedIndex = Enumerable.Range(0, box.Items.Count).First(i => box.GetItemText(box.Items[i]) == baud);
                return 0;
            });
        }

        [Fact]
        public void WriteChangesBaudAndKeepsWhatNoPanelShows()
        {
            RunJob("_readButton");
            SetRateAndBaud(250, "115200");
            Assert.Equal("Configuration Written!", RunJob("_writeButton"));

            Assert.Equal("Configuration Read!", RunJob("_readButton"));
            var ps = Shown();
            // Compared as one tuple so a failure reports both values together.
            Assert.Equal((115200u, (ushort)250), (ps.GetValues<UbxCfgPrt>().BaudRate, ps.GetValues<UbxCfgRate>().NmeaRate));
            // A value the test never sets must read back as 32 after the write and the second
            // read.
            Assert.Equal(32, ps.GetValues<UbxCfgGnss>().NumTrackedChannelsUsed);
        }

        [Fact]
        public void RefusedWriteTurnsNmeaOutputBackOn()
        {
            RunJob("_readButton");
            var ps = Shown();
            ps.GetValues<UbxCfgTp5>().TimePulseID = 2; // the receiver has pulses 0 and 1: ACK-NAK
            // The changed set is pushed into the panels so the write sends it.
            Ui(() => { _form.SetConfiguration(ps); return 0; });
            Assert.StartsWith("Failed to set values", RunJob("_writeButton"));

            // Talks to the stub directly at 9600 baud after the refused write to see what port
            // setup it was left with.
            using (var port = new SerialPort(Link, 9600) { ReadTimeout = 5000 })
            {
                port.Open();
                var parser = new UbloxParser();
                UbxCfgPrt prt = null;
                // Item1 is the class ID and Item2 goes to UbloxMessage.Parse. Only CFG_PRT is
                // kept.
                parser.UbloxMessageFound += m => { if (m.Item1 == UBClassID.CFG_PRT) prt = (UbxCfgPrt)UbloxMessage.Parse(m.Item1, m.Item2); };
                var poll = new UbxPoll(UBClassID.CFG_PRT).Format();
                port.Write(poll, 0, poll.Length);
                var buffer = new byte[256];
                // Feeds only the bytes port.Read returned. If nothing arrives, the 5000 ms
                // ReadTimeout makes Read throw instead of looping forever.
                while (prt == null)
                    parser.Feed(buffer.Take(port.Read(buffer, 0, buffer.Length)).ToArray());
                // The output protocol mask read back must be 3.
                Assert.Equal(3, prt.OutProtoMask);
            }
        }

        [Fact]
        public void PermanentWriteSurvivesARestartOfTheReceiver()
        {
            RunJob("_readButton");
            SetRateAndBaud(500, "9600");
            Assert.Equal("Configuration Written!", RunJob("_writePermanentButton"));
            // The stub is restarted without deleting the stored file, so a read can only see 500
            // if the permanent write kept it.
            StopReceiver();
            StartReceiver();
            Assert.Equal("Configuration Read!", RunJob("_readButton"));
            Assert.Equal(500, Shown().GetValues<UbxCfgRate>().NmeaRate);
        }

        [Fact]
        public void TubFileRoundTripsAndAWrongFileIsRefused()
        {
            // A file round trip needs no receiver, and both sets start from ParamSet.Create.
            var file = Path.GetTempFileName();
            var ps = ParamSet.Create();
            ps.GetValues<UbxCfgRate>().NmeaRate = 250;
            ps.GetValues<UbxCfgNav5>().DynModel = 4;
            FileInterface.Write(file, ps);
            var back = ParamSet.Create();
            FileInterface.Read(file, back);
            // Compares each block's formatted values in order, so any field lost in the file shows
            // up.
            Assert.Equal(ps.Blocks.Select(b => b.Values.Format()), back.Blocks.Select(b => b.Values.Format()));

            File.WriteAllText(file, "UART Port -> {}\n");
            // Assert.Throws<Exception> passes only if the thrown type is exactly Exception, not a
            // subclass, and the message must match word for word.
            Assert.Equal("Invalid file format.", Assert.Throws<Exception>(() => FileInterface.Read(file, ParamSet.Create())).Message);
            File.Delete(file);
        }

        [Fact]
        public void PortDialogRefusesANonNumber()
        {
            var dialog = Open<SettingsForm>(() => Item("_settingsButton").PerformClick());
            Ui(() => First<TextBox>(dialog).Text = "seven");
            // Clicking OK with a non-number opens a MyMessageBox, which is caught the same way as
            // any modal window.
            var box = Open<MyMessageBox>(() => ((Button)Find(dialog, "_okButton")).PerformClick());
            Assert.Contains("Invalid COM port.", Ui(() => Texts(box)));
            Close(box);
            // Once the message box is closed, the dialog must still be open with no result set.
            Assert.True(Ui(() => dialog.Visible && dialog.DialogResult == DialogResult.None));
            Close(dialog);
        }
    }
}
