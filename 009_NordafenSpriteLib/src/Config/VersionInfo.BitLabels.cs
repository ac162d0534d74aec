/*
 * Defines the private static lookup tables of VersionInfo that pair numeric setting values with
 * readable labels, plus a record type and a shared list for per-platform version entries. Each
 * table maps a uint key to a string. Most keys are single powers of two that name one bit of a
 * flag mask, while others are plain enumerated codes or multi-bit presets that only match as a
 * whole value. Several groups come in variants with overlapping but different key sets, so the
 * same bit can carry a different label, or none, depending on which table is chosen.
 */
namespace Nordafen.SpriteLib.Config
{
    using System.Collections.Generic;

    using Nordafen.SpriteLib.Protocol;

    public partial class VersionInfo
    {
        #region Private Members

        /// <summary>
        /// Signature for a parameterless factory that yields a VersionInfo; VersionDB carries one
        /// in its GetVersionInfo field.
        /// </summary>
        private delegate VersionInfo GetVersionInfoDelegate();

        /// <summary>
        /// Record grouping a platform, its list of sprite versions, a factory delegate and a
        /// VersionInfo slot; fields are public and assigned directly, with no constructor requiring
        /// any of them to be non-null.
        /// </summary>
        private class VersionDB
        {
            public SpritePlatform Platform;
            public List<SpriteVersion> SpriteVersions;
            public GetVersionInfoDelegate GetVersionInfo;
            public VersionInfo VersionInfo;
        }

        /// <summary>
        /// This flag and the list below are static, so they are shared by every VersionInfo and
        /// last for the life of the process; the flag starts false and the list starts empty.
        /// </summary>
        private static bool _initialized = false;
        private static List<VersionDB> _versionDBs = new List<VersionDB>();

        // All possibilities here

        private static readonly Dictionary<uint, string> _bMhRadioControlMode = new Dictionary<uint, string>()
        {
           { 1, "Simplex" }, { 0, "Data Revert (Voice)" }, { 3, "Data Revert (GPS)" }, { 2, "Capacity Plus" }
        };
        
        /// <summary>
        /// Unlike _bMhRadioControlMode, key 1 reads Disabled here and key 2 has no entry; keys 0 to
        /// 3 are plain codes, not bits, so 3 is not 1 plus 2.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMhRadioControlMode2 = new Dictionary<uint, string>()
        {
            { 1, "Disabled" }, { 0, "Data Revert (Voice)" }, { 3, "Data Revert (GPS)" }
        };
        
        /// <summary>
        /// Keys are single bits, so one mask can name several entries: 5 = 1 | 4 covers the
        /// responses entry and the emergencies entry.
        /// </summary>
        private static readonly Dictionary<uint, string> _bRevertOptions = new Dictionary<uint, string>()
        {
            { 1, "Use Data Revert for responses" }, { 2, "Use Data Revert for Form Reports" }, { 4, "Dont use Data Revert during emergencies" }
        };
        
        /// <summary>
        /// Codes 0 to 2 give the stop-bit count as text, so code 1 means one and a half stop bits.
        /// </summary>
        private static readonly Dictionary<uint, string> _bStopBits = new Dictionary<uint, string>()
        {
            { 0, "1" }, { 1, "1.5" }, { 2, "2" }
        };
        
        /// <summary>
        /// Sequential codes, not bits: 4 is None, and 3 is its own setting rather than 1 | 2.
        /// </summary>
        private static readonly Dictionary<uint, string> _bParity = new Dictionary<uint, string>()
        {
            { 0, "Even" }, { 1, "Odd" }, { 2, "Space" }, { 3, "Mark" }, { 4, "None" }
        };
        
        /// <summary>
        /// Two separate bits, 1 for set and 2 for cleared.
        /// </summary>
        private static readonly Dictionary<uint, string> _bVioConditions = new Dictionary<uint, string>()
        {
            { 1, "Trigger on bits set" }, { 2, "Trigger on bits cleared" }
        };

