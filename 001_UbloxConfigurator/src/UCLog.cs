/*
 * Names four log categories: general, raw serial, UBX and NMEA messages.
 */
using Nordafen.Ublox.Protocol;

namespace UbloxConfigurator
{
    public enum UCLog
    {
        General,
        SerialRaw,
        UbxMessages,
        NmeaMessages,
    }
}
