using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Nordafen.Common.Core;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using PointPerfectLib;
using PointPerfectViewer;
using PointPerfectViewer.Analysis;
using Xunit;

namespace Nordafen.Tests.PointPerfect
{
    /// <summary>
    /// The CPU, its modules and Core are shared statics, so these run alone.
    /// </summary>
    [CollectionDefinition("PointPerfect device jobs", DisableParallelization = true)]
    public class DeviceJobsCollection { }

    /// <summary>
    /// Starts the stand-ins in stubs/ and drives PointPerfectViewer's modules as its CPU does (the run
    /// needs stubs/ptyshim.so preloaded, as .ci/run does).
    /// </summary>
    public abstract class DeviceJobs : IDisposable
    {
        private readonly List<Process> _standIns = new List<Process>();
        protected StatusMessage _last;

        protected DeviceJobs()
        {
            Core.Properties = new ApplicationProperties(false, "TruPrecisionDeviceTests", false);
            Core.Settings = ArgSettings.Parse(new string[0]);
            CPU.Instance.Modules.Get<StatusModule>().StatusUpdates += m => _last = m;
        }

        public virtual void Dispose()
        {
            CPU.M<DeviceManager>().Stop();
            foreach (var standIn in _standIns.Where(p => !p.HasExited))
            {
                standIn.Kill();
                standIn.WaitForExit();
            }
            // The program keeps its loggers for good: they go with their folder, as at a new start.
            var loggers = (IDictionary)typeof(Logging).GetField("_dailyLoggers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (loggers)
            {
                foreach (IDisposable logger in loggers.Values)
                    logger.Dispose();
                loggers.Clear();
            }
            Directory.Delete(Core.UserDataFolder, true);
        }

        /// <summary>
        /// Starts a stand-in from stubs/ in the working folder, its output going to the file named.
        /// </summary>
        protected void StandIn(string script, string arguments, string output)
        {
            var stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs")))
                stubs = Path.GetDirectoryName(stubs.TrimEnd('/'));
            File.Delete(output);
            _standIns.Add(Process.Start(new ProcessStartInfo("sh", $"-c 'exec python3 -u {Path.Combine(stubs, "stubs", script)} {arguments} > {output}'") { UseShellExecute = false }));
        }

        /// <summary>
        /// Starts a serial stand-in linked as COM{port} and returns a profile for it.
        /// </summary>
        protected Configuration Receiver(string standIn, int port, AntennaModel model, string arguments)
        {
            File.Delete("COM" + port); // a link left by a killed stand-in may point at another pty
            StandIn(standIn, $"{port} . {arguments}", $"COM{port}.out");
            ProcessUntil(() => File.Exists("COM" + port), 10);
            var configuration = new Configuration { AntennaModel = model, EnableLogging = true, EnableSerialLog = true, EnableUbxLog = true, EnableNmeaLog = true, EnableRinexLog = true };
            configuration.Serial.ComPort = port;
            return configuration;
        }

        protected void Start(string standIn, int port, AntennaModel model, string arguments, Action<Configuration> configure = null)
        {
            CPU.C = Receiver(standIn, port, model, arguments);
            configure?.Invoke(CPU.C);
            CPU.M<DeviceManager>().Start();
        }

        /// <summary>
        /// Processes the modules as CPU's timer does until the condition holds.
        /// </summary>
        protected void ProcessUntil(Func<bool> done, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "Timed out; status: " + string.Join(" | ", Descriptions()));
                CPU.Instance.Modules.Process();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Runs a test off the test framework's context, so the device's continuations run on the pool as
        /// they would on the program's pumped UI thread, and none runs on the serial reader's thread.
        /// </summary>
        protected static void OnPool(Action test) => Task.Run(test).GetAwaiter().GetResult();

        protected string[] Descriptions() => _last?.StatusItems.Select(i => i.Description).ToArray() ?? new string[0];
    }