        /// <summary>
        /// Seven single bits, 1 through 64 (bits 0 to 6); the event flag tables below reuse these
        /// positions but drop or add some, and 128 appears only in some _MOTO tables.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventFlags_GOB_pre0013 = new Dictionary<uint, string>()
        {
            { 1, "ACK required" }, { 2, "Log only" }, { 4, "Bundle report" }, { 8, "Send on voice channel" }, { 16, "Reset group" }, { 32, "Disable while tracking" }, { 64, "Start tracking when triggered" }
        };

        /// <summary>
        /// Omits 1, 2 and 8, so of a mask 0x0F only bit 4 has a label here.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventFlags_HW = new Dictionary<uint, string>()
        {
            { 4, "Bundle report" }, { 16, "Reset group" }, { 32, "Disable while tracking" }, { 64, "Start tracking when triggered" }
        };

        /// <summary>
        /// Same keys and labels as _bEventFlags_GOB_pre0013 except that bit 8 is absent.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventFlags_HW_LOGGING = new Dictionary<uint, string>()
        {
            { 1, "ACK required" }, { 2, "Log only" }, { 4, "Bundle report" }, { 16, "Reset group" }, { 32, "Disable while tracking" }, { 64, "Start tracking when triggered" }
        };

        /// <summary>
        /// Adds 128, labelled Send on selected channel, and omits 1 and 2.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventFlags_MOTO = new Dictionary<uint, string>()
        {
            { 128, "Send on selected channel" }, { 8, "Send on voice channel" }, { 4, "Bundle report" }, { 16, "Reset group" }, { 32, "Disable while tracking" }, { 64, "Start tracking when triggered" }
        };

        /// <summary>
        /// The _bEventFlags_MOTO set with bits 1 and 2 added and bit 8 removed.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventFlags_MOTO_LOGGING = new Dictionary<uint, string>()
        {
            { 1, "ACK required" }, { 2, "Log only" }, { 128, "Send on selected channel" }, { 4, "Bundle report" }, { 16, "Reset group" }, { 32, "Disable while tracking" }, { 64, "Start tracking when triggered" }
        };

        /// <summary>
        /// Same key set and labels as _bEventFlags_HW_LOGGING; neither 8 nor 128 is present.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventFlags_MOTO_LOGGING_2 = new Dictionary<uint, string>()
        {
            { 1, "ACK required" }, { 2, "Log only" }, { 4, "Bundle report" }, { 16, "Reset group" }, { 32, "Disable while tracking" }, { 64, "Start tracking when triggered" }
        };

        /// <summary>
        /// Bit 128 returns, but with the label Send on current channel rather than selected
        /// channel.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventFlags_MOTO_LOGGING_3 = new Dictionary<uint, string>()
        {
            { 1, "ACK required" }, { 2, "Log only" }, { 4, "Bundle report" }, { 16, "Reset group" }, { 32, "Disable while tracking" }, { 64, "Start tracking when triggered" }, { 128, "Send on current channel" }
        };

        /// <summary>
        /// Bits 0 to 17, each a field a report can carry; for example a mask of 1 | 2 | 8192 = 8195
        /// selects position, fix time and event time.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventReportForm_MOTO = new Dictionary<uint, string>()
        {
            { 1, "Latitude and longitude" }, { 2, "GPS fix time" }, { 4, "Speed (horizontal)" }, { 8, "Bearing" }, { 16, "Altitude" }, { 32, "Confidence level" }, { 64, "Accuracy (horizontal)" },
            { 128, "Accuracy (vertical)" }, { 256, "Speed (vertical)" }, { 512, "Odometer (full)" }, { 1024, "Odometer (wrapping)" }, { 2048, "Run time and idle time" }, { 4096, "VIO status and VIO changed" },
            { 8192, "Event time" }, { 16384, "Average speed" }, { 32768, "Waypoints ID" }, { 65536, "Firmware version, cfg version and cfg update count" }, { 131072, "RSSI" }
        };

