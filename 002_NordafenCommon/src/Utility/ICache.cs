using System;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// An interface for a general purpose cache for any data type Web-related information.
    /// For example, a Bitmap object can be cached using the key of a URI string.
    /// </summary>
    /// <remarks>
    /// The typical application would be that some WCF service will need to have data cached.
    /// This way, no matter how the service is serialized, the data can persist within the cache.
    /// Otherwise, each deserialize would recreate the cached objects, wasting memory.
    /// </remarks>
    public interface ICache<K, V> : IDisposable
    {
        /// <summary>
        /// Each lookup hands back an IWrapper rather than the bare value, which the caller disposes
        /// when finished with it.
        /// </summary>
        IWrapper<V> GetValue(K key);
    }
}
