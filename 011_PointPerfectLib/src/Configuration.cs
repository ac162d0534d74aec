/*
 * Holds the whole settings tree for the application, loads and saves it as JSON, checks it before
 * use and derives a per-device record from it. AssertValid branches on CorrectionSource and
 * Rtk.Mode and throws a plain Exception with a user-facing message at the first rule that fails.
 * It relies on the mode and antenna predicates in EnumerationExtensions and on
 * PointPerfect.AssertValid for the nested settings. GetDeviceFromConfig turns the serial settings
 * and RTK mode into a DeviceConfig, whose flags then drive that type's Name and Prefix.
 * DetectPorts and FindComPorts are static and need no instance; they list COM port numbers to
 * choose from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Nordafen.Ublox.PointPerfect;
using Nordafen.Ntrip;
using System.IO.Ports;
using Newtonsoft.Json;
using System.IO;

namespace PointPerfectLib
{
    public class Configuration
    {
        /// <summary>
        /// Only these rates pass ValidateComports: the default 230400 in SerialConfig is accepted,
        /// while 250000 would be rejected.
        /// </summary>
        public static readonly int[] ValidBaudrates = new int[] { 1200, 2400, 4800, 9600, 19200,
            38400, 57600, 115200, 230400, 460800, 921600 };

        // Actual Antenna Model Number (TW5386, TW5390, TW5384, TW5790)
        public AntennaModel AntennaModel { get; set; } = AntennaModel.TW5390;

        // Selects between PointPerfect, NTRIP and None
        public CorrectionSource CorrectionSource { get; set; }

        /// <summary>
        /// Nested sections start with defaults, so a new instance has no null sections. AssertValid
        /// still checks Serial, PointPerfect and Rtk for null because deserialized JSON can replace
        /// them with null.
        /// </summary>
        public SerialConfig Serial { get; set; } = new SerialConfig();
        public PointPerfectConfiguration PointPerfect { get; set; } = new PointPerfectConfiguration();
        public NtripConfiguration Ntrip { get; set; } = new NtripConfiguration();
        public RtkConfiguration Rtk { get; set; } = new RtkConfiguration();
        /// <summary>
        /// AssertValid requires this to be non-empty when PointPerfect is used, and
        /// GetTargetCenterFreq compares it case-insensitively with "eu".
        /// </summary>
        public string Region { get; set; } = "us";
        public ParametersConfig Parameters { get; set; } = new ParametersConfig();


        // LOGGING AND DEBUGGING

        public bool EnableLogging { get; set; }

        public bool EnableSerialLog { get; set; }
        public bool EnableUbxLog { get; set; }
        public bool EnableNmeaLog { get; set; }
        public bool EnableRinexLog { get; set; }


        public bool UsePointPerfect()
        {
            return CorrectionSource == CorrectionSource.PointPerfect;
        }

        /// <summary>
        /// Runs three independent blocks in order: PointPerfect settings when RTK is Disabled,
        /// survey-in and PointPerfect settings for base modes, and the channel name for every other
        /// mode. Only the first failing rule is reported, because it throws immediately.
        /// </summary>
        public void AssertValid()
        {
            // Sanity checks
            if (Serial == null || PointPerfect == null || Rtk == null)
            {
                throw new Exception("Invalid configuration object.");
            }

            // Only PointPerfect without RTK reaches the serial-port check; base modes repeat the
            // antenna and region checks below but skip the port check.
            if (UsePointPerfect() && Rtk.Mode == RtkMode.Disabled)
            {
                if (!ValidateComports(Serial.ComPort, Serial.Baudrate))
                {
                    throw new Exception("A valid COM port or baudrate must be selected.");
                }

                if (string.IsNullOrEmpty(Region))
                {
                    throw new Exception("A region must be selected.");
                }

                // Antennas without D9S, such as TW5384 or TW5386, may only use IP corrections.
                // TW5390 and TW5790 pass whatever CorrectionsSource holds. The comparison is
                // case-sensitive, so "IP" fails for the other models.
                if (!AntennaModel.HasD9S() && PointPerfect.CorrectionsSource != "ip")
                {
                    throw new Exception(string.Format("L-Band not supported for {0}. Please select IP for augmentations source.", AntennaModel));
                }

                PointPerfect.AssertValid();
            }

            // Base and HeadingBase need a positive accuracy limit. The minimum duration is checked
            // only when PointPerfect is not used, so a PointPerfect base with a duration of 0
            // still passes.
            if (Rtk.Mode.UsesBase())
            {
                if (Rtk.SurveyInAccLimitMillimeters <= 0)
                    throw new Exception("A valid Survey-In accuracy limit must be selected.");

                if (UsePointPerfect())
                {
                    if (!AntennaModel.HasD9S() && PointPerfect.CorrectionsSource != "ip")
                    {
                        throw new Exception(string.Format("L-Band not supported for Antenna Model {0}. Please select IP for augmentations source.", AntennaModel));
                    }

                    if (string.IsNullOrEmpty(Region))
                    {
                        throw new Exception("A region must be selected.");
                    }

                    PointPerfect.AssertValid();
                }
                else
                {
                    if (Rtk.SurveyInMinDurationSeconds <= 0)
                        throw new Exception("A valid Survey-In minimum duration must be selected.");
                }
            }

            // IsStandAlone is true for all four RTK modes, so every base or rover needs a channel
            // name.
            if (Rtk.Mode.IsStandAlone())
            {
                const string ChannelNameInfo = "The Corrections Channel Name must be unique for your base and rover(s) and kept secret. It must be at least 5 characters long and contain at least one digit (0-9), one uppercase character and one lowercase character.";

                // Corrections Channel Name validation: Must be at least 5 characters long, have no spaces (' ') and must contain individual characters out of each of three classes (a-z), (A-Z) and (0-9)
                if (string.IsNullOrEmpty(Rtk.ChannelName))
                {
                    throw new Exception(ChannelNameInfo);
                }

                if (Rtk.ChannelName.Length < 5)
                {
                    throw new Exception(ChannelNameInfo);
                }

                // For example, "Ab123" passes, while "ab123" (no uppercase letter) and "Ab 123" (a
                // space) both throw.
                if (!Regex.IsMatch(Rtk.ChannelName, @"(?=.*\d)(?=.*[a-z])(?=.*[A-Z])^[^ ]+$"))
                {
                    throw new Exception(ChannelNameInfo);
                }
            }
        }

        /// <summary>
        /// Returns false for a port number below 1, such as SerialConfig's default of 0, or for a
        /// baudrate not in ValidBaudrates. It does not check that the port exists.
        /// </summary>
        private bool ValidateComports(int portNumber, int baudrate)
        {
            if (portNumber < 1)
            {
                return false;
            }

            if (!ValidBaudrates.Contains(baudrate))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the port and baudrate, then sets at most one of IsRtkBase and IsRtkRover from
        /// Rtk.Mode. Heading modes map like their plain counterparts, and an undefined mode value
        /// sets neither flag. ID is left at 0.
        /// </summary>
        public DeviceConfig GetDeviceFromConfig()
        {
            DeviceConfig deviceConfig = new DeviceConfig();
            deviceConfig.ComPort = Serial.ComPort;
            deviceConfig.Baudrate = Serial.Baudrate;

            switch (Rtk.Mode)
            {
                case RtkMode.Disabled:
                    deviceConfig.IsRtkBase = false;
                    deviceConfig.IsRtkRover = false;
                    break;
                case RtkMode.Base:
                case RtkMode.HeadingBase:
                    deviceConfig.IsRtkBase = true;
                    deviceConfig.IsRtkRover = false;
                    break;
                case RtkMode.Rover:
                case RtkMode.HeadingRover:
                    deviceConfig.IsRtkBase = false;
                    deviceConfig.IsRtkRover = true;
                    break;
                default:
                    deviceConfig.IsRtkBase = false;
                    deviceConfig.IsRtkRover = false;
                    break;
            }

            return deviceConfig;
        }

        /// <summary>
        /// Callers never see an exception here: finding no ports, or any failure while enumerating,
        /// yields an empty list.
        /// </summary>
        public static List<int> DetectPorts()
        {
            try
            {
                return FindComPorts();
            }
            catch
            {
                return new List<int>(0);
            }
        }

        private static List<int> FindComPorts()
        {
            List<int> numbers = new List<int>();
            // Mono opens "COM"+n as a path in the working directory, so such files count as ports
            // too.
            foreach (var port in SerialPort.GetPortNames().Concat(Directory.GetFiles(".", "COM*").Select(Path.GetFileName)))
            {
                // The pattern is unanchored and takes the digits after the first "COM", so "COM12"
                // gives 12. Names without "COM", such as Unix device paths, are skipped.
                var match = Regex.Match(port, @"COM(\d+)");
                if (match.Success)
                {
                    numbers.Add(int.Parse(match.Groups[1].Value));
                }
            }
            // DetectPorts turns this exception into its empty result.
            if (numbers.Count == 0)
            {
                throw new Exception("No ports detected.");
            }

            // Sorting numerically puts 10 after 3, whereas sorting the names as strings would put
            // COM10 before COM3.
            numbers.Sort();
            return numbers;
        }

        /// <summary>
        /// Properties missing from the JSON keep their initializer defaults. The result is not
        /// validated here; AssertValid is a separate step.
        /// </summary>
        public static Configuration Load(string filename)
        {
            return JsonConvert.DeserializeObject<Configuration>(File.ReadAllText(filename));
        }

        /// <summary>
        /// Replaces the file's contents with indented JSON of the public properties, which is the
        /// format Load reads back.
        /// </summary>
        public void Save(string filename)
        {
            File.WriteAllText(filename, JsonConvert.SerializeObject(this, Formatting.Indented));
        }

        /// <summary>
        /// Returns the first constant only when Region equals "eu", ignoring case; every other
        /// region, including the default "us", gets the second. Region must not be null, since
        /// ToLower is called on it.
        /// </summary>
        public UInt64 GetTargetCenterFreq()
        {
            if (Region.ToLower() == "eu")
                return 1545260000;
            else
                return 1556290000;
        }

        /// <summary>
        /// The default baudrate passes ValidateComports, but the default ComPort of 0 is rejected
        /// until a port is chosen.
        /// </summary>
        public class SerialConfig
        {
            public int ComPort { get; set; }
            public int Baudrate { get; set; } = 230400;
            public int ToggleBaudrate { get; set; } = 230400;
        }

        /// <summary>
        /// Both survey-in defaults are positive, so they pass AssertValid's checks as created.
        /// ChannelName starts null, so any RTK mode fails AssertValid until a name is set.
        /// </summary>
        public class RtkConfiguration
        {
            public RtkMode Mode { get; set; }
            public string ChannelName { get; set; }
            public int SurveyInAccLimitMillimeters { get; set; } = 50000;

            public int SurveyInMinDurationSeconds { get; set; } = 60;
            public int SurveyTimeOutTimeSeconds { get; set; } = 600;
            public bool IsBase { get; set; }
        }

        public class ParametersConfig
        {
            public bool ConfigureD9S { get; set; } = true;
        }
    }
}
