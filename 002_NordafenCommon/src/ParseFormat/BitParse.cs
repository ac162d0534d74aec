using System;
using System.Linq;

namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// Methods to parse bit buffers, used to decode Bit Services Messages
    /// <remarks>A WORK IN PROGRESS, they are not all fully used/tested yet
    /// </remarks>
    /// </summary>
    public static class BitParse
    {
        /// <summary>
        /// Decodes a signed integer from a bit buffer
        /// </summary>
        public static int sintvar(byte[] buf, ref int bix_p)
        {
            int bix = bix_p;
            int val;
            byte b = U8(buf, ref bix);
            // First byte: 0x80 means more bytes follow, 0x40 is the sign and the low 6 bits are
            // the top of the magnitude.
            bool neg = (b & 0x40) > 0;
            // Clears the sign bit so only the continuation bit is tested in the loop.
            b &= 0xbf;
            val = b & 0x3f;

            while ((b & 0x80) != 0)
            {
                b = U8(buf, ref bix);
                // Each following byte adds 7 bits of magnitude. 0x81 0x05 gives (1<<7)|5 = 133.
                val = (val << 7) | (b & 0x7f);
            }

            bix_p = bix;
            return neg ? -val : val;
        }

        /// <summary>
        /// Decodes an unsigned integer from a bit buffer
        /// </summary>
        public static uint uintvar(byte[] buf, ref int bix_p)
        {
            int bix = bix_p;
            uint val = 0;
            byte b;

            do
            {
                b = U8(buf, ref bix);
                // Groups of 7 bits, most significant group first, until a byte has its top bit
                // clear. 0x81 0x05 gives 133.
                val = (val << 7) | (b & 0x7fu);

            } while ((b & 0x80) != 0);

            bix_p = bix;
            return val;
        }

        /// <summary>
        /// Returns the value of the specified bit
        /// </summary>
        public static bool IsSet(byte[] buf, int bix)
        {
            if ((bix + 1) > (buf.Length << 3)) throw new Exception("No bits remaining for bool");
            // Bit 0 is the MSB of byte 0.
            return ((0x80 >> (bix & 7)) & (buf[bix >> 3])) > 0;
                
        }

        public static byte U8(byte[] buf, ref int bix_p)
        {
            int bix = bix_p;

            if ((bix + 8) > (buf.Length << 3))
                throw new Exception("No bits left for U8");

            ushort val = (ushort)Bits(buf, 8, ref bix);
            bix_p = bix;
            return (byte)val;
        }

        public static ushort U16(byte[] buf, ref int bix_p)
        {
            int bix = bix_p;

            if ((bix + 16) > (buf.Length << 3))
                throw new Exception("No bits left for U16");

            ushort val = (ushort)Bits(buf, 16, ref bix);
            bix_p = bix;
            return val;
        }

        public static uint U32(byte[] buf, ref int bix_p)
        {
            int bix = bix_p;
            if ((bix + 32) > (buf.Length << 3))
                throw new Exception("No bits left for U32");
            uint val = (uint)BitsPlus(buf, 32, ref bix);
            bix_p = bix;
            return val;
        }

        public static ulong BitsPlus(byte[] buf, int bit_cnt, ref int bix_p)
        {
            ulong val = 0x0;
            if (bit_cnt > 0)
            {
                int bix_byte = bix_p >> 3;
                if (bit_cnt > 56) throw new Exception("Attempt to get more than 56 bits from bit buffer");
                if ((bix_p + bit_cnt) > (buf.Length << 3))
                    throw new Exception("No bits left for GetBits.Bits");
                
                byte[] buf8 = new byte[8];
                // Near the end of the buffer fewer than 8 bytes are copied and the rest stay zero.
                int nbytes = Math.Min(8, buf.Length - bix_byte);
                Array.Copy(buf, bix_byte, buf8, 0, nbytes);
                // Reversal makes the buffer's first byte the top byte of the ulong on a
                // little-endian host.
                Array.Reverse(buf8);
                val = BitConverter.ToUInt64(buf8, 0);
                int shift = 64 - bit_cnt;
                // Moves the wanted field down to the LSB, taking its offset within the first byte
                // into account.
                val >>= shift - (bix_p & 7);
                val = (val & (ulong.MaxValue >> shift));
            }
            bix_p += bit_cnt;
            return val;
        }

        public static uint Bits(byte[] buf, int nBits, ref int bix)
        {
            uint val = 0;

            if (nBits > 32) // subsequent code requires 32 or less bits of width for this step
                throw new Exception("cannot get more than 32 bits");

            if (nBits <= 0) return val;

            if (bix + nBits > (buf.Length << 3))
                throw new Exception("not enough bits for BitParse.Bits");
            
            // I dropped the shifting method because it would not work for bix >= 8
            int bix_byte = bix >> 3;
            val = buf[bix_byte++]; // seed with bits of first byte
            // Counts the bits from bix to the end of its byte, e.g. bix 11 leaves 5.
            int nBitsThisByte = 8 - (bix % 8); // # bits remaining in first byte from this bit index

            // drop bits in first byte beyond wanted 'nBits'
            if (nBitsThisByte > nBits)
            {
                val >>= nBitsThisByte - nBits;
                nBitsThisByte = nBits; // trim count down
            }

            // zero upper bits to ensure precise lead-in
            val &= (uint)(0xff >> (8 - nBitsThisByte));

            // bix is advanced by the full count up front, and nBits counts down on its own from
            // here.
            bix += nBits; // add only selected bits to bit index
            nBits -= nBitsThisByte;
            while (nBits > 0)
            {
                if (nBits >= 8)
                {
                    val = (val << 8) | (uint)(buf[bix_byte++]); // take one full byte
                    nBits -= 8; // update bits remaining
                }
                else
                {
                    val = (val << nBits) | (uint)(buf[bix_byte++] >> (8 - nBits)); // take remaining bits
                    nBits = 0;
                }
            }
            return val;
        }

        public static void WriteBits(byte[] buf, uint value, int nBits, ref int bix)
        {
            if (nBits > 32) // subsequent code requires 32 or less bits of width for this step
                throw new Exception("cannot write more than 32 bits");

            if (nBits <= 0) return;

            if (bix + nBits > (buf.Length << 3))
                throw new Exception("not enough bits for BitParse.WriteBits");

            // byte holding the beginning of the segment
            int bix_byte = bix / 8;

            // loop for each 'octet'
            while (nBits > 0)
            {
                int bix_offs = bix % 8; // bit offset into the byte for the upper segment
                int outcnt = Math.Min(8 - bix_offs, nBits);

                // write the lower 'n' bits
                byte mask = (byte)((byte)(0xFF << (8 - outcnt)) >> bix_offs);

                // The byte cast keeps only the next outcnt bits of the value after shifting.
                byte mod_value = (byte)(value >> (nBits - outcnt));
                mod_value <<= (8 - outcnt - bix_offs);
                buf[bix_byte] = (byte)((buf[bix_byte] & ~mask) | (mod_value & mask));
                nBits -= outcnt;
                bix += outcnt;
                bix_byte++;
            }
        }

        public static uint BitvarLeftJustified(byte[] buf, int packing_width, ref int bix_p)
        {
            if (packing_width > 0)
            {
                int bix = bix_p;
                uint val = 0;
                uint continuation;
                int shift_bits = 0;
                // Each group is packing_width data bits followed by a bit above them that marks
                // that another group follows.
                uint mask = ((uint)1 << packing_width) - 1;

                // do...while() loop is not 100% as written because, in this case, continuation does not
                // ride in the same place in the tuple as it does elsewhere

                do
                {
                    continuation = Bits(buf, packing_width+1, ref bix);
                    val = (val << packing_width) | (mask & continuation);
                    shift_bits += packing_width;
                } while ((continuation & ~mask) != 0);

                bix_p = bix;
                // The value is left-justified in 32 bits, so it reads as a fraction of the full
                // width.
                return val << (32 - shift_bits);
            }
            else throw new Exception("Invalid packing width for Bitvar");
        }
    }
}
