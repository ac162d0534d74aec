using System;
using System.IO.Pipes;
using System.Linq;
using System.Text;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Pipes
{
    /// <summary>
    /// Class PipeBaseLayer wraps a Windows pipe.
    /// </summary>
    public abstract class PipeBaseLayer : CommunicationLayer<byte[]>
    {
        /// Destination name of the pipe to connect to
        public string PipeName { get; set; }
        /// <summary>
        /// When true, debug traces render payloads as UTF-8 text instead of hex.
        /// </summary>
        public bool IsAscii { get; set; }
        public bool IsTheClient => !IsTheServer;
        public abstract PipeStream PipeStream { get; set; }
        public bool PipeIsConnected => PipeStream?.IsConnected ?? false;

        /// <summary>
        /// Guards the pipe, the pending read/write handles and IsConnected; async callbacks and the
        /// periodic handler both take it.
        /// </summary>
        protected object PLock { get; private set; }

        /// <summary>
        /// Non-null while a read is outstanding; also used to discard callbacks from a pipe that
        /// has since been replaced.
        /// </summary>
        private IAsyncResult _readAR;
        private IAsyncResult _writeAR;

        public abstract bool IsTheServer { get; }
        public abstract bool TryingToConnect { get; }

        /// Buffer for reading data from the pipe
        private byte[] _readBuffer = new byte[1024];

        /// <summary>
        /// The lock object is created here before any periodic or callback code can run.
        /// </summary>
        public PipeBaseLayer(string pipeName, string layerName) : base(layerName)
        {
            PLock = new object();
            PipeName = pipeName;
        }

        /// <summary>
        /// A pipe layer has nothing beneath it, so any lower-layer notification means the stack was
        /// assembled wrongly.
        /// </summary>
        public override void LowerLayerConnectedHasChanged(bool isConnected)
        {
            throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer must be lowest layer");
        }

        public override void OnStart()
        {
        }

        /// <summary>
        /// Runs each tick: rebuilds and reconnects a dropped pipe unless a server connect is
        /// pending, then keeps one read outstanding.
        /// </summary>
        public override void OnPeriodic()
        {
            lock (PLock)
            {
                if (!PipeIsConnected && !TryingToConnect)
                {
                    // Closing first drops any stale async handles so their callbacks are ignored
                    // once the new pipe exists.
                    ClosePipeAndAsyncs();
                    CreatePipe();

                    // CreatePipe can leave PipeStream null when creation fails; the next tick
                    // retries.
                    if (PipeStream != null)
                    {
                        AttemptPipeConnect();
                    }
                }

                if (PipeIsConnected)
                {
                    ReadFromPipe();
                }
            }
        }

        public override void OnFinish()
        {
            lock (PLock)
            {
                ClosePipeAndAsyncs();
            }
        }

        protected abstract void AttemptPipeConnect();

        protected abstract void CreatePipe();

        protected virtual void OnClosePipe()
        {
        }

        /// <summary>
        /// Resets all per-pipe state; callers must already hold PLock.
        /// </summary>
        protected void ClosePipeAndAsyncs()
        {
            if (PipeStream != null)
            {
                PipeStream.Close();
                PipeStream = null;
            }

            _writeAR = null;
            _readAR = null;
            IsConnected = false;
            OnClosePipe();
        }

        private void ReadFromPipe()
        {
            // Only one read is kept in flight; the callback clears this before the next tick
            // issues another.
            if (_readAR != null)
            {
                return;
            }

            try
            {
                // Start an asynchronous read
                _readAR = PipeStream.BeginRead(_readBuffer, 0, _readBuffer.Length, ReadCallback, PipeStream);
            }
            catch (Exception ex)
            {
                DebugMessage("Error while reading pipe: " + ex.Message);
                ClosePipeAndAsyncs();
            }
        }

        private void ReadCallback(IAsyncResult ar)
        {
            lock (PLock)
            {
                // See if the pipe has been destroyed
                if (!(ar.AsyncState is PipeStream ps) || ps != PipeStream || ar != _readAR)
                {
                    _readAR = null;
                    return;
                }

                try
                {
                    // read_length will be set to zero if the other end disconnected
                    int read_length = ps.EndRead(ar);

                    if (read_length > 0)
                    {
                        // The shared read buffer is reused by the next read, so the received bytes
                        // are copied out before passing them up.
                        var buffer = new byte[read_length];

                        Array.Copy(_readBuffer, buffer, read_length);

                        DebugMessage("<- " + (IsAscii ? Encoding.UTF8.GetString(buffer) : buffer.ToHexString()));

                        SendRawDataUp(buffer);
                    }
                }
                catch (Exception ex)
                {
                    DebugMessage("Error while reading pipe: " + ex.Message);
                    ClosePipeAndAsyncs();
                }

                // Cleared even after a close, so the next connected tick can start a fresh read.
                _readAR = null;
            }
        }

        /// Write data to the connected pipe.
        /// <remarks>Last message must have completed writing before the next can be sent</remarks>
        /// <returns>TransmitResult.Success on success</returns>
        private TransmitResult WriteToPipe(byte[] message)
        {
            lock (PLock)
            {
                if (!PipeIsConnected)
                {
                    return TransmitResult.NotConnected;
                }

                // Only one write may be outstanding; callers get Throttled and must retry after
                // WriteCallback clears the handle.
                if (_writeAR != null)
                {
                    return TransmitResult.Throttled;
                }

                try
                {
                    _writeAR = PipeStream.BeginWrite(message, 0, message.Length, WriteCallback, PipeStream);

                    DebugMessage("-> " + (IsAscii ? Encoding.UTF8.GetString(message) : message.ToHexString()));

                    return TransmitResult.Success;
                }
                catch (Exception ex)
                {
                    DebugMessage("Error while writing to pipe: " + ex.Message);
                    ClosePipeAndAsyncs();
                    return TransmitResult.NotConnected;
                }
            }
        }

        private void WriteCallback(IAsyncResult ar)
        {
            lock (PLock)
            {
                // get the pipe - it's the async state that was passed in to BeginWrite
                if (!(ar.AsyncState is PipeStream ps) || ps != PipeStream || ar != _writeAR)
                {
                    _writeAR = null;
                    return;
                }

                try
                {
                    ps.EndWrite(ar);
                }
                catch (Exception ex)
                {
                    DebugMessage("Error while writing to pipe: " + ex.Message);
                    ClosePipeAndAsyncs();
                }

                _writeAR = null;
            }
        }

        #region CommunicationLayer

        /// <summary>
        /// This layer does no framing: messages and raw data go to the pipe unchanged.
        /// </summary>
        public override TransmitResult TransmitMessage(byte[] message)
        {
            return TransmitRawData(message);
        }

        public override TransmitResult TransmitRawData(byte[] buffer)
        {
            return WriteToPipe(buffer);
        }

        /// <summary>
        /// As the bottom layer it is only fed from the pipe itself, never from a layer below.
        /// </summary>
        public override void HandleReceivedRawData(byte[] buffer)
        {
            throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer cannot receive messages");
        }

        protected override void HandleReceivedMessage(byte[] message)
        {
            throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer cannot receive messages");
        }

        #endregion
    }
}