        /// <summary>
        /// Same as _bEventReportForm_MOTO but stops at bit 16 (65536); 131072 has no entry here.
        /// </summary>
        private static readonly Dictionary<uint, string> _bEventReportForm_HW = new Dictionary<uint, string>()
        {
            { 1, "Latitude and longitude" }, { 2, "GPS fix time" }, { 4, "Speed (horizontal)" }, { 8, "Bearing" }, { 16, "Altitude" }, { 32, "Confidence level" }, { 64, "Accuracy (horizontal)" },
            { 128, "Accuracy (vertical)" }, { 256, "Speed (vertical)" }, { 512, "Odometer (full)" }, { 1024, "Odometer (wrapping)" }, { 2048, "Run time and idle time" }, { 4096, "VIO status and VIO changed" },
            { 8192, "Event time" }, { 16384, "Average speed" }, { 32768, "Waypoints ID" }, { 65536, "Firmware version, cfg version and cfg update count" }
        };

        /// <summary>
        /// Four single bits, 1 to 8.
        /// </summary>
        private static readonly Dictionary<uint, string> _bWaypointFlags = new Dictionary<uint, string>()
        {
            { 1, "Report on enter" }, { 2, "Report on exit" }, { 4, "One time fire" }, { 8, "One time pending" }
        };

        /// <summary>
        /// _bWaypointFlags plus bit 16, Safe area.
        /// </summary>
        private static readonly Dictionary<uint, string> _bWaypointFlags_2 = new Dictionary<uint, string>()
        {
            { 1, "Report on enter" }, { 2, "Report on exit" }, { 4, "One time fire" }, { 8, "One time pending" }, { 16, "Safe area" }
        };

        /// <summary>
        /// Bits 0 to 4, one per telemetry line.
        /// </summary>
        private static readonly Dictionary<uint, string> _bVioWatchBitmask_GOB = new Dictionary<uint, string>()
        {
            { 1, "Telemetry VIO 1" }, { 2, "Telemetry VIO 2" }, { 4, "Telemetry VIO 3" }, { 8, "Telemetry VIO 4" }, { 16, "Telemetry VIO 5" }
        };

        /// <summary>
        /// Two bands: bits 2 to 5 (4 to 32) for inputs and ignition, bits 8 to 12 (256 to 4096) for
        /// telemetry lines; bits 0, 1, 6 and 7 carry no label.
        /// </summary>
        private static readonly Dictionary<uint, string> _bVioWatchBitmask_NONIP = new Dictionary<uint, string>()
        {
            { 4, "Input 2" }, { 8, "Input 3" }, { 16, "Input 4" }, { 32, "Ignition" },
            { 256, "Telemetry VIO 1 or RTS" }, { 512, "Telemetry VIO 2 or (Unused)" }, { 1024, "Telemetry VIO 3 or PGM" }, { 2048, "Telemetry VIO 4 or DTR" }, { 4096, "Telemetry VIO 5 or GPIO 0" }
        };

        /// <summary>
        /// Only the lower band of _bVioWatchBitmask_NONIP, at the same bit positions.
        /// </summary>
        private static readonly Dictionary<uint, string> _bVioWatchBitmask_HW = new Dictionary<uint, string>()
        {
            { 4, "Input 2" }, { 8, "Input 3" }, { 16, "Input 4" }, { 32, "Ignition" }
        };

        /// <summary>
        /// A single bit, 1.
        /// </summary>
        private static readonly Dictionary<uint, string> _bVioWatchBitmask_Antenna = new Dictionary<uint, string>()
        {
            { 1, "GPIO 0" }
        };

        /// <summary>
        /// Three single bits, 1, 2 and 4.
        /// </summary>
        private static readonly Dictionary<uint, string> _bPeriodicConditions = new Dictionary<uint, string>()
        {
            { 1, "Report while moving" }, { 2, "Report while stopped" }, { 4, "Report only with GPS fix" }
        };
        
        /// <summary>
        /// Reset triggers as bits 1, 2 and 4; the two tables that follow hold the same keys and
        /// labels but are separate dictionary objects.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDMdatResetConditions = new Dictionary<uint, string>()
        {
            { 1, "Reset on button push" }, { 2, "Reset on movement" }, { 4, "Reset on double tap" } 
        };

        private static readonly Dictionary<uint, string> _bMDLwResetConditions = new Dictionary<uint, string>()
        {
            { 1, "Reset on button push" }, { 2, "Reset on movement" }, { 4, "Reset on double tap" }
        };
        
