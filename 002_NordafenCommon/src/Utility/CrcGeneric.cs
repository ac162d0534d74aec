/*
 * Table-driven 32-bit CRC with a configurable polynomial, input bit order, initial value, and
 * output reversal, inversion and XOR. The constructor fills a 256-entry table from these settings.
 * ManyBytes folds bytes into a running value that can be carried across calls. Finish applies the
 * output steps once at the end, and FullCrc chains the two starting from InitialValue.
 */
using System;
using System.Linq;

namespace Nordafen.Common.Utility
{
    public class CrcGeneric
    {
        private int Width;
        private UInt32 TopBit;
        private bool Reversed;
        private UInt32 FinalXOR;
        private bool ReverseResult;
        private bool InvertResult;
        private UInt32 Poly;

        public UInt32 InitialValue { get; private set; }

        private UInt32[] Table = new UInt32[256];

        public CrcGeneric(int width, UInt32 poly, bool reversed, bool reverseResult, bool invertResult, UInt32 initialValue, UInt32 finalXOR)
        {
            // Only width 32 is accepted and any other width throws, so every shift below assumes
            // 32 bits.
            if (width != 32)
                throw new Exception("crc other thab CRC32 not yet implmented");
            Width = 32;
            TopBit = (UInt32)(1 << (Width - 1));
            Poly = poly;
            Reversed = reversed;
            ReverseResult = reverseResult;
            InvertResult = invertResult;
            InitialValue = initialValue;
            FinalXOR = finalXOR;
            InitTable();
        }

        /// <summary>
        /// Preset: polynomial 0x04C11DB7, reflected input, start value and final XOR both
        /// 0xFFFFFFFF, no result reversal or inversion.
        /// </summary>
        public static CrcGeneric CrcST()
        {
            return new CrcGeneric(32, 0x04C11DB7, true, false, false, 0xffffffff, 0xffffffff);
        }

        public static UInt32 ReverseBits(UInt32 x)
        {
            UInt32 r = 0;
            for (int i = 0; i < 32; i++)
            {
                r <<= 1;
                r |= (UInt32)(x & 1);
                x >>= 1;
            }
            return r;
        }

        /// <summary>
        /// Reverses only the low n bits and drops the rest; e.g. n=8 and x=0x01 give 0x80.
        /// </summary>
        public static UInt32 ReverseBits(UInt32 x, int n)
        {
            UInt32 r = 0;
            for (int i = 0; i < n; i++)
            {
                r <<= 1;
                r |= (UInt32)(x & 1);
                x >>= 1;
            }
            return r;
        }

        // generate CRC of one byte
        private UInt32 GetCrcOfByte(UInt32 x)
        {
            // In reflected mode the byte is mirrored before the MSB-first division and the whole
            // 32-bit remainder is mirrored after it, which gives the entry a right-shifting update
            // needs.
            UInt32 r = (Reversed ? ReverseBits(x, 8) : x) << (Width - 8);
            for (int i = 0; i < 8; i++)
            {
                if ((r & TopBit) == 0)
                {
                    r <<= 1;
                }
                else
                {
                    r = (r << 1) ^ Poly;
                }
            }
            return Reversed ? ReverseBits(r) : r;
        }

        private void InitTable()
        {
            for (UInt32 i = 0; i < 256; i++)
            {
                Table[i] = GetCrcOfByte(i);
            }
        }

        public UInt32 ManyBytes(byte[] data, int offset, int length, UInt32 crc)
        {
            int o = offset;
            int n = Math.Min(offset + length, data.Length);
            while (o < n)
            {
                // Reflected mode indexes by the low byte and shifts right; the other mode indexes
                // by the top byte (crc >> 24 is at most 255) and shifts left. The end is clipped
                // to data.Length.
                if (Reversed)
                    crc = (crc >> 8) ^ Table[(crc ^ data[o]) & 0xff];
                else
                    crc = (crc << 8) ^ Table[(crc >> (32-8))  ^ data[o]];
                ++o;
            }
            return crc;
        }

        public UInt32 Finish(UInt32 crc)
        {
            if (ReverseResult)
                crc = ReverseBits(crc);
            // When inversion is on, the complement is taken before FinalXOR is applied.
            return (InvertResult ? (~crc ^ FinalXOR) : (crc ^ FinalXOR));
        }

        public UInt32 FullCrc(byte[] data, int offset, int length)
        {
            return Finish(ManyBytes(data, offset, length, InitialValue));
        }
    }
}
