using System;

namespace PointPerfectLib
{
    public enum RtkMode
    {
        [System.ComponentModel.DataAnnotations.Display(Name = "Disabled")]
        Disabled,
        [System.ComponentModel.DataAnnotations.Display(Name = "Base")]
        Base,
        [System.ComponentModel.DataAnnotations.Display(Name = "Rover")]
        Rover,
        [System.ComponentModel.DataAnnotations.Display(Name = "Heading Base")]
        HeadingBase,
        [System.ComponentModel.DataAnnotations.Display(Name = "Heading Rover")]
        HeadingRover,
    }

    public enum StatusItemState
    {
        Good,
        Bad,
        Warning,
        Unknown,
        Info,
        Stopped,
        Unused,
    }

    /// <summary>
    /// Explicit values keep the message type numbers fixed wherever they are sent.
    /// </summary>
    public enum ControlMessageType : UInt32
    {
        Status = 1,
        UbxRequest = 2,
        UbxResponse = 3
    }

    public static class PPC
    {
        public const string ApplicationName = "TruPrecision";
        public const string ServiceName = "TruPrecision";
    }

    public enum CorrectionSource
    {
        None,
        PointPerfect,
        NTRIP
    }

    /// <summary>
    /// Explicit byte values keep the log channel numbers fixed; Control is the only channel
    /// ForConsole excludes.
    /// </summary>
    public enum PPLog : Byte
    {
        Application = 0x00,
        PointPerfect = 0x01,
        Serial = 0x02,
        Ubx = 0x03,
        Nmea = 0x04,
        Rtcm = 0x05,
        Rinex = 0x06,
        EvlaLio = 0x07,
        NTRIP = 0x08,
        Viewer = 0x09,
        Core = 0x0a,
        Addons = 0x0b,
        Other = 0x0c,
        PassThru = 0x0d,
        Debug = 0x0e,
        Error = 0x0f,
        Verbose = 0x11,
        Info = 0x13,
        Status = 0x14,
        Ably = 0x7f,
        Control = 0xff
    }

    // Documenting what appears to be full possible set of part numbers here as TW5xxx.
    // Although no matter what is set here for this enumeration value the reported device model/part number is the final
    //  source of truth. In most cases the distinction is internal except for TW5386 versus TW5390.
    public enum AntennaModel
    {
        /// <summary>
        /// Values equal the model number; HCS885 uses 885.
        /// </summary>
        TW5384 = 5384,
        TW5386 = 5386,
        TW5390 = 5390,
        TW5790 = 5790,
        TW5387 = 5387,
        HCS885 = 885,
    }

    public enum BaseTimeMode 
    {
        Disabled = 0,
        SurveyIn = 1,
        Fixed = 2
    }

    /// <summary>
    /// Adds Timeout to the survey time modes; the shared values match BaseTimeMode.
    /// </summary>
    public enum BaseSetupState
    {
        Disabled = 0,
        SurveyIn = 1,
        Fixed = 2,
        Timeout = 3
    }
}
