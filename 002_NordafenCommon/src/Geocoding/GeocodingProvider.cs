using System;
using System.Net;

namespace Nordafen.Common.Geocoding
{
    /// <summary>
    /// An enum uniquely identifying different geocoding/reverse geocoding
    /// service providers. This is used to identify which
    /// specific service provider is going to be used within a given project.
    /// </summary>
    public enum GeocodingProviderCode
    {
        /// <summary>
        /// None is zero, so an unset provider code reads as None. Members take implicit sequential
        /// values, so inserting one renumbers those after it and changes any stored numbers.
        /// </summary>
        None,
        MapQuest,
        CloudMade,
        Google,
        GeoNames,
        Nominatim,
        LocationIQ
    }

    /// <summary>
    /// This interface provides the common functionality
    /// for all geocoding/reverse geocoding providers.
    /// </summary>
    public interface IGeocodingProvider
    {
        /// <summary>
        /// The name/brand of the generic service/provider.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Add any additional required headers for this provider to the specified HTTP web request.
        /// </summary>
        /// <param name="request">The HTTP web request to which headers will be added.</param>
        void AddHeaders(HttpWebRequest request);

        /// <summary>
        /// Generates the URL to request the specified geocoding/reverse geocoding request.
        /// </summary>
        /// <param name="request">The geocoding/reverse geocoding request containing all the needed details/information.</param>
        /// <returns>The URL.</returns>
        string GetRequestURL(GeocodingRequest request);

        /// <summary>
        /// Given the original request and a HTTP response string, parse any results into
        /// an error state or an appropriate subclass of GeocoderResponse.
        /// </summary>
        /// <param name="request">The geocoding/reverse geocoding request</param>
        /// <param name="httpResponse">The HTTP response string to parse.</param>
        void ParseResponse(GeocodingRequest request, string httpResponse);
    }

    /// <summary>
    /// This enum is meant to be used in conjunction with geocoding/reverse geocoding displays.
    /// Each of the items are mutually exclusive but can be combined/ORed together to represent a collection
    /// of items that will be displayed.
    /// </summary>
    [Flags]
    public enum StreetAddressParts
    {
        /// <summary>
        /// Each part is a distinct bit so a set of parts to display can be ORed together and tested
        /// with a mask.
        /// </summary>
        Street = 0x0001,
        City = 0x0002,
        County = 0x0004,
        State = 0x0008,
        Country = 0x0010,
        PostalCode = 0x0020,
        /// <summary>
        /// All is 0x003F, the six part bits together.
        /// </summary>
        All = Street | City | County | State | Country | PostalCode
    }
}
