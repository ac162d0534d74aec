/*
 * Maps u-blox protocol numbers to names. UBClassID packs a class byte into the high byte and a
 * message ID into the low byte of a UInt16, taking the class bytes from UBClass where it can. The
 * NMEA entries use the literal class bytes 0xF0 and 0xF1, which are not in UBClass. The other
 * enums name small status and type codes; several carry DescriptionAttribute short labels, which
 * can be read through reflection.
 */
using System;
using System.ComponentModel;

namespace Nordafen.Ublox.Protocol
{
    /// <summary>
    /// UBX message Class and IDs. Each Class can have mutiple message IDs.
    /// </summary>
    public enum UBClassID : UInt16
    {
        /// <summary>
        /// The class is cast to int before shifting, so the shift works on int and the result fits
        /// the UInt16 range: INF is 0x04, so INF_ERROR is 0x0400 and INF_DEBUG is 0x0404.
        /// </summary>
        INF_ERROR = ((int)UBClass.INF << 8) | 0x00,
        INF_WARNING = ((int)UBClass.INF << 8) | 0x01,
        INF_NOTICE = ((int)UBClass.INF << 8) | 0x02,
        INF_TEST = ((int)UBClass.INF << 8) | 0x03,
        INF_DEBUG = ((int)UBClass.INF << 8) | 0x04,
        ACK_ACK = ((int)UBClass.ACK << 8) | 0x01,
        /// <summary>
        /// Listed after ACK_ACK but has the lower value: ACK is 0x05, so ACK_NAK is 0x0500 and
        /// ACK_ACK is 0x0501.
        /// </summary>
        ACK_NAK = ((int)UBClass.ACK << 8) | 0x00,
        MON_VER = ((int)UBClass.MON << 8) | 0x04,
        MON_SYS = ((int)UBClass.MON << 8) | 0x39,
        ESF_STATUS = ((int)UBClass.ESF << 8) | 0x10,
        CFG_ANT = ((int)UBClass.CFG << 8) | 0x13,
        CFG_BATCH = ((int)UBClass.CFG << 8) | 0x93,
        CFG_CFG = ((int)UBClass.CFG << 8) | 0x09,
        CFG_DAT = ((int)UBClass.CFG << 8) | 0x06,
        CFG_DGNSS = ((int)UBClass.CFG << 8) | 0x70,
        CFG_DOSC = ((int)UBClass.CFG << 8) | 0x61,
        CFG_ESRC = ((int)UBClass.CFG << 8) | 0x60,
        CFG_GEOFENCE = ((int)UBClass.CFG << 8) | 0x69,
        CFG_GNSS = ((int)UBClass.CFG << 8) | 0x3E,
        CFG_HNR = ((int)UBClass.CFG << 8) | 0x5C,
        CFG_INF = ((int)UBClass.CFG << 8) | 0x02,
        CFG_ITFM = ((int)UBClass.CFG << 8) | 0x39,
        CFG_LOGFILTER = ((int)UBClass.CFG << 8) | 0x47,
        /// <summary>
        /// CFG is 0x06, so CFG_MSG is 0x0601; CFG_PRT, with ID 0x00, is 0x0600.
        /// </summary>
        CFG_MSG = ((int)UBClass.CFG << 8) | 0x01,
        CFG_NAV5 = ((int)UBClass.CFG << 8) | 0x24,
        CFG_NAVX5 = ((int)UBClass.CFG << 8) | 0x23,
        CFG_NMEA = ((int)UBClass.CFG << 8) | 0x17,
        CFG_ODO = ((int)UBClass.CFG << 8) | 0x1E,
        CFG_PM2 = ((int)UBClass.CFG << 8) | 0x3B,
        CFG_PMS = ((int)UBClass.CFG << 8) | 0x86,
        CFG_PRT = ((int)UBClass.CFG << 8) | 0x00,
        CFG_PWR = ((int)UBClass.CFG << 8) | 0x57,
        CFG_RATE = ((int)UBClass.CFG << 8) | 0x08,
        CFG_RINV = ((int)UBClass.CFG << 8) | 0x34,
        CFG_RST = ((int)UBClass.CFG << 8) | 0x04,
        CFG_RXM = ((int)UBClass.CFG << 8) | 0x11,
        CFG_SBAS = ((int)UBClass.CFG << 8) | 0x16,
        CFG_SLAS = ((int)UBClass.CFG << 8) | 0x8D,
        CFG_SMGR = ((int)UBClass.CFG << 8) | 0x62,
        CFG_TMODE2 = ((int)UBClass.CFG << 8) | 0x3D,
        CFG_TMODE3 = ((int)UBClass.CFG << 8) | 0x71,
        CFG_TP5 = ((int)UBClass.CFG << 8) | 0x31,
        CFG_TXSLOT = ((int)UBClass.CFG << 8) | 0x53,
        CFG_USB = ((int)UBClass.CFG << 8) | 0x1B,
        CFG_VALDEL = ((int)UBClass.CFG << 8) | 0x8C,
        CFG_VALGET = ((int)UBClass.CFG << 8) | 0x8B,
        CFG_VALSET = ((int)UBClass.CFG << 8) | 0x8A,
        /// <summary>
        /// From here on, "+" is used in place of "|"; after an 8-bit shift the low byte is zero, so
        /// both give the same value. The trailing comments give only the low byte: NMEA_GGA is
        /// 0xF000 and NMEA_DTM is 0xF00A.
        /// </summary>
        NMEA_DTM = (0xF0 << 8) + 0x0A, // 0x0A
        NMEA_GBQ = (0xF0 << 8) + 0x44, // 0x44
        NMEA_GBS = (0xF0 << 8) + 0x09, // 0x09
        NMEA_GGA = (0xF0 << 8) + 0x00, // 0x00
        NMEA_GLL = (0xF0 << 8) + 0x01, // 0x01
        NMEA_GLQ = (0xF0 << 8) + 0x43, // 0x43
        NMEA_GNQ = (0xF0 << 8) + 0x42, // 0x42
        NMEA_GNS = (0xF0 << 8) + 0x0D, // 0x0D
        NMEA_GPQ = (0xF0 << 8) + 0x40, // 0x40
        NMEA_GRS = (0xF0 << 8) + 0x06, // 0x06
        NMEA_GSA = (0xF0 << 8) + 0x02, // 0x02
        NMEA_GST = (0xF0 << 8) + 0x07, // 0x07
        NMEA_GSV = (0xF0 << 8) + 0x03, // 0x03
        NMEA_RMC = (0xF0 << 8) + 0x04, // 0x04
        NMEA_TXT = (0xF0 << 8) + 0x41, // 0x41
        NMEA_VLW = (0xF0 << 8) + 0x0F, // 0x0F
        NMEA_VTG = (0xF0 << 8) + 0x05, // 0x05
        NMEA_ZDA = (0xF0 << 8) + 0x08, // 0x08
        /// <summary>
        /// These use class byte 0xF1, so NMEA_PUBX_POSITION is 0xF100 and NMEA_PUBX_EKF is 0xF105.
        /// </summary>
        NMEA_PUBX_POSITION = (0xF1 << 8) + 0x00, // 0x00
        NMEA_PUBX_UTM = (0xF1 << 8) + 0x01, // 0x01
        NMEA_PUBX_SVSTATUS = (0xF1 << 8) + 0x03, // 0x03
        NMEA_PUBX_TIME = (0xF1 << 8) + 0x04, // 0x04
        NMEA_PUBX_EKF = (0xF1 << 8) + 0x05,  // 0x05    
        /// <summary>
        /// Written as a literal base: 0xF100 + 0x40 gives 0xF140, which is separate from NMEA_GPQ
        /// at 0xF040 because the high bytes differ.
        /// </summary>
        NMEA_RATE = 0xF100 + 0x40, // 0x40
        NMEA_CONFIG = 0xF100 + 0x41, // 0x41
        /// <summary>
        /// SEC is 0x27, so SEC_UNIQID is 0x2703.
        /// </summary>
        SEC_UNIQID = ((int)UBClass.SEC << 8) + 0x03,
        MGA_ACK_DATA0 = ((int)UBClass.MGA << 8) + 0x60,
        MGA_ANO = ((int)UBClass.MGA << 8) + 0x20,
        RXM_PMP = ((int)UBClass.RXM << 8) + 0x72, // 0x72
        RXM_SPARTN = ((int)UBClass.RXM << 8) + 0x33,
        RXM_RTCM = ((int)UBClass.RXM << 8) + 0x32, // 0x32
        RXM_SPARTNKEY = ((int)UBClass.RXM << 8) + 0x36,
        RXM_RAWX = ((int)UBClass.RXM << 8) + 0x15,
        NAV_HPPOSECEF = ((int)UBClass.NAV << 8) + 0x13, // 0x13
        NAV_HPPOSLLH = ((int)UBClass.NAV << 8) + 0x14, // 0x14
        NAV_SAT = ((int)UBClass.NAV << 8) + 0x35,  // 0x35
        NAV_SIG = ((int)UBClass.NAV << 8) + 0x43,  // 0x43
        /// <summary>
        /// NAV is 0x01, so NAV_PVT is 0x0107 and NAV_RELPOSNED is 0x013C.
        /// </summary>
        NAV_PVT = ((int)UBClass.NAV << 8) + 0x07, // 0x07
        NAV_SVIN = ((int)UBClass.NAV << 8) + 0x3B, // 0x3B
        NAV_RELPOSNED = ((int)UBClass.NAV << 8) + 0x3C, // 0x3C
    }

