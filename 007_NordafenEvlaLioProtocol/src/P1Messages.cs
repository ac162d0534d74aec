/*
 * Defines the numeric codes of the device protocol: message types, message identifiers, output
 * rates, configuration parameters, save actions, vehicle and wheel settings, interface settings
 * and response codes. Most enums set an underlying type of byte or ushort, which fixes how many
 * bytes a value takes when written with the Fmt helpers. IConfigurationChunk declares the Format
 * and Parse pair for one piece of configuration data.
 */
using System;
using System.Security.Cryptography;

namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// These are SyncBytes values for the FusionEngine transport, and Protocol for the Message Header.
    /// </summary>
    public enum Protocol : byte
    {
        /// <summary>
        /// Values 1 to 3 pick one protocol; ALL uses 0xFF, the largest byte value.
        /// </summary>
        FusionEngine = 0x1,
        NMEA = 0x2,
        RTCM = 0x3,
        ALL = 0xFF,
    }

    /// <summary>
    /// Defines all known Payload (MessageType) values.
    /// </summary>
    public enum MessageType : ushort
    {
        /// <summary>
        /// Command and control types sit in the 13000 range. As a ushort, 13001 (0x32C9) is written
        /// by Fmt.U16 as bytes C9 then 32.
        /// </summary>
        MessageRequest = 13001,
        ResetRequest = 13002,
        ShutdownRequest = 13005,
        FaultControl = 13006,

        SetConfig = 13100,
        GetConfig = 13101,
        SaveConfig = 13102,
        SetMessageRate = 13220,
        GetMessageRate = 13221,
        GetDeviceID = 13007,

        CommandResponse = 13000,
        VersionInfo = 13003,
        EventNotification = 13004,
        ConfigResponse = 13103,
        MessageRateResponse = 13222,

        /// <summary>
        /// Navigation outputs use the 10000 range, with SystemStatus at 10500 further down.
        /// </summary>
        Pose = 10000,
        GNSSInfo = 10001,
        GNSSSatellite = 10002,
        PoseAux = 10003,
        CalibrationStatus = 10004,
        RelativeENUPosition = 10005,

        /// <summary>
        /// ROS-style outputs use the 12000s, and sensor outputs and inputs use the 11000s. The raw
        /// wheel and vehicle outputs below add 20 to their input's number, e.g. WheelTickInput
        /// 11103 and RawWheelTickOutput 11123.
        /// </summary>
        ROSPose = 12000,
        ROSGPSFix = 12010,
        IMUOutput = 11000,
        HeadingOutput = 11003,
        ROSIMUMessage = 12011,
        WheelTickInput = 11103,
        VehicleTickInput = 11104,
        WheelSpeedInput = 11105,
        VehicleSpeedInput = 11106,

        RawHeadingOutput = 11001,
        RawIMUOutput = 11002,
        RawWheelTickOutput = 11123,
        RawVehicleTickOutput = 11124,
        RawWheelSpeedOutput = 11125,
        RawVehicleSpeedOutput = 11126,

        SystemStatus = 10500,
    }

    /// <summary>
    /// No underlying type is given, so this enum is int-sized. Values 1 to 6 name NMEA sentences,
    /// the 1000 and 1200 ranges hold further identifiers, and All takes 0xFFFF.
    /// </summary>
    public enum MessageId
    {
        GGA = 1,
        GLL = 2,
        GSA = 3,
        GSV = 4,
        RMC = 5,
        VTG = 6,
        P1CALSTATUS = 1000,
        P1MSG = 1001,

        PQTMVERNO = 1200,
        PQTMVER = 1201,

        PQTMGNSS = 1202,

        All = 0xFFFF,
    }

    /// <summary>
    /// Off (0) and OnChange (1) are not intervals. Values 2 through 12 are periods in increasing
    /// order from 10 ms to 10 s, and DeviceDefault uses 255.
    /// </summary>
    public enum MessageRate : byte
    {
        Off = 0,
        OnChange = 1,
        Every10ms = 2,
        Every20ms = 3,
        Every40ms = 4,
        Every50ms = 5,
        Every100ms = 6,
        Every200ms = 7,
        Every500ms = 8,
        Every1s = 9,
        Every2s = 10,
        Every5s = 11,
        Every10s = 12,
        DeviceDefault = 255,
    }

    /// <summary>
    /// Parameter numbers are grouped in ranges with gaps between groups: vehicle 16 to 23, GNSS 50
    /// to 55, interfaces 200 and 256 to 259, and device 300.
    /// </summary>
    public enum Parameter : ushort
    {
        // Vehicle Configuration
        DeviceLeverArm = 16,
        DeviceOrientation = 17,
        GNSSLeverArm = 18,
        OutputLeverArm = 19,
        VehicleDetails = 20,
        SoftwareWheelConfig = 21,
        HardwareTickConfig = 22,
        HeadingBias = 23,

        // GNSS Configuration
        EnabledGNSSSystems = 50,
        EnabledGNSSFrequencyBands = 51,
        LeapSecondOverride = 52,
        GPSWeekRolloverOverride = 53,
        IonosphereConfig = 54,
        TroposhereConfig = 55,

        // Interface Configuration
        InterfaceConfig = 200,
        Uart1Baudrate = 256,
        Uart2Baudrate = 257,
        Uart1DiagEnable = 258,
        Uart2DiagEnable = 259,

        // Device Configuration
        WatchdogEnable = 300,
    }

    public enum SaveAction : byte
    {
        Save = 0,
        RevertToSaved = 1,
        RevertToDefault = 2,
    }

    public enum ConfigurationSource : byte
    {
        Active = 0,
        Saved = 1,
    }

    public enum VehicleModel : ushort
    {
        Unknown = 0,
        DataspeedCD4 = 1,
        J1939 = 2,
        LexusCT200H = 20,
        KiaSorento = 40,
        KiaSportage = 41,
        AudiQ7 = 60,
        AudiA8L = 61,
        TeslaModelX = 80,
        TeslaModel3 = 81,
        HyundaiElantra = 100,
        Peugeot206 = 120,
        MANTGX = 140,
        Faction = 160,
        LincolnMKZ = 180,
        BMW7Series = 200,
    }
    public enum WheelSensor : byte
    {
        None = 0,
        TickRate = 1,
        Ticks = 2,
        WheelSpeed = 3,
        VehicleSpeed = 4
    }
    public enum AppliedSpeed : byte
    {
        None = 0,
        RearWheels = 1,
        FrontWheels = 2,
        FrontAndRearWheels = 3,
        VehicleBody = 4,
    }
    public enum SteeringType : byte
    {
        Unknown = 0,
        Front = 1,
        FrontAndRear = 2,
    }

    public enum TickMode : byte
    {
        Off = 0,
        RisingEdge = 1,
        FallingEdge = 2,
    }
    public enum TickDirection : byte
    {
        Off = 0,
        ForwardActiveHigh = 1,
        ForwardActiveLow = 2,
    }

    /// <summary>
    /// Int-sized like MessageId; Invalid at 255 lies outside the 0 to 5 axis values.
    /// </summary>
    public enum Direction
    {
        Forward = 0,
        Backward = 1,
        Left = 2,
        Right = 3,
        Up = 4,
        Down = 5,
        Invalid = 255,
    }

    public enum InterfaceTransport : byte
    {
        Invalid = 0,
        SerialPort = 1,
        File = 2,
        TcpClient = 3,
        TcpServer = 4,
        UdpClient = 5,
        UdpServer = 6,
        Current = 254,
        All = 255,
    }

    public enum InterfaceConfigType : byte
    {
        OutputDiagnosticMessage = 1,
        Baudrate = 2,
        RemoteAddress = 3,
        Port = 4,
    }

    public enum ResponseCode : byte
    {
        OK = 0,
        UnsupportedMessageVersion = 1,
        UnsupportedFeature = 2,
        ValueError = 3,
        InsufficientSpace = 4,
        ExecutionFailure = 5,
        InconsistentPayloadLength = 6,
        DataCorrupted = 7,
    }

    /// <summary>
    /// Classes implementing this interface are responsible for holding one chunk of configuration data for serialization
    /// and deserialization between the binary protocol and the driver.
    /// </summary>
    public interface IConfigurationChunk
    {
        /// <summary>
        /// Both take the running index by ref like the Fmt and Prs helpers, so an implementation
        /// can write or read its fields starting at ix and leave ix just after them.
        /// </summary>
        void Format(byte[] buffer, ref int ix);
        void Parse(byte[] buffer, ref int ix);
    }

    /// <summary>
    /// Fields required for the Set Message Rate command.
    /// </summary>
    [Flags]
    public enum SetMessageRateOptions : byte
    {
        /// <summary>
        /// Flags may be combined with OR: ApplyAndSave | IncludeDisabledMessages gives 0x03.
        /// </summary>
        None = 0x00,
        ApplyAndSave = 0x01,
        IncludeDisabledMessages = 0x02,
    }

    /// <summary>
    /// Fields required for set/get message rate commands.
    /// </summary>
    public enum MessageRateTransport : byte
    {
        /// <summary>
        /// Each value is cast from InterfaceTransport, so converting between the two enums keeps
        /// the number: 1, 254 and 255.
        /// </summary>
        SerialPort = (byte)InterfaceTransport.SerialPort,
        CurrentInterface = (byte)InterfaceTransport.Current,
        AllInterfaces = (byte)InterfaceTransport.All,
    }
}
