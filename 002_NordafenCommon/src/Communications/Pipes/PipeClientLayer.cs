/*
 * Client side of the pipe layer. CreatePipe builds an asynchronous client stream to ServerName,
 * where the default "." is the local machine. AttemptPipeConnect then tries a blocking connect.
 * Since TryingToConnect is false, every unconnected tick recreates the stream and tries again.
 */
using System;
using System.IO.Pipes;

namespace Nordafen.Common.Communications.Pipes
{
    public class PipeClientLayer : PipeBaseLayer
    {
        private NamedPipeClientStream _pipe;

        public string ServerName { get; private set; }

        public override PipeStream PipeStream
        {
            get => _pipe;
            set
            {
                // Streams of other types are ignored; null is allowed so closing can clear it.
                if (value == null || value is NamedPipeClientStream)
                {
                    _pipe = (NamedPipeClientStream)value;
                }
            }
        }

        public override bool TryingToConnect => false;
        public override bool IsTheServer => false;

        public PipeClientLayer(string pipeName, string serverName) : base(pipeName, "Pipe Client")
        {
            ServerName = serverName;
        }

        public PipeClientLayer(string pipeName) : this(pipeName, ".")
        {

        }

        /// <summary>
        /// Only the first failure after a success is logged; a success re-arms it.
        /// </summary>
        private bool _showConnectFailMessage = true;

        protected override void AttemptPipeConnect()
        {
            // Each attempt uses a short connect timeout; the periodic handler
            // keeps retrying until the server is available

            try
            {
                // The timeout is 5 milliseconds.
                _pipe.Connect(5);

                // At this point we are connected
                DebugMessage("Successfully connected to pipe " + PipeName);

                _showConnectFailMessage = true;
                IsConnected = true;
            }
            catch (Exception e)
            {
                if (_showConnectFailMessage)
                {
                    DebugMessage("Failed to connect to pipe " + PipeName + " on " + ServerName + ": " + e.Message);
                    _showConnectFailMessage = false;
                }

                // The one-second sleep below runs inside OnPeriodic while PLock is held, so writes
                // and callbacks wait too.
                IsConnected = false;

                // Prevent busy waiting on connect failure
                System.Threading.Thread.Sleep(1000);
            }
        }

        protected override void CreatePipe()
        {
            _pipe = new NamedPipeClientStream(ServerName, PipeName, PipeDirection.InOut, PipeOptions.Asynchronous);
        }
    }
}
