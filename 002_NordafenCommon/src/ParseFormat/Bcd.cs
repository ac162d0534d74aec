using System;

namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// BCD decoding utilities
    /// </summary>
    public static class Bcd
    {
        /// <summary>
        /// Indexed by bit offset within a nibble: offset 1 keeps the low 3 bits, offset 3 keeps
        /// only the lowest bit.
        /// </summary>
        private static readonly byte[] SkipBitsMask = { 0x0F, 0x07, 0x03, 0x01 };

        /// <summary>
        /// Decodes BCD to integer
        /// </summary>
        /// <param name="b">buffer holding BCD</param>
        /// <param name="byteIx">index into buffer</param>
        /// <param name="bitIx">bit index into byteIx'th element of buffer</param>
        /// <param name="nNibbles">number of 4-bit nibbles to decode</param>
        public static int Decode(byte[] b, int byteIx, int bitIx, int nNibbles)
        {
            int result = 0;
            while (nNibbles-- > 0)
            {
                int nibble = bitIx < 4 ? b[byteIx] >> 4 : b[byteIx] & 0x0F;
                if (bitIx % 4 != 0)
                {
                    // A start inside a nibble drops its leading bits, then the index snaps back to
                    // the nibble boundary so later nibbles stay aligned.
                    nibble &= SkipBitsMask[bitIx % 4];
                    bitIx -= bitIx % 4;
                }
                if (nibble > 9) throw new Exception("invalid BCD encoding");
                result = result * 10 + nibble;
                // Nibbles go high then low; after a low nibble the index wraps to 0 and the next
                // byte is used.
                bitIx = (bitIx + 4) % 8;
                if (bitIx == 0) byteIx++;
            }
            return result;
        }
    }
}
