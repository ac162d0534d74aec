/*
 * Event data carrying one debug message string, set at construction and exposed read-only.
 */
using System;

namespace Nordafen.Common.Utility
{
    public class DebugMessageEventArgs : System.EventArgs
    {
        private string _debugMessage;

        public string DebugMessage { get { return _debugMessage; } }

        public DebugMessageEventArgs(string debugMessage)
        {
            _debugMessage = debugMessage;
        }
    }
}
