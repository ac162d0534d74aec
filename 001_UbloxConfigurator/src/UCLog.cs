using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Serial;
using Nordafen.Common.Diagnostics;

namespace UbloxConfigurator
{
    /// <summary>
    /// Log channels, keeping raw serial traffic apart from UBX and NMEA messages.
    /// </summary>
    public enum UCLog
    {
        General,
        SerialRaw,
        UbxMessages,
        NmeaMessages,
    }
}
