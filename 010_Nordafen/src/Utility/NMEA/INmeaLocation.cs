/*
 * Read-only location fix; each nullable member can be absent, alongside a GpsValid flag.
 */
using System;

namespace Nordafen.Utility.NMEA
{
    public interface INmeaLocation
    {
        DateTime? FixTime { get; }

        bool GpsValid { get; }

        double? Latitude { get; }

        double? Longitude { get; }

        int? Bearing { get; }

        double? SpeedMps { get; }
    }
}
