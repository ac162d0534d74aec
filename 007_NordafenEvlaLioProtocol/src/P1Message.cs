/*
 * Frames every message with a 24-byte header carrying sync bytes, a CRC, protocol and message
 * versions, the message type, a sequence number, the payload length and a source id. The payload
 * layout is left to derived classes. Parse checks size, sync bytes, declared length and CRC. It
 * then picks a concrete class from the type field through CreateEmpty and hands that class only
 * the payload slice. Format writes the header with zero placeholders into one static buffer under
 * a lock, lets the derived class append its payload, then patches in the length and finally the
 * CRC.
 */
using System;
using System.Linq;

namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// EvlaLio Protocol message framing and CRC support
    /// This base class implements all of the message details except for the payload parsing;
    /// Parsing of message payloads is implemented in the derived classes.
    /// </summary>
    public abstract class P1Message
    {
        public const byte SyncByte0 = 0x2E;
        public const byte SyncByte1 = 0x31;
        /// <summary>
        /// Header fields fill offsets 0 to 23: sync at 0-1, reserved at 2-3, CRC at 4-7, versions
        /// at 8-9, type at 10-11, sequence at 12-15, payload length at 16-19 and source id at
        /// 20-23.
        /// </summary>
        public const int HeaderSize = 24;
        public const int MaxMessageSize = 1024;
        /// <summary>
        /// 1024 - 24 leaves 1000 bytes for the payload in the shared format buffer.
        /// </summary>
        public const int MaxPayloadSize = (MaxMessageSize - HeaderSize);

        public const int PayloadLengthIx = 16;
        public const int CrcIx = 4;
        /// <summary>
        /// The CRC covers everything from offset 8 to the end of the payload. The sync bytes,
        /// reserved bytes and the CRC field itself are outside it.
        /// </summary>
        public const int CrcStartIx = 8;

        public byte ProtocolVersion { get; set; }
        public byte MessageVersion { get; set; }

        public MessageType MessageType { get; private set; }
        public uint Sequence { get; set; }
        public uint SourceId { get; set; }

        public override string ToString() => MessageType.ToString();
        /// <summary>
        /// For example, a CommandResponse with Sequence 7 describes itself as "CommandResponse-7 -
        /// " followed by its own ChildDescription. Classes without an override show "...".
        /// </summary>
        public string Description => $"{MessageType}-{Sequence} - {ChildDescription}";

        protected virtual string ChildDescription => "...";

        public P1Message(MessageType messageType)
        {
            MessageType = messageType;
            // Every construction takes the next number, including instances built by Parse through
            // CreateEmpty. Their Sequence is then overwritten with the value read from the wire.
            Sequence = AutoSequence++;
        }

        public static P1Message Parse(byte[] bytes)
        {
            // A whole header must be present before any field is read.
            if (bytes.Length < HeaderSize)
            {
                throw new Exception("Invalid message, not enough bytes");
            }

            if (bytes[0] != SyncByte0 || bytes[1] != SyncByte1)
            {
                throw new Exception("Invalid message, incorrect preamble");
            }

            // Starts at offset 4, skipping the sync bytes already checked and the two reserved
            // bytes.
            var ix = 4;
            var crc = Prs.U32(bytes, ref ix);
            var protocolVersion = Prs.U8(bytes, ref ix);
            var messageVersion = Prs.U8(bytes, ref ix);
            var messageTypeInt = Prs.U16(bytes, ref ix);
            var inst = CreateEmpty((MessageType)messageTypeInt);
            // Versions are copied onto the instance after it is created, because the constructors
            // take only the message type.
            inst.ProtocolVersion = protocolVersion;
            inst.MessageVersion = messageVersion;
            inst.Sequence = Prs.U32(bytes, ref ix);
            var payloadLength = Prs.U32(bytes, ref ix);
            inst.SourceId = Prs.U32(bytes, ref ix);
            // ix is 24 here. Bytes after the declared payload are tolerated and left out of the
            // CRC; for example, a 40-byte array declaring 10 payload bytes checks offsets 8 to 33.
            if (payloadLength > bytes.Length - ix)
            {
                throw new Exception("Invalid message, payload length exceeds message size");
            }

            // The length check comes first, so this call only covers bytes inside the array. endIx
            // is exclusive.
            var calculatedCrc = CalculateCrc(bytes, CrcStartIx, ix + (int)payloadLength);
            if (crc != calculatedCrc)
            {
                throw new Exception("invalid CRC");
            }

            // The derived class receives only its payload, so its own offsets start at 0.
            var payloadBytes = Prs.Bytes(bytes, ref ix, (int)payloadLength);
            inst.ParsePayload(payloadBytes);

            return inst;
        }

        /// <summary>
        /// Shared by all message types. It is public, so callers can set the next number to be
        /// used.
        /// </summary>
        public static uint AutoSequence = 1;

        /// <summary>
        /// Maps wire types to their parsing classes. Any type not listed becomes a GenericMessage
        /// that keeps the raw payload, so parsing does not fail on unlisted types.
        /// </summary>
        private static P1Message CreateEmpty(MessageType messageType)
        {
            switch (messageType)
            {
                case MessageType.MessageRequest: return new MessageRequest();
                case MessageType.CommandResponse: return new CommandResponse();
                case MessageType.ResetRequest: return new ResetRequest();
                case MessageType.GetConfig: return new GetConfig();
                case MessageType.SetConfig: return new SetConfig();
                case MessageType.ConfigResponse: return new ConfigResponse();
                case MessageType.SaveConfig: return new SaveConfig();
                case MessageType.SetMessageRate: return new SetMessageRate();
                case MessageType.GetMessageRate: return new GetMessageRate();
                case MessageType.MessageRateResponse: return new MessageRateResponse();
                case MessageType.VersionInfo: return new VersionInfo();
                default: return new GenericMessage(messageType);
            }
        }

        /// <summary>
        /// One buffer serves all instances. Format locks on it so concurrent calls cannot
        /// interleave their bytes.
        /// </summary>
        private static byte[] _formatBuffer = new byte[MaxMessageSize];

        public byte[] Format()
        {
            lock (_formatBuffer)
            {
                int ix = 0;
                Fmt.U8(_formatBuffer, ref ix, SyncByte0);
                Fmt.U8(_formatBuffer, ref ix, SyncByte1);
                Fmt.Reserved(_formatBuffer, ref ix, 2);
                // CRC placeholder at offset 4, filled in once the whole message is written.
                Fmt.U32(_formatBuffer, ref ix, 0);
                Fmt.U8(_formatBuffer, ref ix, ProtocolVersion);
                Fmt.U8(_formatBuffer, ref ix, MessageVersion);
                Fmt.U16(_formatBuffer, ref ix, (ushort)MessageType);
                Fmt.U32(_formatBuffer, ref ix, Sequence);
                // Payload length placeholder at offset 16, patched after FormatPayload shows how
                // far it wrote.
                Fmt.U32(_formatBuffer, ref ix, 0);
                Fmt.U32(_formatBuffer, ref ix, SourceId);

                FormatPayload(_formatBuffer, ref ix);

                // For example, a ResetRequest writes a 4-byte payload, which leaves ix at 28 and
                // gives 28 - 24 = 4.
                var payloadLength = (uint)(ix - HeaderSize);
                // A separate index is used so that ix keeps marking the end of the message.
                var lenIx = PayloadLengthIx;
                Fmt.U32(_formatBuffer, ref lenIx, payloadLength);

                // Must come after the length patch, since offset 16 lies inside the CRC range that
                // starts at 8.
                var crc = CalculateCrc(_formatBuffer, CrcStartIx, ix);
                lenIx = CrcIx;
                Fmt.U32(_formatBuffer, ref lenIx, crc);

                // Copies out only the used bytes, so the returned array does not share the static
                // buffer.
                return _formatBuffer.Take(ix).ToArray();
            }
        }

        protected abstract void ParsePayload(byte[] payloadBytes);
        protected abstract void FormatPayload(byte[] buffer, ref int ix);

        /// <summary>
        /// CRC Table is lazy-loaded on first CRC calculated. Not all programs will use CRCs so
        /// no reason to load this up ahead of time.
        /// </summary>
        private static Lazy<uint[]> CrcTable = new Lazy<uint[]>(() =>
        {
            // Builds the standard reflected CRC-32 table from polynomial 0xEDB88320. Each entry is
            // its byte index shifted right eight times, XORed with the polynomial whenever the low
            // bit was set.
            uint[] crcTable = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (uint j = 0; j < 8; j++)
                {
                    if ((crc & 1) > 0)
                        crc = 0xEDB88320 ^ (crc >> 1);
                    else
                        crc = crc >> 1;
                }

                crcTable[i] = crc;
            }
            return crcTable;
        });

        private static uint CalculateCrc(byte[] buffer, int startIx, int endIx)
        {
            var crcTable = CrcTable.Value;
            // Starts from all ones and inverts the result at the end, as standard CRC-32 does.
            // Each byte indexes the table with the low eight bits of the running value XOR that
            // byte.
            var crc = 0U ^ 0xFFFFFFFF;

            for (int ix = startIx; ix < endIx; ix++)
                crc = crcTable[(crc ^ buffer[ix]) & 255] ^ (crc >> 8);

            return crc ^ 0xFFFFFFFF;
        }
    }
}
