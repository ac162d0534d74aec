/*
 * Carries Sprite messages over a serial PacketStack, prefixing each outbound message with a 4-byte
 * tiny header and skipping those 4 bytes on inbound packets without reading them. Start reapplies
 * the serial settings, clears queues and starts the stack, and Stop shuts it down.
 * ReceiveSpriteMessage returns null when no packet is waiting, the packet is shorter than the
 * header or parsing fails. Unlike CasComm, it leaves DTR and RTS at the configuration's defaults
 * and accepts any header contents. It also forwards packet-layer debug text with a "P: " prefix
 * and drops serial-layer text.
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
    public class NonIpComm : IDeviceComm
    {
        private PacketStack _stack;
        private int _comPort;
        private int _baudrate;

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

        public NonIpComm(int comPort, int baudrate)
        {
            _comPort = comPort;
            _baudrate = baudrate;

            _stack = new PacketStack(GetConfiguration());
            _stack.SerialLayer.NewDebugMessage += new DebugMessageEventHandler(SerialLayer_NewDebugMessage);
            _stack.PacketLayer.NewDebugMessage += new DebugMessageEventHandler(PacketLayer_NewDebugMessage);
        }

        private SerialConfiguration GetConfiguration()
        {
            return new SerialConfiguration(_comPort, _baudrate, false);
        }

        public void Process()
        {
        }

        public void Start()
        {
            // A fresh configuration from the stored port and baud rate, plus cleared queues, means
            // each start begins without stale packets.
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

            // A formatting failure drops the message silently.
            if (spriteMessageBytes == null)
            {
                return;
            }

            byte[] buf = new byte[4 + spriteMessageBytes.Length];
            // The header comes first and the message follows at offset 4, so the buffer is the
            // message length plus 4.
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

            if (packet.Length < 4)
            {
                return null;
            }

            // The header is never parsed, so its source and protocol fields are not checked.
            // Parsing begins right after it.
            uint ix = 4;

            SpriteMessage spriteMessage;
            string err;
            if (SpriteMessage.TryParse(packet, (uint)packet.Length, ref ix, out spriteMessage, out err))
            {
                return spriteMessage;
            }
            else
            {
                // Reports the parser's error text together with a hex rendering of the packet.
                DebugMessage(String.Format("Failed to parse Sprite message: {0} {1}", err, Conversions.ToHexString(packet, 4, false)));
                return null;
            }
        }

        void SerialLayer_NewDebugMessage(object sender, DebugMessageEventArgs e)
        {
        }

        void PacketLayer_NewDebugMessage(object sender, DebugMessageEventArgs e)
        {
            DebugMessage("P: " + e.DebugMessage);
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