    /// <summary>
    /// The high byte of a UBClassID
    /// </summary>
    public enum UBClass : byte
    {
        ACK = 0x05,
        AID = 0x0B,
        CFG = 0x06,
        ESF = 0x10,
        HNR = 0x28,
        INF = 0x04,
        LOG = 0x21,
        MGA = 0x13,
        MON = 0x0A,
        NAV = 0x01,
        RXM = 0x02,
        SEC = 0x27,
        TIM = 0x0D,
        UPD = 0x09,
    }

    /// <summary>
    /// Values run 0 to 5, and each has a short label in its Description attribute, such as "3D" for
    /// ThreeDimensionFix.
    /// </summary>
    public enum GnssFixType
    {
        [Description("NoFix")]
        NoFix = 0,
        [Description("DR")]
        DeadReckoning = 1,
        [Description("2D")]
        TwoDimensionFix = 2,
        [Description("3D")]
        ThreeDimensionFix = 3,
        [Description("GDR")]
        GnssDeadReckoning = 4,
        [Description("TF")]
        TimeOnlyFix = 5
    }

    /// <summary>
    /// Stored as a byte. Values 0 to 6 are systems, and 0xFF marks none.
    /// </summary>
    public enum GnssID : byte
    {
        GPS = 0,
        SBAS = 1,
        Galileo = 2,
        Beidou = 3,
        IMES = 4,
        QZSS = 5,
        GLONASS = 6,
        None = 0xFF, // no system: the "Neither" choice of GLONASS/BeiDou
    }

