/*
 * Exception that carries a CommunicationError code beside its message; the shorter constructors
 * chain to the full one, which defaults the code to General and the inner exception to null.
 */
using System;

namespace Nordafen.Common.Communications
{
    public class CommunicationException : Exception
    {   
        public CommunicationError Error { get; private set; }

        public CommunicationException(string message) : this(CommunicationError.General, message) { }
        public CommunicationException(CommunicationError error, string message) : this(error, message, null) { }

        public CommunicationException(CommunicationError error, string message, Exception innerException) : base(message, innerException)
        {
            Error = error;
        }
    }
}
