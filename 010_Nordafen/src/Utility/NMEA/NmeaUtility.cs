/*
 * Turns one NMEA GGA or RMC sentence into a location object. TryParseLocation splits the sentence
 * into fields and picks the type from the letters after the two-letter talker ID. ParseTime and
 * ParseCoordinate turn the time and degree-minute fields into values, giving null for fields that
 * are too short. NmeaGga and NmeaRmc hold the results, and each decides by its own rule whether
 * the fix counts as valid.
 */
using System;
using System.Globalization;

namespace Nordafen.Utility.NMEA
{
    /// <summary>
    /// Reads a location from a GGA or RMC sentence (any talker ID).
    /// </summary>
    public static class NmeaUtility
    {
        /// <summary>
        /// GGA carries only a time of day; its date comes from suggestedDate, or today (UTC).
        /// Returns false for other sentences and for sentences that cannot be read.
        /// </summary>
        public static bool TryParseLocation(string sentence, out INmeaLocation location, DateTime? suggestedDate = null)
        {
            location = null;
            if (string.IsNullOrEmpty(sentence) || sentence[0] != '$')
                return false;
            // Everything from '*' on is left out; without '*' only trailing whitespace such as
            // CR/LF is trimmed. For "$GPGGA,123519,..." f[0] is "GPGGA", and Substring(2) gives
            // "GGA".
            var star = sentence.IndexOf('*');
            var f = (star > 0 ? sentence.Substring(1, star - 1) : sentence.Substring(1).TrimEnd()).Split(',');
            if (f[0].Length != 5)
                return false;
            try
            {
                var date = (suggestedDate ?? DateTime.UtcNow).Date;
                switch (f[0].Substring(2))
                {
                    case "GGA":
                        if (f.Length < 7)
                            return false;
                        // An empty or non-numeric quality field throws FormatException, so the
                        // whole sentence is rejected.
                        var quality = (GpsQuality)int.Parse(f[6]);
                        location = new NmeaGga(ParseTime(date, f[1]), ParseCoordinate(f[2], f[3]), ParseCoordinate(f[4], f[5]), quality);
                        return true;
                    case "RMC":
                        if (f.Length < 10)
                            return false;
                        // RMC's own ddmmyy date field replaces the suggested date; if the field is
                        // not six characters long, the suggested date or today is kept.
                        if (f[9].Length == 6)
                            date = DateTime.ParseExact(f[9], "ddMMyy", CultureInfo.InvariantCulture);
                        // Status "A" marks an active fix. Speed over ground comes in knots and is
                        // multiplied by 0.514444 to give metres per second. The course is
                        // truncated to whole degrees. Empty speed or course fields give null.
                        location = new NmeaRmc(ParseTime(date, f[1]), f[2] == "A", ParseCoordinate(f[3], f[4]), ParseCoordinate(f[5], f[6]),
                            f[7].Length > 0 ? double.Parse(f[7], CultureInfo.InvariantCulture) * 0.514444 : (double?)null,
                            f[8].Length > 0 ? (int)double.Parse(f[8], CultureInfo.InvariantCulture) : (int?)null);
                        return true;
                }
            }
            catch (FormatException)
            {
            }
            return false;
        }

        private static DateTime? ParseTime(DateTime date, string hhmmss)
        {
            if (hhmmss.Length < 6)
                return null;
            // Seconds after the sixth character are added as a fraction: for "123519.50", ".50"
            // becomes "0.50", so 0.5 s is added. A bare "123519." adds nothing.
            return DateTime.SpecifyKind(date, DateTimeKind.Utc)
                .Add(TimeSpan.ParseExact(hhmmss.Substring(0, 6), "hhmmss", CultureInfo.InvariantCulture))
                .AddSeconds(hhmmss.Length > 7 ? double.Parse("0" + hhmmss.Substring(6), CultureInfo.InvariantCulture) : 0);
        }

        /// <summary>
        /// (d)ddmm.mmmm plus hemisphere; south and west are negative.
        /// </summary>
        private static double? ParseCoordinate(string value, string hemisphere)
        {
            var dot = value.IndexOf('.');
            // The two digits before the dot are minutes and the digits before them are degrees, so
            // "4807.038" gives 48 + 7.038/60 = 48.1173 and "01131.000" gives 11 + 31/60 = 11.5167.
            // A value without a dot, or with fewer than three digits before it, gives null.
            if (value.Length < 4 || dot < 3)
                return null;
            var coordinate = int.Parse(value.Substring(0, dot - 2)) + double.Parse(value.Substring(dot - 2), CultureInfo.InvariantCulture) / 60.0;
            return hemisphere == "S" || hemisphere == "W" ? -coordinate : coordinate;
        }
    }

    public class NmeaGga : INmeaLocation
    {
        public NmeaGga(DateTime? fixTime, double? latitude, double? longitude, GpsQuality quality)
        {
            FixTime = fixTime;
            Latitude = latitude;
            Longitude = longitude;
            Quality = quality;
        }

        public DateTime? FixTime { get; }
        public double? Latitude { get; }
        public double? Longitude { get; }
        /// <summary>
        /// GGA has no speed or course, so these are always null.
        /// </summary>
        public int? Bearing => null;
        public double? SpeedMps => null;
        public GpsQuality Quality { get; }

        /// <summary>
        /// Manual, simulated and PPS fixes do not count.
        /// </summary>
        public bool GpsValid => FixTime.HasValue && Latitude.HasValue && Longitude.HasValue
            && Quality != GpsQuality.NoFix && Quality != GpsQuality.PPS && Quality < GpsQuality.Manual;
    }

    public class NmeaRmc : INmeaLocation
    {
        /// <summary>
        /// True when the RMC status field was "A".
        /// </summary>
        private readonly bool _active;

        public NmeaRmc(DateTime? fixTime, bool active, double? latitude, double? longitude, double? speedMps, int? bearing)
        {
            FixTime = fixTime;
            _active = active;
            Latitude = latitude;
            Longitude = longitude;
            SpeedMps = speedMps;
            Bearing = bearing;
        }

        public DateTime? FixTime { get; }
        public double? Latitude { get; }
        public double? Longitude { get; }
        public int? Bearing { get; }
        public double? SpeedMps { get; }
        /// <summary>
        /// Requires an active status and a fix time, latitude and longitude that all parsed.
        /// </summary>
        public bool GpsValid => _active && FixTime.HasValue && Latitude.HasValue && Longitude.HasValue;
    }
}
