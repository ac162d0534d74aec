using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol {
    /// <summary>
    /// This is used to hold a Tiny Message header.
    /// </summary>
    public class TinyHeader {
        /// <summary>
        /// The message App ID number for a Sprite message.
        /// </summary>
        public const byte AppSprite = 1;
        
        /// <summary>
        /// The message App ID number for a passthrough message.
        /// </summary>
        public const byte AppPassthrough = 2;

        /// <summary>
        /// The message App ID number for a debug message.
        /// </summary>
        public const byte AppDebug = 3;

        /// <summary>
        /// The message Router ID number for an unsolicited message.
        /// </summary>
        public const byte RoutingUnsolicited = 0;

        /// <summary>
        /// The header length for a Tait tiny message header.
        /// </summary>
        public const int TAIT_LENGTH = 3;

        /// <summary>
        /// The header length for a Zalnodor tiny message header.
        /// </summary>
        public const int ZALNODOR_LENGTH = 4;

        /// <summary>
        /// Getter for the message's source application ID.
        /// </summary>
        public Byte SrcApp {
            get { return _srcApp; }
        }

        /// <summary>
        /// Getter for the message's destination application ID.
        /// </summary>
        public Byte DstApp {
            get { return _dstApp; }
        }

        /// <summary>
        /// Getter for the message's protocol ID.
        /// </summary>
        public TinyProtocol Protocol {
            get { return _protocol; }
        }

        /// <summary>
        /// Getter for the message's length.
        /// </summary>
        public UInt16 Length {
            get { return _length; }
        }

        /// <summary>
        /// Constructor for the TinyHeader.
        /// </summary>
        public TinyHeader(Byte srcApp, Byte dstApp, TinyProtocol protocol, UInt16 length) {
            _srcApp = srcApp;
            _dstApp = dstApp;
            _protocol = protocol;
            _length = length;
        }

        /// <summary>
        /// Parse a Tait tiny message header.
        /// </summary>
        /// <param name="buffer">The buffer of bytes to parse.</param>
        /// <param name="offset">The offset into the buffer where the format starts.</param>
        public static TinyHeader TaitParse(Byte[] buffer, int offset) {
            // Throws ArgumentException when the offset is negative or fewer than 3 bytes remain.
            if (offset < 0 || offset + TAIT_LENGTH > buffer.Length) {
                throw new ArgumentException("Invalid arguments");
            }

            // The Tait header is 24 bits read big-endian. From the top down: src 6 bits, dst 6,
            // protocol 5, length 7.
            uint ui = (uint)(buffer[offset]) << 16 | (uint)(buffer[offset + 1]) << 8 | (buffer[offset + 2]);

            // The Tait length holds 0 to 127.
            Byte length = (Byte)(ui & 0x7F);
            ui >>= 7;

            TinyProtocol protocol = (TinyProtocol)(ui & 0x1F);
            ui >>= 5;

            Byte dstApp = (Byte)(ui & 0x3F);
            ui >>= 6;

            Byte srcApp = (Byte)(ui & 0x3F);

            return new TinyHeader(srcApp, dstApp, protocol, length);
        }

        /// <summary>
        /// Format the fields into a buffer.
        /// </summary>
        /// <param name="buffer">The buffer of bytes to format the header into.</param>
        /// <param name="offset">The offset into the buffer to start formatting the fields.</param>
        public void TaitFormat(Byte[] buffer, int offset) {
            if (offset < 0 || offset + TAIT_LENGTH > buffer.Length) {
                throw new ArgumentException("Invalid arguments");
            }

            uint ui = 0;

            // Fields wider than their slot are masked, not rejected. For example, a src of 65 is
            // stored as 1.
            ui |= (Byte)(_srcApp & 0x3F);
            ui <<= 6;
            ui |= (Byte)(_dstApp & 0x3F);
            ui <<= 5;
            ui |= (Byte)((Byte)_protocol & 0x1F);
            ui <<= 7;
            ui |= (Byte)(_length & 0x7F);

            buffer[offset] = (Byte)(ui >> 16);
            buffer[offset + 1] = (Byte)(ui >> 8);
            buffer[offset + 2] = (Byte)(ui);
        }

        /// <summary>
        /// Parse a Zalnodor tiny message header.
        /// </summary>
        /// <param name="buffer">The buffer of bytes to parse.</param>
        /// <param name="offset">The offset into the buffer where the format starts.</param>
        public static TinyHeader ZalnodorParse(Byte[] buffer, int offset) {
            // Throws ArgumentException when the offset is negative or fewer than 4 bytes remain.
            if (offset < 0 || offset + ZALNODOR_LENGTH > buffer.Length) {
                throw new ArgumentException("Invalid arguments");
            }

            // The Zalnodor header is 32 bits in network byte order. From the top down: src 8 bits,
            // dst 8, protocol 4, length 12.
            uint ui = NetworkBitConverter.ToUInt32(buffer, offset);

            // The Zalnodor length holds 0 to 4095.
            UInt16 length = (UInt16)(ui & 0xFFF);
            ui >>= 12;

            TinyProtocol protocol = (TinyProtocol)(ui & 0xF);
            ui >>= 4;

            Byte dstApp = (Byte)(ui & 0xFF);
            ui >>= 8;

            Byte srcApp = (Byte)(ui & 0xFF);

            return new TinyHeader(srcApp, dstApp, protocol, length);
        }

        /// <summary>
        /// Format the fields into a buffer.
        /// </summary>
        /// <param name="buffer">The buffer of bytes to format the header into.</param>
        /// <param name="offset">The offset into the buffer to start formatting the fields.</param>
        public void ZalnodorFormat(Byte[] buffer, int offset) {
            if (offset < 0 || offset + ZALNODOR_LENGTH > buffer.Length) {
                throw new ArgumentException("Invalid arguments");
            }

            uint ui = 0;

            // The shifts must match the order ZalnodorParse unpacks. For example, src 1, dst 1,
            // protocol 0, length 10 packs to 0x0101000A.
            ui |= (Byte)(_srcApp & 0xFF);
            ui <<= 8;
            ui |= (Byte)(_dstApp & 0xFF);
            ui <<= 4;
            ui |= (Byte)((Byte)_protocol & 0xF);
            ui <<= 12;
            // Lengths over 4095 keep only their low 12 bits, so the value read back differs from
            // the one written.
            ui |= (UInt16)(_length & 0xFFF);

            NetworkBitConverter.GetBytes(ui).CopyTo(buffer, offset);
        }

        #region private_members
        private Byte _srcApp;
        private Byte _dstApp;
        private TinyProtocol _protocol;
        private UInt16 _length;
        #endregion
    }
}
