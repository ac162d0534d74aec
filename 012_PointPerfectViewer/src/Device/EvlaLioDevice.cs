/*
 * Wraps a serial link to an antenna and turns its NMEA stream into status reports. The constructor
 * only wires the serial object's log callbacks and its NMEA and P1 events. Start or Process opens
 * the port. Each incoming NMEA sentence updates a private P1Status snapshot of fix quality,
 * position, fix time and receive timestamps. A $P1CALSTATUS sentence instead replaces a cached
 * calibration status item. GetGPSSignalStatus and GetStatusItems read these snapshots on demand
 * and judge their age against DateTime.Now, so nothing expires until a caller asks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Nordafen.Common.Nmea;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using EvlaLio = Nordafen.EvlaLio.Communication;
using EvlaLio_Protocol = Nordafen.EvlaLio.Protocol;
using PointPerfectLib;

namespace PointPerfectViewer.Device
{
    /// <summary>
    /// Serial device for a EvlaLio antenna: keeps the latest fix and calibration state from
    /// incoming NMEA and reports them as status items.
    /// </summary>
    public class EvlaLioDevice : ISerialDevice
    {
        private readonly EvlaLio.P1Serial _serial;

        public EvlaLioDevice(Configuration configuration)
        {
            Config = configuration.GetDeviceFromConfig();
            // The three lambdas send serial, pass-through and NMEA traffic to separate log
            // channels. The two event subscriptions below are the only path by which incoming data
            // reaches this object's state.
            _serial = new EvlaLio.P1Serial(Config.ComPort, Config.Baudrate,
                (message) => Logging.Write(PPLog.Serial, message),
                (message) => Logging.Write(PPLog.PassThru, message),
                (message) => Logging.Write(PPLog.Nmea, message));
            _serial.NmeaMessageFound += HandleNmeaMessage;
            _serial.P1MessageFound += HandleP1Message;
        }

        public DeviceConfig Config { get; }

        public bool IsConnected => _serial.IsConnected;

        /// <summary>
        /// HandleNmeaMessage writes this snapshot and the getters read it. A null member means no
        /// value has parsed yet. The MinValue timestamps make every age check read as stale until
        /// the first sentence or fix arrives.
        /// </summary>
        private readonly P1Status _status = new P1Status();

        private class P1Status
        {
            public QualityTypes? Quality { get; set; }
            public double? Latitude { get; set; }
            public double? Longitude { get; set; }
            public DateTime? FixTime { get; set; }
            public DateTime LastNmeaReceived { get; set; } = DateTime.MinValue;
            public DateTime LastGnssFixTime { get; set; } = DateTime.MinValue;
        }

        /// <summary>
        /// Opens the port only when not already connected. A failure is logged rather than thrown,
        /// so the caller carries on, and Process tries again later.
        /// </summary>
        public void Start()
        {
            if (!_serial.IsConnected)
            {
                try
                {
                    _serial.Open();
                }
                catch
                {
                    Logging.Write(PPLog.Debug, $"Unable to open COM{Config.ComPort}.");
                }
            }
        }

        public void Stop()
        {
            _serial?.Close();
        }

        /// <summary>
        /// Each call while disconnected retries the open and discards any exception. The
        /// disconnected state is reported through GetSerialStatusItem instead.
        /// </summary>
        public void Process()
        {
            if (!_serial.IsConnected)
            {
                try { _serial.Open(); }
                catch { }
            }
        }

        private void HandleP1Message(EvlaLio_Protocol.P1Message p1Message)
        {
        }

        /// <summary>
        /// The receive time is recorded before parsing. Any non-empty line, even one that is
        /// neither GGA nor RMC, therefore keeps the serial status item Good.
        /// </summary>
        private void HandleNmeaMessage(string nmeaString)
        {
            if (string.IsNullOrEmpty(nmeaString))
                return;
            _status.LastNmeaReceived = DateTime.Now;
            NmeaMessageModel nmea = NmeaUtility.Parse(nmeaString);
            bool gga = nmea.Type == MessageType.GGA;
            bool rmc = nmea.Type == MessageType.RMC;
            if (gga || rmc)
            {
                QualityTypes? quality = NmeaUtility.ParseQualityType(nmea);
                // Only GGA stores the quality. An RMC sentence's parsed quality still gates the
                // position update below, but it is not kept.
                if (gga)
                    _status.Quality = quality;
                // A null quality makes this lifted comparison false, so such sentences never touch
                // position or fix time. Each field is replaced only when it parses, so a sentence
                // without a latitude keeps the previous latitude.
                if (quality >= QualityTypes.AutonomousGnssFix)
                {
                    double? latitude = NmeaUtility.ParseLatitude(nmea);
                    if (latitude != null)
                        _status.Latitude = latitude;

                    double? longitude = NmeaUtility.ParseLongitude(nmea);
                    if (longitude != null)
                        _status.Longitude = longitude;

                    DateTime? dateTime = NmeaUtility.ParseDateTime(nmea);
                    if (dateTime != null)
                    {
                        // LastGnssFixTime takes the local clock at receipt. FixTime is the
                        // sentence's own time converted to local time, and GetGnssStatusItem ages
                        // FixTime, not LastGnssFixTime.
                        _status.LastGnssFixTime = DateTime.Now;
                        _status.FixTime = ((DateTime)dateTime).ToLocalTime();
                    }
                }
            }

            // This is checked outside the GGA/RMC branch and matched on the raw text prefix,
            // because the parsed type is not used for it.
            if (nmeaString.StartsWith("$P1CALSTATUS"))
            {
                UpdateCalibration(nmeaString);
            }
        }

        public bool SendBytes(byte[] bytes)
        {
            return _serial.Send(bytes);
        }

        public GPSSignalStatus GetGPSSignalStatus()
        {
            // Time and LastGnssFixTime are reported only when both coordinates are known, so a fix
            // time without a position stays hidden. Quality is an empty string until a GGA quality
            // has parsed.
            bool locationAvailable = _status.Longitude != null && _status.Latitude != null;
            return new GPSSignalStatus
            {
                Quality = _status.Quality == null ? "" : _status.Quality.ToString(),
                Latitude = _status.Latitude,
                Longitude = _status.Longitude,
                Time = locationAvailable ? _status.FixTime : null,
                LastGnssFixTime = locationAvailable ? _status.LastGnssFixTime : (DateTime?)null
            };
        }

        private void UpdateCalibration(string nmea)
        {
            Tuple<StatusItemState, string> tuple = CreateCalibrationStatus(nmea);
            // An unparseable sentence leaves the previous status and its timestamp untouched, so
            // that status ages out after ten seconds in GetCalibrationStatusItem.
            if (tuple != null)
            {
                // A fresh object replaces the field rather than mutating it, so an item handed out
                // earlier keeps its old state.
                _calibrationStatus = new StatusItemData(50, "Calibration Status");
                _calibrationStatus.State = tuple.Item1;
                _calibrationStatus.Description = tuple.Item2;
                _calibrationStatusTime = DateTime.Now;
            }
        }

        private Tuple<StatusItemState, string> CreateCalibrationStatus(string nmea)
        {
            // Field 1 is the phase and fields 3 to 5 are progress values. Fewer than six fields
            // gives null. Example: phase 0 gives Bad and phase 255 gives Good. The fields
            // ",2,x,0.42,73.9,10" give "Gyro=42%, Accel=73%, Mounting Angle=10%". A non-integer
            // phase makes int.Parse throw, which the catch turns into null.
            string[] nmeaParts = nmea.Split(',');
            if (nmeaParts.Length < 6)
                return null;
            try
            {
                int phase = int.Parse(nmeaParts[1]);
                if (phase == 0)
                    return Tuple.Create(StatusItemState.Bad, "Calibration not started.");
                if (phase == 255)
                    return Tuple.Create(StatusItemState.Good, "Calibration successful.");
                // The gyro field is a fraction, so it is scaled by 100 to give a percentage.
                string gyroProgress = GetPercentageString(nmeaParts[3], 100);
                string accelProgress = GetPercentageString(nmeaParts[4]);
                string angleProgress = GetPercentageString(nmeaParts[5]);
                return Tuple.Create(StatusItemState.Info,
                    "In progress: Gyro=" + gyroProgress + ", Accel=" + accelProgress + ", Mounting Angle=" + angleProgress);
            }
            catch
            {
                return null;
            }
        }

        private static string GetPercentageString(string value, decimal scale = 1)
        {
            // The invariant culture parses "0.42" the same on any locale. The int cast truncates,
            // so 0.427 × 100 = 42.7 gives 42%. A product beyond int range throws
            // OverflowException, which CreateCalibrationStatus catches as null.
            if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal decimalValue))
                return $"{(int)(decimalValue * scale)}%";
            return "unknown";
        }

        private StatusItemData GetCalibrationStatusItem()
        {
            if (_calibrationStatus != null)
            {
                // A status ten or more seconds old falls back to the shared Unknown item, so a
                // device that stops sending calibration sentences does not keep showing an old
                // result.
                double secondsOld = (DateTime.Now - _calibrationStatusTime).TotalSeconds;
                if (secondsOld < 10)
                    return _calibrationStatus;
            }
            return _unknownCalibration;
        }

        /// <summary>
        /// This is static, so every instance returns this same object when no recent calibration
        /// status exists.
        /// </summary>
        private static StatusItemData _unknownCalibration = new StatusItemData(50, "Calibration Status")
        {
            State = StatusItemState.Unknown,
            Description = "Calibration information not available."
        };

        private DateTime _calibrationStatusTime = DateTime.MinValue;

        private PointPerfectLib.StatusItemData _calibrationStatus;

        /// <summary>
        /// Each item is built only when the enumeration reaches it, so every enumeration reflects
        /// the current time. The order is serial, then GNSS, then calibration.
        /// </summary>
        public IEnumerable<StatusItemData> GetStatusItems()
        {
            yield return GetSerialStatusItem();
            yield return GetGnssStatusItem();
            yield return GetCalibrationStatusItem();
        }

        private StatusItemData GetSerialStatusItem()
        {
            var statusItem = new StatusItemData(10, Config.Prefix + "Antenna Serial Connection");
            if (!IsConnected)
            {
                statusItem.Description = $"Could not connect to {_serial.PortName}.";
                statusItem.State = StatusItemState.Bad;
            }
            else if ((DateTime.Now - _status.LastNmeaReceived).TotalSeconds > 10)
            {
                statusItem.Description = $"Connected to {_serial.PortName}, but not receiving NMEA.";
                statusItem.State = StatusItemState.Bad;
            }
            else
            {
                statusItem.Description = $"Communicating with antenna on {_serial.PortName}.";
                statusItem.State = StatusItemState.Good;
            }
            return statusItem;
        }

        private StatusItemData GetGnssStatusItem()
        {
            var statusItem = new StatusItemData(20, Config.Prefix + "GNSS Fix");
            // No fix at all counts the same as a fix older than GPSSignalStatus.FixTimeout. Age is
            // FixTime, the sentence's own time, measured against the PC clock.
            if (_status.FixTime == null || DateTime.Now - _status.FixTime.Value > GPSSignalStatus.FixTimeout)
            {
                statusItem.Description = "Waiting for valid GNSS fix...";
                statusItem.State = StatusItemState.Bad;
            }
            else
            {
                statusItem.Description = "Valid GNSS fix.";
                statusItem.State = StatusItemState.Good;
            }
            return statusItem;
        }

        public event Action<UBClassID, byte[]> MessageReceived;
    }
}
