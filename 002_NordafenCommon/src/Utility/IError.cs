using System;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// An error interface so that we can promote a lower-level error
    /// with a higher-level one without losing the information in the
    /// lower level error.
    /// </summary>
    public interface IError
    {
        long Type { get; }      // A numeric ID for the type of error (wider scope than a code)
        long Code { get; }      // A numeric code that identifies the error
        string Message { get; } // An error message of some kind.
        string Source { get; }  // The originator of this error (e.g., class name + function).
        /// <summary>
        /// Follow Cause repeatedly to walk from a high-level error down to the error that triggered
        /// it.
        /// </summary>
        IError Cause { get; }   // If this is a higher level error, what was the cause of this error?
        object Data { get; }    // Extra data?
    }
}
