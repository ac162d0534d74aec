using System;

using Nordafen.Utility.Checksums;

namespace Nordafen.Communications.Packets
{
    /// <summary>
    /// Framing codec: PFS start byte, two 7-bit length bytes, escaped payload, then a CRC that
    /// makes the running CRC end at FINAL_CRC.
    /// </summary>
    public class Packetizing
    {
        /// Maximum packet length
        public const int MAX_LENGTH = 1 << 12;

        private enum ReadState
        {
            IDLE,       // no state
            PKT_RCD,    // packet received
            PKT_STARTED,// packet started
            LEN1,       // 1st length byte
            LEN2,       // 2nd length byte
            NEXT,       // next payload byte
            NEXT_ESC,   // next payload escape
            CRC2,       // 2nd CRC byte
            FOUND       // found a CRC match
        };

        // final value of CRC
        private const ushort FINAL_CRC = 0x1D0F;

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

        private byte[] _readBuffer = new byte[MAX_LENGTH];

        /// <summary>
        /// Current Read Index
        /// </summary>
        private int _readIx = 0;

        /// Supplied and Computed Length
        private ushort _length;

        /// Maintained CRC
        private ushort _crc;

        /// <summary>
        /// Feed one byte at a time; returns the payload when a packet completes with a good CRC,
        /// otherwise null.
        /// </summary>
        public byte[] Feed(byte b)
        {
            _readState = InputNextByte(b);

            if (_readState == ReadState.FOUND)
            {
                // Reset
                _readState = ReadState.IDLE;

                var buffer = new byte[_length];
                Array.Copy(_readBuffer, 0, buffer, 0, _length);

                return buffer;
            }

            return null;
        }

        /// <summary>
        /// On new byte input through deframe
        /// </summary>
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

                    // Length is high7<<7 | low7, for example 0x01,0x05 gives 133.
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

                    // Any byte other than ESC_P or PFS_P after ESC aborts the frame.
                    return ReadState.IDLE;

                default:
                    return _readState;
            }
        }

        /// <summary>
        /// All payload and CRC bytes go into the CRC; only the first _length bytes are stored.
        /// </summary>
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
                    return ReadState.FOUND;
                }

                return ReadState.IDLE;
            }

            return ReadState.NEXT;
        }

        public void Reset()
        {
            _readState = ReadState.IDLE;
            _readIx = 0;
            _length = 0;
            // Sets the CRC to 0; it becomes 0xFFFF again on the next PFS.
            _crc = 0;
        }

        /// <summary>
        /// Packetize the input, without encryption
        /// </summary>
        public static byte[] Format(byte[] input, int offset, int length)
        {
            // Count is start byte, 2 bytes for length, plus payload, plus 2 bytes for CRC, each possibly escaped
            int outIx = 0;
            ushort crc = 0xFFFF;
            ushort pad = 0;
            // Worst case every one of the length+4 bytes after the start byte is escaped, doubling
            // its size.
            byte[] tempBuffer = new byte[(length + 4) * 2];

            // Start packet
            tempBuffer[outIx++] = PFS;

            // Length bytes (must fit within 14 bits, leaving 2 for parity)
            FillSendByte((byte)((length >> 7) & 0x7F), tempBuffer, ref outIx, ref crc);
            FillSendByte((byte)(length & 0x7F), tempBuffer, ref outIx, ref crc);

            // Payload
            for (var stop = offset + length; offset < stop; ++offset)
            {
                FillSendByte(input[offset], tempBuffer, ref outIx, ref crc);
            }

            // The CRC is inverted before sending, so the receiver's running CRC ends at a fixed
            // value.
            crc ^= 0xFFFF;

            // CRC bytes
            FillSendByte((byte)((crc >> 8) & 0xFF), tempBuffer, ref outIx, ref pad);
            FillSendByte((byte)(crc & 0xFF), tempBuffer, ref outIx, ref pad);

            // Valid portion of final buffer
            var outputArr = new byte[outIx];
            Array.Copy(tempBuffer, 0, outputArr, 0, outIx);

            return outputArr;
        }

        public static byte[] Format(byte[] input)
        {
            // The cast truncates lengths above 65535.
            return Format(input, 0, (ushort)input.Length);
        }

        private static void FillSendByte(byte b, byte[] buffer, ref int ix, ref ushort crc)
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
    }
}
