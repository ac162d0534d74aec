/*
 * Checks PointPerfectViewer's profile rules, settings window, u-center import, status freshness
 * rules and NMEA parsing, each test standing on its own. BaseProfile builds a PointPerfect L-band
 * base profile that passes AssertValid. The validation test breaks that profile one field at a
 * time, so each refusal message is tied to a single change. The settings-window test writes into
 * Core's user data folder and deletes that folder afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Nordafen.Common.Core;
using Nordafen.Ublox.PointPerfect;
using Nordafen.Utility.NMEA;
using PointPerfectLib;
using PointPerfectViewer;
using Xunit;

namespace Nordafen.Tests.PointPerfect
{
    public class PointPerfectTests
    {
        /// <summary>
        /// Each call builds a fresh profile, so a change made for one refusal case doesn't carry
        /// into the next.
        /// </summary>
        private static Configuration BaseProfile()
        {
            var c = new Configuration { CorrectionSource = PointPerfectLib.CorrectionSource.PointPerfect, Region = "eu", AntennaModel = AntennaModel.TW5390 };
            c.PointPerfect = new PointPerfectConfiguration { DeviceName = "dev", Hostname = "127.0.0.1", ClientID = "id", ClientKey = "key", ClientCert = "cert", CorrectionsSource = "lband" };
            c.Rtk.Mode = RtkMode.Base;
            // The uniqueness case below only lowercases this name.
            c.Rtk.ChannelName = "Chan9x";
            c.Rtk.SurveyInAccLimitMillimeters = 2500;
            c.Ntrip.Hostname = "127.0.0.1";
            c.EnableNmeaLog = true;
            return c;
        }

        [Fact]
        public void SettingsWindowLoadsAndSavesAProfile()
        {
            Nordafen.Common.Core.Core.Properties = new ApplicationProperties(false, "TruPrecisionTests", false);
            Nordafen.Common.Core.Core.Settings = ArgSettings.Parse(new string[0]);
            var expected = BaseProfile();
            // The window reads the default profile file, so the expected profile is saved there
            // before the form is built.
            Directory.CreateDirectory(AC.ConfigurationFolder);
            CPU.ConfigFileName = AC.DefaultConfigFilename;
            expected.Save(CPU.ConfigFileName);
            try
            {
                using (var form = new ConfigurationForm())
                {
                    // The file is deleted after the form has loaded it, so the profile read back
                    // at the end can only come from the form's own save.
                    File.Delete(CPU.ConfigFileName);
                    // OnSave is private, so it is called through reflection as the save button's
                    // click would call it, with a null sender.
                    typeof(ConfigurationForm).GetMethod("OnSave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                    Assert.Equal(System.Windows.Forms.DialogResult.OK, form.DialogResult);
                }
                // Comparing the JSON texts checks every serialized field at once, without
                // Configuration needing its own equality.
                Assert.Equal(JsonConvert.SerializeObject(expected), JsonConvert.SerializeObject(Configuration.Load(CPU.ConfigFileName)));
            }
            finally
            {
                // Runs even when an assertion fails, removing the user data folder and everything
                // in it.
                Directory.Delete(Nordafen.Common.Core.Core.UserDataFolder, true);
            }
        }

        [Fact]
        public void InvalidProfilesAreRefusedWithTheirMessage()
        {
            // Each case starts from the valid base profile and applies one change. AssertValid
            // must then throw a plain Exception with exactly that message; Assert.Throws fails on
            // a derived exception type.
            void Refused(string message, Action<Configuration> change)
            {
                var c = BaseProfile();
                change(c);
                Assert.Equal(message, Assert.Throws<Exception>(() => c.AssertValid()).Message);
            }
            BaseProfile().AssertValid();
            // With RTK disabled and no COM port set, the serial check is the one that fails.
            Refused("A valid COM port or baudrate must be selected.", c => c.Rtk.Mode = RtkMode.Disabled);
            // Setting a COM port gets past the serial check. The TW5384, with the base profile's
            // lband corrections source, then reaches the L-Band refusal.
            Refused("L-Band not supported for TW5384. Please select IP for augmentations source.", c => { c.Rtk.Mode = RtkMode.Disabled; c.Serial.ComPort = 3; c.AntennaModel = AntennaModel.TW5384; });
            Refused("A valid Survey-In accuracy limit must be selected.", c => c.Rtk.SurveyInAccLimitMillimeters = 0);
            Refused("A PointPerfect client certificate must be entered.", c => c.PointPerfect.ClientCert = "");
            // Only the case of the channel name changes, yet the profile is refused as not unique.
            // StartsWith is used because the message goes on past this text.
            Assert.StartsWith("The Corrections Channel Name must be unique", Assert.Throws<Exception>(() => { var c = BaseProfile(); c.Rtk.ChannelName = "chan9x"; c.AssertValid(); }).Message);
        }

        [Fact]
        public void UCenterConfigurationFileIsImported()
        {
            // The file's name without .json is expected back as the device name.
            var file = Path.Combine(Path.GetTempPath(), "ucenter-config-unit7.json");
            File.WriteAllText(file, "{\"MQTT\":{\"Connectivity\":{\"ServerURI\":\"ssl://pp.example.net:8883\",\"ClientCredentials\":{\"ClientID\":\"c-7\",\"Key\":\"K\",\"Cert\":\"C\"}}," +
                "\"Subscriptions\":{\"Key\":{\"KeyTopics\":[\"/pp/ubx/0236/Lb\"]},\"Data\":{\"DataTopics\":[\"/pp/Lb/eu\"]}}}}");
            var ppc = PointPerfectConfiguration.FromUCenterConfig(file);
            File.Delete(file);
            // The host is the ServerURI with its scheme and port removed, and both corrections
            // fields come out as lband for these topics.
            Assert.Equal(new[] { "ucenter-config-unit7", "pp.example.net", "c-7", "K", "C", "lband", "lband" },
                new[] { ppc.DeviceName, ppc.Hostname, ppc.ClientID, ppc.ClientKey, ppc.ClientCert, ppc.SupportedCorrections, ppc.CorrectionsSource });
        }

        [Fact]
        public void StatusAndDeviceRules()
        {
            // A fix 4 seconds old counts as recent and one 6 seconds old does not, so the limit
            // lies between the two.
            var gps = new GPSSignalStatus { Latitude = 1, Longitude = 2, Time = DateTime.Now, Quality = "RTK Fixed", LastGnssFixTime = DateTime.Now.AddSeconds(-4) };
            Assert.True(gps.ValidFixRecent());
            gps.LastGnssFixTime = DateTime.Now.AddSeconds(-6);
            Assert.False(gps.ValidFixRecent());
            // The corrections time is set in UTC while the fix times are local; 9 seconds old
            // still counts as recent.
            gps.CorrectionsLastUsed = DateTime.UtcNow.AddSeconds(-9);
            Assert.True(gps.CorrectionsRecent());
            // A last base ping 31 seconds old means the rover is not connected.
            Assert.False(new RoverSignalStatus { LastPingReceivedFromBase = DateTime.Now.AddSeconds(-31) }.IsConnectedToBase());

            var c = BaseProfile();
            c.Rtk.Mode = RtkMode.HeadingRover;
            Assert.True(c.GetDeviceFromConfig().IsRtkRover && !c.GetDeviceFromConfig().IsRtkBase);
            Assert.Equal(1545260000UL, c.GetTargetCenterFreq());
        }

        [Fact]
        public void NmeaLocationsAreRead()
        {
            // GGA carries no date, so the date passed in supplies it: 101530.50 becomes
            // 10:15:30.500 on 1 March 2024. Quality field 4 maps to RTKFixed.
            Assert.True(NmeaUtility.TryParseLocation("$GNGGA,101530.50,4807.0380,N,01131.0000,W,4,12,0.9,545.4,M,46.9,M,,*47", out var gga, new DateTime(2024, 3, 1)));
            Assert.Equal(GpsQuality.RTKFixed, ((NmeaGga)gga).Quality);
            Assert.Equal(new DateTime(2024, 3, 1, 10, 15, 30, 500), gga.FixTime);
            // 01131.0000 W is 11 degrees 31 minutes: 11 + 31/60 = 11.516667, negated for west.
            Assert.Equal(-11.516667, gga.Longitude.Value, 5);
            // RMC carries its own date, so no date argument is given; 020324 is read as 2 March
            // 2024.
            Assert.True(NmeaUtility.TryParseLocation("$GPRMC,101531,A,3345.0000,S,15112.0000,E,10.0,271.5,020324,,*1A", out var rmc));
            // 3345.0000 S gives -33.75. 10.0 knots times 0.514444 gives 5.14444 m/s. The course
            // 271.5 compares equal to 271.
            Assert.True(rmc.GpsValid && rmc.Latitude < -33.7 && rmc.Bearing == 271 && Math.Abs(rmc.SpeedMps.Value - 5.14444) < 1e-4);
            Assert.Equal(new DateTime(2024, 3, 2), rmc.FixTime.Value.Date);
            // A satellites-in-view sentence holds no position, so it is not read as a location.
            Assert.False(NmeaUtility.TryParseLocation("$GPGSV,3,1,11*7A", out _));
        }
    }
}
