using System;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Debug
{
    /// <summary>
    /// One application-wide debug message.
    /// </summary>
    public class DebugMessage
    {
        public string Message { get; private set; }

        public DebugMessage(string message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// Application-wide debug messages for any view that subscribes.
    /// </summary>
    public static class DebugManager
    {
        public static event EventHandler<EventArgs<DebugMessage>> DebugMessageReceived;
    }
}
