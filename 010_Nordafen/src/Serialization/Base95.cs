/*
 * Converts between bytes and printable characters in the range 32 to 126, turning every 4-byte
 * group into a 5-digit base-95 number. Format encodes and Parse decodes; both return false and
 * leave the output null on null or empty input.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nordafen.Extensions;

namespace Nordafen.Serialization
{
    /// <summary>
    /// Format class for Base95
    /// 
    /// </summary>
    public static class Base95
    {
        /// <summary>
        /// Each 5 characters are read as a base-95 number, most significant digit first, and
        /// written out as 4 bytes, so 10 characters give 8 bytes; a bad length or a character
        /// outside 32..126 fails.
        /// </summary>
        public static bool Parse(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;
            if (inBuffer == null || inBuffer.Length == 0 || 0 != inBuffer.Length % 5)
                return false;
            uint temp = 0;
            int curByte;
            int bufferLoc = 0;
            var outTemp = new byte[(inBuffer.Length * 4 / 5)];   // 4 bytes for every 5 input bytes
            for (int i = 0; i < inBuffer.Length; i++)
            {
                temp *= 95;
                curByte = inBuffer[i] - 32;
                if (curByte < 0 || curByte > 94)
                    return false;
                temp += (uint)curByte;
                if (4 == i % 5)
                {
                    NetworkBitConverter.GetBytes(temp).CopyTo(outTemp, bufferLoc);
                    bufferLoc += 4;
                    temp = 0;
                }
            }
            outBuffer = outTemp;
            return true;
        }

        public static bool Format(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;
            if (inBuffer == null || 0 == inBuffer.Length)
                return false;
            // Rounds up to whole 4-byte groups: 5 input bytes give 2 groups and 10 output
            // characters.
            int numGroups = (inBuffer.Length + 3) / (4);
            int i = 0;
            var outTemp = new byte[numGroups * 5];
            var temp = (uint)0;
            int currentByte;
            byte currentOut;
            while (i < numGroups)
            {
                if ((i + 1) * 4 <= inBuffer.Length)
                    temp = NetworkBitConverter.ToUInt32(inBuffer, i * 4);
                else
                {
                    temp = 0;
                    // A short last group is packed first byte highest and padded with zero bytes,
                    // so a lone 0xAB becomes 0xAB000000.
                    for (int j = i * 4; j < (i + 1) * 4; ++j)
                    {
                        temp <<= 8;
                        if (j < inBuffer.Length)
                            temp += inBuffer[j];
                    }
                }
                // Digits are filled from the group's last position backwards, least significant
                // first; a value of 0 yields five spaces (byte 32).
                for (int j = i * 5 + 4; j >= i * 5; --j)
                {
                    currentByte = (int)(temp % 95);
                    currentOut = (byte)(currentByte + 32);
                    temp /= 95;
                    outTemp[j] = currentOut;
                }
                i = i + 1;
            }
            outBuffer = outTemp;
            return true;
        }
    }
}
