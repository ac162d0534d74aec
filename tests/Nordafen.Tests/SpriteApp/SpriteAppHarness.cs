using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nordafen.Common.Core;
using Nordafen.Common.Utility;
using SpriteConfigurator;
using Xunit;

namespace Nordafen.Tests.SpriteApp
{
    /// <summary>
    /// SpriteConfigurator's static state (MainForm, IOManager, AppSettings) is shared, so its tests
    /// run one at a time.
    /// </summary>
    [CollectionDefinition("SpriteApp", DisableParallelization = true)]
    public class SpriteAppCollection { }

    /// <summary>Stands in for ProgressDialog: records how the worker ended.</summary>
    public class Master : IProcessMaster
    {
        public volatile bool Done;
        public bool Result;
        public string Message;
        public bool KeepRunning { get { return true; } }
        public int PercentageComplete { get { return 0; } }
        public void UpdateDescription(string description) { }
        public void UpdateProgress(int percentage, string description = null) { }
        public void ProcessComplete(bool result, string endMessage) { Result = result; Message = endMessage; Done = true; }
        public bool RequestConfirmation(string message) { return true; }
    }

    public static class Harness
    {
        public static readonly string Root = FindRoot();
        public static string Data(string name) { return Path.Combine(Root, "tests", "Nordafen.Tests", "SpriteApp", "Data", name); }

        static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "sprite_unit.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        static MainForm _form;

        /// <summary>
        /// The shown main window on its own UI thread, as Program.Main runs it; one for all tests,
        /// as in the program (ParameterSet caches the last set together with its controls).
        /// </summary>
        public static MainForm Start()
        {
            if (_form == null)
            {
                var shown = new ManualResetEvent(false);
                Action open = () =>
                {
                    Nordafen.Common.Core.Core.Properties = new ApplicationProperties(false, "Sprite Configurator Tests");
                    Nordafen.Common.Core.Core.Settings = ArgSettings.Parse(new string[0]);
                    var form = new MainForm();
                    form.Shown += (s, e) => { _form = form; shown.Set(); };
                    form.Show();
                };
                // Mono's WinForms keeps to one UI thread per process: a window another test left
                // open lends its thread.
                var host = Application.OpenForms.Cast<Form>().FirstOrDefault();
                if (host != null)
                    host.BeginInvoke(open);
                else
                {
                    var ui = new Thread(() => { open(); Application.Run(); }) { IsBackground = true };
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.Start();
                }
                Assert.True(shown.WaitOne(30000), "main window did not open");
            }
            return _form;
        }

        /// <summary>Runs code on the UI thread, as the program's event handlers run.</summary>
        public static T Ui<T>(Func<T> f) { return (T)_form.Invoke(f); }
        public static void Ui(Action a) { _form.Invoke(a); }

        /// <summary>Waits until done() holds or the time is up; the UI thread runs meanwhile.</summary>
        public static bool Pump(Func<bool> done, int millis)
        {
            DateTime stop = DateTime.Now.AddMilliseconds(millis);
            while (!done() && DateTime.Now < stop)
                Thread.Sleep(20);
            return done();
        }

        /// <summary>
        /// Acts once on the window whose title starts with the given text when it shows; a timer
        /// does this, since a modal window's own loop runs inside the pump.
        /// </summary>
        public static System.Windows.Forms.Timer WhenShown(string title, Action<Form> act)
        {
            var timer = Ui(() => new System.Windows.Forms.Timer { Interval = 50 });
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text.StartsWith(title));
                if (f == null) return;
                timer.Stop();
                act(f);
            };
            Ui(() => timer.Start());
            return timer;
        }

        /// <summary>Reads the texts of the window with that title and closes it.</summary>
        public static string CloseWindow(string title)
        {
            string text = null;
            var timer = WhenShown(title, f => { text = string.Join("\n", Texts(f)); f.Close(); });
            Pump(() => text != null, 10000);
            Ui(() => timer.Dispose());
            return text;
        }

        static System.Collections.Generic.IEnumerable<string> Texts(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x.Text }.Concat(Texts(x))).Where(t => t.Length > 0);
        }

        /// <summary>Runs an IOManager worker on its own thread, as ProgressDialog does.</summary>
        public static Master Run(ParameterizedThreadStart job)
        {
            var master = new Master();
            new Thread(m =>
            {
                try { job(m); }
                catch (Exception e) { master.ProcessComplete(false, e.ToString()); }
            }) { IsBackground = true }.Start(master);
            Assert.True(Pump(() => master.Done, 120000), "worker did not finish");
            Pump(() => false, 200);
            return master;
        }

        /// <summary>Starts a stand-in from stubs/ and waits for its first log line.</summary>
        public static Process StandIn(string script, string args)
        {
            var info = new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", script) + "\" " + args)
            { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
            var p = Process.Start(info);
            var log = script == "mototrbo_radio.py" ? p.StandardOutput : p.StandardError;
            Assert.NotNull(log.ReadLine());
            new Thread(() => log.ReadToEnd()) { IsBackground = true }.Start();
            return p;
        }

        public static void Stop(Process p)
        {
            if (!p.HasExited) p.Kill();
            p.WaitForExit();
            p.Dispose();
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Single();
        }
    }
}
