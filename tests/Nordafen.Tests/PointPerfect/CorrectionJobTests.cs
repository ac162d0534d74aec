/*
 * Runs PointPerfectViewer correction jobs end to end against Python scripts, which are started
 * through the StandIn, Receiver, Start, ProcessUntil and OnPool helpers of the DeviceJobs base.
 * The tests wait for status descriptions and then check the receiver's data. The NTRIP test needs
 * only a caster. The PointPerfect tests first make a certificate authority with openssl and add it
 * to Mono's user trust store, recording the files this adds so that Dispose deletes them. The RTK
 * test runs a base station as a SecondProgram in another AppDomain and steps it from the rover's
 * wait loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Nordafen.Common.Core;
using Nordafen.Ntrip;
using Nordafen.Ublox.PointPerfect;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using PointPerfectLib;
using PointPerfectViewer;
using Xunit;
using CorrectionSource = PointPerfectLib.CorrectionSource;

namespace Nordafen.Tests.PointPerfect
{
    /// <summary>
    /// PointPerfectViewer's correction jobs: corrections from the NTRIP caster, PointPerfect broker and
    /// RTK base stand-ins reach the receiver stand-in.
    /// </summary>
    [Collection("PointPerfect device jobs")]
    public class CorrectionJobTests : DeviceJobs
    {
        /// <summary>
        /// Trust store files added by cert-sync during a test, deleted in Dispose.
        /// </summary>
        private readonly List<string> _trusted = new List<string>();
        /// <summary>
        /// Set only by the RTK test, together with _base, the proxy to the program in that domain.
        /// </summary>
        private AppDomain _baseDomain;
        private SecondProgram _base;

        public override void Dispose()
        {
            _trusted.ForEach(File.Delete);
            // The domain is checked rather than _base, and _base?.Stop() covers a domain whose
            // program was never created.
            if (_baseDomain != null)
            {
                _base?.Stop();
                // The base program is stopped before its domain is unloaded.
                AppDomain.Unload(_baseDomain);
            }
            base.Dispose();
        }

        [Fact]
        public void NtripCorrectionsReachTheReceiver() => OnPool(() =>
        {
            // The port, mount, user and password given to the caster match the NtripConfiguration
            // below.
            StandIn("ntrip_caster.py", "--port 12101 --mount RTCM3 --user rover --password s3cret", "caster.out");
            Start("ublox_f9p.py", 74, AntennaModel.TW5386, "--uptime 60", c =>
            {
                c.CorrectionSource = CorrectionSource.NTRIP;
                c.Ntrip = new NtripConfiguration { Hostname = "127.0.0.1", Port = 12101, MountPoint = "RTCM3", Username = "rover", Password = "s3cret" };
            });
            // Finished when the status reports the NTRIP connection and the last GPS signal shows
            // recent corrections.
            ProcessUntil(() => Descriptions().Contains("NTRIP connection active.") && _last.GPSSignal.CorrectionsRecent());
        });

        /// <summary>
        /// The PointPerfect broker stand-in on the port, with a CA, the broker's certificate and the client's,
        /// made now; Mono trusts the CA as the README says (cert-sync --user), and what that adds to the user's
        /// store is taken out afterwards.
        /// </summary>
        private void StartBroker(int port)
        {
            // These are the two user trust folders under ApplicationData. A list of their files
            // before cert-sync runs lets the added files be found afterwards.
            var trustStores = new[] { ".mono/certs/Trust", ".mono/new-certs/Trust" }
                .Select(d => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), d)).ToList();
            var before = trustStores.Where(Directory.Exists).SelectMany(Directory.GetFiles).ToList();
            Directory.CreateDirectory("pki");
            // The script logs to make.out and stops at the first error. A GUID in the CA's name
            // makes each run add a distinct CA. The server certificate gets a localhost
            // subjectAltName for the host name check. bad.crt is self-signed with the client's
            // name, so no chain leads to the CA.
            File.WriteAllText("pki/make.sh", string.Join("\n", "exec > make.out 2>&1", "set -e",
                $"openssl req -x509 -newkey rsa:2048 -nodes -keyout ca.key -out ca.crt -days 1 -subj /CN=StandInCA{Guid.NewGuid():N}",
                "openssl req -newkey rsa:2048 -nodes -keyout server.key -out server.csr -subj /CN=localhost",
                "echo subjectAltName=DNS:localhost > san",
                "openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out server.crt -days 1 -extfile san",
                "openssl req -newkey rsa:2048 -nodes -keyout client.key -out client.csr -subj /CN=TruPrecisionTest",
                "openssl x509 -req -in client.csr -CA ca.crt -CAkey ca.key -CAcreateserial -out client.crt -days 1",
                "openssl req -x509 -newkey rsa:2048 -nodes -keyout bad.key -out bad.crt -days 1 -subj /CN=TruPrecisionTest",
                "cert-sync --user ca.crt"));
            // Waits up to 30 s. On failure the contents of make.out become the assertion message.
            using (var make = Process.Start(new ProcessStartInfo("sh", "make.sh") { UseShellExecute = false, WorkingDirectory = "pki" }))
                Assert.True(make.WaitForExit(30000) && make.ExitCode == 0, File.ReadAllText("pki/make.out"));
            // Only files that were not there before cert-sync ran are recorded for deletion.
            _trusted.AddRange(trustStores.SelectMany(Directory.GetFiles).Except(before));
            StandIn("pointperfect_broker.py", $"--port {port} --cert pki/server.crt --key pki/server.key --ca pki/ca.crt", "broker.out");
        }

        private static void UsePointPerfect(Configuration c, int brokerPort, string correctionsSource)
        {
            c.CorrectionSource = CorrectionSource.PointPerfect;
            c.Region = "eu";
            // The host "localhost" matches the server certificate's subjectAltName, and ClientID
            // equals the client certificate's common name.
            c.PointPerfect = new PointPerfectConfiguration { Hostname = "localhost:" + brokerPort, ClientID = "TruPrecisionTest", ClientCert = File.ReadAllText("pki/client.crt"), ClientKey = File.ReadAllText("pki/client.key"), CorrectionsSource = correctionsSource };
        }

        [Fact]
        public void PointPerfectKeysAndCorrectionsReachTheReceiverAndLbandKeysAreKept() => OnPool(() =>
        {
            StartBroker(18883);
            // The "lband" corrections source is used together with the script's --d9s option, and
            // the test expects keys to be saved to OfflineLbandKeysFilename.
            Start("ublox_f9p.py", 75, AntennaModel.TW5390, "--uptime 60 --d9s", c => UsePointPerfect(c, 18883, "lband"));
            ProcessUntil(() => Descriptions().Contains("Valid GNSS fix, augmentations used.") && File.Exists(AC.OfflineLbandKeysFilename), 40);
            Assert.Contains("PointPerfect connection active.", Descriptions());
            // The keys the receiver holds are polled from it and compared with the file the
            // program saved, both as Base64.
            var held = (UbxRxmSpartnKey)UbloxMessage.Parse(CPU.M<DeviceManager>().Messages.Poll(UBClassID.RXM_SPARTNKEY).Result);
            var kept = (UbxRxmSpartnKey)UbloxMessage.Parse(File.ReadAllBytes(AC.OfflineLbandKeysFilename));
            Assert.Equal(2, held.Keys.Count);
            Assert.Equal(kept.Keys.Select(k => Convert.ToBase64String(k.Data)), held.Keys.Select(k => Convert.ToBase64String(k.Data)));

            // A certificate that the service's CA did not sign: the status tells of the failed authentication.
            CPU.M<DeviceManager>().Stop();
            File.Delete(AC.OfflineLbandKeysFilename);
            // After the stop, the program restarts with a certificate and key that the CA did not
            // sign.
            CPU.C.PointPerfect.ClientCert = File.ReadAllText("pki/bad.crt");
            CPU.C.PointPerfect.ClientKey = File.ReadAllText("pki/bad.key");
            CPU.M<DeviceManager>().Start();
            ProcessUntil(() => Descriptions().Contains("Failed to authenticate with PointPerfect server."), 40);
        });

        [Fact]
        public void PointPerfectBaseIsFixedWhereItSurveyedWestOfGreenwich() => OnPool(() =>
        {
            StartBroker(18884);
            // A longitude of -10.75 puts the simulated receiver west of Greenwich.
            Start("ublox_f9p.py", 78, AntennaModel.TW5386, "--uptime 60 --lon -10.75", c =>
            {
                UsePointPerfect(c, 18884, "ip");
                c.Rtk = new Configuration.RtkConfiguration { Mode = RtkMode.Base, ChannelName = "Rtk" + Guid.NewGuid().ToString("N"), SurveyInAccLimitMillimeters = 1500 };
            });
            ProcessUntil(() => Descriptions().Any(d => d.StartsWith("Survey-In in progress.")), 40);
            ProcessUntil(() => Descriptions().Any(d => d.StartsWith("Survey-In completed.")), 40);
            var fixedBase = (UbxNavHpposecef)UbloxMessage.Parse(CPU.M<DeviceManager>().Messages.Poll(UBClassID.NAV_HPPOSECEF).Result);
            // A west longitude gives a negative ECEF Y, so this range checks that the fixed base
            // kept the sign and rough size of the surveyed position.
            Assert.InRange(fixedBase.EcefY, -700000, -500000);
        });

        [Fact]
        public void RtkBaseCorrectionsReachTheRoverOverTheChannel() => OnPool(() =>
        {
            StandIn("ably_relay.py", "", "relay.out");
            var channel = "Rtk" + Guid.NewGuid().ToString("N");
            var profile = Receiver("ublox_f9p.py", 76, AntennaModel.TW5386, "--uptime 60");
            // The base profile goes to base.json for the second program. The short minimum
            // survey-in time and loose accuracy limit let the survey-in finish within the wait.
            profile.Rtk = new Configuration.RtkConfiguration { Mode = RtkMode.Base, ChannelName = channel, SurveyInMinDurationSeconds = 2, SurveyInAccLimitMillimeters = 1500 };
            profile.Save(Path.GetFullPath("base.json"));
            // The same setup information lets the second domain load the same assemblies from the
            // same base directory.
            _baseDomain = AppDomain.CreateDomain("RTK base", null, AppDomain.CurrentDomain.SetupInformation);
            // SecondProgram derives from MarshalByRefObject, so this returns a proxy and its calls
            // run in the other domain.
            _base = (SecondProgram)_baseDomain.CreateInstanceAndUnwrap(typeof(SecondProgram).Assembly.FullName, typeof(SecondProgram).FullName);
            _base.Start(Path.GetFullPath("base.json"));

            Start("ublox_f9p.py", 77, AntennaModel.TW5386, "--uptime 60", c => c.Rtk = new Configuration.RtkConfiguration { Mode = RtkMode.Rover, ChannelName = channel });
            // The base's modules are processed on every poll of the rover's wait, so both programs
            // advance together.
            ProcessUntil(() => { _base.Process(); return Descriptions().Any(d => d.StartsWith("Receiving corrections.")); }, 45);
            var rover = _last.RtkStatus.RoverRTKStatus; // Signal Status shows its heading in degrees
            // The heading must agree within 0.1 degrees with atan2(east, north) in degrees, moved
            // into 0..360 by adding 360 and taking mod 360. For example, east 1 and north 1 give
            // 45.
            Assert.InRange(rover.RelativeHeading.Value - (Math.Atan2(rover.RelativeEast.Value, rover.RelativeNorth.Value) * 180 / Math.PI + 360) % 360, -0.1, 0.1);
        });
    }

    /// <summary>
    /// A second PointPerfectViewer (its own CPU and modules) in another application domain.
    /// </summary>
    public class SecondProgram : MarshalByRefObject
    {
        public void Start(string profile)
        {
            // Core and CPU statics in this domain are separate from the test domain's, so setting
            // them here leaves the rover's untouched.
            Core.Properties = new ApplicationProperties(false, "TruPrecisionSecondProgramTests", false);
            Core.Settings = ArgSettings.Parse(new string[0]);
            CPU.C = Configuration.Load(profile);
            CPU.M<DeviceManager>().Start();
        }

        /// <summary>
        /// Processes the modules once, as CPU's timer does.
        /// </summary>
        public void Process() => CPU.Instance.Modules.Process();

        public void Stop()
        {
            CPU.M<DeviceManager>().Stop();
            // Deletes this program's user data folder, with its contents, after its modules stop.
            Directory.Delete(Core.UserDataFolder, true);
        }
    }
}
