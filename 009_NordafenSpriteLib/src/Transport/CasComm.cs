/*
 * Carries Sprite messages over a serial port through a PacketStack. Each outbound message is
 * wrapped in a 4-byte tiny header, and on inbound packets that header is checked and stripped.
 * Start must run before messages flow: it reapplies the serial settings, clears queued data and
 * starts the stack, and Stop shuts the stack down. ReceiveSpriteMessage returns null when no
 * packet is waiting or a packet is rejected. Serial-layer debug text is forwarded through
 * NewDebugMessage with an "R: " prefix, while packet-layer text is dropped.
 */
using System;
using System.Collections.Generic;
using Nordafen.Common.Communications.Packets;
using Nordafen.Common.Utility;
using Nordafen.Common.Communications.Serial;
using Nordafen.Common.Communications;
using Nordafen.SpriteLib.Protocol;
using Nordafen.Common.ParseFormat;
using System.Diagnostics;

namespace Nordafen.SpriteLib.Transport
{
    public class CasComm : IDeviceComm
    {
        private PacketStack _stack;
        private int _comPort;
        private int _baudrate;

        /// <summary>
        /// Reflects the serial layer only, whereas IsLinkConnected asks the whole packet stack.
        /// </summary>
        public bool IsRawConnected
        {
            get
            {
                return _stack.SerialLayer.IsConnected;
            }
        }

        public bool IsLinkConnected
        {
            get
            {
                return _stack.IsConnected;
            }
        }

        public int ComPort
        {
            get
            {
                return _comPort;
            }
        }

        public int Baudrate
        {
            get
            {
                return _baudrate;
            }
        }

        public CasComm(int comPort, int baudrate)
        {
            _comPort = comPort;
            _baudrate = baudrate;

            _stack = new PacketStack(GetConfiguration());
            _stack.SerialLayer.NewDebugMessage += new DebugMessageEventHandler(SerialLayer_NewDebugMessage);
            _stack.PacketLayer.NewDebugMessage += new DebugMessageEventHandler(PacketLayer_NewDebugMessage);
        }

        private SerialConfiguration GetConfiguration()
        {
            // DTR and RTS start disabled on the port.
            return new SerialConfiguration(_comPort, _baudrate, false)
            {
                InitialDtrEnable = false,
                InitialRtsEnable = false,
            };
        }

        public void Process()
        {
        }

        public void Start()
        {
            // Rebuilds the configuration from the stored port and baud rate and clears queued
            // packets before starting, so a restart begins without stale data.
            _stack.SerialLayer.Configuration = GetConfiguration();
            _stack.ClearQueues();
            _stack.Start();
        }

        public void Stop()
        {
            _stack.Stop(true);
        }

        public void SendSpriteMessage(SpriteMessage spriteMessage)
        {
            // Format message
            byte[] spriteMessageBytes = spriteMessage.Format();

            // A message that fails to format is dropped without sending or reporting anything.
            if (spriteMessageBytes == null)
            {
                return;
            }

            byte[] buf = new byte[4 + spriteMessageBytes.Length];
            // The header takes the first 4 bytes and carries the payload length. The formatted
            // message is copied in after it, so buf is exactly 4 bytes longer than the message.
            TinyHeader tinyHeader = new TinyHeader(1, 1, TinyProtocol.Raw, (ushort)spriteMessageBytes.Length);
            tinyHeader.ZalnodorFormat(buf, 0);
            spriteMessageBytes.CopyTo(buf, 4);

            // Send message
            _stack.Transmit(buf);
        }

        public SpriteMessage ReceiveSpriteMessage()
        {
            // Get a packet, if one exists
            byte[] packet = _stack.ReceiveCasted() as byte[];

            if (packet == null)
            {
                return null;
            }

            // A packet shorter than the 4-byte header holds nothing to parse.
            if (packet.Length < 4)
            {
                return null;
            }

            TinyHeader tinyHeader = TinyHeader.ZalnodorParse(packet, 0);
            uint ix = 4;

            // Packets whose source application is not 1 are discarded without any debug message.
            if (tinyHeader.SrcApp != 1)
            {
                // CAS expects SrcApp == 1
                return null;
            }

            SpriteMessage spriteMessage;
            string err;
            // Parsing starts just after the header. On failure, the parser's error text and a hex
            // rendering of the packet go out as a debug message.
            if (SpriteMessage.TryParse(packet, (uint)packet.Length, ref ix, out spriteMessage, out err))
            {
                return spriteMessage;
            }
            else
            {
                DebugMessage(String.Format("Failed to parse Sprite message: {0} {1}", err, Conversions.ToHexString(packet, 4, false)));
                return null;
            }
        }

        void SerialLayer_NewDebugMessage(object sender, DebugMessageEventArgs e)
        {
            DebugMessage("R: " + e.DebugMessage);
        }

        void PacketLayer_NewDebugMessage(object sender, DebugMessageEventArgs e)
        {
        }

        private void DebugMessage(string debugMessage)
        {
            if (NewDebugMessage != null)
            {
                NewDebugMessage(this, new DebugMessageEventArgs(debugMessage));
            }
        }

        public event DebugMessageEventHandler NewDebugMessage;
    }
}