        private static readonly Dictionary<uint, string> _bMDBeaconResetConditions = new Dictionary<uint, string>()
        {
            { 1, "Reset on button push" }, { 2, "Reset on movement" }, { 4, "Reset on double tap" }
        };

        /// <summary>
        /// Bits 0 to 4 (1 to 16), each an independent option.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDFlags = new Dictionary<uint, string>()
        {
            { 1, "Tilt shortens Inactivity Timer" }, { 2, "Add seperate Inactivity Timer for button push" }, { 4, "Allow user to enable or disable Man Down" }, { 8, "Allow user to request enable or disable Man Down" }, { 16, "Enable beacon alert" }
        };

        /// <summary>
        /// Bit 1 is the enable; bits 2, 4 and 8 choose which events reset the timer.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDWDFlags = new Dictionary<uint, string>()
        {
            { 1, "Enable" }, { 2, "Reset timer on button push" }, { 4, "Reset timer on movement" }, { 8, "Reset timer on double tap" }
        };

        /// <summary>
        /// Bit 1 enables the alert; bits 2, 4 and 8 choose which events end it.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDBeaconFlags = new Dictionary<uint, string>()
        {
            { 1, "Enable beacon alert" }, { 2, "Exit beacon alert on button push" }, { 4, "Exit beacon alert on movement" }, { 8, "Exit beacon alert on double tap" }
        };

        /// <summary>
        /// Keeps only bits 4 and 8 of _bMDFlags; 1, 2 and 16 have no label here.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDFlags_rev2 = new Dictionary<uint, string>()
        {
            { 4, "Allow user to enable or disable Man Down" }, { 8, "Allow user to request enable or disable Man Down" }
        };

        /// <summary>
        /// A single bit, 1.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDTiltFlags = new Dictionary<uint, string>()
        {
            { 1, "Enable" }
        };

        /// <summary>
        /// Three single bits, 1, 2 and 4.
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_GOB = new Dictionary<uint, string>()
        {
            { 1, "Enable debug tones" }, { 2, "During emergency use selected channel" }, { 4, "Respond on data channel" }
        };

        /// <summary>
        /// Bits 1, 32, 64 and 128; here 64 and 128 carry the labels the other way round from
        /// _bOptionFlags_NONIP_2, so a bit's meaning has to be read from the table in use.
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_GOB_2 = new Dictionary<uint, string>()
        {
            { 1, "Enable debug tones" }, { 32, "Use GPS revert (conventional)" }, { 128, "Display message on event" }, { 64, "Generate tone on event" }
        };

        /// <summary>
        /// Bits 2 and 4 only.
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_NONIP_old = new Dictionary<uint, string>()
        {
            { 2, "During emergency use selected channel" }, { 4, "Respond on data channel" }
        };

        /// <summary>
        /// _bOptionFlags_NONIP_old plus bit 16.
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_NONIP = new Dictionary<uint, string>()
        {
            { 2, "During emergency use selected channel" }, { 4, "Respond on data channel" }, { 16, "Use radio VIO" }
        };

        /// <summary>
        /// Drops bits 2 and 4 and adds 32, 64 and 128 alongside 16.
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_NONIP_2 = new Dictionary<uint, string>()
        {
            { 16, "Use radio VIO" }, { 32, "Use GPS revert (conventional)" }, { 64, "Display message on event" }, { 128, "Generate tone on event" }
        };

        /// <summary>
        /// Holds no entries.
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_HW = new Dictionary<uint, string>()
        {
            // Unused
        };

        /// <summary>
        /// Bits 8 to 11 (256 to 2048).
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_Tait = new Dictionary<uint, string>()
        {
            { 256, "RMC" }, { 512, "GGA" }, { 1024, "GSA" }, { 2048, "GSV" }
        };

        /// <summary>
        /// The same bits 8 to 11 with Output labels, plus bit 16 (65536).
        /// </summary>
        private static readonly Dictionary<uint, string> _bOptionFlags_Tait_2 = new Dictionary<uint, string>()
        {
            { 65536, "NMEA Only Mode" }, { 256, "Output RMC" }, { 512, "Output GGA" }, { 1024, "Output GSA" }, { 2048, "Output GSV" }
        };

