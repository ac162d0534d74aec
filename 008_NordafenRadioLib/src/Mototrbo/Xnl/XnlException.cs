using System;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    /// <summary>
    /// An exception that carries an XnlError code alongside its message, with or without an inner
    /// exception.
    /// </summary>
    public class XnlException : Exception
    {
        private XnlError _error;

        public XnlError Error
        {
            get { return _error; }
        }


        public XnlException(XnlError error, string message)
            : base(message)
        {
            _error = error;
        }

        public XnlException(XnlError error, string message, Exception innerException)
            : base(message, innerException)
        {
            _error = error;
        }
    }
}
