/*
 * Bit-manipulation helpers and two numeric constants.
 */
namespace Nordafen.Common.Utility
{
    public static class MathTools
    {
        public const double Sqrt2 = 1.41421356237309504880169;
        public const double PI = 3.1415926535897932375;

        static readonly int[] LowBitDeBruijn = 
        {
            0, 1, 28, 2, 29, 14, 24, 3, 30, 22, 20, 15, 25, 17, 4, 8,
            31, 27, 13, 23, 21, 19, 16, 7, 26, 12, 18, 6, 11, 5, 10, 9
        };

        public static int FindLowBit(uint number)
        {
            // number & -number isolates the lowest set bit, and the multiply leaves a unique
            // five-bit index in the top bits. For 8: 0x3BE5A988 >> 27 = 7, and the table gives 3.
            // An input of zero returns the same 0 as an input of 1.
            return LowBitDeBruijn[((uint)((number & -number) * 0x077CB531)) >> 27];
        }

        public static int CountBits(uint val)
        {
            // Sums bits in pairs, then in nibbles; the multiply adds the byte counts into the top
            // byte. For 0xF0: 0xA0, then 0x40, then 4.
            val = val - ((val >> 1) & 0x55555555);
            val = (val & 0x33333333) + ((val >> 2) & 0x33333333);
            val = ((val + (val >> 4) & 0xF0F0F0F) * 0x1010101) >> 24;
            return (int)val;
        }

        public static int CountBits(ulong val)
        {
            // Each step adds neighbouring fields 1, 2, 4, 8, 16 and 32 bits wide, leaving the
            // total in the low bits.
            val = ((val & 0xAAAAAAAAAAAAAAAA) >> 1) + ((val & 0x5555555555555555));
            val = ((val & 0xCCCCCCCCCCCCCCCC) >> 2) + ((val & 0x3333333333333333));
            val = ((val & 0xF0F0F0F0F0F0F0F0) >> 4) + ((val & 0x0F0F0F0F0F0F0F0F));
            val = ((val & 0xFF00FF00FF00FF00) >> 8) + ((val & 0x00FF00FF00FF00FF));
            val = ((val & 0xFFFF0000FFFF0000) >> 16) + ((val & 0x0000FFFF0000FFFF));
            val = (val >> 32) + (val & 0x00000000FFFFFFFF);
            return (int)val;
        }
    }
}