        /// <summary>
        /// Four single bits, 1 to 8.
        /// </summary>
        private static readonly Dictionary<uint, string> _bPassthruFlags = new Dictionary<uint, string>()
        {
            { 1, "STX Char Enabled" }, { 2, "ETX Char Enabled" }, { 4, "Escape Char Enabled" }, { 8, "Max Char Delay Enabled" }
        };

        /// <summary>
        /// One key, 12 = 4 | 8, which stands for both bits set together rather than for either bit
        /// alone.
        /// </summary>
        private static readonly Dictionary<uint, string> _bTmpOptionFlagsMoto = new Dictionary<uint, string>()
        {
            { 4 | 8, "Mototrbo Default" }
        };

        /// <summary>
        /// One combined key, 6 = 2 | 4.
        /// </summary>
        private static readonly Dictionary<uint, string> _bTmpOptionFlagsNexedge = new Dictionary<uint, string>()
        {
            { 2 | 4, "Nexedge Default" }
        };

        /// <summary>
        /// Two combined keys, 19 = 1 | 2 | 16 and 12 = 4 | 8, which share no bits.
        /// </summary>
        private static readonly Dictionary<uint, string> _bTmpOptionFlagsTait = new Dictionary<uint, string>()
        {
            { 1 | 2 | 16, "Ignition Powered" }, { 4 | 8, "Power Control" }
        };

        /// <summary>
        /// A single bit, 1.
        /// </summary>
        private static readonly Dictionary<uint, string> _bRssiEventOptions = new Dictionary<uint, string>()
        {
            { 1, "Report only with GPS fix" }
        };
        
        // Polygon Stuff
        private static readonly Dictionary<uint, string> _bPolyEnables = new Dictionary<uint, string>()
        {
            { 1 << 0, "Polygon #1" }, { 1 << 1, "Polygon #2" }, { 1 << 2, "Polygon #3" }, { 1 << 3, "Polygon #4" }, { 1 << 4, "Polygon #5" },
            { 1 << 5, "Polygon #6" }, { 1 << 6, "Polygon #7" }, { 1 << 7, "Polygon #8" }, { 1 << 8, "Polygon #9" }, { 1 << 9, "Polygon #10" },
            { 1 << 10, "Polygon #11" }, { 1 << 11, "Polygon #12" }, { 1 << 12, "Polygon #13" }, { 1 << 13, "Polygon #14" }, { 1 << 14, "Polygon #15" },
            { 1 << 15, "Polygon #16" }, { 1 << 16, "Polygon #17" }, { 1 << 17, "Polygon #18" }, { 1 << 18, "Polygon #19" }, { 1 << 19, "Polygon #20" }
        };

        // Ring I/O
        private static readonly Dictionary<uint, string> _bRioButtonId = new Dictionary<uint, string>()
        {
            { 160, "P1" }, { 161, "P2" }, { 162, "P3" }, { 163, "P4" }, { 96, "Portable Side Top" }, { 97, "Portable Side Middle" }, { 98, "Portable Side Bottom" } 
        };
        
        /// <summary>
        /// Codes 2 and 3 only; 0 and 1 have no label.
        /// </summary>
        private static readonly Dictionary<uint, string> _bRioButtonState = new Dictionary<uint, string>()
        {
            { 2, "Short Press" }, { 3, "Long Press" }
        };
        
        /// <summary>
        /// Codes 0 to 3, not bits, so 3 is its own function rather than 1 | 2.
        /// </summary>
        private static readonly Dictionary<uint, string> _bRioTelemetryFunction = new Dictionary<uint, string>()
        {
            { 0, "Set" }, { 1, "Clear" }, { 2, "Toggle" }, { 3, "Pulse" }
        };
        
        /// <summary>
        /// Bits 0 to 4, with the same labels as _bVioWatchBitmask_GOB.
        /// </summary>
        private static readonly Dictionary<uint, string> _bRioTelemetryBits = new Dictionary<uint, string>()
        {
            { 1 << 0, "Telemetry VIO 1" }, { 1 << 1, "Telemetry VIO 2" }, { 1 << 2, "Telemetry VIO 3" }, { 1 << 3, "Telemetry VIO 4" }, { 1 << 4, "Telemetry VIO 5" }
        };
        
