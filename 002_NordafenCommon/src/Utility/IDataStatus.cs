namespace Nordafen.Common.Utility
{
    /// <summary>
    /// This interface provides a data/error return type that is commonly
    /// used in Utility Functions (sorry, I don't know a better name for
    /// functions that generally aren't readily anticipated... e.g.,
    /// functions other than Tranform/Interpolators).
    /// </summary>
    public interface IDataStatus<T>
    {
        /// <summary>
        /// Check IsError first: Error describes the failure, otherwise Data holds the result.
        /// </summary>
        bool IsError { get; }
        T Data { get; }
        IError Error { get; }
    }
}
