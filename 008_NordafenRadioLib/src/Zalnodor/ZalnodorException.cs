using System;

namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Carries a ZalnodorError code with the message so callers can branch on the error kind without
    /// parsing the text.
    /// </summary>
    public class ZalnodorException : Exception
    {
        ZalnodorError _error;

        public ZalnodorError Error { get { return _error; } }

        public ZalnodorException(ZalnodorError error, string message)
            : base(message)
        {
            _error = error;
        }

        public ZalnodorException(ZalnodorError error, string message, Exception innerException)
            : base(message, innerException)
        {
            _error = error;
        }
    }
}