        /// <summary>
        /// A single bit, 1 &lt;&lt; 0.
        /// </summary>
        private static readonly Dictionary<uint, string> _bRioFlags = new Dictionary<uint, string>()
        {
            { 1 << 0, "Send on different channel" }
        };
        
        /// <summary>
        /// Code 0 allows channel changing and 1 forbids it.
        /// </summary>
        private static readonly Dictionary<uint, string> _bRioRadioControl = new Dictionary<uint, string>()
        {
            { 0, "Allow channel changing" }, { 1, "No channel changing" }
        };

        // Accessory Hub
        
        private static readonly Dictionary<uint, string> _bAhAlarmFlags = new Dictionary<uint, string>()
        {
            { 1 << 0, "Light up center LED" }, { 1 << 1, "Only show direction" }
        };
        
        /// <summary>
        /// Codes 1 to 7, not bits: 3 is Blue on its own, not 1 | 2, and 0 has no entry.
        /// </summary>
        private static readonly Dictionary<uint, string> _bAhAlarmColour = new Dictionary<uint, string>()
        {
            { 1, "Red" }, { 2, "Green" }, { 3, "Blue" }, { 4, "Red Green" }, { 5, "Red Blue" }, { 6, "Green Blue" }, { 7, "Red Green Blue" }
        };
        
        /// <summary>
        /// Codes 0 to 8; codes 5 to 8 carry only number labels.
        /// </summary>
        private static readonly Dictionary<uint, string> _bAhAlarmPatternId = new Dictionary<uint, string>()
        {
            { 0, "Always on" }, { 1, "250 ms on / 750 ms off" }, { 2, "500 ms on / 500 ms off" }, { 3, "750 ms on / 250 ms off" }, { 4, "1000 ms on / 1000 ms off" }, { 5, "#5" }, { 6, "#6" }, { 7, "#7" }, { 8, "#8" }
        };
        
        /// <summary>
        /// Codes 0 to 7, with 0 meaning no sound.
        /// </summary>
        private static readonly Dictionary<uint, string> _bAhAlarmToneId = new Dictionary<uint, string>()
        {
            { 0, "No sound" }, { 1, "Sound 1" }, { 2, "Sound 2" }, { 3, "Low beep" }, { 4, "Medium beep" }, { 5, "High beep" }, { 6, "Low to high" }, { 7, "High to low" }
        };
        
        /// <summary>
        /// Keys 251 to 255 are the unsigned-byte forms of -5 to -1 in two's complement, e.g. 253 =
        /// 256 - 3 gives "-3"; 0 to 5 stand for themselves.
        /// </summary>
        private static readonly Dictionary<uint, string> _bAhAlarmVolOffset = new Dictionary<uint, string>()
        {
            { 251, "-5" }, { 252, "-4" }, { 253, "-3" }, { 254, "-2" }, { 255, "-1" }, { 0, "None" }, { 1, "+1" }, { 2, "+2" }, { 3, "+3" }, { 4, "+4" }, { 5, "+5" }
        };
        
        /// <summary>
        /// Two codes, 0 and 1.
        /// </summary>
        private static readonly Dictionary<uint, string> _bAdGpsAlarmType = new Dictionary<uint, string>()
        {
            { 0, "Distance test" }, { 1, "Collision test" }
        };
        
        /// <summary>
        /// Each 90 degree step adds 4 modulo 16: 0x8, then 0xC, then 0x0, then 0x4.
        /// </summary>
        private static readonly Dictionary<uint, string> _bAhLedRotations = new Dictionary<uint, string>()
        {
            { 0x8, "No rotation" }, { 0xC, "90 degrees" }, { 0x0, "180 degrees" }, { 0x4, "270 degrees" }
        };
        
        /// <summary>
        /// Codes 0 to 2, with 0 labelled Undefined.
        /// </summary>
        private static readonly Dictionary<uint, string> _bJhndPeerOrderMode = new Dictionary<uint, string>()
        {
            { 0, "Undefined" }, { 1, "Sorted" }, { 2, "Shuffled" }
        };
        
        // Mask Board Stuff

