using System;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// This interface allows a class to wrap a data access so that it ensures proper disposal... A lot less
    /// clunky than the while/yield/lock method... I think...
    /// </summary>
    public interface IWrapper<V> : IDisposable
	{
        /// <summary>
        /// Dispose the wrapper once done with Value, e.g. with a using block.
        /// </summary>
        V Value { get; }
	}
}
