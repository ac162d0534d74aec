using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// A generic local exception for an unhandleable error arising from bad configuration or user-interface settings.
    /// </summary>
    public class LocalException : Exception
    {
        public LocalException(string message) : base(message) { }
        public LocalException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// A special Exception with no value for use in testing catches.
    /// </summary>
    public class NoException : Exception
    {
        /// <summary>
        /// Carries no message and no inner exception.
        /// </summary>
        public NoException() { }
    }

    /// <summary>
    /// An exception that should not be able to occur because of how our code is built.
    /// </summary>
    public class LogicException : Exception
    {
        public LogicException(string message) : base(message) { }
        public LogicException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>
    /// User value input error.
    /// </summary>
    [Serializable]
    public class ControlException : Exception
    {
        /// <summary>
        /// The control whose input failed. It is not part of the serialized data, so after
        /// deserialization it is null.
        /// </summary>
        public Control Control { get; set; }

        public ControlException() { }
        public ControlException(string message) : base(message) { }
        public ControlException(Control control, string message) : base(message) { Control = control; }
        public ControlException(string message, Exception inner) : base(message, inner) { }
        protected ControlException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
