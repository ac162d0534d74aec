/*
 * Carries a Map27Error category along with the message, and optionally an inner exception. It is
 * thrown by MAP27 parsers when a buffer is too short or an address cannot be read.
 */
using System;

namespace Nordafen.RadioLib.Map27
{
    public class Map27Exception : Exception
    {
        private Map27Error _error;
        public Map27Error Error { get { return _error; } }
        public Map27Exception(Map27Error error, string message)
            : base(message)
        {
            _error = error;
        }
        public Map27Exception(Map27Error error, string message, Exception innerException)
            : base(message, innerException)
        {
            _error = error;
        }
    }
}
