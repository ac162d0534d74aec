using System;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// A container that holds either a result of type T or an error object.
    /// </summary>
    /// <typeparam name="T">Data type held by a correct result.</typeparam>
    public interface IDataStatus<T>
    {
        /// <summary>
        /// Whether or not this is an error.
        /// </summary>
        bool IsError { get; }
        /// <summary>
        /// The value held.  This is guaranteed to be valid only if <see cref="IsError"/> is false.  Otherwise, this is "null" or at the least invalid.
        /// </summary>
        T Data { get; }
        /// <summary>
        /// The error held.  This is valid only if <see cref="IsError"/> is true.  Otherwise, this is most likely null and should not be accessed.
        /// </summary>
        IError Error { get; }
    }

    /// <summary>
    /// A basic implementation of <see cref="IDataStatus{T}"/>.
    /// </summary>
    /// <typeparam name="T">Data type held by a correct result.</typeparam>
    public class BasicDataStatus<T> : IDataStatus<T>
    {
        /// <summary>
        /// Whether or not this is an error.
        /// </summary>
        public bool IsError { get; private set; }

        /// <summary>
        /// The value held.  This is guaranteed to be valid only if <see cref="IsError"/> is false.  Otherwise, this is "null" or at the least invalid.
        /// </summary>
        public T Data { get; private set; }

        /// <summary>
        /// The error held.  This is valid only if <see cref="IsError"/> is true.  Otherwise, this is most likely null and should not be accessed.
        /// </summary>
        public IError Error { get; private set; }

        /// <summary>
        /// Create a correct result containing the data specified.
        /// </summary>
        /// <param name="data">Data to hold.</param>
        public BasicDataStatus(T data)
        {
            // Error is left null on success, which is why readers must check IsError first.
            IsError = false;
            Data = data;
            Error = null;
        }

        /// <summary>
        /// Create an incorrect result holding the error specified.
        /// </summary>
        /// <param name="error">Error to hold.</param>
        public BasicDataStatus(IError error)
        {
            IsError = true;
            // On error, Data is default(T), which is null for reference types and zero for value
            // types.
            Data = default(T);
            Error = error;
        }

        /// <summary>
        /// Create an incorrect result holding an error wrapping the exception specified.
        /// </summary>
        /// <param name="ex">Exception to hold.</param>
        /// <returns>Incorrect result.</returns>
        public static BasicDataStatus<T> CreateError(Exception ex)
        {
            // The whole exception chain is kept as the error and its Cause chain.
            return new BasicDataStatus<T>(new BasicError(ex));
        }
    }

    /// <summary>
    /// An object/container holding error information.
    /// </summary>
    public interface IError
    {
        /// <summary>
        /// Error type, usually assigned by the source of the error.
        /// </summary>
        long Type { get; }
        /// <summary>
        /// Error code, usually assigned by the source of the error.
        /// </summary>
        long Code { get; }
        /// <summary>
        /// Human-readable error description.
        /// </summary>
        string Message { get; }
        /// <summary>
        /// Source of the error, a string indicating where the error was reported.
        /// </summary>
        string Source { get; }
        /// <summary>
        /// A preceeding error that caused this error.
        /// </summary>
        IError Cause { get; }
        /// <summary>
        /// Any additional data related to this error.  Usually null.
        /// </summary>
        object Data { get; }
    }

    /// <summary>
    /// Default implementation of <see cref="IError"/>.
    /// </summary>
    public class BasicError : IError
    {
        /// <summary>
        /// Error type, usually assigned by the source of the error.
        /// </summary>
        public long Type { get; private set; }

        /// <summary>
        /// Error code, usually assigned by the source of the error.
        /// </summary>
        public long Code { get; private set; }

        /// <summary>
        /// Human-readable error description.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Source of the error, a string indicating where the error was reported.
        /// </summary>
        public string Source { get; private set; }

        /// <summary>
        /// A preceeding error that caused this error.
        /// </summary>
        public IError Cause { get; private set; }

        /// <summary>
        /// Any additional data related to this error.  Usually null.
        /// </summary>
        public object Data { get; private set; }

        /// <summary>
        /// Creates a new error with the info specified.
        /// </summary>
        /// <param name="type">Error type, integer code.</param>
        /// <param name="code">Error code, integer code.</param>
        /// <param name="message">Human-readable error string.</param>
        /// <param name="source">String for where the error was originally reported.</param>
        /// <param name="cause">Preceeding error that caused this one.</param>
        /// <param name="data">Additional data related to this error.</param>
        public BasicError(long type, long code, string message, string source, IError cause = null, object data = null)
        {
            Type = type;
            Code = code;
            Message = message;
            Source = source;
            Cause = cause;
            Data = data;
        }

        /// <summary>
        /// Create a new error object wrapping an exception.
        /// </summary>
        /// <param name="ex">Exception to wrap.</param>
        public BasicError(Exception ex)
        {
            // int.MinValue marks an error that wraps an exception, as opposed to errors built with
            // an explicit type.
            Type = int.MinValue;
            Code = 0;
            Message = ex.Message;
            Source = ex.Source;
            // Inner exceptions are wrapped recursively, so Cause follows the same chain.
            Cause = ex.InnerException == null ? null : new BasicError(ex.InnerException);
            // The original exception is kept in Data so that its stack trace is still available.
            Data = ex;
        }   
    }
}
