using Microsoft.Win32.SafeHandles;

using System;
using System.IO.Pipes;
using System.Linq;

namespace Nordafen.Common.Communications.Pipes
{
    /// <summary>
    /// Class PipeServerLayer wraps a 'server' Windows pipe.
    /// </summary>
    public class PipeServerLayer : PipeBaseLayer
    {
        private NamedPipeServerStream _pipe;
        private IAsyncResult _connectAR;

        public override PipeStream PipeStream
        {
            get => _pipe;
            set
            {
                if (value == null || value is NamedPipeServerStream)
                {
                    _pipe = (NamedPipeServerStream)value;
                }
            }
        }

        /// <summary>
        /// While a BeginWaitForConnection is pending the periodic handler must not recreate the
        /// pipe.
        /// </summary>
        public override bool TryingToConnect => _connectAR != null;

        public override bool IsTheServer => true;

        public PipeServerLayer(string pipeName) : base(pipeName, "Pipe Server")
        {
        }

        private bool _showCreateFailMessage = true;

        protected override void CreatePipe()
        {
            // We attempt to create a new server pipe but only report the first
            // failure, so that repeated attempts don't spam the debug messages.
            // This method is called repeatedly until creation succeeds
            try
            {
                // Single instance, byte mode, asynchronous, with 8192-byte in and out buffers.
                _pipe = new NamedPipeServerStream(PipeName, PipeDirection.InOut, 1, 
                                                  PipeTransmissionMode.Byte, PipeOptions.Asynchronous,
                                                  8192, 8192);

                DebugMessage("Created pipe " + PipeName);

                // Once a pipe has been created, later creation failures are not logged.
                _showCreateFailMessage = false;
            }
            catch (Exception ex)
            {
                if (_showCreateFailMessage)
                {
                    DebugMessage("Failed to create pipe server: " + ex.Message);
                    _showCreateFailMessage = false;
                }

                _pipe = null;
            }
        }

        protected override void AttemptPipeConnect()
        {
            if (_connectAR != null)
            {
                return;
            }

            // Accept a connection from a client application
            try
            {
                // The pipe is passed as async state so ConnectCallback can tell whether it still
                // belongs to the current pipe.
                _connectAR = _pipe.BeginWaitForConnection(ConnectCallback, _pipe);
            } 
            catch (Exception ex)
            {
                DebugMessage("Could not accept pipe connection: " + ex.Message);
                IsConnected = false;
            }
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            lock (PLock)
            {
                // Need to make sure that the connect async is still outstanding
                // for the current pipe
                if (!(ar.AsyncState is NamedPipeServerStream ps) || ps != PipeStream || ar != _connectAR)
                {
                    _connectAR = null;
                    return;
                }

                try
                {
                    ps.EndWaitForConnection(ar);

                    IsConnected = true; // for PipeBaseLayer
                }
                catch (Exception ex)
                {
                    DebugMessage("Error while trying to wait for a connection: " + ex.Message);
                }

                _connectAR = null;
            }
        }

        /// <summary>
        /// Clearing the pending connect lets the periodic handler create a fresh pipe after a
        /// close.
        /// </summary>
        protected override void OnClosePipe()
        {
            _connectAR = null;
        }
    }
}
