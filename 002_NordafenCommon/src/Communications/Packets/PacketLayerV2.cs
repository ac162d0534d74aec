using System;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Packets
{
    /// <summary>
    /// Same framing as Packetizing, run as a stack layer that passes completed payloads upward.
    /// </summary>
    public class PacketLayerV2 : CommunicationLayer<byte[]>
    {
        private enum ReadState
        {
            IDLE = 0,
            PKT_RCD,    // packet received
            PKT_STARTED,// packet started
            LEN1,       // 1st length byte
            LEN2,       // 2nd length byte
            NEXT,       // next payload byte
            NEXT_ESC,   // next payload escape
            CRC2        // 2nd CRC byte
        };

        // final value of CRC
        private const ushort FINAL_CRC = 0x1D0F;

        // Maximum packet length
        public const int MAX_LENGTH = 1 << 12;

        // Identifier bytes
        // Subsequent protocol identifiers to be defined here (i.e. with different codes)
        private const byte PFS = 0xEC;

        // Escaping bytes
        private const byte ESC = 0xDE;
        private const byte PFS_P = 0xED;
        private const byte ESC_P = 0xEB;

        /// <summary>
        /// Current Read State
        /// </summary>
        private ReadState _readState = new ReadState();

        /// <summary>
        /// Current Read Index
        /// </summary>
        private int _readIx = 0;

        /// <summary>
        /// Sized to MAX_LENGTH.
        /// </summary>
        private byte[] _readBuffer = new byte[4096];

        /// Supplied and Computed Length
        private ushort _length;

        /// Maintained CRC
        private ushort _crc;

        public PacketLayerV2() : base("PacketLayerV2")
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

            foreach (var b in message)
            {
                _readState = InputNextByte(b);
            }
        }

        private ReadState InputNextByte(byte b)
        {
            // always look for the start
            if (b == PFS)
            {
                // reset
                _readIx = 0;
                _length = 0;
                _crc = 0xFFFF;

                // go
                return ReadState.LEN1;
            }

            switch (_readState)
            {
                case ReadState.LEN1:

                    // should be true here
                    if ((b & 0x80) > 0)
                    {
                        return ReadState.IDLE;
                    }

                    _length = b;
                    _length <<= 7;
                    _crc = CrcMototrbo.SingleByte(_crc, b);

                    return ReadState.LEN2;

                case ReadState.LEN2:

                    _length |= b;

                    // should be true here
                    if ((b & 0x80) > 0 || _length > MAX_LENGTH || _length == 0)
                    {
                        return ReadState.IDLE;
                    }

                    _crc = CrcMototrbo.SingleByte(_crc, b);

                    return ReadState.NEXT;

                case ReadState.NEXT:

                    if (b == ESC)
                        return ReadState.NEXT_ESC;

                    return FillReceivedByte(b);

                case ReadState.NEXT_ESC:

                    if (b == ESC_P)
                    {
                        return FillReceivedByte(ESC);
                    }

                    if (b == PFS_P)
                    {
                        return FillReceivedByte(PFS);
                    }

                    return ReadState.IDLE;

                default:
                    return _readState;
            }
        }

        private ReadState FillReceivedByte(byte b)
        {
            _crc = CrcMototrbo.SingleByte(_crc, b);

            if (_readIx < _length)
            {
                _readBuffer[_readIx++] = b;
                return ReadState.NEXT;
            }

            _readIx++;

            // full packet
            if (_readIx >= _length + 2)
            {
                if (_crc == FINAL_CRC)
                {
                    byte[] buffer = new byte[_length];

                    Array.Copy(_readBuffer, 0, buffer, 0, _length);

                    DebugMessage("<- " + buffer.ToHexString());

                    SendRawDataUp(buffer);
                }

                // Returns to idle after a bad CRC too; the frame is silently dropped.
                return ReadState.IDLE;
            }

            return ReadState.NEXT;
        }

        public override TransmitResult TransmitMessage(byte[] message)
        {
            if (message == null || message.Length > MAX_LENGTH)
            {
                return TransmitResult.InvalidMessage;
            }

            // Count is start byte, 2 bytes for length, plus payload, plus 2 bytes for CRC, each possibly escaped
            int outIx = 0;
            ushort crc = 0xFFFF;
            // Lengths over MAX_LENGTH are refused above, so the cast cannot truncate; the
            // receiver rejects anything over MAX_LENGTH.
            ushort length = (ushort)message.Length;
            ushort pad = 0;
            byte[] tempBuffer = new byte[(length + 4) * 2];

            // Start packet
            tempBuffer[outIx++] = PFS;

            // Length bytes (must fit within 14 bits, leaving 2 for parity)
            FillSendByte((byte)((length >> 7) & 0x7F), tempBuffer, ref outIx, ref crc);
            FillSendByte((byte)(length & 0x7F), tempBuffer, ref outIx, ref crc);

            // Payload
            foreach (var b in message)
            {
                FillSendByte(b, tempBuffer, ref outIx, ref crc);
            }

            crc ^= 0xFFFF;

            // CRC bytes
            FillSendByte((byte)((crc >> 8) & 0xFF), tempBuffer, ref outIx, ref pad);
            FillSendByte((byte)(crc & 0xFF), tempBuffer, ref outIx, ref pad);

            // Valid portion of final buffer
            var outputArr = new byte[outIx];
            Array.Copy(tempBuffer, 0, outputArr, 0, outIx);

            DebugMessage("-> " + message.ToHexString());

            return SendRawDataDown(outputArr);
        }

        private void FillSendByte(byte b, byte[] buffer, ref int ix, ref ushort crc)
        {
            crc = CrcMototrbo.SingleByte(crc, b);

            if (b == ESC)
            {
                buffer[ix++] = ESC;
                buffer[ix++] = ESC_P;
            }
            else if (b == PFS)
            {
                buffer[ix++] = ESC;
                buffer[ix++] = PFS_P;
            }
            else
            {
                buffer[ix++] = b;
            }
        }

        public override TransmitResult TransmitRawData(byte[] buffer)
        {
            return TransmitMessage(buffer);
        }
    }
}
