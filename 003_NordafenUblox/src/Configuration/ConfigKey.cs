/*
 * Names receiver configuration keys as 32-bit uint constants and maps a key value back to its
 * constant name for display. Callers pass these constants to UbxCfgValSet.Add, as ConfigMessages
 * does, or to Gen9ConfigFile.GetValue, which matches stored keys by the same values. ReverseLookup
 * fills one shared dictionary by reflection on its first call, from the public static literal uint
 * fields of this class. It then answers every later call from that dictionary under a lock.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Nordafen.Ublox.Configuration
{
    public static class ConfigKey
    {
        /// <summary>
        /// These are UART1 output protocol switches. ConfigMessages writes Uart1OutputUbx and
        /// Uart1OutputNmea as 0 or 1 through these constants.
        /// </summary>
        public const uint Uart1Baudrate = 0x40520001;
        public const uint Uart1OutputUbx = 0x10740001;
        public const uint Uart1OutputNmea = 0x10740002;
        public const uint Uart1OutputRtcm3x = 0x10740004;
        public const uint Uart2Baudrate = 0x40530001;
        public const uint Uart2OutProtUbx = 0x10760001;
        public const uint MsgOutUbxRxmPmpUart2 = 0x2091031F;

        /// <summary>
        /// A new key must be declared as a public const uint to be found by ReverseLookup. A static
        /// readonly field, or a const of another type, is filtered out and is shown only as hex.
        /// </summary>
        public const uint Uart1InprotUbx = 0x10730001;
        public const uint Uart1InprotNmea = 0x10730002;
        public const uint Uart1InprotRtcm3x = 0x10730004;
        public const uint Uart1InprotSpartn = 0x10730005;

        public const uint SpartnUseSource = 0x20A70001;

        public const uint UsbInprotUbx = 0x10770001;
        public const uint UsbInprotNmea = 0x10770002;
        public const uint UsbInprotRtcm3x = 0x10770004;
        public const uint UsbOutputUbx = 0x10780001;
        public const uint UsbOutputNmea = 0x10780002;
        public const uint UsbOutputRtcm3x = 0x10780004;

        public const uint TimepulseDef = 0x20050023;
        public const uint TimepulseLengthDef = 0x20050030;

        public const uint Timepulse1Enable = 0x10050007;
        public const uint Timepulse1Period = 0x40050002;
        public const uint Timepulse1PeriodLock = 0x40050003;
        public const uint Timepulse1Len = 0x40050004;
        public const uint Timepulse1LenLock = 0x40050005;
        public const uint TimePulse1SyncGnss = 0x10050008;
        public const uint Timepulse1UseLocked = 0x10050009;
        public const uint Timepulse1AlignToTow = 0x1005000A;
        public const uint Timepulse1Timegrid = 0x2005000C;
        public const uint Timepulse1UserDelay = 0x40050006;
        public const uint Timepulse1CableDelay = 0x30050001;
        public const uint Timepulse1Polarity = 0x1005000B;

        public const uint TModeMode = 0x20030001;
        public const uint TModeSvinMinDur = 0x40030010;
        public const uint TModeSvinAccLimit = 0x40030011;

        /// <summary>
        /// Each position part and its high-precision partner are separate keys, so each one needs
        /// its own value in a VALSET and its own GetValue call.
        /// </summary>
        public const uint TModeEcefX = 0x40030003;
        public const uint TModeEcefY = 0x40030004;
        public const uint TModeEcefZ = 0x40030005;
        public const uint TModeEcefXHp = 0x20030006;
        public const uint TModeEcefYHp = 0x20030007;
        public const uint TModeEcefZHp = 0x20030008;
        public const uint TModePosType = 0x20030002;
        public const uint TModeFixPosAcc = 0x4003000F;

        public const uint RateMeasurement = 0x30210001;
        public const uint RateTimeRef = 0x20210003;

        public const uint PmpCenterFreq = 0x40B10011;
        public const uint PmpSearchWindow = 0x30B10012;
        public const uint PmpUseServiceId = 0x10B10016;
        public const uint PmpServiceId = 0x30B10017;
        public const uint PmpDataRate = 0x30B10013;
        public const uint PmpUseDescrambler = 0x10B10014;
        public const uint PmpDescramblerInit = 0x30B10015;
        public const uint PmpUsePrescrambling = 0x10B10019;
        public const uint PmpUniqueWord = 0x50B1001A;

        public const uint HwAntCfgVoltCtrl = 0x10A3002E;
        /// <summary>
        /// Has its own value, distinct from HwAntCfgVoltCtrl, so a reverse lookup returns its own
        /// name.
        /// </summary>
        public const uint HwAntCfgPwrDown = 0x10A30033;
        public const uint HwAntCfgPwrDownPol = 0x10A30034;

        public const uint SbasUseRanging = 0x10360003;
        public const uint SbasUseDiffCorr = 0x10360004;

        public const uint QzssUseSlasDgnss = 0x10370005;

        public const uint SignalGpsEnable = 0x1031001F;
        /// <summary>
        /// CFG-SIGNAL-GPS_L1CA_ENA, distinct from SignalGpsEnable (CFG-SIGNAL-GPS_ENA).
        /// </summary>
        public const uint SignalGpsL1CAEnable = 0x10310001;
        public const uint SignalGpsL2CEnable = 0x10310003;
        public const uint SignalSbasEnable = 0x10310020;
        public const uint SignalSbasL1CAEnable = 0x10310005;
        public const uint SignalGalileoEnable = 0x10310021;
        public const uint SignalGalileoE1Enable = 0x10310007;
        public const uint SignalGalileoE5bEnable = 0x1031000A;
        public const uint SignalBeiDouEnable = 0x10310022;
        public const uint SignalBeiDouB1Enable = 0x1031000D;
        public const uint SignalBeiDouB2Enable = 0x1031000E;
        public const uint SignalImesEnable = 0x10310023;
        public const uint SignalQzssEnable = 0x10310024;
        public const uint SignalQzssL1CAEnable = 0x10310012;
        public const uint SignalQzssL1SEnable = 0x10310014;
        public const uint SignalQzssL2CEnable = 0x10310015;
        public const uint SignalGlonassEnable = 0x10310025;
        public const uint SignalGlonassL1Enable = 0x10310018;
        public const uint SignalGlonassL2Enable = 0x1031001A;

        public const uint NavSpgDynModel = 0x20110021;
        public const uint NavSpgInfoMinCn0 = 0x201100A3;
        public const uint NavSpgInfilMinElev = 0x201100A4;
        public const uint NavSpgInfilNCn0Thrs = 0x201100AA;
        public const uint NavSpgInfilCn0Thrs = 0x201100AB;

        public const uint NavSpgPlEna = 0x101100D7;

        public const uint NavHpgDgnssMode = 0x20140011;

        public const uint NmeaMainTalkerId = 0x20930031;
        public const uint NmeaProtVersion = 0x20930001;
        public const uint NmeaCompat = 0x10930003;
        public const uint NmeaLimit82 = 0x10930005;
        public const uint NmeaConsider = 0x10930004;
        public const uint NmeaHighPrec = 0x10930006;

        /// <summary>
        /// Keys must keep distinct values across the whole class, because ReverseLookup keeps only
        /// one name per value.
        /// </summary>
        public const uint MsgOutRmc = 0x209100AC;
        public const uint MsgOutGga = 0x209100BB;
        public const uint MsgOutGll = 0x209100CA;
        public const uint MsgOutGns = 0x209100B6;
        public const uint MsgOutGrs = 0x209100CF;
        public const uint MsgOutGsa = 0x209100C0;
        public const uint MsgOutGst = 0x209100D4;
        public const uint MsgOutGsv = 0x209100C5;
        public const uint MsgOutGbs = 0x209100DE;
        public const uint MsgOutDtm = 0x209100A7;
        public const uint MsgOutVlw = 0x209100E8;
        public const uint MsgOutVtg = 0x209100B1;
        public const uint MsgOutZda = 0x209100D9;
        public const uint MsgOutRlm = 0x20910401;
        public const uint MsgOutThs = 0x209100E3;

        public const uint MsgOutRtcm3xType1005Uart1 = 0x209102BE;
        public const uint MsgOutRtcm3xType4072Uart1 = 0x209102FF;
        public const uint MsgOutRtcm3xType1074Uart1 = 0x2091035F;
        public const uint MsgOutRtcm3xType1084Uart1 = 0x20910364;
        public const uint MsgOutRtcm3xType1124Uart1 = 0x2091036E;
        public const uint MsgOutRtcm3xType1230Uart1 = 0x20910304;
        public const uint MsgOutRtcm3xType1094Uart1 = 0x20910369;
        public const uint MsgOutUbxRxmRtcmUart1 = 0x20910269;
        public const uint MsgOutUbxRxmRtcmUsb = 0x2091026B;
        public const uint MsgOutUbxNavRelPosNedUart1 = 0x2091008E;
        public const uint MsgOutRtcm3xType1005Usb = 0x209102C0;
        public const uint MsgOutRtcm3xType4072Usb = 0x20910301;
        public const uint MsgOutRtcm3xType1074Usb = 0x20910361;
        public const uint MsgOutRtcm3xType1084Usb = 0x20910366;
        public const uint MsgOutRtcm3xType1124Usb = 0x20910370;
        public const uint MsgOutRtcm3xType1230Usb = 0x20910306;
        public const uint MsgOutRtcm3xType1094Usb = 0x2091036B;
        public const uint MsgOutUbxNavPvtUsb = 0x20910009;
        public const uint MsgOutUbxNavSvinUsb = 0x2091008B;

        public const uint CfgRinvDataSize = 0x20c70003;

        /// <summary>
        /// Each chunk is a separate key. ReverseLookup reports each chunk under its own name.
        /// </summary>
        public const uint CfgRinvChunk0 = 0x50c70004;
        public const uint CfgRinvChunk1 = 0x50c70005;
        public const uint CfgRinvChunk2 = 0x50c70006;
        public const uint CfgRinvChunk3 = 0x50c70007;

        public const uint MsgOutRxmSpartn = 0x20910606;

        public const uint SfImuAutoMntagEn = 0x10060027;
        public const uint SfCoreUseSf = 0x10080001;

        /// <summary>
        /// Shared cache from key value to constant name. It stays empty until the first
        /// ReverseLookup call, and it also serves as the lock object.
        /// </summary>
        static Dictionary<uint, string> _reverseMap = new Dictionary<uint, string>();

        /// <summary>
        /// Returns the constant's name, or the key as eight upper-case hex digits when no constant
        /// has that value. For example, 0x10740001 gives "Uart1OutputUbx" and 0x1234 gives
        /// "00001234".
        /// </summary>
        public static string ReverseLookup(uint key)
        {
            // The lock covers both the one-time fill and the read. Concurrent first calls
            // therefore never read a half-filled dictionary or fill it twice.
            lock (_reverseMap)
            {
                string s;
                // Count == 0 marks the cache as unfilled. Because the class has constants, the
                // fill runs only on the first call.
                if (_reverseMap.Count == 0)
                {
                    var fieldInfos = typeof(ConfigKey).GetFields(BindingFlags.Public | BindingFlags.Static);
                    // IsLiteral keeps only const fields, and the FieldType check keeps only uint
                    // ones, so the raw constant value can be unboxed as uint.
                    foreach (var info in fieldInfos.Where(x => x.IsLiteral && x.FieldType == typeof(uint)))
                    {
                        // If two constants ever shared a value, the name kept would be whichever
                        // field reflection lists last, and that order is not guaranteed.
                        _reverseMap[(uint)info.GetRawConstantValue()] = info.Name;
                    }
                }
                return _reverseMap.TryGetValue(key, out s) ? s : key.ToString("X8");
            }
        }
    }
}
