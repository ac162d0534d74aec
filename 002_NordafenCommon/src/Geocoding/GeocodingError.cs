namespace Nordafen.Common.Geocoding
{
    /// <summary>
    /// An enum representing the types of errors when making a geocoding/reverse
    /// geocoding web service attempt.
    /// </summary>
    public enum GeocodingError
    {
        /// <summary>
        /// None is zero, so a default GeocodingError means no error.
        /// </summary>
        None,
        UnexpectedError,
        CouldNotReachServer,
        InvalidInput,
        InvalidResponse,
        Unauthorized,
        NoResults,
        OverQuota,
        Timeout
    }
}
