/*
 * Carries Sprite messages over a serial link through a Zalnodor stack that uses Nexedge
 * addressing. Each outgoing message gets a 4-byte tiny header, is Base95 encoded and is sent as
 * one long data message. Incoming long data messages go the reverse way and are parsed back into
 * Sprite messages. The stack is built once in the constructor; Start reapplies the serial settings
 * from the stored port and baud rate, empties the stack queues and starts it. Debug text from both
 * layers and from this class surfaces through NewDebugMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Serial;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;
using Nordafen.RadioLib.Zalnodor;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Transport {
    public class ZalnodorComm : IDeviceComm {
        public bool IsRawConnected {
            get { return _stack.SerialLayer.IsConnected; }
        }

        public bool IsLinkConnected {
            get { return _stack.SerialLayer.IsConnected; }
        }

        public int ComPort {
            get { return _comPort; }
        }

        public int Baudrate {
            get { return _baudrate; }
        }

        public ZalnodorComm(int comPort, int baudrate) {
            _comPort = comPort;
            _baudrate = baudrate;

            // Handlers are attached only here, so they stay attached across any Stop and Start of
            // the same stack.
            _stack = new OppositeZalnodorStack(GetZalnodorConfiguration(), GetSerialConfiguration());
            _stack.SerialLayer.Connected += OnSerialConnected;
            _stack.SerialLayer.NewDebugMessage += SerialLayer_NewDebugMessage;
            _stack.ZalnodorLayer.NewDebugMessage += ZalnodorLayer_NewDebugMessage;

            // This one address is both source and destination of every transmitted message.
            _address = new NexedgeAddress(1);
        }

        private void OnSerialConnected(object sender, EventArgs e) {
            System.IO.Ports.SerialPort port = _stack.SerialLayer.Port;

            // Toggle RTS and DTR. This generates the reset signal.
            port.RtsEnable = true;
            port.DtrEnable = false;

            // The two sleeps block the thread raising Connected for about 200 ms. DTR stays low
            // for 100 ms while RTS is high, and RTS stays high until 100 ms after DTR returns.
            System.Threading.Thread.Sleep(100);

            port.DtrEnable = true;

            System.Threading.Thread.Sleep(100);

            port.RtsEnable = false;
        }

        private OppositeZalnodorConfiguration GetZalnodorConfiguration() {
            return new OppositeZalnodorConfiguration(ZalnodorProtocol.Nexedge);
        }

        private SerialConfiguration GetSerialConfiguration() {
            return new SerialConfiguration(_comPort, _baudrate, true, 2);
        }

        #region device_comm_members
        public void Process() {
        }

        public void Start() {
            // The serial configuration is rebuilt from the constructor's port and baud rate before
            // each start, and messages queued from an earlier run are cleared.
            _stack.SerialLayer.Configuration = GetSerialConfiguration();
            _stack.ClearQueues();
            _stack.Start();
        }

        public void Stop() {
            _stack.Stop(true);
        }

        /// <summary>
        /// Frame layout is a 4-byte Zalnodor tiny header, then the Sprite bytes, all Base95 encoded.
        /// A message that formats to null is dropped with no notice.
        /// </summary>
        public void SendSpriteMessage(SpriteMessage message) {
            byte[] messageBytes = message.Format();

            if (messageBytes == null) {
                return;
            }

            // The buffer holds the header followed by the body. A 10-byte body gives a 14-byte
            // buffer, with the header in bytes 0 to 3 and the body from byte 4.
            byte[] paddedMessage = new byte[TinyHeader.ZALNODOR_LENGTH + messageBytes.Length];

            // Length has 12 bits in the Zalnodor header, so a body of 4096 bytes or more wraps. For
            // example, 4100 is stored as 4.
            TinyHeader header = new TinyHeader(TinyHeader.AppSprite, TinyHeader.AppSprite, TinyProtocol.Raw, (ushort)messageBytes.Length);
            // Source and destination apps are both Sprite; ReceiveSpriteMessage accepts only
            // frames whose source app is Sprite.
            header.ZalnodorFormat(paddedMessage, 0);

            messageBytes.CopyTo(paddedMessage, TinyHeader.ZALNODOR_LENGTH);

            byte[] base95Message;

            // If encoding fails, the message is dropped after a debug notice and nothing reaches
            // the stack.
            if (!Base95.Format(paddedMessage, out base95Message)) {
                DebugMessage("Failed to encode Base95 message");
                return;
            }

            NeOppositeLongDataMessage stackMessage = new NeOppositeLongDataMessage(0, _address, _address, base95Message);

            _stack.Transmit(stackMessage);
        }

        public SpriteMessage ReceiveSpriteMessage() {
            // Anything that is not a long data message, including null, yields null.
            NeOppositeLongDataMessage stackMessage = _stack.ReceiveCasted() as NeOppositeLongDataMessage;

            if (stackMessage == null) {
                return null;
            }

            byte[] paddedMessage;

            if (!Base95.Parse(stackMessage.Data, out paddedMessage)) {
                DebugMessage("Failed to decode Base95 message");
                return null;
            }

            // This check must come before ZalnodorParse, which throws on a buffer shorter than the
            // header.
            if (paddedMessage.Length >= TinyHeader.ZALNODOR_LENGTH) {
                TinyHeader header = TinyHeader.ZalnodorParse(paddedMessage, 0);

                // Frames from any other source app, or with fewer decoded bytes than the header
                // length plus 4, are dropped with no debug message. For example, a header of
                // 0x0101000A gives source 1 and length 10, so at least 14 decoded bytes are
                // needed.
                if (header.SrcApp == TinyHeader.AppSprite) {
                    if (paddedMessage.Length >= header.Length + TinyHeader.ZALNODOR_LENGTH) {
                        uint index = TinyHeader.ZALNODOR_LENGTH;
                        SpriteMessage message;
                        string parseErrorString;

                        // Parsing starts just past the header but is bounded by the whole decoded
                        // length, not by the header's length field.
                        if (SpriteMessage.TryParse(paddedMessage, (uint)paddedMessage.Length, ref index, out message, out parseErrorString)) {
                            return message;
                        }
                        else {
                            DebugMessage(String.Format("Failed to parse Sprite message: {0} {1}", parseErrorString, Conversions.ToHexString(paddedMessage, TinyHeader.ZALNODOR_LENGTH, false)));
                        }   
                    }
                }
            }

            return null;
        }
        #endregion

        #region private_members

        /// <summary>
        /// The R: and M: prefixes separate serial-layer text from Zalnodor-layer text in the shared
        /// event.
        /// </summary>
        private void SerialLayer_NewDebugMessage(object sender, DebugMessageEventArgs e) {
            DebugMessage("R: " + e.DebugMessage);
        }

        private void ZalnodorLayer_NewDebugMessage(object sender, DebugMessageEventArgs e) {
            DebugMessage("M: " + e.DebugMessage);
        }

        /// <summary>
        /// With no subscribers, the text is discarded.
        /// </summary>
        private void DebugMessage(String debugMessage) {
            if (NewDebugMessage != null) {
                NewDebugMessage(this, new DebugMessageEventArgs(debugMessage));
            }
        }
        #endregion

        #region public_events
        /// <summary>
        /// This event is raised when there is a debug message from the communication stack.
        /// </summary>
        public event DebugMessageEventHandler NewDebugMessage;
        #endregion

        #region private_members
        private OppositeZalnodorStack _stack;
        private NexedgeAddress _address;

        private int _comPort;
        private int _baudrate;
        #endregion
    }
}
