/*
 * NMEA sentence kinds RMC and GGA, with Unknown as the zero default.
 */
namespace Nordafen.Common.Nmea {
    public enum MessageType {
        Unknown = 0,
        RMC,
        GGA
    }
}