        private static readonly Dictionary<uint, string> _bMhDataReqFunction = new Dictionary<uint, string>()
        {
            { 1, "Single" }, { 2, "Priority" }, { 3, "Immediate" }, { 4, "Single Unbuffered" }, { 6, "Immediate Unbuffered" }
        };

        /// <summary>
        /// Bits 0 to 3, written out of numeric order.
        /// </summary>
        private static readonly Dictionary<uint, string> _bWdtFlags = new Dictionary<uint, string>()
        {
            { 1 << 3, "Check Radio Interface" }, { 1 << 2, "Enable Radio Power Cycle without Sprite Reset" }, { 1 << 0, "Enable Peripheral Heartbeat Check" }, { 1 << 1, "Enable Host/Peer Heartbeat Check" }
        };

        /// <summary>
        /// Each label is its key written in hex, one per bit 0 to 7, e.g. 1 &lt;&lt; 5 = 32 is
        /// "0x20".
        /// </summary>
        private static readonly Dictionary<uint, string> _bGeneric8Bits = new Dictionary<uint, string>()
        {
            { 1 << 0, "0x01" }, { 1 << 1, "0x02" }, { 1 << 2, "0x04" }, { 1 << 3, "0x08" }, { 1 << 4, "0x10" }, { 1 << 5, "0x20" }, { 1 << 6, "0x40" }, { 1 << 7, "0x80" }
        };

        // Form Stuff

        private static readonly Dictionary<uint, string> _bFormFlagsUser = new Dictionary<uint, string>()
        {
            { 1 << 5, "Server messages wakes up app" }, { 1 << 10, "Enable audible alerts for server messages" }, { 1 << 1, "Use menu to exit" }, { 1 << 7, "Allow form re-edit" }, { 1 << 13, "PTT causes Forms app to exit" }, { 1 << 11, "Retrieve Form Reports at later time" }
        };

        /// <summary>
        /// _bFormFlagsUser plus bit 19 (524288).
        /// </summary>
        private static readonly Dictionary<uint, string> _bFormFlagsUser2 = new Dictionary<uint, string>()
        {
            { 1 << 5, "Server messages wakes up app" }, { 1 << 10, "Enable audible alerts for server messages" }, { 1 << 1, "Use menu to exit" }, { 1 << 7, "Allow form re-edit" }, { 1 << 13, "PTT causes Forms app to exit" }, { 1 << 11, "Retrieve Form Reports at later time" }, { 1 << 19, "Must wait for valid time" }
        };

        /// <summary>
        /// _bFormFlagsUser2 plus bit 22 (4194304).
        /// </summary>
        private static readonly Dictionary<uint, string> _bFormFlagsUser3 = new Dictionary<uint, string>()
        {
            { 1 << 5, "Server messages wakes up app" }, { 1 << 10, "Enable audible alerts for server messages" }, { 1 << 1, "Use menu to exit" }, { 1 << 7, "Allow form re-edit" }, { 1 << 13, "PTT causes Forms app to exit" }, { 1 << 11, "Retrieve Form Reports at later time" }, { 1 << 19, "Must wait for valid time" }, { 1 << 22, "Enable unconfirmed Form Report retrieval" }
        };

        /// <summary>
        /// _bFormFlagsUser3 plus bit 23 (8388608).
        /// </summary>
        private static readonly Dictionary<uint, string> _bFormFlagsUser4 = new Dictionary<uint, string>()
        {
            { 1 << 5, "Server messages wakes up app" }, { 1 << 10, "Enable audible alerts for server messages" }, { 1 << 1, "Use menu to exit" }, { 1 << 7, "Allow form re-edit" }, { 1 << 13, "PTT causes Forms app to exit" }, { 1 << 11, "Retrieve Form Reports at later time" }, { 1 << 19, "Must wait for valid time" }, { 1 << 22, "Enable unconfirmed Form Report retrieval" },{ 1 << 23,"Enable auto resend" }
        };

        // Server Time
        
        private static readonly Dictionary<uint, string> _bSvrTimeFlags = new Dictionary<uint, string>()
        {
           { 1 << 0, "Enable Requests" }
        };

        /// <summary>
        /// Two specific codes, 109 and 35; no other value has a label.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDLWTone = new Dictionary<uint, string>()
        {
            { 109, "Default" }, { 35, "Low Frequency" }
        };