    /// <summary>
    /// PointPerfectViewer's device jobs through its modules, against the serial stand-ins.
    /// </summary>
    [Collection("PointPerfect device jobs")]
    public class DeviceJobTests : DeviceJobs
    {
        [Fact]
        public void UbloxReceiverConnectsAnswersAddonPollsAndItsLogBecomesARouteMap() => OnPool(() =>
        {
            Start("ublox_f9p.py", 71, AntennaModel.TW5386, "--module ZED-F9R --uptime 60");
            ProcessUntil(() => Descriptions().SequenceEqual(new[] { "Communicating with antenna on COM71.", "Valid GNSS fix." }) && _last.GPSSignal.Quality.Contains("\n")); // and NAV-PVT's fix mode
            Assert.StartsWith("Autonomous Gnss Fix\n(3D", _last.GPSSignal.Quality);
            Assert.Equal(59.9139, _last.GPSSignal.Latitude.Value, 2);

            // The IMU window's polls
            var messages = CPU.M<DeviceManager>().Messages;
            var esf = (UbxEsfStatus)UbloxMessage.Parse(messages.Poll(UBClassID.ESF_STATUS).Result);
            Assert.Equal(7, esf.Sensors.Count);
            var config = (UbxCfgValGetResponse)UbloxMessage.Parse(messages.GetConfig(new[] { 0x10080001u, 0x20110021u }).Result);
            Assert.True(config.TryGetValue(0x10080001u, out var fusion) && fusion == 1);
            var firstFix = _last.GPSSignal.Time.Value;
            ProcessUntil(() => _last.GPSSignal.Time >= firstFix.AddSeconds(2)); // a route of a few points
            CPU.M<DeviceManager>().Stop();

            Logging.FlushAll();
            var logs = ((IEnumerable)typeof(AnalysisForm).GetMethod("GetFiles", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null)).Cast<object>().ToList();
            var serialLog = (string)logs.Single().GetType().GetProperty("Filename").GetValue(logs[0]);
            var map = new MapGenerator(serialLog);
            Record.Exception(() => map.Run()); // the page is opened with the desktop's handler, if there is one
            Assert.True(map.Points.Count >= 2);
            Assert.Contains("\"3D\"],", File.ReadAllText(Path.Combine(Core.UserDataFolder, Path.GetFileNameWithoutExtension(serialLog) + ".html")));
            Assert.NotEmpty(Directory.GetFiles(Logging.LogFolder, "Rinex_*.ubx"));
        });

        [Fact]
        public void StatusItemsStayMarkedStoppedAfterDisconnect()
        {
            // The control subscribes for good; the handlers are put back as they were afterwards.
            var updates = typeof(StatusModule).GetField("StatusUpdates", BindingFlags.NonPublic | BindingFlags.Instance);
            var ticks = typeof(CPU).GetField("Process", BindingFlags.NonPublic | BindingFlags.Static);
            var (before, beforeTicks) = (updates.GetValue(CPU.M<StatusModule>()), ticks.GetValue(null));
            using (var statusControl = new StatusControl())
            {
                var publish = (Action<StatusMessage>)updates.GetValue(CPU.M<StatusModule>());
                CPU.M<DeviceManager>().IsStarted = true;
                var connected = new StatusMessage();
                connected.StatusItems.Add(new StatusItemData(10, "Antenna Serial Connection") { State = StatusItemState.Good });
                publish(connected);
                CPU.M<DeviceManager>().IsStarted = false;
                publish(new StatusMessage());
                ((Action)ticks.GetValue(null))();
                Assert.Equal(StatusItemState.Stopped, statusControl.Controls.OfType<StatusItem>().Single().State);
            }
            updates.SetValue(CPU.M<StatusModule>(), before);
            ticks.SetValue(null, beforeTicks);
        }

        [Fact]
        public void EvlaLioUnitShowsPositionQualityAndCalibration() => OnPool(() =>
        {
            Start("evla_lio.py", 72, AntennaModel.TW5387, "--lat -33.75 --lon 151.2 --calibration-seconds 0");
            ProcessUntil(() => Descriptions().SequenceEqual(new[] { "Communicating with antenna on COM72.", "Valid GNSS fix.", "Calibration successful." }));
            Assert.Equal(new[] { -33.75, 151.2 }, new[] { Math.Round(_last.GPSSignal.Latitude.Value, 4), Math.Round(_last.GPSSignal.Longitude.Value, 4) });
            Assert.Equal("AutonomousGnssFix", _last.GPSSignal.Quality);
        });

        [Fact]
        public void FixResetterLogsTimeToRtkAndResetsTheReceiver() => OnPool(() =>
        {
            Core.Settings = ArgSettings.Parse(new[] { "-resetonfix", "hot" });
            var lines = new List<string>();
            Logging.LogReceived += (log, message) => { if (log == PPLog.Viewer) lines.Add(message.Split(':')[0]); };
            CPU.M<FixResetter>().Initialize();
            Start("ublox_f9p.py", 73, AntennaModel.TW5384, "--uptime 60 --uart2-rtcm");
            ProcessUntil(() => lines.Count >= 5, 45);
            Assert.Equal(new[] { "Did not reach RTK before elapsed time.", "Resetting for fix test.", "Time to RTK Float", "Time to RTK Fixed", "Resetting for fix test." }, lines.Take(5));
            ProcessUntil(() => File.ReadAllLines("COM73.out").Count(l => l == "reset (navBbrMask 0000)") == 2, 5);
        });
    }
}
