/*
 * Converts between raw bytes and text made only of the 95 printable ASCII codes 32 to 126, each
 * 4-byte group becoming 5 base-95 digits, most significant first. Format pads a short last group
 * with zero bytes, so 5 input bytes give 10 characters, and Parse of those returns 8 bytes. Parse
 * accepts only non-empty input whose length is a multiple of 5. Both return false with a null
 * output on failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    public static class Base95
    {
        #region Public Methods

        public static bool Parse(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;

            if (inBuffer == null || inBuffer.Length == 0 || inBuffer.Length % 5 != 0)
            {
                return false;
            }

            uint value = 0;
            int digit;
            int outIndex = 0;
            byte[] outArray = new byte[inBuffer.Length * 4 / 5];

            for (int index = 0; index < inBuffer.Length; index++)
            {
                value *= 95;
                digit = inBuffer[index] - 32;

                if (digit < 0 || digit > 94)
                {
                    return false;
                }

                value += (uint)digit;

                if (index % 5 == 4)
                {
                    NetworkBitConverter.GetBytes(value).CopyTo(outArray, outIndex);
                    outIndex += 4;
                    value = 0;
                }
            }

            outBuffer = outArray;

            return true;
        }

        public static bool Format(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;

            if (inBuffer == null || inBuffer.Length == 0)
            {
                return false;
            }

            uint groupCount = (uint)(inBuffer.Length + 3) / 4;
            uint index = 0;
            byte[] outArray = new byte[groupCount * 5];
            uint buffer = 0;

            while (index < groupCount)
            {
                if ((index + 1) * 4 <= inBuffer.Length)
                {
                    buffer = NetworkBitConverter.ToUInt32(inBuffer, (int)index * 4);
                }
                else
                {
                    buffer = 0;

                    // A short last group is filled from the high end. With one remaining byte
                    // 0x41, the loop shifts four times but adds only on the first pass, giving
                    // 0x41000000: the byte followed by three zero pads.
                    for (int i = (int)index * 4; i < (index + 1) * 4; i++)
                    {
                        buffer <<= 8;
                        
                        if (i < inBuffer.Length)
                            buffer += inBuffer[i];
                    }
                }
                
                // Digits come out least significant first, so they are stored from the group's
                // last slot back to its first, leaving the most significant digit leftmost as
                // Parse expects.
                for (int i = (int)index * 5 + 4; i >= index * 5; i--)
                {
                    byte nextDigit = (byte)(buffer % 95 + 32);
                    buffer /= 95;
                    outArray[i] = nextDigit;
                }

                index++;
            }

            outBuffer = outArray;

            return true;
        }

        #endregion
    }
}
