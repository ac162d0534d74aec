/*
 * Exception that carries an NmeaError category with its message, so callers can tell checksum
 * failures from parsing failures without reading the text.
 */
using System;

namespace Nordafen.Common.Nmea
{
    public class NmeaException : System.Exception
    {
	    private NmeaError _error;

	    public NmeaError Error 
	    { 
            get { return _error; }
	    }

        // NmeaException constructor

        public NmeaException(NmeaError error, string message) : base(message)
        {
            _error = error;
        }

        public NmeaException(NmeaError error, string message, Exception innerException) : base(message, innerException)
        {
            _error = error;
        }
    }
}
