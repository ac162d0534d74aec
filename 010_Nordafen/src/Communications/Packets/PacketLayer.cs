using System;
using System.Linq;
using System.Text;

using Nordafen.Extensions;
using Nordafen.Serialization;
using Nordafen.Utility.Checksums;

namespace Nordafen.Communications.Packets
{
    /// <summary>
    /// Framing layer: STX, two length bytes with the top bit set, DLE-escaped payload plus
    /// big-endian-by-name CRC, then ETX.
    /// </summary>
    public class PacketLayer : CommunicationLayer<byte[]>
    {
        private enum ReadState
        {
            IDLE,
            LEN_1,
            LEN_2,
            PACKET_BODY,
            PACKET_BODY_ESC,
        };

        // Maximum message size of packets
        public const int MAX_MSG_SIZE = 0x4000;

        // Identifier bytes
        private const byte DLE = 0x10;
        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        // Escaping byte
        private const byte ESC_XOR = 0x33;

        private ReadState _readState = ReadState.IDLE;

        /// <summary>
        /// One byte beyond MAX_MSG_SIZE.
        /// </summary>
        private byte[] _readBuffer = new byte[MAX_MSG_SIZE + 1];

        private int _bytesRead = 0;

        private ushort _readLen = 0;

        /// <summary>
        /// Error counters are only incremented here; nothing shown reads them.
        /// </summary>
        private int _crcErrors = 0;
        private int _lengthErrors = 0;
        private int _bufferOverrunErrors = 0;
        private int _illegalEscapeErrors = 0;

        public PacketLayer() : base("PacketLayer")
        {

        }

        public override void HandleReceivedRawData(byte[] buffer)
        {
            HandleReceivedMessage(buffer);
        }

        protected override void HandleReceivedMessage(byte[] message)
        {
            if (message == null)
                return;

            for (int ix = 0; ix < message.Length; ix++)
            {
                _readState = InputNextByte(message[ix]);
            }
        }

        private ReadState InputNextByte(byte b)
        {
            // always look for the start
            if (b == STX)
            {
                _bytesRead = 0;

                return ReadState.LEN_1;
            }

            switch (_readState)
            {
                case ReadState.LEN_1:
                    // should be true here
                    if ((b & 0x80) > 0)
                    {
                        // Each length byte has its top bit forced on, so the 14-bit length is
                        // (b1&0x7F)<<7 + (b2&0x7F); 0x81,0x85 gives 133.
                        _readLen = (ushort)((b & 0x7F) << 7);
                        return ReadState.LEN_2;
                    }

                    return ReadState.IDLE;

                case ReadState.LEN_2:
                    // should be true here
                    if ((b & 0x80) > 0)
                    {
                        _readLen = (ushort)(_readLen + (b & 0x7F));
                        return ReadState.PACKET_BODY;
                    }

                    return ReadState.IDLE;

                case ReadState.PACKET_BODY:
                    switch (b)
                    {
                        case ETX:
                            // The body holds the payload followed by two CRC bytes, so a complete
                            // frame is _readLen + 2 bytes.
                            if (_readLen + 2 == _bytesRead)
                            {
                                // ETX encountered and have received all the bytes that we
                                // expected should be in the data packet. When we received
                                // the _readLen (length of the input data message), we also
                                // expected to receive 2 more bytes for the CRC sent immediately
                                // after original input data.
                                var expected_crc = NetworkBitConverter.ToUInt16(_readBuffer, _bytesRead - 2);
                                var calculated_crc = CrcMototrbo.FullCrc(_readBuffer, 0, _bytesRead - 2);

                                if (expected_crc == calculated_crc)
                                {
                                    // CRC received checks out - send the message (not including the CRC bytes) up the stack
                                    byte[] buffer = new byte[_bytesRead - 2];
                                    Array.Copy(_readBuffer, 0, buffer, 0, buffer.Length);

                                    DebugMessage("<- " + buffer.ToHexString());

                                    SendMessageUp(buffer);
                                }
                                else
                                {
                                    _crcErrors++;
                                    DebugMessage(String.Format("Invalid CRC ({0:X4}, {1:X4})", expected_crc, calculated_crc));
                                }
                            }
                            else
                            {
                                _lengthErrors++;
                                DebugMessage("Invalid length on receiving ETX");
                            }

                            // Go back idle
                            return ReadState.IDLE;

                        case DLE:
                            // Start of escaped byte
                            return ReadState.PACKET_BODY_ESC;

                        default:
                            // Bodies longer than MAX_MSG_SIZE are dropped rather than overrun the
                            // buffer.
                            if (_bytesRead < MAX_MSG_SIZE)
                            {
                                _readBuffer[_bytesRead++] = b;

                                // Continue looking for more packet body bytes
                                return ReadState.PACKET_BODY;
                            }
                            else
                            {
                                _bufferOverrunErrors += 1;

                                // Go back idle
                                return ReadState.IDLE;
                            }
                    }

                case ReadState.PACKET_BODY_ESC:
                    // Prepare for previous char
                    b ^= ESC_XOR;

                    switch (b)
                    {
                        case STX:
                        case ETX:
                        case DLE:
                            if (_bytesRead < MAX_MSG_SIZE)
                            {
                                _readBuffer[_bytesRead++] = b;

                                // Continue looking for more packet body bytes
                                return ReadState.PACKET_BODY;
                            }
                            else
                            {
                                _bufferOverrunErrors += 1;

                                // Go back idle
                                return ReadState.IDLE;
                            }

                        default:
                            _illegalEscapeErrors += 1;
                            return ReadState.IDLE;
                    }

                default:
                    // should never get here => return to idle state
                    return ReadState.IDLE;
            }
        }

        public override TransmitResult TransmitMessage(byte[] message)
        {
            if (message == null)
            {
                return TransmitResult.InvalidMessage;
            }

            // calculate CRC of input message
            ushort crc = CrcMototrbo.FullCrc(message, 0, message.Length);

            // output message is size of input message + length bytes + CRC bytes => this is the initial
            // estimated max length. Input data escaping is accounted for later. Allocate a temp buffer
            // that is double this size since each input data byte might need to be escaped
            byte[] data = new byte[(message.Length + 2) * 2];

            uint data_len = 0;

            // Search for specific bytes to escape
            foreach (byte b in message.Concat(NetworkBitConverter.GetBytes(crc)))
            {
                // These literals are STX, ETX and DLE; the escape must match the receiver's
                // checks.
                if (b == 0x02 || b == 0x03 || b == 0x10)
                {
                    data[data_len++] = 0x10;
                    data[data_len++] = (byte)(b ^ 0x33);
                }
                else
                {
                    data[data_len++] = b;
                }
            }

            // Final packet
            byte[] packet = new byte[data_len + 4];

            // Start
            packet[0] = 0x02;

            // Length bytes (must fit within 14 bits, leaving 2 for parity)
            packet[1] = (byte)((message.Length >> 7) & 0x7f | 0x80);
            packet[2] = (byte)((message.Length) & 0x7f | 0x80);

            // Data
            Array.Copy(data, 0, packet, 3, data_len);

            // Stop
            packet[packet.Length - 1] = 0x03;

            DebugMessage("-> " + message.ToHexString());

            return SendRawDataDown(packet);
        }

        public override TransmitResult TransmitRawData(byte[] buffer)
        {
            return TransmitMessage(buffer);
        }
    }
}
