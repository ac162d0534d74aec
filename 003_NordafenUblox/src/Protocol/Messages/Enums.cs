using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    /// <summary>
    /// Bitmask with the allowed values:
    /// 
    /// ioPort: Flags to indicate which I/O port configurations shall be cleared. 
    ///    Note: When saving the current configuration, this bit will always be cleared.
    /// 
    /// msgConf: Flags to indicate which message configurations shall be cleared. 
    ///    Note: When saving the current configuration, this bit will always be cleared.
    /// 
    /// infMsg: Flags to indicate which information message configurations shall be 
    /// cleared. Note: When saving the current configuration, this bit will always be 
    /// cleared.
    /// 
    /// navConf: Flags to indicate which navigation configurations shall be cleared. 
    ///   Note: When saving the current configuration, this bit will always be cleared.
    /// 
    /// rxmConf: Flags to indicate which receiver manager configurations shall be 
    ///   cleared. Note: When saving the current configuration, this bit will always be 
    ///   cleared.
    /// 
    /// senConf: Flags to indicate which sensor interface configurations shall be 
    ///   cleared. Note: When saving the current configuration, this bit will always 
    ///   be cleared.
    /// 
    /// rinvConf: Flags to indicate which remote inventory shall be cleared. 
    ///   Note: When saving the current configuration, this bit will always be cleared.
    /// 
    /// antConf: Flags to indicate which antenna control settings shall be cleared. 
    ///   Note: When saving the current configuration, this bit will always be cleared.
    /// 
    /// logConf: Flags to indicate which logging configurations shall be cleared. 
    ///   Note: When saving the current configuration, this bit will always be cleared.
    /// 
    /// ftsConf: Flags to indicate which FTS configurations shall be cleared. 
    ///   Note: When saving the current configuration, this bit will always be cleared.
    /// </summary>
    [Flags]
    public enum CfgMask : UInt32
    {
        IoPort = 0b00000000_00000001,
        MsgConfg = 0b00000000_00000010,
        InfMsg = 0b00000000_00000100,
        NavConf = 0b00000000_00001000,
        RxmConf = 0b00000000_00010000,
        SenConf = 0b00000001_00000000,
        RinvConf = 0b00000010_00000000,
        AntConf = 0b00000100_00000000,
        LogConf = 0b00001000_00000000,
        FtsConf = 0b00010000_00000000,
        All = 0b00011111_00011111
    }

    /// <summary>
    /// Configuration Layers.
    /// </summary>
    [Flags]
    public enum UbxCfgLayerFlags : byte
    {
        RAM = 0b00000001,
        BBR = 0b00000010,
        Flash = 0b00000100,
        Default = 0b10000000,
    }

    /// <summary>
    /// Holds each layer's bit position, not its mask: RAM = 0 pairs with flag 1 &lt;&lt; 0, Flash =
    /// 2 with 1 &lt;&lt; 2, and Default = 7 with 0x80.
    /// </summary>
    public enum UbxCfgLayer : int
    {
        RAM = 0,
        BBR = 1,
        Flash = 2,
        Default = 7,  // Matches Bit 7 -- a 1 in bit 7, but unused for the index value.
    }

    /// <summary>
    /// The values run 0 to 26 with no gaps and can serve as a dense index; None = 27 sits past the
    /// last signal, so it can mark a size or an unknown signal.
    /// </summary>
    public enum SignalType : int
    {
        GpsL1CA2 = 0,
        GpsL2CL = 1,
        GpsL2CM = 2,
        GpsL5I = 3,
        GpsL5Q = 4,
        SBASL1CA2 = 5,
        GalileoE1C2 = 6,
        GalileoE1B2 = 7,
        GalileoE5aI = 8,
        GalileoE5aQ = 9,
        GalileoE5bI = 10,
        GalileoE5bQ = 11,
        BeiDouB1D12 = 12,
        BeiDouB1D22 = 13,
        BeiDouB2D1 = 14,
        BeiDouB2D2 = 15,
        BeiDouB1C = 16,
        BeiDouB2a = 17,
        QZSSL1CA2 = 18,
        QZSSL1S = 19,
        QZSSL2CM = 20,
        QZSSL2CL = 21,
        QZSSL5I = 22,
        QZSSL5Q = 23,
        GLONASSL1OF2 = 24,
        GLONASSL2OF = 25,
        NavICL5A = 26,
        None = 27,
    }
}