    public enum CarrierPhaseSolutionStatus
    {
        /// <summary>
        /// The empty label means the no-carrier-phase state shows as blank wherever the Description
        /// is displayed, while the other two show "Float" and "Fixed".
        /// </summary>
        [Description("")]
        NoCarrierPhaseRange = 0,
        [Description("Float")]
        FlotingAmbiguities = 1,
        [Description("Fixed")]
        FixedAmbiguities = 2

    }

    public enum CorrectionSource
    {
        None = 0,
        SBAS = 1,
        BeiDou = 2,
        RTCM2 = 3,
        RTCM3OSR = 4,
        RTCM3SSR = 5,
        QZSSSLAS = 6,
    }

    public enum HealthIndicator
    {
        Unknown = 0,
        Healthy = 1,
        Unhealthy = 2
    }

    /// <summary>
    /// Values 4 to 7 have no name, so casting one of them to this enum gives a value whose ToString
    /// is just the number.
    /// </summary>
    public enum IonosphericModel
    {
        None = 0,
        KlobucharGPS = 1,
        SBAS = 2,
        KlobucharBeiDou = 3,
        IonoDelay = 8,
    }

    public enum MessageStatus
    {
        DontKnow = 0,
        NotUsed = 1,
        Used = 2
    }

    public enum PowerSaveModeStates
    {
        PsmNotActive = 0,
        Enabled = 1,
        Acquisition = 2,
        Tracking = 3,
        PowerOptimizedTracking = 4,
        Inactive = 5
    }

    /// <summary>
    /// 0 – the SV's signal has not been acquired.
    /// 1 – the SV is being searched for.
    /// 2 – the SV's signal has been acquired.
    /// 3 – the SV's signal is detected, but unusable.
    /// 4 – the SV is code-locked and time-synchronized.
    /// 5 – same as 4, with code and carrier locked.
    /// 6 – or 7 – same as 4, with code and carrier locked.
    /// (A channel reported with levels 4 to 7 can be used for navigation.)
    /// </summary>
    public enum QualityIndicator
    {
        NoSignal = 0,
        SearchingSignal = 1,
        SignalAcquired = 2,
        SignalDetectedButUnusable = 3,
        CodeLockedTimeSynchronized = 4,
        CodeCAndCarrierLockedTimeSynchronized5 = 5,
        CodeCAndCarrierLockedTimeSynchronized6 = 6,
        CodeCAndCarrierLockedTimeSynchronized7 = 7
    }
}
