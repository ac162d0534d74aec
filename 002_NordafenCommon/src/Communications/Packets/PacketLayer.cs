using System;
using System.Linq;
using System.Text;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Packets {
    /// <summary>
    /// The PacketLayer deals with alignment on the byte stream. That is, it uses
    /// special start and end characters to find and synchronize packets off of a
    /// byte (or character) stream. It also handles escape characters for embedding
    /// start, end, and escape characters within the actual message payload.
    /// </summary>
    public class PacketLayer : CommunicationLayer<byte[]>
    {
        /// <summary>
        /// Upper bound on unescaped body bytes kept for one packet, CRC included: the largest
        /// message the 14-bit length field carries (16383) plus the 2 CRC bytes.
        /// </summary>
        public const int MAX_MSG_SIZE = 0x3FFF + 2;

        // Transmit related
        private const byte DLE = (byte)'\x10';  // Escape character
        private const byte STX = (byte)'\x02';  // Start of packet character
        private const byte ETX = (byte)'\x03';  // End of packet character
        /// <summary>
        /// An escaped byte goes out as DLE then the byte XOR 0x33, e.g. STX 0x02 becomes 0x31, ETX
        /// 0x03 becomes 0x30 and DLE 0x10 becomes 0x23, so no framing byte appears inside a body.
        /// </summary>
        private const byte ESC_XOR = (byte)'\x33';

        // Read related
        private byte[] _readBuffer = new byte[MAX_MSG_SIZE + 1];

        private enum ReadState {
            IDLE,
            LEN_1,
            LEN_2,
            PACKET_BODY,
            PACKET_BODY_ESC
        }

        /// <summary>
        /// Parser state persists across calls, so a packet may arrive split over several buffers.
        /// </summary>
        private ReadState _readState = ReadState.IDLE;
        private int _bytesRead = 0;
        private ushort _readLen = 0;
        

        // Report any errors
        private int _crcErrors = 0;
        private int _lengthErrors = 0;
        private int _bufferOverrunErrors = 0;
        private int _illegalEscapeErrors = 0;

        /// <summary>
        /// This constructor will initialize the class.
        /// </summary>
        public PacketLayer() : base("PacketLayer")
        {
        }

        public override void HandleReceivedRawData(byte[] buffer)
        {
            // Raw bytes from the layer below go straight into the frame parser.
            HandleReceivedMessage(buffer);
        }

        protected override void HandleReceivedMessage(byte[] message)
        {
            // A null buffer is ignored and leaves the parser state as it was.
            if (message == null)
                return;

            for (int i = 0; i < message.Length; i++)
            {
                _readState = InputNextByte(message[i]);
            }
        }

        /// <summary>
        /// This function is used to input a series of characters 
        /// to look for start and end of packet characters.
        /// This uses a state machine style of programing as it 
        /// is easy to read the serial port one byte at a time.
        /// </summary>
        /// <param name="b">The next byte from the serial stream to parse.</param>
        /// <returns>The next read state.</returns>
        private ReadState InputNextByte(byte b)
        {
            // Checked before the state switch, so any STX, even mid-packet, drops the partial
            // packet and starts a new one.
            if (b == STX)
            {
                // First uniquely identifiable Start of Packet character.
                _bytesRead = 0;
                return ReadState.LEN_1;
            }

            // In IDLE every byte other than STX falls through to the final return and is
            // discarded.
            switch (_readState)
            {
                case ReadState.LEN_1:
                    // Both length bytes must have the high bit set, which keeps them distinct from
                    // STX, ETX and DLE; each carries seven bits, and a byte without it drops the
                    // frame.
                    if ((b & 0x80) > 0)
                    {
                        _readLen = (ushort)((b & 0x7F) << 7);
                        return ReadState.LEN_2;
                    }
                    return ReadState.IDLE;

                case ReadState.LEN_2:
                    if ((b & 0x80) > 0)
                    {
                        _readLen += (ushort)(b & 0x7F);
                        return ReadState.PACKET_BODY;
                    }
                    return ReadState.IDLE;

                case ReadState.PACKET_BODY:
                    if (b == ETX)
                    {
                        // _readLen counts message bytes only and the buffer holds unescaped bytes,
                        // so a complete packet holds _readLen + 2 bytes with the CRC.
                        if ((_readLen + 2) == _bytesRead)
                        {
                            ushort msgCrc = NetworkBitConverter.ToUInt16(_readBuffer, _bytesRead - 2);
                            // The CRC covers only the unescaped message, not the length bytes.
                            ushort calcCrc = CrcMototrbo.FullCrc(_readBuffer, 0, _bytesRead - 2);

                            if (msgCrc == calcCrc)
                            {
                                byte[] message = new byte[_bytesRead - 2];
                                Array.Copy(_readBuffer, 0, message, 0, message.Length);

                                DebugMessage(string.Format("<- {0}", Utility.Conversions.ToHexString(message, 0, false)));

                                SendMessageUp(message);
                            }
                            else
                            {
                                _crcErrors++;

                                DebugMessage(string.Format("Invalid CRC ({0:X4}, {1:X4})", msgCrc, calcCrc));
                            }
                        }
                        else
                        {
                            _lengthErrors++;

                            DebugMessage("Invalid length on receiving ETX");
                        }

                        return ReadState.IDLE;
                    }
                    else if (b == DLE)
                    {
                        // The DLE itself is not stored; the next byte is decoded.
                        return ReadState.PACKET_BODY_ESC;
                    }
                    else if (_bytesRead < MAX_MSG_SIZE)
                    {
                        _readBuffer[_bytesRead++] = b;
                        return ReadState.PACKET_BODY;
                    }
                    else
                    {
                        // An over-long body drops the packet, and bytes are ignored until the next
                        // STX.
                        _bufferOverrunErrors++;
                        return ReadState.IDLE;
                    }

                case ReadState.PACKET_BODY_ESC:
                    b = (byte)(b ^ ESC_XOR);
                    // Only the three framing bytes may be escaped; anything else drops the packet.
                    if (b == STX || b == ETX || b == DLE)
                    {
                        if (_bytesRead < MAX_MSG_SIZE)
                        {
                            _readBuffer[_bytesRead++] = b;
                            return ReadState.PACKET_BODY;
                        }
                        else
                        {
                            _bufferOverrunErrors++;
                            return ReadState.IDLE;
                        }
                    }
                    else
                    {
                        _illegalEscapeErrors++;
                        return ReadState.IDLE;
                    }
            }

            return ReadState.IDLE;
        }
        
        /// <summary>
        /// This function is used to send a message and add 
        /// the proper byte-stuffing, CRC, and start/end characters.
        /// </summary>
        /// <param name="message">A byte array with the message to send.</param>
        public override TransmitResult TransmitMessage(byte[] message)
        {
            if (message == null)
                return TransmitResult.InvalidMessage;

            ushort crc = CrcMototrbo.FullCrc(message, 0, message.Length);

            // Worst case every message and CRC byte is escaped, doubling the size.
            byte[] escapedMessage = new byte[(message.Length + 2) * 2];

            uint indx = 0;

            // The CRC is computed before escaping and is escaped along with the message.
            foreach (byte b in message.Concat(NetworkBitConverter.GetBytes(crc)))
            {
                if (b == STX || b == ETX || b == DLE)
                {
                    escapedMessage[indx++] = DLE;
                    escapedMessage[indx++] = (byte)(b ^ ESC_XOR);
                }
                else
                    escapedMessage[indx++] = b;
            }

            // Four extra bytes: STX, two length bytes and ETX.
            var payload = new byte[indx + 4];

            payload[0] = STX;
            // Unescaped message length without CRC, split into two 7-bit groups, e.g. 300 gives
            // 0x82, 0xAC. Only 14 bits fit, so 0 to 16383.
            payload[1] = (byte)(((message.Length >> 7) & 0x7F) | 0x80);
            payload[2] = (byte)((message.Length & 0x7F) | 0x80);
            Array.Copy(escapedMessage, 0, payload, 3, indx);
            payload[payload.Length - 1] = ETX;

            DebugMessage(string.Format("-> {0}", Utility.Conversions.ToHexString(message, 0, false)));

            return SendRawDataDown(payload);
        }

        public override TransmitResult TransmitRawData(byte[] buffer)
        {
            // Raw data is framed exactly like a message.
            return TransmitMessage(buffer);
        }
    }
}
