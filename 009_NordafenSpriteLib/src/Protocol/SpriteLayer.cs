/*
 * Sits between the raw transport and Sprite messages. Each incoming buffer starts with a 6-byte
 * remote endpoint followed by one or more Sprite messages, and each message is parsed, stamped
 * with that endpoint and passed up. Outgoing messages are formatted and prefixed with their own
 * 6-byte endpoint before going to the lower layer. Raw data can only arrive from below, because
 * TransmitRawData on this layer throws.
 */
using System;
using System.Collections.Generic;
using System.Net;

using Nordafen.Common.Communications;
using Nordafen.Common.Utility;

namespace Nordafen.SpriteLib.Protocol
{
    public class SpriteLayer : CommunicationLayer<SpriteMessage>
    {
        private object _lock = new object();
        public SpriteLayer()
            : base("Sprite Layer")
        {
        }

        public override void HandleReceivedRawData(byte[] buffer)
        {
            // A buffer under 6 bytes has no room for the endpoint header and is dropped; a buffer
            // of exactly 6 bytes yields an endpoint but no messages.
            if (buffer == null || buffer.Length < 6)
            {
                // drop any buffer that is too small to contain even an IP:port
                return;
            }

            IPEndPoint remote = Conversions.ToIPEndPoint(buffer, 0);
            SpriteMessage newSpriteMessage;
            string errorMsg;
            uint buflen = (uint)buffer.Length;
            uint offset = 6;

            // TryParse advances offset past each message, so every message in one buffer is
            // delivered in turn. On a parse failure, the rest of the buffer from that message's
            // start is logged as hex and the remainder is discarded.
            while (offset < buffer.Length)
            {
                uint startOffset = offset;

                if (SpriteMessage.TryParse(buffer, buflen, ref offset, out newSpriteMessage, out errorMsg) == false)
                {
                    string bufDesc = Conversions.ToHexString(buffer, (int)startOffset, (int)(buflen - startOffset), true);

                    DebugMessage(string.Format("Failed to parse message: {0}", bufDesc));
                    return;
                }

                newSpriteMessage.RemoteAddress = remote;
                DebugMessage("<- " + newSpriteMessage.Description());
                this.HandleReceivedMessage(newSpriteMessage);
            }
        }

        protected override void HandleReceivedMessage(SpriteMessage spriteMessage)
        {
            this.SendMessageUp(spriteMessage);
        }

        public override TransmitResult TransmitMessage(SpriteMessage message)
        {
            if (message.RemoteAddress == null)
            {
                throw new SpriteException(SpriteError.MissingData, "No IPEndpoint in Sprite message");
            }

            SpriteMessage msg = message as SpriteMessage;

            DebugMessage("-> " + msg.Description());

            byte[] spriteBytes = msg.Format();
            // The endpoint fills the first 6 bytes and the formatted message follows it, which is
            // the same layout HandleReceivedRawData reads.
            byte[] raw = new byte[spriteBytes.Length + 6];

            Conversions.ToBytes(msg.RemoteAddress).CopyTo(raw, 0);
            spriteBytes.CopyTo(raw, 6);

            if (this.LowerLayer == null)
            {
                return TransmitResult.NotConnected;
            }
            else
            {
                return this.LowerLayer.TransmitRawData(raw);
            }
        }

        public override TransmitResult TransmitRawData(byte[] buffer)
        {
            throw new NotSupportedException();
        }
    }
}
