/*
 * Drives one GNSS receiver over a serial port that carries UBX and NMEA, sets it up as a
 * standalone device, an RTK base or an RTK rover, and turns what it reports into status items. The
 * constructor connects the correction sources (PointPerfect, NTRIP or the RTK channel) to the
 * serial link and picks which UBX messages to poll. The caller runs Process again and again: it
 * reopens the port, starts the asynchronous setup when ShouldStartSetup allows it, and sends
 * periodic polls at other times. Incoming UBX messages are parsed and cached per class in
 * _ubxReceived, and NMEA sentences update the shared _status; the Get...Status methods read both
 * caches to build their results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PointPerfectLib;
using Nordafen.Common.Nmea;
using Nordafen.Common.Utility;
using Nordafen.Ublox;
using Nordafen.Ublox.PointPerfect;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using MessageType = Nordafen.Common.Nmea.MessageType;

namespace PointPerfectViewer.Device
{
    /// <summary>
    /// UbxDevice implementation of ISerialDevice
    /// </summary>
    public class UbxDevice : ISerialDevice
    {
        #region Properties

        private EnhancedUbloxSerial _serial;
        private PointPerfectSerialInitializer _pointPerfectInitializer;
        private readonly RinexLogger _rinexLogger;
        /// <summary>
        /// Five-second timer for extra MON-SYS polls, given ForceFire at construction; the replies
        /// set _status.BootTime, which IsSetupComplete and ShouldStartSetup depend on.
        /// </summary>
        private readonly Nordafen.Common.Utility.TTimer _bootTimer = new Nordafen.Common.Utility.TTimer(TimeSpan.FromSeconds(5), true).ForceFire();
        /// <summary>
        /// Controls the poll of every id in _pollMessageIds from Process.
        /// </summary>
        private readonly Nordafen.Common.Utility.TTimer _pollTimer = new Nordafen.Common.Utility.TTimer(TimeSpan.FromSeconds(1), true);
        /// <summary>
        /// Checked in Process to start ReconnectPointPerfectIfNeeded.
        /// </summary>
        private readonly Nordafen.Common.Utility.TTimer _pointPerfectReconnectTimer = new Nordafen.Common.Utility.TTimer(TimeSpan.FromSeconds(30), false);
        /// <summary>
        /// Filled once in the constructor; its contents depend on the base/rover role and the
        /// correction source.
        /// </summary>
        private readonly List<UBClassID> _pollMessageIds = new List<UBClassID>();
        private readonly UbxStatus _status = new UbxStatus();
        /// <summary>
        /// Holds the latest parsed message per UBX class with its local receive time, so there is
        /// one entry per class and each arrival overwrites the last; HandleUbloxMessage writes it
        /// and GetRecentUbx reads it, both under a lock.
        /// </summary>
        private readonly Dictionary<UBClassID, Tuple<DateTime, UbloxMessage>> _ubxReceived =
            new Dictionary<UBClassID, Tuple<DateTime, UbloxMessage>>();
        private readonly Configuration _localConfig;
        /// <summary>
        /// MinValue means never. Before the first success IsSetupComplete is false for any boot
        /// time, and a PointPerfect base reports its survey in progress once _lastSetupStart is
        /// set.
        /// </summary>
        private DateTime _lastSetupStart = DateTime.MinValue;
        private DateTime _lastSetupSuccess = DateTime.MinValue;
        /// <summary>
        /// True from RunSetup until the setup task's continuation runs; while it is set, Process
        /// sends no polls and ShouldStartSetup refuses a second setup.
        /// </summary>
        private bool _setupRunning;
        /// <summary>
        /// Message of the innermost exception from the last failed setup; RunSetup clears it and
        /// GetSerialStatusItem shows it.
        /// </summary>
        private string _lastSetupError;

        /// <summary>
        /// While true, ShouldStartSetup never starts setup again. SurveyUsingPointPerfect sets it
        /// on timeout, and GetRtkBaseStatus recomputes it on every call for a base that does not
        /// use PointPerfect.
        /// </summary>
        private bool _hasSurveyTimedOut;

        public DeviceConfig Config { get; private set; }

        /// <summary>
        /// Raised for every UBX frame, with the raw class id and payload, even when parsing failed.
        /// </summary>
        public event Action<UBClassID, byte[]> MessageReceived;


        public bool IsConnected => _serial.IsConnected;

        private bool UsePointPerfect => _localConfig.UsePointPerfect();
        private bool UseNtrip => _localConfig.CorrectionSource == PointPerfectLib.CorrectionSource.NTRIP;
        /// <summary>
        /// True for either heading role; heading bases skip the survey and are reported as sending
        /// corrections.
        /// </summary>
        private bool UseRtkHeadingMode => _localConfig.Rtk.Mode == RtkMode.HeadingBase || _localConfig.Rtk.Mode == RtkMode.HeadingRover;

        #endregion

        #region Constructor(s)

        public UbxDevice(Configuration configuration)
        {
            _localConfig = configuration;
            Config = configuration.GetDeviceFromConfig();

            // The serial wrapper gets the serial, UBX, NMEA, RTCM and debug log channels, and
            // raises one event per protocol it finds in the byte stream.
            _serial = new EnhancedUbloxSerial(Config.ComPort, Config.Baudrate, PPLog.Serial, PPLog.Ubx, PPLog.Nmea, PPLog.Rtcm, PPLog.Debug);
            _serial.NmeaMessageFound += HandleNmeaMessage;
            _serial.UbloxMessageFound += HandleUbloxMessage;
            // The RINEX logger only receives RXM-RAWX payloads; CreateConfigSet turns that output
            // on under the same setting.
            if (_localConfig.EnableRinexLog)
            {
                _rinexLogger = new RinexLogger(PPLog.Rinex.ToString());
            }

            // Configure Corrections and Surveys
            if (UsePointPerfect)
            {
                // Only PointPerfect mode creates the initializer, and SetupTask runs the
                // PointPerfect steps only when it is non-null.
                _pointPerfectInitializer = new PointPerfectSerialInitializer(_serial);
                // Correction bytes from the PointPerfect module are written to the receiver
                // unchanged.
                CPU.M<PointPerfectModule>().CorrectionMessagesReceived += correctionBytes =>
                    {
                        _serial.Send(correctionBytes);
                    };
            }
            else if (UseNtrip)
            {
                // Because of the else branch, NTRIP is used only when PointPerfect is off; its
                // corrections also go straight to the receiver.
                CPU.M<NtripModule>().CorrectionMessageReceived += correctionBytes =>
                    {
                        _serial.Send(correctionBytes);
                    };
            }

            // These four ids are polled each time _pollTimer fires in Process.
            _pollMessageIds.Add(UBClassID.NAV_PVT);
            _pollMessageIds.Add(UBClassID.MON_SYS);
            _pollMessageIds.Add(UBClassID.NAV_HPPOSLLH);
            _pollMessageIds.Add(UBClassID.NAV_HPPOSECEF);
            // NAV-SVIN is polled only when the receiver runs the survey itself; a PointPerfect
            // base surveys in SurveyUsingPointPerfect using NAV-HPPOSECEF instead.
            if (Config.IsRtkBase && !UsePointPerfect)
            {
                _pollMessageIds.Add(UBClassID.NAV_SVIN);
            }

            if (Config.IsRtkRover)
            {
                // NAV-RELPOSNED gives GetRtkRoverStatus the relative position and the fix state.
                _pollMessageIds.Add(UBClassID.NAV_RELPOSNED);
            }

            var rtkChannel = CPU.M<RtkChannel>();

            if (Config.IsRtkBase)
            {
                // A base forwards every RTCM message its receiver emits to the RTK channel for
                // rovers.
                _serial.RtcmMessageFound += rtcmMessage => rtkChannel.SendRtcmMessage(rtcmMessage);
            }

            if (Config.IsRtkRover)
            {
                // A rover writes each received RTCM message to the receiver and logs it as hex;
                // messages that arrive while the port is closed are dropped, not queued.
                rtkChannel.RtcmMessageReceived += rtcmMessages =>
                {
                    foreach (var message in rtcmMessages)
                    {
                        if (_serial.IsConnected)
                        {
                            _serial.Send(message);
                            Logging.Write(PPLog.Verbose, Conversions.ToHexString(message));
                        }
                    }
                };
            }

        }


        #endregion

        #region Main Process Method

        /// <summary>
        /// This is our main loop. It is up to the caller to call this repeatedly (from a thread of their choosing). Do not call in a tight loop.
        /// </summary>
        public void Process()
        {
            if (!_serial.IsConnected)
            {
                // A closed port is reopened on every call; the result of Open is not used here, so
                // IsConnected is tested again below.
                _serial.Open();
            }

            if (_serial.IsConnected)
            {
                if (ShouldStartSetup())
                {
                    // RunSetup returns as soon as the task has started, and _setupRunning is
                    // already true by the check below.
                    RunSetup();
                }
                // No polls or reconnect checks go out while setup runs, so setup's own
                // request/response messages are the only traffic Process causes then.
                if (!_setupRunning)
                {
                    if (_pollTimer.HasFired(true))
                    {
                        foreach (var messageId in _pollMessageIds)
                        {
                            _serial.Send(new UbxPoll(messageId));
                        }
                    }
                    if (_bootTimer.HasFired(true))
                    {
                        // MON-SYS also goes out on this separate boot timer; its RunTime keeps
                        // _status.BootTime current so reboots are detected.
                        _serial.Send(new UbxPoll(UBClassID.MON_SYS));
                    }

                    if (_pointPerfectReconnectTimer.HasFired(true))
                    {
                        // The returned task is not awaited, so the key check runs alongside later
                        // Process calls.
                        ReconnectPointPerfectIfNeeded();
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the device's boot time occurred before the setup process completed.  If the boot time is detected
        /// after the setup process completion, it indicates that the device performed a reset (boot) but theoretically has
        /// a valid configuration.
        /// </summary>
        private bool IsSetupComplete()
        {
            if (_status.BootTime != null)
            {
                // Example: setup succeeded at 10:00:00, and a MON-SYS at 10:05:00 reports 30 s of
                // run time, so BootTime is 10:04:30. That is later than the success, so setup
                // counts as lost. With no MON-SYS yet the result is false.
                return (_status.BootTime < _lastSetupSuccess);
            }
            return false;
        }

        /// <summary>
        /// Determines if a new setup process should be started.  In the calling logic, the setup process for the tracking device
        /// is only run when the _setupRunning flag is false.
        /// </summary>
        private bool ShouldStartSetup()
        {
            if (_setupRunning)
            {
                return false;
            }

            if (_status.BootTime != null)
            {
                // A fresh boot is left alone for 10 s; a BootTime of 12:00:00 blocks setup until
                // 12:00:10.
                if ((DateTime.Now - _status.BootTime.Value).TotalSeconds < 10) // wait for boot time to settle
                {
                    return false;
                }
            }

            // With _lastSetupStart at MinValue the first attempt passes at once; after that, a
            // failed setup is retried at most every 15 s.
            if ((DateTime.Now - _lastSetupStart).TotalSeconds < 15) // don't attempt setup too often
            {
                return false;
            }

            if (IsSetupComplete())
            {
                return false;
            }

            // A timed-out survey blocks all further setups until _hasSurveyTimedOut is cleared,
            // which only GetRtkBaseStatus does, in non-PointPerfect base mode.
            if (_hasSurveyTimedOut)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the flag to indicate the device is being configured and call SetupExecute() method
        /// to commence the RTK device initialization and configuration steps.
        /// </summary>
        private void RunSetup()
        {
            // These are set before the task starts, so later Process calls see setup as running
            // and the 15 s spacing counts from now.
            _setupRunning = true;
            _lastSetupStart = DateTime.Now;
            _lastSetupError = null;
            Logging.Write(PPLog.Info, "Initializing antenna...");

            // SetupTask is started without await; the continuation is the only place that clears
            // _setupRunning and records success or failure.
            SetupTask()
                .ContinueWith(t =>
                {
                    _setupRunning = false;
                    if (t.Exception != null)
                    {
                        // A fault arrives as an AggregateException; the message of the innermost
                        // exception becomes the status text.
                        var ex = t.Exception.InnerMostException();
                        _lastSetupError = ex.Message;

                        Logging.Write(PPLog.Info, $"Device initialization failed: {ex.Message}");
                    }
                    else
                    {
                        // Setup counts as complete only while this time is later than the device's
                        // boot time.
                        _lastSetupSuccess = DateTime.Now;

                        Logging.Write(PPLog.Info, "Device initialized successfully.");
                    }
                });
        }

        private async Task SetupTask()
        {
            // The steps run in order and each awaits the receiver or a module; any exception skips
            // the rest and fails the whole setup.
            if (_pointPerfectInitializer != null)
            {
                // In PointPerfect mode, the initializer's EnsureTalkingToF9 step finishes before
                // any configuration is sent.
                await _pointPerfectInitializer.EnsureTalkingToF9();
            }

            // Send the message     <key, value> dictionary of message configs
            await _serial.GetResponse<UbxAckAck>(CreateConfigSet());

            if (_pointPerfectInitializer != null)
            {
                // Start the connection to PointPerfect (in case it isn't already running)
                var pp = CPU.M<PointPerfectModule>();
                // Start is called only when the module is not connected, so an existing session is
                // left alone.
                if (!pp.IsConnected)
                {
                    pp.Start();
                }

                await _pointPerfectInitializer.SetupConnection();

                // Once the connection is set up, the receiver's SPARTN keys are checked at once
                // instead of waiting for the 30 s timer.
                await ReconnectPointPerfectIfNeeded();
            }

            // Only a non-heading PointPerfect base surveys here, so for it setup, and
            // _setupRunning with it, lasts until the survey succeeds or fails.
            if (Config.IsRtkBase && !UseRtkHeadingMode && UsePointPerfect)
            {
                // Wait for survey completion here
                await SurveyUsingPointPerfect();
            }
        }

        #endregion

        #region Private Methods
        
        private void HandleUbloxMessage(UBClassID classId, byte[] payload)
        {
            try
            {
                // Parse chooses the message type from the class id; the cache key is the parsed
                // message's ClassID.
                var message = UbloxMessage.Parse(classId, payload);
                lock (_ubxReceived)
                    _ubxReceived[message.ClassID] = new Tuple<DateTime, UbloxMessage>(DateTime.Now, message);
                if (classId == UBClassID.RXM_RAWX)
                {
                    // Raw RXM-RAWX payloads go to the RINEX log only when the constructor created
                    // the logger.
                    _rinexLogger?.Log(payload);
                }
                if (message is UbxMonSys monSys)
                {
                    // BootTime is worked back from the receiver's run time, so RunTime 120
                    // received at 10:02:00 gives 10:00:00; it is recomputed on every MON-SYS.
                    _status.BootTime = System.DateTime.Now.AddSeconds(-monSys.RunTime);
                }
                else if (message is UbxRxmSpartn spartn) // augmentations are being used
                {
                    // Only SPARTN messages whose MessageUsed field equals 2 count as augmentations
                    // in use.
                    if (spartn.MessageUsed == 2)
                    {
                        _status.AugmentationsLastUsedTime = DateTime.Now;
                    }
                }
                else if (message is UbxRxmRtcm rtcm)
                {
                    if (rtcm.MessageUsed == 2)
                    {
                        // A used RTCM message counts as applied corrections if it is type 1005; in
                        // heading mode or with NTRIP, any type counts.
                        if (rtcm.MessageType == 1005 || this.UseRtkHeadingMode || this.UseNtrip)
                        {
                            _status.AugmentationsLastUsedTime = DateTime.Now;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors are logged and swallowed, so one bad frame does not break the
                // handler and the event below still fires.
                Logging.Write(PPLog.Error, $"Error while parsing the ublox message - {classId}: {ex.Message}");
            }

            // Notify anyone who wants to use the MessageReceived event.
            MessageReceived?.Invoke(classId, payload);
        }

        /// <summary>
        /// Returns the most recently received message of the given type, optionally no older than maxAgeSeconds.
        /// </summary>
        private TUbxMessage GetRecentUbx<TUbxMessage>(int? maxAgeSeconds = null)
            where TUbxMessage : UbloxMessage
        {
            // The values are copied to a list under the lock, so the search below runs without
            // holding it.
            List<Tuple<DateTime, UbloxMessage>> values;
            // Filled on the serial reader's thread while the status is read on the UI thread.
            lock (_ubxReceived)
                values = _ubxReceived.Values.ToList();
            // Returns the first cached value of the requested type. One that is maxAgeSeconds old
            // or older is skipped, so with a limit of 15 a message received 15.2 s ago gives null.
            foreach (var value in values)
            {
                if (value.Item2 is TUbxMessage m)
                {
                    if (maxAgeSeconds != null)
                    {
                        if ((DateTime.Now - value.Item1).TotalSeconds >= maxAgeSeconds)
                        {
                            continue;
                        }
                    }
                    return m;
                }
            }
            return null;
        }
        private bool TryGetRecentUbx<TUbxMessage>(out TUbxMessage message, int? maxAgeSeconds = null) where TUbxMessage : UbloxMessage
        {
            // Returns false when no message of that type arrived within the age limit.
            message = GetRecentUbx<TUbxMessage>(maxAgeSeconds);
            return message != null;
        }

        private void HandleNmeaMessage(string nmeaString)
        {
            if (string.IsNullOrEmpty(nmeaString))
            {
                return;
            }

            // Any non-empty sentence counts as NMEA traffic, even one of a type not handled below;
            // GetSerialStatusItem reports Bad after 10 s without one.
            _status.LastNmeaMessage = DateTime.Now;

            var nmea = NmeaUtility.Parse(nmeaString);

            // RMC and GGA both update position and time, but only GGA sets _status.Quality.
            if (nmea.Type == MessageType.RMC || nmea.Type == MessageType.GGA)
            {
                var quality = NmeaUtility.ParseQualityType(nmea);

                if (nmea.Type == MessageType.GGA)
                {
                    _status.Quality = quality;
                }

                // Position and time are taken only at AutonomousGnssFix or a higher value in the
                // enum's order; a null latitude or longitude keeps the previous value.
                if (quality >= QualityTypes.AutonomousGnssFix)
                {
                    var latitude = NmeaUtility.ParseLatitude(nmea);
                    if (latitude != null)
                    {
                        _status.Latitude = latitude;
                    }

                    var longitude = NmeaUtility.ParseLongitude(nmea);
                    if (longitude != null)
                    {
                        _status.Longitude = longitude;
                    }

                    var fixTime = NmeaUtility.ParseDateTime(nmea);
                    if (fixTime != null)
                    {
                        // LastGnssFixTime is the local clock at receipt, while FixTime is the
                        // sentence's own time converted to local; GetGnssStatusItem checks FixTime
                        // against GPSSignalStatus.FixTimeout.
                        _status.LastGnssFixTime = System.DateTime.Now;
                        _status.FixTime = fixTime.Value.ToLocalTime();
                    }
                }
            }
        }

        public IEnumerable<StatusItemData> GetStatusItems()
        {
            // Items are produced lazily in a fixed order (serial 10, GNSS 20, RTK 30, connection
            // 40, then module items), each built from the state at the moment it is enumerated.
            yield return GetSerialStatusItem();
            yield return GetGnssStatusItem();

            if (_localConfig.Rtk.Mode != RtkMode.Disabled)
            {
                yield return GetRtkStatusItem();
            }

            if (_localConfig.Rtk.Mode.IsStandAlone())
            {
                yield return GetRtkConnectionStatusItem();
            }

            if (this.UsePointPerfect)
            {
                // A module's item is left out when the module returns null.
                var statusItem = CPU.M<PointPerfectModule>().GetStatusItem();
                if (statusItem != null)
                {
                    yield return statusItem;
                }
            }

            if (this.UseNtrip)
            {
                var statusItem = CPU.M<NtripModule>().GetStatusItem();
                if (statusItem != null)
                {
                    yield return statusItem;
                }
            }
        }

        private StatusItemData GetSerialStatusItem()
        {
            var item = new StatusItemData(10, Config.Prefix + "Antenna Serial Connection");

            // Checks run from most to least severe and the first match wins: port closed, NMEA
            // silent for over 10 s, setup not complete (showing the last error if any), otherwise
            // Good.
            if (!IsConnected)
            {
                item.Description = "Could not connect to " + _serial.PortName + ".";
                item.State = StatusItemState.Bad;
            }
            else if ((DateTime.Now - _status.LastNmeaMessage).TotalSeconds > 10)
            {
                item.Description = "Connected to " + _serial.PortName + ", but not receiving NMEA.";
                item.State = StatusItemState.Bad;
            }
            else if (!IsSetupComplete())
            {
                // The error text stays until the next setup starts; RunSetup then clears it and
                // the item reads "Initializing antenna..." again.
                if (!string.IsNullOrEmpty(_lastSetupError))
                {
                    item.Description = $"Failed to initialize antenna: {_lastSetupError}";
                    item.State = StatusItemState.Warning;
                }
                else
                {
                    item.Description = "Initializing antenna...";
                    item.State = StatusItemState.Warning;
                }
            }
            else
            {
                item.Description = "Communicating with antenna on " + _serial.PortName + ".";
                item.State = StatusItemState.Good;
            }
            return item;
        }

        private StatusItemData GetGnssStatusItem()
        {
            var item = new StatusItemData(id: 20, title: Config.Prefix + "GNSS Fix");

            // No fix, or a fix older than FixTimeout, is Bad whatever the role.
            if (_status.FixTime == null || ((DateTime.Now - _status.FixTime.Value) > GPSSignalStatus.FixTimeout))
            {
                item.Description = "Waiting for valid GNSS fix...";
                item.State = StatusItemState.Bad;
            }
            else if (Config.IsRtkBase || !UsePointPerfect)
            {
                // Bases and devices without PointPerfect do not check augmentation use, so any
                // current fix is Good.
                item.Description = "Valid GNSS fix.";
                item.State = StatusItemState.Good;
            }
            else if (_status.AugmentationsLastUsedTime == null || ((DateTime.Now - _status.AugmentationsLastUsedTime.Value) > GPSSignalStatus.CorrectionsTimeout))
            {
                // A PointPerfect rover or standalone device needs augmentations used within
                // CorrectionsTimeout to be Good.
                item.Description = "Valid GNSS fix, augmentations not used.";
                item.State = StatusItemState.Warning;
            }
            else
            {
                item.Description = "Valid GNSS fix, augmentations used.";
                item.State = StatusItemState.Good;
            }

            return item;
        }

        private StatusItemData GetRtkStatusItem()
        {
            // The title stays empty if the config is neither base nor rover.
            var item = new StatusItemData(30, "");

            if (Config.IsRtkBase)
            {
                var baseStatus = GetRtkBaseStatus();

                item.Title = "Base RTK Status";

                if (baseStatus == null)
                {
                    item.Description = "Base not connected.";
                    item.State = StatusItemState.Bad;
                }
                else
                {
                    // A survey timeout overrides every other base state except heading mode, which
                    // never surveys.
                    if (baseStatus.TimeoutFlag && !this.UseRtkHeadingMode)
                    {
                        item.Description = $"Survey-In timed out. Please review configuration.";
                        item.State = StatusItemState.Bad;
                    }
                    else if (this.UseRtkHeadingMode)
                    {
                        item.Description = $"Sending corrections";
                        item.State = StatusItemState.Good;
                    }
                    else if (this.UsePointPerfect)
                    {
                        // The survey shows as in progress from the first setup start until the
                        // first setup success, and as completed after that.
                        item.Description = $"{((_lastSetupStart != DateTime.MinValue && _lastSetupSuccess == DateTime.MinValue) ? "Survey-In in progress." : "Survey-In completed.")} 3D accuracy: {baseStatus.ThreeDimensionAccuracy}m";
                        item.State = ((_lastSetupStart != DateTime.MinValue && _lastSetupSuccess == DateTime.MinValue) ? StatusItemState.Warning : StatusItemState.Good);
                    }
                    else // Configured to use the receiver's time until the fixed base coordinates are determined.
                    {
                        // Receiver-run survey: Active means in progress (Warning); otherwise Valid
                        // decides between Good and Bad.
                        item.Description = $"{(baseStatus.Active == true ? "Survey-In in progress." : "Survey-In completed." + (baseStatus.Valid == true ? " Position valid." : " Position not valid."))}" +
                            $" 3D Mean Std Dev: {baseStatus.ThreeDimensionMeanStandardDeviation}m";
                        item.State = (baseStatus.Active == true ? StatusItemState.Warning : (baseStatus.Valid == true ? StatusItemState.Good : StatusItemState.Bad));
                    }
                }
            }
            else if (Config.IsRtkRover)
            {
                item.Title = "Rover RTK Status";

                var baseStatus = GetRtkRoverStatus();

                if (baseStatus == null)
                {
                    item.Description = "Rover not connected.";
                    item.State = StatusItemState.Bad;
                }
                else if (baseStatus.ReceivingCorrections == null || baseStatus.ReceivingCorrections == false)
                {
                    item.Description = "Not receiving corrections.";
                    item.State = StatusItemState.Bad;
                }
                else
                {
                    // Good needs both an RTK fixed solution and a computed relative length;
                    // anything less is Warning.
                    item.Description =
                        "Receiving corrections. " + (baseStatus.IsRtkFixed == true ? "RTK fixed." : "RTK not fixed.") + " " +
                        (baseStatus.RelativeLength != null ? $"Length from base: {baseStatus.RelativeLength.Value}m." : "Relative length not calculated yet.");
                    item.State =
                        baseStatus.IsRtkFixed == true && baseStatus.RelativeLength != null ? StatusItemState.Good : StatusItemState.Warning;
                }
            }

            return item;
        }

        private StatusItemData GetRtkConnectionStatusItem()
        {
            var item = new StatusItemData(40, "Base/Rover Connection");

            if (Config.IsRtkBase)
            {
                var rtkChannel = CPU.M<RtkChannel>();
                // A base reports the RTK channel's rover count, and zero rovers is Bad.
                item.Description = (rtkChannel.RoversConnectedCount == 0 ? "No rovers are communicating with base." : $"Rovers : {rtkChannel.RoversConnectedCount}");
                item.State = (rtkChannel.RoversConnectedCount == 0 ? StatusItemState.Bad : StatusItemState.Good);
            }
            else if (Config.IsRtkRover)
            {
                var status = GetRtkRoverStatus();
                // A rover's state comes from IsConnectedToBase on GetRtkRoverStatus's result.
                item.Description = (status == null ? "Rover not connected." : (status.IsConnectedToBase() ? "Communicating with base." : "Base is not communicating."));
                item.State = (status == null || status.IsConnectedToBase() == false ? StatusItemState.Bad : StatusItemState.Good);
            }

            return item;
        }

        public GPSSignalStatus GetGPSSignalStatus()
        {
            var status = new GPSSignalStatus
            {
                Quality = GetQualityString(),
                Latitude = _status.Latitude,
                Longitude = _status.Longitude,
                CorrectionsLastUsed = _status.AugmentationsLastUsedTime
            };

            // Time and accuracy fields are filled only once both coordinates are known; each
            // accuracy is null unless HPPOSLLH or HPPOSECEF arrived within the last 15 s.
            if (status.Latitude != null && status.Longitude != null)
            {
                status.Time = _status.FixTime;
                status.TwoDimensionAccuracyEstimate = GetRecentUbx<UbxNavHpposllh>(15)?.HorizontalAccuracyEstimate;
                status.ThreeDimensionAccuracyEstimate = GetRecentUbx<UbxNavHpposecef>(15)?.PositionAccuracyEstimate;
                status.LastGnssFixTime = _status.LastGnssFixTime;
            }

            return status;
        }

        public BaseSignalStatus GetRtkBaseStatus()
        {
            var status = new BaseSignalStatus();

            // Receiver data is used only if under 60 s old; each coordinate is the standard part
            // plus its high-precision part.
            if (TryGetRecentUbx<UbxNavHpposecef>(out var navHpposecef, 60))
            {
                status.ThreeDimensionAccuracy = navHpposecef?.PositionAccuracyEstimate;
                status.EcefX = (navHpposecef?.EcefX + navHpposecef?.EcefXHp);
                status.EcefY = (navHpposecef?.EcefY + navHpposecef?.EcefYHp);
                status.EcefZ = (navHpposecef?.EcefZ + navHpposecef?.EcefZHp);
            }

            // These NAV-SVIN fields describe a survey the receiver runs itself; in PointPerfect
            // mode the branches below overwrite the timing and state fields.
            if (TryGetRecentUbx<UbxNavSvin>(out var svin, 60))
            {
                status.Valid = svin?.Valid;
                status.ThreeDimensionMeanStandardDeviation = svin?.MeanAccuracy;
                status.ObservationTime = (int?)svin?.Duration;
                status.PositionsUsed = (int?)svin?.Observations;
                status.Active = svin?.Active;
                status.MeanEcefX = (svin?.MeanEcefX + svin?.MeanEcefXHp);
                status.MeanEcefY = (svin?.MeanEcefY + svin?.MeanEcefYHp);
                status.MeanEcefZ = (svin?.MeanEcefZ + svin?.MeanEcefZHp);
            }

            if (!UseRtkHeadingMode)
            {
                if (!UsePointPerfect)
                {
                    status.TimeMode = BaseTimeMode.SurveyIn;
                    // The assignment also updates _hasSurveyTimedOut, so reading this status
                    // decides whether ShouldStartSetup may run again. Example: with a 600 s
                    // timeout, a survey still Active 601 s after the last setup success gives
                    // true.
                    status.TimeoutFlag = _hasSurveyTimedOut = status.Active == true && DateTime.Now.Subtract(_lastSetupSuccess).TotalSeconds > _localConfig.Rtk.SurveyTimeOutTimeSeconds;
                }
                else if (_lastSetupStart != DateTime.MinValue && _lastSetupSuccess == DateTime.MinValue)
                {
                    // PointPerfect survey in progress (started, never succeeded): ObservationTime
                    // is the seconds since setup start, held at the timeout value once timed out.
                    status.TimeMode = BaseTimeMode.SurveyIn;
                    status.ObservationTime = !_hasSurveyTimedOut ? (int)DateTime.Now.Subtract(_lastSetupStart).TotalSeconds : _localConfig.Rtk.SurveyTimeOutTimeSeconds;
                    status.PositionsUsed = 0;
                    status.Active = true;
                    status.Valid = false;
                    status.TimeoutFlag = _hasSurveyTimedOut;
                }
                else
                {
                    // PointPerfect base after a successful setup: fixed mode, with ObservationTime
                    // set to how long that setup took.
                    status.TimeMode = BaseTimeMode.Fixed;
                    status.ObservationTime = (int)_lastSetupSuccess.Subtract(_lastSetupStart).TotalSeconds;
                    status.PositionsUsed = 0;
                    status.Active = false;
                    status.Valid = true;
                    status.TimeoutFlag = false;
                }
            }

            // Devices that are not a base get null, even though the fields above were computed.
            return status != null && Config.IsRtkBase ? status : null;
        }

        public RoverSignalStatus GetRtkRoverStatus()
        {
            var status = new RoverSignalStatus();

            // The relative fields stay null unless NAV-RELPOSNED arrived within 60 s; IsRtkFixed
            // needs fixed carrier ambiguities.
            if (TryGetRecentUbx<UbxNavRelposned>(out var navRelPos, 60))
            {
                status.RelativeLength = navRelPos.RelativePositionLength;
                status.RelativeHeading = navRelPos.RelativePositionHeading;
                status.RelativeNorth = navRelPos.RelativeNorthPosition;
                status.RelativeEast = navRelPos.RelativeEastPosition;
                status.RelativeDown = navRelPos.RelativeDownPosition;
                status.IsRtkFixed = navRelPos.CarrierRangeStatus == CarrierPhaseSolutionStatus.FixedAmbiguities;
            }
            status.LastPingReceivedFromBase = CPU.M<RtkChannel>().LastPingReceivedFromBase;
            // The same timestamp that HandleUbloxMessage sets when SPARTN or RTCM data was used.
            status.CorrectionsLastReceived = _status.AugmentationsLastUsedTime;

            return status;
        }

        private string GetQualityString()
        {
            // Null until a GGA quality has been stored. With a NAV-PVT from the last 10 s the fix
            // mode is added on a second line; otherwise the result is the quality name alone.
            var navPvt = GetRecentUbx<UbxNavPvt>(10);
            if (_status.Quality == null)
            {
                return null;
            }
            return navPvt != null
                ? $"{_status.Quality.AddSpaces()}\n({navPvt.GetFixMode()})"
                : _status.Quality.ToString();
        }

        private async Task ReconnectPointPerfectIfNeeded()
        {
            var pp = CPU.M<PointPerfectModule>();
            // Nothing is asked unless PointPerfect is both configured and connected.
            if (!pp.IsConnected || !UsePointPerfect)
            {
                return;
            }
            // Polls the receiver's SPARTN key list and awaits the reply.
            UbxRxmSpartnKey keys = await _serial.GetResponse<UbxRxmSpartnKey>(new UbxPoll(UBClassID.RXM_SPARTNKEY));
            if (keys.Keys.Count == 0)
            {
                // The device holds no SPARTN keys, so reconnect to PointPerfect to get new keys.
                Logging.Write(PPLog.Info, "No SPARTN key in device, forcing reconnect to PointPerfect.");
                await pp.ForceReconnect();
            }
        }

        public bool SendBytes(byte[] bytes)
        {
            return _serial.Send(bytes);
        }

        /// <summary>
        /// Generates the RTK device configuration as key/value pairs.  Primarily, the operating mode (ie. Base or Rover) is selected.
        /// </summary>
        private UbxCfgValSet CreateConfigSet()
        {
            // All values go to the RAM layer, and IsSetupComplete treats any reboot after the last
            // success as needing setup, so this set is sent again then. UBX and NMEA on UART1 are
            // always turned on in both directions.
            var configMessage = new UbxCfgValSet(UbxCfgLayerFlags.RAM)
                .Add(0x10730002u, 1) // CFG-UART1INPROT-NMEA
                .Add(0x10740002u, 1) // CFG-UART1OUTPROT-NMEA
                .Add(0x10730001u, 1) // CFG-UART1INPROT-UBX
                .Add(0x10740001u, 1); // CFG-UART1OUTPROT-UBX

            if (UsePointPerfect)
            {
                configMessage
                    // Always use configured source
                    .Add(0x20A70001u, (ulong)(_localConfig.PointPerfect.CorrectionsSource == "ip" ? 0 : 1)) // CFG-SPARTN-USE_SOURCE
                    .Add(0x10730005u, 1) // CFG-UART1INPROT-SPARTN
                    .Add(0x20910606u, 1) // RXM-SPARTN output on UART1
                    .Add(0x40530001u, 460800); // CFG-UART2-BAUDRATE
            }
            if (UseNtrip)
            {
                configMessage
                    .Add(0x20910269u, 1); // RXM-RTCM output on UART1
            }
            // Rover: RTCM input and UBX/NMEA on UART1 and USB, plus RXM-RTCM output so that
            // HandleUbloxMessage can see which corrections were used.
            if (Config.IsRtkRover)
            {
                configMessage
                    .Add(0x10730004u, 1) // CFG-UART1INPROT-RTCM3X
                    .Add(0x10740001u, 1) // CFG-UART1OUTPROT-UBX
                    .Add(0x10740002u, 1) // CFG-UART1OUTPROT-NMEA
                    .Add(0x10770001u, 1) // CFG-USBINPROT-UBX
                    .Add(0x10770002u, 1) // CFG-USBINPROT-NMEA
                    .Add(0x10770004u, 1) // CFG-USBINPROT-RTCM3X
                    .Add(0x10780001u, 1) // CFG-USBOUTPROT-UBX
                    .Add(0x10780002u, 1) // CFG-USBOUTPROT-NMEA
                    .Add(0x2091026Bu, 1) // RXM-RTCM output on USB
                    .Add(0x20910269u, 1); // RXM-RTCM output on UART1
            }
            if (Config.IsRtkBase)
            {
                // Base: RTCM input off and RTCM output on, with the listed message types enabled
                // on UART1 and USB.
                configMessage
                     .Add(0x10730004u, 0) // CFG-UART1INPROT-RTCM3X
                     .Add(0x10740004u, 1) // CFG-UART1OUTPROT-RTCM3X
                     .Add(0x20110021u, 2) // Set the base to the stationary dynamic model
                     .Add(0x2091035Fu, 1) // RTCM 1074 on UART1
                     .Add(0x20910361u, 1) // RTCM 1074 on USB
                     .Add(0x20910364u, 1) // RTCM 1084 on UART1
                     .Add(0x20910366u, 1) // RTCM 1084 on USB
                     .Add(0x2091036Eu, 1) // RTCM 1124 on UART1
                     .Add(0x20910370u, 1) // RTCM 1124 on USB
                     .Add(0x20910369u, 1) // RTCM 1094 on UART1
                     .Add(0x2091036Bu, 1); // RTCM 1094 on USB

                // A heading base sets the survey mode key to 0 and adds its own RTCM set; other
                // bases add 1005 and set 1230 to 5 instead of 1.
                if (_localConfig.Rtk.Mode == RtkMode.HeadingBase)
                {
                    configMessage
                         .Add(0x209102FFu, 1) // RTCM 4072.0 on UART1
                         .Add(0x20910301u, 1) // RTCM 4072.0 on USB
                         .Add(0x20910304u, 1) // RTCM 1230 on UART1
                         .Add(0x20910306u, 1) // RTCM 1230 on USB
                         .Add(0x20030001u, 0);  // Disable fixed mode
                }
                else
                {
                    configMessage
                        .Add(0x209102BEu, 1) // RTCM 1005 on UART1
                        .Add(0x209102C0u, 1) // RTCM 1005 on USB
                        .Add(0x20910304u, 5) // RTCM 1230 on UART1
                        .Add(0x20910306u, 5); // RTCM 1230 on USB

                    if (UsePointPerfect)
                    {
                        // Disable survey in mode
                        configMessage.Add(0x20030001u, 0);
                        // The fixed position will be set once the initial survey completes.
                    }
                    else
                    {
                        // The cast applies before the multiply, so a limit of 50 mm gives 500 in
                        // 0.1 mm units.
                        configMessage
                            .Add(0x20030001u, 1) // TMode3 = Survey In (1=SurveyIn, 2=FixedMode)
                            .Add(0x40030010u, (ulong)_localConfig.Rtk.SurveyInMinDurationSeconds) // in seconds.
                            .Add(0x40030011u, (ulong)_localConfig.Rtk.SurveyInAccLimitMillimeters * 10); // 0.1 mm units
                    }
                }
            }
            if (_localConfig.EnableRinexLog)
            {
                // Feeds the RINEX logger created in the constructor, which consumes RXM-RAWX.
                configMessage
                    .Add(0x209102A5u, 1); // RXM-RAWX output on UART1
            }

            return configMessage;
        }

        private async Task SurveyUsingPointPerfect()
        {
            try
            {
                // Start the connection to PointPerfect (in case it isn't already running)
                var pp = CPU.M<PointPerfectModule>();
                // The module is started here in any case; the finally block shuts it down whatever
                // the outcome.
                pp.Start();
                // A local timer and poll list stand in for Process's polling, which is paused
                // while setup runs.
                var pollTimer = new Nordafen.Common.Utility.TTimer(TimeSpan.FromSeconds(1), true);
                var pollMessages = new List<UBClassID> { UBClassID.MON_SYS, UBClassID.NAV_HPPOSECEF };
                while (true)
                {
                    // Device rebooted, end survey
                    if (_status.BootTime > _lastSetupStart)
                    {
                        // A null BootTime compares false. A boot after setup start aborts the
                        // survey and fails setup, so ShouldStartSetup can start it again once its
                        // waits pass.
                        throw new Exception("Device rebooted, restarting setup.");
                    }
                    // Request status
                    if (pollTimer.HasFired(true))
                    {
                        foreach (var messageId in pollMessages)
                        {
                            _serial.Send(new UbxPoll(messageId));
                        }
                    }
                    // Did the survey yield the desired accuracy?
                    if (TryGetRecentUbx<UbxNavHpposecef>(out var svin, 5) && svin.PositionAccuracyEstimate * 1000 <= _localConfig.Rtk.SurveyInAccLimitMillimeters)
                    {
                        // Accuracy is in metres and the limit in millimetres, so 0.045 m gives 45,
                        // which meets a 50 mm limit.
                        Logging.Write(PPLog.Debug, $"Desired accuracy is met. Accuracy of base is {svin.PositionAccuracyEstimate}");

                        // Each coordinate is split into centimetres plus 0.1 mm: EcefX 4321.234 m
                        // gives 432123 cm, and EcefXHp 0.0042 m gives 42. Casting through long
                        // keeps the two's-complement bits of negative values.
                        var fixBaseMessage = new UbxCfgValSet(UbxCfgLayerFlags.RAM)
                            .Add(0x20030001u, 2) // Set fixed mode and provide a fixed ECEF position.
                            .Add(0x20030002u, 0) // Position is in ECEF format
                            .Add(0x40030003u, (ulong)(long)(svin.EcefX * 100)) // ECEF X component (cm)
                            .Add(0x40030004u, (ulong)(long)(svin.EcefY * 100)) // ECEF Y component (cm)
                            .Add(0x40030005u, (ulong)(long)(svin.EcefZ * 100)) // ECEF Z component (cm)
                            .Add(0x20030006u, (ulong)(long)(svin.EcefXHp * 1000 * 10)) // High precision ECEF X (0.1 mm)
                            .Add(0x20030007u, (ulong)(long)(svin.EcefYHp * 1000 * 10)) // High precision ECEF Y (0.1 mm)
                            .Add(0x20030008u, (ulong)(long)(svin.EcefZHp * 1000 * 10)) // High precision ECEF Z (0.1 mm)
                            .Add(0x4003000Fu, (ulong)(svin.PositionAccuracyEstimate * 1000 * 10)); // Fixed position accuracy, in 0.1mm

                        // The survey ends only once the receiver acknowledges the fixed position.
                        await _serial.GetResponse<UbxAckAck>(fixBaseMessage);
                        break;
                    }
                    // Give up when the survey takes too long
                    else if ((DateTime.Now - _lastSetupStart).TotalSeconds > _localConfig.Rtk.SurveyTimeOutTimeSeconds)
                    {
                        // The flag is set before the throw, which blocks further setup attempts.
                        _hasSurveyTimedOut = true;
                        throw new TimeoutException($"Survey-In timed out.");
                    }
                    // The short delay keeps the loop from spinning while it waits for a
                    // NAV-HPPOSECEF within the 5 s age limit.
                    await Task.Delay(50);
                }
            }
            finally
            {
                // Stop the connection to PointPerfect (in case user just wants the survey)
                CPU.M<PointPerfectModule>().Shutdown();
            }
        }
        #endregion

        #region Start and Stop Methods

        /// <summary>
        /// Starts the Serial Socket communication.
        /// </summary>
        public void Start()
        {
            // Modules are started according to the configuration before the port opens; a failed
            // open is only logged, and Process retries Open.
            if (_localConfig.Rtk.Mode != RtkMode.Disabled)
            {
                CPU.M<RtkChannel>().Start();
            }

            if (UseNtrip)
            {
                CPU.M<NtripModule>().Start();
            }


            if (!_serial.Open())
            {
                Logging.Write(PPLog.Debug, $"Unable to open COM{Config.ComPort}.");
            }
        }

        /// <summary>
        /// Stops the Serial Socket communication.
        /// </summary>
        public void Stop()
        {
            // Closes the port and stops all three modules, whichever of them were started.
            _serial?.Close();
            CPU.M<RtkChannel>().Stop();
            CPU.M<PointPerfectModule>().Stop();
            CPU.M<NtripModule>().Stop();
        }
        #endregion

        /// <summary>
        /// Caches the respective UBX parsed event components.
        /// </summary>
        private class UbxStatus
        {
            /// <summary>
            /// The nullable fields stay null until the first matching message arrives.
            /// </summary>
            public QualityTypes? Quality { get; set; }
            public double? Latitude { get; set; }
            public double? Longitude { get; set; }
            public DateTime? FixTime { get; set; }
            public DateTime? AugmentationsLastUsedTime { get; set; }
            /// <summary>
            /// Null until the first MON-SYS; while null, IsSetupComplete is false and
            /// ShouldStartSetup skips its boot wait.
            /// </summary>
            public DateTime? BootTime { get; set; }
            public DateTime LastGnssFixTime { get; set; } = DateTime.MinValue;
            /// <summary>
            /// MinValue makes GetSerialStatusItem report no NMEA until the first sentence arrives.
            /// </summary>
            public DateTime LastNmeaMessage { get; set; } = DateTime.MinValue;
        }
    }
}
