using System;

namespace Nordafen.Serialization
{
    /// <summary>
    /// ASCII hex encoding/decoding.  Note that the inputs are buffers to reduce GC
    /// but are also arrays if the input/output buffer is always a known and used in its
    /// fully populated state.
    /// </summary>
    public static class AsciiHex
    {
        public static int HexByte2Int(byte b)
        {
            // Returns the nibble value 0 to 15 for '0'-'9', 'A'-'F' and 'a'-'f', and -1 for any
            // other byte so callers can detect bad input.
            if (b >= (byte)'0' && b <= (byte)'9')
                return (int)(b & 0xf);
            else if (b >= (byte)'A' && b <= (byte)'F')
                return (int)(b - 55);
            else if (b >= (byte)'a' && b <= (byte)'f')
                return (int)(b - 87);
            // Callers that add this result without checking fold -1 into their value.
            return -1;
        }

        private static byte Int2HexNibble(int i)
        {
            // Expects 0 to 15; output digits are always lower case, so Bin2Hex and FormatInt never
            // emit 'A'-'F'.
            if (i < 0xa)
                return (byte)(i + '0');
            else
                return (byte)(i + 'a' - 0xa);
        }

        /// <summary>
        /// Performs a ASCII Hex->Binary encoding pass over a full buffer.
        /// </summary>
        /// <param name="inBuffer">The input buffer.  Must be larger than/equal to the offset+len parameter.</param>
        /// <param name="offset">The input buffer offset.</param>
        /// <param name="len">The input buffer length.  Must be a multiple of 2.</param>
        /// <param name="outBuffer">The output buffer.  Must have free space for len/2 {nibbles}</param>
        /// <param name="startIndex">The output buffer offset</param>
        /// <returns>
        /// True for operation success.  Otherwise, if input format is invalid, returns False.
        /// </returns>
        /// <remarks>
        /// This function supports operation on subbuffers.
        /// </remarks>
        public static bool Hex2Bin(byte[] inBuffer, int offset, int len, ref byte[] outBuffer, int startIndex)
        {
            // An odd length is rejected because every output byte needs exactly two hex digits.
            if (inBuffer == null || inBuffer.Length < offset + len || 1 == (1 & len))
                return false;
            // Output needs len / 2 bytes from startIndex; for example len 6 writes 3 bytes.
            if (outBuffer == null || outBuffer.Length < startIndex + (len / 2))
                return false;
            int outIx = startIndex;
            int high, low;
            int stop = offset + len;
            for (int i = offset; i < stop; i += 2)
            {
                high = HexByte2Int(inBuffer[i]);
                // Returns on the first bad digit, so output bytes already written for earlier
                // pairs stay changed.
                if (high < 0)
                    return false;
                low = HexByte2Int(inBuffer[i + 1]);
                if (low < 0)
                    return false;
                outBuffer[outIx] = (byte)((high << 4) + low);
                ++outIx;
            }
            return true;
        }

        public static bool Parse(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;
            // Sized before validation; an odd input length is then rejected by Hex2Bin, leaving
            // outBuffer null.
            var tempOut = new byte[inBuffer.Length / 2];
            if (!Hex2Bin(inBuffer, 0, inBuffer.Length, ref tempOut, 0))
                return false;
            outBuffer = tempOut;
            return true;
        }

        /// <summary>
        /// Performs an ASCII Binary->Hex encoding pass over a buffer
        /// </summary>
        /// <param name="inBuffer">The input buffer</param>
        /// <param name="offset">Input buffer offset</param>
        /// <param name="len">Input buffer length.</param>
        /// <param name="outBuffer">Output buffer.  Must have len*2 free size or more</param>
        /// <param name="startIndex">Output start index.</param>
        /// <returns>True for success</returns>
        public static bool Bin2Hex(byte[] inBuffer, int offset, int len, ref byte[] outBuffer, int startIndex)
        {
            if (inBuffer == null || inBuffer.Length < offset + len)
                return false;
            // Output needs two characters per input byte; for example 3 input bytes need 6 free
            // output bytes.
            if (outBuffer == null || outBuffer.Length < startIndex + (len * 2))
                return false;
            int outIx = startIndex;
            int oneByte;
            int stop = offset + len;
            for (int i = offset; i < stop; ++i)
            {
                oneByte = (int)inBuffer[i];
                // High nibble first, so 0x1F becomes "1f".
                outBuffer[outIx++] = Int2HexNibble((0xf & (oneByte >> 4)));
                outBuffer[outIx++] = Int2HexNibble((oneByte & 0xf));
            }
            return true;
        }

        /// <summary>
        /// Formats the array based on the given input via the allocating copy interface,
        /// returning failure for input defect.
        /// </summary>
        /// <param name="inBuffer"></param>
        /// <param name="outBuffer"></param>
        /// <returns></returns>
        public static bool Format(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;
            var tempOut = new byte[inBuffer.Length * 2];
            if (!Bin2Hex(inBuffer, 0, inBuffer.Length, ref tempOut, 0))
                return false;
            outBuffer = tempOut;
            return true;
        }

        /// <summary>
        /// Returns format in Network byte order, regardless of machine endian-ness
        /// </summary>
        /// <param name="buffer">Output buffer to fill with value</param>
        /// <param name="value">The output value to format</param>
        /// <param name="len">Number of hex digits to write</param>
        /// <param name="startIndex">Starting index into buffer</param>
        /// <returns>True for successful operation</returns>
        public static bool FormatInt(ref byte[] buffer, int value, int len, int startIndex)
        {
            // Fails without writing when the digit field would run past the buffer or len is not
            // positive.
            if (startIndex + len > buffer.Length || startIndex < 0 || len < 1)
                return false;
            int currentValue = value;
            // Fills from the last digit backwards, so the most significant digit lands first;
            // value 0x1A3 with len 4 gives "01a3".
            for (var i = startIndex + len - 1; i >= startIndex; --i)
            {
                buffer[i] = Int2HexNibble((int)(0xf & (currentValue)));
                // Digits beyond len are dropped, so only the low len*4 bits of value are kept.
                currentValue >>= 4;
            }
            return true;
        }

        public static bool ToInt(byte[] buffer, int startIndex, out int value, int len)
        {
            int outValue = 0;
            // Bounds are checked here; each character is validated as it is accumulated.
            if (startIndex + len > buffer.Length || startIndex < 0 || len < 1)
            {
                value = outValue;
                return false;
            }
            for (int i = 0; i < len; ++i)
            {
                // Each digit shifts the total one nibble left, so "01a3" yields 0x1A3.
                outValue <<= 4;
                int nibble = HexByte2Int(buffer[startIndex + i]);
                if (nibble < 0)
                {
                    value = 0;
                    return false;
                }
                outValue += nibble;
            }
            value = outValue;
            return true;
        }
    }
}
