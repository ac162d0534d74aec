/*
 * Frames outgoing Zalnodor messages between STX and ETX bytes and rebuilds incoming frames with a
 * two-state byte reader. Each complete frame goes to ZalnodorMessage.TryParse and is passed up
 * when it parses. Separately, any frame text of three or more characters ending in two digits is
 * acknowledged with two ResponseCommands. Every outgoing message gets its Seq overwritten from a
 * locked counter before formatting. The reader's state, buffer and count persist between
 * HandleReceivedRawData calls, so one frame may arrive across several buffers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using Nordafen.Common.Communications;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Zalnodor
{
    /// <summary>
    /// Frames Zalnodor messages between STX and ETX and replies to every received frame that ends in
    /// two digits.
    /// </summary>
    public class OppositeZalnodorLayer : CommunicationLayer<ZalnodorMessage>
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const int MAX_MSG_SIZE = 4096;
        /// <summary>
        /// Needs at least three characters: the first becomes the command and the last two the
        /// sequence; e.g. "J0042" gives "J" and 42.
        /// </summary>
        private static Regex _reAnyMessage = new Regex("^(.).*(\\d{2})$");
        private enum ReadState { IDLE, BODY }
        private OppositeZalnodorConfiguration _configuration;
        private int _nextSeq;

        public OppositeZalnodorConfiguration Configuration { get { return _configuration; } }
        public bool IsBusy { get { return false; } }

        private byte[] _readBuffer = new byte[MAX_MSG_SIZE + 1];
        private ReadState _readState;
        private int _bytesRead;

        public OppositeZalnodorLayer(OppositeZalnodorConfiguration configuration)
            : base("Zalnodor Layer")
        {
            _configuration = configuration;
        }

        public override void LowerLayerConnectedHasChanged(bool isConnected)
        {
            // The layer's connection state simply follows the lower layer's.
            if (isConnected)
                IsConnected = true;
            else
                IsConnected = false;
        }

        public override void OnStart()
        {

        }

        public override void OnPeriodic()
        {

        }

        public override void OnFinish()
        {
            IsConnected = false;
        }


        /// <summary>
        /// Thread safe function to return the next sequence number to use.
        /// </summary>
        public int NextSeq
        {
            get
            {
                lock (this)
                {
                    _nextSeq++;
                    // Starting from 0, the values returned are 1 to 99, then 0, then 1 again; e.g.
                    // 99 becomes 100, which wraps to 0.
                    _nextSeq %= 100;
                    return _nextSeq;
                }
            }
        }


        public override void HandleReceivedRawData(byte[] buffer)
        {
            foreach (byte b in buffer)
            {
                // Each byte's result becomes the new state, and that state carries over to the
                // next call.
                _readState = InputNextByte(b);
            }
        }
        private ReadState InputNextByte(byte b)
        {
            switch (_readState)
            {
                case ReadState.IDLE:
                    {
                        if (b == STX)
                        {
                            _bytesRead = 0;
                            return ReadState.BODY;
                        }
                        else
                        {
                            return ReadState.IDLE;
                        }
                    }
                case ReadState.BODY:
                    {
                        // A second STX inside a body drops the partial body and starts a new
                        // frame.
                        if (b == STX)
                        {
                            // Restart
                            _bytesRead = 0;
                            return ReadState.BODY;
                        }
                        else if (b == ETX)
                        {
                            // Handle message
                            if (_bytesRead > 0)
                                HandleRawMessage();
                            return ReadState.IDLE;
                        }
                        else
                        {
                            // Body
                            if (_bytesRead >= MAX_MSG_SIZE)
                                return ReadState.IDLE;
                            _readBuffer[_bytesRead++] = b;
                            return ReadState.BODY;
                        }
                    }
            }
            // Reached only if _readState holds a value outside the enum.
            return ReadState.IDLE;
        }
        private void HandleRawMessage()
        {
            ZalnodorMessage message;
            // A failed parse does not stop the acknowledgement below.
            if (ZalnodorMessage.TryParse(_readBuffer, _bytesRead, 0, out message))
            {
                HandleReceivedMessage(message);
            }

            // The acknowledgement is based on the raw frame text, independent of whether TryParse
            // succeeded.
            string raw = Conversions.ToString(_readBuffer, 0, _bytesRead);

            Match m = _reAnyMessage.Match(raw);
            if (m.Success)
            {
                // Acknowledge any message
                string cmd = m.Groups[1].Value;
                // Exactly two digits, so int.Parse always gets a value from 0 to 99.
                int seq = int.Parse(m.Groups[2].Value);
                // Two acks go out, first naming the command and then with an empty command. Each
                // TransmitMessage call also assigns a fresh Seq from NextSeq, so every
                // acknowledged frame uses up two counter values.
                ResponseCommand rcmd = new ResponseCommand(ResponseCode.Ack, cmd, seq, 0);
                TransmitMessage(rcmd);
                rcmd = new ResponseCommand(ResponseCode.Ack, "", seq, 0);
                TransmitMessage(rcmd);
            }
        }

        protected override void HandleReceivedMessage(ZalnodorMessage message)
        {
            DebugMessage(string.Format("<- {0}", message.Description()));
            SendMessageUp(message);
        }


        public override TransmitResult TransmitRawData(byte[] buffer)
        {
            // The frame is STX, then the body, then ETX; e.g. a 5-byte body becomes 7 bytes. The
            // body must not contain STX or ETX, since the receiving reader treats those bytes as
            // frame boundaries.
            byte[] data = new byte[buffer.Length + 2];
            data[0] = STX;
            buffer.CopyTo(data, 1);
            data[data.Length - 1] = ETX;
            return SendRawDataDown(data);
        }


        /// <summary>
        /// Thread safe function to send an outbound message.
        /// </summary>
        public override TransmitResult TransmitMessage(ZalnodorMessage message)
        {
            // A null message is rejected before any sequence number is used up.
            if (message == null)
                return TransmitResult.InvalidMessage;

            // Seq is assigned before Format so the formatted bytes carry it.
            message.Seq = NextSeq;

            byte[] buffer = null;
            try
            {
                DebugMessage(string.Format("-> {0}", message.Description()));
                buffer = message.Format();
            }
            catch (ZalnodorException ex)
            {
                DebugMessage(string.Format("Failed to format MAP27 message: {0}", ex.Message));
                return TransmitResult.InvalidMessage;
            }

            // A null result from Format is also reported as InvalidMessage; only ZalnodorException
            // is caught above, so other exceptions propagate.
            if (buffer == null)
                return TransmitResult.InvalidMessage;

            return TransmitRawData(buffer);
        }

    }
}