        /// <summary>
        /// The Default code differs from _bMDLWTone (80 against 109) while 35 is shared.
        /// </summary>
        private static readonly Dictionary<uint, string> _bMDBeaconTone = new Dictionary<uint, string>()
        {
            { 80, "Default" }, { 35, "Low Frequency" }
        };

        /// <summary>
        /// Public, unlike most tables here, so code outside VersionInfo can reach it; the smallest
        /// value, 51, carries the High label and the largest, 255, the Low label.
        /// </summary>
        public static readonly Dictionary<uint, string> _bMovKKXYThreshold = new Dictionary<uint, string>()
        {
            { 51, "High" }, { 153 , "Default" }, { 255, "Low" }
        };

        /// <summary>
        /// Same shape as _bMovKKXYThreshold on a smaller scale: 3 High, 9 Default, 15 Low.
        /// </summary>
        public static readonly Dictionary<uint, string> _bMovKKZThreshold = new Dictionary<uint, string>()
        {
            { 3, "High" }, { 9, "Default" }, { 15, "Low" }
        };

        /// <summary>
        /// A single selector, not a mask: 0 disables, 3 to 5 pick inputs and 17 to 21 pick VIO #1
        /// to #5; 1, 2 and 6 to 16 have no label.
        /// </summary>
        public static readonly Dictionary<uint, string> _bTmpIopBitNumber = new Dictionary<uint, string>()
        {
            { 0, "Disabled" },
            // Inputs
            {  3, "Input 2" }, {  4, "Input 3" }, {  5, "Input 4" }, { 17, "VIO #1" }, { 18, "VIO #2" }, { 19, "VIO #3" }, { 20, "VIO #4" }, { 21, "VIO #5" }
        };

        /// <summary>
        /// Only 0, Disabled, and 1, GPIO 0.
        /// </summary>
        public static readonly Dictionary<uint, string> _bTmpIopBitNumber_5300 = new Dictionary<uint, string>()
        {
            { 0, "Disabled" }, { 1, "GPIO 0" }
        };

        /// <summary>
        /// The low two bits choose the first word (0 Any, 1 High, 2 Low) and bits 2 to 3 the second
        /// (0 Either, 4 Low, 8 High); e.g. 0x9 = 1 + 8 gives "High, High".
        /// </summary>
        public static readonly Dictionary<uint, string> _bTmpIopEdgeType = new Dictionary<uint, string>()
        {
            { 0, "Any, Either" }, { 0x4, "Any, Low" }, { 0x8, "Any, High" }, { 0x1, "High, Either" }, { 0x5, "High, Low" }, { 0x9, "High, High" }, { 0x2, "Low, Either" }, { 0x6, "Low, Low" }, { 0xA, "Low, High" }
        };
        
        /// <summary>
        /// Counts 1 to 8, each labelled with its own number; 0 has no entry.
        /// </summary>
        public static readonly Dictionary<uint, string> _bTmpIopEdgeCount = new Dictionary<uint, string>()
        {
            { 1, "1" }, { 2, "2" }, { 3, "3" }, { 4, "4" }, { 5, "5" }, { 6, "6" }, { 7, "7" }, { 8, "8" }
        };

        /// <summary>
        /// Bits 1, 2 and 4, one per reader.
        /// </summary>
        private static readonly Dictionary<uint, string> _bTrCfgFlags = new Dictionary<uint, string>()
        {
            { 1, "Reader 1 is Enabled" }, { 2, "Reader 2 is Enabled" }, { 4, "Reader 3 is Enabled" }
        };

        /// <summary>
        /// Codes 0 and 1.
        /// </summary>
        private static readonly Dictionary<uint, string> _bTrGain = new Dictionary<uint, string>()
        {
            { 0, "Low Gain" }, { 1, "High Gain" }
        };

        /// <summary>
        /// The keys are the baud rates themselves, so only 4800 and 9600 are listed.
        /// </summary>
        private static readonly Dictionary<uint, string> _bUart0Baudrate_nmeaonly = new Dictionary<uint, string>()
        {
            { 4800, "4800" }, { 9600, "9600" }
        };

        #endregion
    }
}
