namespace Nordafen.Common.Nmea
{
    /// <summary>
    /// A series of general error types that can occur when parsing
    /// or generating NMEA messages.
    /// </summary>
    public enum NmeaError
    {
        /// <summary>
        /// Length is zero, so a default NmeaError reads as Length, not as no error.
        /// </summary>
        Length,
        Checksum,
        Parsing,
        Formatting,
        NotImplemented
    }
}
