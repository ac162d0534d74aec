/*
 * Carries an XcmpError category along with the message, and optionally an inner exception. It is
 * thrown by XCMP message parsers, such as when a buffer is too small.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Xcmp
{
    public class XcmpException : Exception
    {
        private XcmpError _error;
        public XcmpError Error { get { return _error; } }
        public XcmpException(XcmpError error, string message)
            : base(message)
        {
            _error = error;
        }
        public XcmpException(XcmpError error, string message, Exception innerException)
            : base(message, innerException)
        {
            _error = error;
        }
    }
}
