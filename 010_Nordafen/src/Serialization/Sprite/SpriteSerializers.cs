/*
 * Writes and reads the Sprite framing formats at a caller-held index into a byte buffer:
 * SpriteFormat encodes values and SpriteParse decodes the same layouts. The core methods take a
 * uint index by ref and a max_len bound. They return false without moving the index when the value
 * does not fit, and on success advance the index past the bytes handled, so successive calls lay
 * fields end to end. Overloads taking an int index wrap them, use the whole buffer length as the
 * bound, and throw an Exception naming the format instead of returning false. Strings, opaque
 * blocks and IP addresses are a uintvar length followed by raw bytes. The float forms are a
 * whole-number varint followed by a base-128 fraction.
 */
using System;
using Nordafen.Extensions;
using Nordafen.Utility;

namespace Nordafen.Serialization.Sprite
{
    /// <summary>
    /// Sprite Framing Protocol is a byte serialization with the following data format types.
    /// U8: unsigned 8-bit integer (byte representation)
    /// U16: unsigned 16-bit integer (network byteorder)
    /// U32: unsigned 32-bit integer (network byteorder)
    /// uintvar: variable length (base-128) unsigned integer representation
    /// sintvar: variable length (base-128) signed integer representation
    /// bitmaskvar: variable length (base-128) unsigned integer where the lower 7 bits of the most-significant 
    ///        byte contain the most significant bits of the integer representation.
    /// uintvarOpaque: length specified by leading uintvar
    /// uintvarStr: a string of bytes specified by a leading uintvar, not null terminated
    /// uintvarStrNT: string of bytes with a null character termination
    /// opaqueN: variable value with the provided number of bytes
    /// opaqueNStr: a string of bytes specified by the provided length
    /// uintvarIpAddress, an IP address specified by a leading uintvar indication length (4 or 16 bytes)
    /// bool: boolean value represented by byte 0 or 1
    /// </summary>
    public static class SpriteFormat
    {
        /// <summary>
        /// Formats a single byte at the given index.
        /// </summary>
        public static bool U8(ref byte x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            // The value must end at or before max_len, which may be smaller than buf.Length to
            // reserve room; on failure neither buf nor ix_p changes.
            if (start + 1 > max_len)
            {
                return false;
            }

            buf[start] = x_p;
            ix_p       = start + 1;

            return true;
        }

        /// <summary>
        /// The by-value overloads forward to the ref form so that literals and expressions can be
        /// passed.
        /// </summary>
        public static bool U8(byte x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            return U8(ref x_p, buf, max_len, ref ix_p);
        }

        public static bool U16(ref ushort x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start + 2 > max_len)
            {
                return false;
            }

            // Network order puts the high byte first, so 0x1234 is written as 12 34.
            buf[start]     = (byte)(x_p >> 8);
            buf[start + 1] = (byte)x_p;
            ix_p           = start + 2;

            return true;
        }

        public static bool U16(ushort x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            return U16(ref x_p, buf, max_len, ref ix_p);
        }

        public static bool U32(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start + 4 > max_len)
            {
                return false;
            }

            // Big-endian as with U16, so 0x01020304 is written as 01 02 03 04.
            buf[start]     = (byte)(x_p >> 24);
            buf[start + 1] = (byte)(x_p >> 16);
            buf[start + 2] = (byte)(x_p >> 8);
            buf[start + 3] = (byte)x_p;

            ix_p           = start + 4;

            return true;
        }

        public static bool U32(uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            return U32(ref x_p, buf, max_len, ref ix_p);
        }

        // https://en.wikipedia.org/wiki/Variable-length_quantity
        public static bool uintvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start   = ix_p;
            uint x      = x_p;
            // Each byte carries 7 value bits, so the size thresholds below are powers of 128:
            // below 0x80 takes one byte, below 0x4000 takes two, and so on up to five for the
            // largest 32-bit values.
            uint nbytes = 0;

            // Find number of bytes
            if (x >= 0x10000000)
            {
                nbytes = 5;
            }
            else if (x >= 0x200000)
            {
                nbytes = 4;
            }
            else if (x >= 0x4000)
            {
                nbytes = 3;
            }
            else if (x >= 0x80)
            {
                nbytes = 2;
            }
            else
            {
                nbytes = 1;
            }

            if (start + nbytes > max_len)
            {
                return false;
            }

            // Bytes are filled from the last one backward while x shifts right by 7, so the most
            // significant group lands first, and every byte except the last gets the 0x80
            // continuation flag. For 300, the last byte is 300 & 0x7F = 0x2C, then x = 2 makes the
            // first byte 0x82, giving 82 2C.
            uint i = nbytes - 1;

            // The post-decrement test stops after index 0 is written; i then wraps around but is
            // not read again.
            do
            {
                buf[start + i] = (byte)(x & 0x7f | (i + 1 == nbytes ? 0 : 0x80));

                x          = x >> 7;
            }
            while (i-- > 0);

            ix_p = start + nbytes;

            return true;
        }
        /// <summary>
        /// Mirrors the thresholds in uintvar, so a buffer can be sized before writing; 300 needs 2
        /// bytes.
        /// </summary>
        public static int uintvarByteCount(uint u32)
        {
            if (u32 < 0x80) return 1;
            if (u32 < 0x4000) return 2;
            if (u32 < 0x200000) return 3;
            if (u32 < 0x10000000) return 4;
            return 5;
        }

        // https://en.wikipedia.org/wiki/Variable-length_quantity
        public static bool uintvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p, uint precision)
        {
            var start = ix_p;
            uint x = x_p;
            
            // Number of bytes is given by precision
            if (precision > 4)       precision = 4;
            else if (precision < 1)  precision = 1;
            // precision fixes the byte count, clamped to 1–4, whatever x is. Bits above 7 ×
            // precision are dropped, and unused leading groups are written as 0x80, so x = 5 with
            // precision 2 gives 80 05.
            uint nbytes = precision;

            if (start + nbytes > max_len)
            {
                return false;
            }

            uint i = nbytes - 1 ;

            do
            {
                buf[start + i] = (byte)(x & 0x7f | (i + 1 == nbytes ?  0 : 0x80));

                x = x >> 7;
            }
            while (i-- > 0);

            ix_p = start + nbytes;

            return true;
        }

        // https://en.wikipedia.org/wiki/Variable-length_quantity
        public static bool sintvar(ref int x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start   = ix_p;
            int signed  = x_p;
            // Math.Abs throws OverflowException for int.MinValue, so that value cannot be encoded.
            int x       = Math.Abs(signed);
            bool signBit = (signed < 0);
            // The thresholds are half those of uintvar because the most significant byte gives up
            // bit 0x40 to the sign and keeps 6 value bits: below 0x40 takes one byte, below 0x2000
            // two, below 0x100000 three, below 0x8000000 four.
            uint nbytes = 0;

            // Find number of bytes
            if (x >= 0x8000000)
            {
                nbytes = 5;
            }
            else if (x >= 0x100000)
            {
                nbytes = 4;
            }
            else if (x >= 0x2000)
            {
                nbytes = 3;
            }
            else if (x >= 0x40)
            {
                nbytes = 2;
            }
            else
            {
                nbytes = 1;
            }

            if (start + nbytes > max_len)
            {
                return false;
            }

            uint i = nbytes - 1;

            do
            {
                buf[start + i] = (byte)((byte)(x & 0x7F) | (i + 1 == nbytes ? 0 : 0x80));

                x = x >> 7;
            }
            while (i-- > 0);

            // Add the sign
            if (signBit)
            {
                // The sign is ORed into the first, most significant byte, which the size choice
                // kept clear of value bits. For example, -5 becomes the single byte 45, and -100
                // is encoded as 80 64 and then becomes C0 64.
                buf[ix_p] = (byte)(buf[ix_p] | 0x40);
            }

            ix_p = start + nbytes;

            return true;
        }

        public static bool bitmaskvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;
            uint x = x_p;
            uint nbytes = 0;

            // Find number of bytes
            if (x >= 0x10000000)
            {
                nbytes = 5;
            }
            else if (x >= 0x200000)
            {
                nbytes = 4;
            }
            else if (x >= 0x4000)
            {
                nbytes = 3;
            }
            else if (x >= 0x80)
            {
                nbytes = 2;
            }
            else
            {
                nbytes = 1;
            }

            if (start + nbytes > max_len)
            {
                return false;
            }

            // Unlike uintvar, groups go out least significant first as i counts up, with the same
            // size thresholds. So 300 becomes AC 02: 0x2C with the continuation flag, then 2 as
            // the final byte.
            uint i = 0;

            do
            {
                buf[start + i] = (byte)(x & 0x7f | (i == nbytes - 1 ? 0 : 0x80));

                x          = x >> 7;
            }
            while (i++ < nbytes - 1);

            ix_p = start + nbytes;

            return true;
        }

        // https://en.wikipedia.org/wiki/Variable-length_quantity
        // Encoding rationals as uintvar
        public static bool ufloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p, uint precision)
        {
            var start = ix_p;
            double x = x_p;

            // Can't handle negative
            if (x < 0) return false;
            
            // The cast truncates, and the whole part is written as a plain uintvar through the
            // local start copy. ix_p moves only after both parts succeed, though the whole part's
            // bytes may already be in buf when the fraction does not fit.
            uint whole = (uint)x;
            if (!uintvar(ref whole, buf, max_len, ref start))
            {
                return false;
            }

            if (precision > 4) precision = 4;
            else if (precision < 1) precision = 1;
            // The fraction is scaled to precision base-128 digits and written in exactly precision
            // bytes, so the reader can infer the scale from the byte count. For 1.5 with precision
            // 1, whole 1 gives 01 and fraction 0.5 × 128 = 64 gives 40.
            uint fraction = (uint)((x - Math.Floor(x)) * Math.Pow(128, precision));

            if (!uintvar(ref fraction, buf, max_len, ref start, precision))
            {
                return false;
            }

            ix_p = start;
            return true;
        }

        // https://en.wikipedia.org/wiki/Variable-length_quantity
        // Encoding rationals as uintvar
        public static bool sfloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p, uint precision)
        {
            var start = ix_p;
            double x = x_p;

            // Can't handle negative values above -1, as a whole part of 0 cannot carry the sign
            if (x < 0 && x > -1) return false;

            // The cast truncates toward zero, so -2.25 gives whole -2, and the fraction is taken
            // from the absolute value, 0.25; SpriteParse.sfloatvar subtracts it again for negative
            // wholes.
            int whole = (int)x;
            if (!sintvar(ref whole, buf, max_len, ref start))
            {
                return false;
            }
            
            if (precision > 4) precision = 4;
            else if (precision < 1) precision = 1;
            uint fraction = (uint)((Math.Abs(x) - Math.Floor(Math.Abs(x))) * Math.Pow(128, precision));

            // The fraction is written as in ufloatvar, in exactly precision bytes.
            if (!uintvar(ref fraction, buf, max_len, ref start, precision))
            {
                return false;
            }

            ix_p = start;
            return true;
        }

        public static bool opaqueN(string data, byte[] buf, uint max_len, ref uint ix_p)
        {
            // Null or empty text writes nothing and counts as success; otherwise each char becomes
            // one byte through ToBytesDirect.
            if (string.IsNullOrEmpty(data)) return true;
            var bytes = data.ToBytesDirect();
            if (bytes == null) return false;
            return opaqueN(bytes, Convert.ToUInt32(bytes.Length), buf, max_len, ref ix_p);
        }

        public static bool opaqueN(byte[] data, uint nbytes, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start + nbytes > max_len)
            {
                return false;
            }

            // Array.Copy needs data to hold at least nbytes bytes; only the first nbytes are
            // copied.
            System.Array.Copy(data, 0, buf, start, nbytes);

            ix_p = start + nbytes;

            return true;
        }

        public static bool datetime(ref DateTime datetime, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start + 5 > max_len)
            {
                return false;
            }

            // Packs the UTC time into 40 bits, from the top: year 14 bits, month 4, day 5, hour 5,
            // minute 6, second 6. Sub-second parts are dropped, and each shift makes room for the
            // width of the next field.
            ulong encoded = 0;
            var t = datetime.ToUniversalTime();
            encoded |= (UInt32)t.Year;
            encoded <<= 4;
            encoded |= (UInt32)t.Month;
            encoded <<= 5;
            encoded |= (UInt32)t.Day;
            encoded <<= 5;
            encoded |= (UInt32)t.Hour;
            encoded <<= 6;
            encoded |= (UInt32)t.Minute;
            encoded <<= 6;
            encoded |= (UInt32)t.Second;
            // The 40 bits go out most significant byte first; ix_p is advanced here and then set
            // to start + 5, which is the same value.
            buf[ix_p++] = (byte)(encoded >> 32);
            buf[ix_p++] = (byte)(encoded >> 24);
            buf[ix_p++] = (byte)(encoded >> 16);
            buf[ix_p++] = (byte)(encoded >> 8);
            buf[ix_p++] = (byte)(encoded);

            ix_p = start + 5;

            return true;
        }

        /// <summary>
        /// The int-index overloads convert ix_p to uint and bound the call by the whole buffer.
        /// They copy the new index back only on success and otherwise throw an Exception carrying
        /// the format name.
        /// </summary>
        public static void uintvar(UInt32 x, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            if (uintvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("uintvar format");
        }

        public static void U32(uint x, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;

            if (U32(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("u32 format");
        }

        public static void U64(ulong x, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            var hi = (uint)(x >> 32);
            var lo = (uint)x;

            // The high word comes first, so the 8 bytes are big-endian; if only the first word
            // fits, its bytes stay in buf but ix_p is not moved.
            if (U32(ref hi, buf, (uint)buf.Length, ref i)
                && U32(ref lo, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("u64 format");
        }

        public static void U24(int x, byte[] buf, ref int ix_p)
        {
            // U24 has no bool-returning form, so bounds are checked here directly. The low 24 bits
            // of x are written big-endian and higher bits are dropped.
            if (ix_p + 3 > buf.Length)
            {
                throw new Exception("u24 format");
            }

            buf[ix_p++] = (byte)(x >> 16);
            buf[ix_p++] = (byte)(x >> 8);
            buf[ix_p++] = (byte)(x);
        }

        public static void U16(ushort x, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            if (U16(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("u16 format");
        }

        public static void U8(byte x, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            if (U8(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("u8 format");
        }

        public static void sintvar(int x, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            if (sintvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("sintvar format");
        }

        public static void ufloatvar(double x, byte[] buf, ref int ix_p, int precision)
        {
            var i = (uint)ix_p;
            if (ufloatvar(ref x, buf, (uint)buf.Length, ref i, (uint)precision))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("ufloatvar format");
        }

        public static void sfloatvar(double x, byte[] buf, ref int ix_p, int precision)
        {
            var i = (uint)ix_p;
            if (sfloatvar(ref x, buf, (uint)buf.Length, ref i, (uint)precision))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("sfloatvar format");
        }

        public static void bitmaskvar(uint x, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            if (bitmaskvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("bitmaskvar format");
        }

        public static void opaqueN(byte[] data, int nbytes, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;

            if (opaqueN(
                data,
                (uint)nbytes,
                buf,
                (uint)buf.Length,
                ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("opaqueN format");
        }

        public static void opaqueN(string data, byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            if (opaqueN(data, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return;
            }

            throw new Exception("opaqueN format");
        }

        public static void datetimeUnix(DateTime datetime, byte[] buf, ref int ix_p)
        {
            // Stores whatever ToUnix returns as a big-endian U32, which SpriteParse.datetimeUnix
            // reads back through ToDateTime.
            SpriteFormat.U32(datetime.ToUnix(), buf, ref ix_p);
        }

        public static void ipAddress(System.Net.IPAddress ip, byte[] buf, ref int ix_p)
        {
            // GetAddressBytes yields 4 bytes for IPv4 and 16 for IPv6, so the length prefix is a
            // single uintvar byte.
            var bytes = ip.GetAddressBytes();
            uintvar((uint)bytes.Length, buf, ref ix_p);
            opaqueN(bytes, bytes.Length, buf, ref ix_p);
        }

        public static void boolean(bool x, byte[] buf, ref int ix_p)
        {
            // True is written as 1 and false as 0; the parser treats any non-zero byte as true.
            U8((byte)(x ? 1 : 0), buf, ref ix_p);
        }

        public static void str(string x, byte[] buf, ref int ix_p)
        {
            // The prefix counts chars and opaqueN writes one byte per char, so prefix and payload
            // agree. A null string is written as an empty one, a lone 00 byte.
            if (x == null) x = "";
            uintvar((uint)x.Length, buf, ref ix_p);
            opaqueN(x, buf, ref ix_p);
        }

        public static void uintvarOpaque(byte[] data, byte[] buf, ref int ix_p)
        {
            // A null array is written as length 0 with no payload, the same as an empty one.
            data = data ?? new byte[]{};
            uintvar((uint)(data.Length), buf, ref ix_p);
            opaqueN(data, data.Length, buf, ref ix_p);
        }
    }

    /// <summary>
    /// https://en.wikipedia.org/wiki/Variable-length_quantity
    /// </summary>
    public static class SpriteParse
    {
        public static bool U8(ref byte x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            // The readers use the same bounds rule as SpriteFormat: the value must end within
            // max_len, and x_p and ix_p change only on success.
            if (start + 1 > max_len)
            {
                return false;
            }

            x_p = buf[start];
            ix_p = start + 1;

            return true;
        }

        public static bool U16(ref ushort x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start + 2 > max_len)
            {
                return false;
            }

            // The high byte comes first, matching SpriteFormat.U16, so bytes 12 34 read as 0x1234.
            x_p = (ushort)(buf[start]     << 8
                         | buf[start + 1]);

            ix_p = start + 2;

            return true;
        }

        public static bool U32(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start + 4 > max_len)
            {
                return false;
            }

            x_p = ((uint)buf[start] << 24
                 | (uint)buf[start + 1] << 16
                 | (uint)buf[start + 2] << 8
                 | (uint)buf[start + 3]);

            ix_p = start + 4;

            return true;
        }

        public static bool uintvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;
            uint val = 0;  

            // Each byte shifts the running value left by 7 and adds its low 7 bits, until a byte
            // arrives without the 0x80 flag; 82 2C gives 2 << 7 | 0x2C = 300. Reaching max_len
            // before that byte returns false.
            while (start < max_len)
            {
                var b = buf[start++];
                val = (val << 7) | (uint)(b & 0x7f); 
                if ((b & 0x80) == 0)
                {
                    x_p = val;
                    ix_p = start;
                    return true;
                }
            }

            return false;
        }

        public static bool sintvar(ref int x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;
            int val = 0;

            if (start >= max_len)
            {
                return false;
            }

            // The first byte holds the sign in 0x40, which is cleared before accumulation. So C0
            // 64 reads as 0x80 then 0x64, giving value 100, negated to -100.
            var b = buf[start++];
            var signBit = (b & 0x40) > 0;
            b &= 0xBF; // clear sign bit

            while (start <= max_len)
            {
                val = (val << 7) | (b & 0x7F);

                if ((b & 0x80) == 0)
                {
                    x_p = signBit ? -val : val;
                    ix_p = start;
                    return true;
                }

                // A continuation flag on the byte at the end of the range returns false rather
                // than reading past max_len.
                if (start >= max_len)
                {
                    break;
                }
                                
                b = buf[start++];
            }

            return false;
        }

        public static bool bitmaskvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;
            uint val = 0;

            while (start < max_len)
            {
                var b = buf[start];
                // Least significant group first, the inverse of SpriteFormat.bitmaskvar: the shift
                // is 7 times the number of bytes already read, so AC 02 gives 0x2C + (2 << 7) =
                // 300.
                val += ((uint)b & 0x7f) << (byte)(7 * (start - ix_p));

                start++;

                if ((b & 0x80) == 0)
                {
                    ix_p = start;
                    x_p = val;
                    return true;
                }
            }

            return false;
        }

        public static bool ufloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;
            var x = 0.0;

            // Read the whole part
            uint whole, fraction;
            whole = fraction = 0;
            if (!uintvar(ref whole, buf, max_len, ref start))
            {
                return false;
            }
            // len marks where the fraction starts, and one division by 128 per fraction byte
            // undoes the writer's scaling, so the writer's precision need not be known. For 01 C0
            // 00, the whole part is 1 and the fraction 8192 divided twice by 128 is 0.5, giving
            // 1.5.
            var len = start;

            // Read the fractional part
            if (!uintvar(ref fraction, buf, max_len, ref start))
            {
                return false;
            }
            x = fraction;
            while (len++ < start)
            {
                x /= 128.0;
            }
            x += whole;

            ix_p = start;
            x_p = x;
            return true;
        }

        /// <summary>
        /// Reads a U8 whole part followed by a uintvar fractional part.
        /// </summary>
        public static bool ufloatvar2(ref double x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;
            var x = 0.0;

            // Read the whole part
            byte whole = 0;
            uint fraction = 0;

            // The same as ufloatvar except that the whole part is one raw byte, which limits it to
            // 0–255.
            if (!U8(ref whole, buf, max_len, ref start))
            {
                return false;
            }
            var len = start;

            // Read the fractional part
            if (!uintvar(ref fraction, buf, max_len, ref start))
            {
                return false;
            }
            x = fraction;
            while (len++ < start)
            {
                x /= 128.0;
            }
            x += whole;

            ix_p = start;
            x_p = x;
            return true;
        }

        public static bool sfloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;
            var x = 0.0;

            // Read the whole part
            int whole = 0;
            uint fraction = 0;
            if (!sintvar(ref whole, buf, max_len, ref start))
            {
                return false;
            }
            var len = start;

            // Read the fractional part
            if (!uintvar(ref fraction, buf, max_len, ref start))
            {
                return false;
            }
            x = fraction;
            while (len++ < start)
            {
                x /= 128.0;
            }

            // A negative whole carries the sign for the fraction too, so -2 and 0.25 give -2.25; a
            // whole of zero always yields a non-negative result.
            if (whole < 0)
            {
                x = whole - x;
            }
            else
            {
                x = whole + x;
            }

            ix_p = start;
            x_p = x;
            return true;
        }

        public static bool opaqueN(ref string data, uint nbytes, byte[] buf, uint max_len, ref uint ix_p)
        {
            // The check is written as nbytes > max_len - ix_p after ix_p <= max_len, a form that
            // cannot overflow uint the way ix_p + nbytes could.
            if (ix_p > max_len || nbytes > max_len - ix_p)
            {
                return false;
            }

            var bytes = new byte[nbytes];
            if (!opaqueN(bytes, nbytes, buf, max_len, ref ix_p))
            {
                return false;
            }
            // Each byte becomes the char with the same code, the inverse of ToBytesDirect for
            // chars up to 0xFF.
            data = bytes.ToStringDirect();
            return data != null;
        }

        public static bool opaqueN(byte[] data, uint nbytes, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start > max_len || nbytes > max_len - start)
            {
                return false;
            }
            
            // data is allocated by the caller and must already hold nbytes bytes.
            Array.Copy(buf, start, data, 0, nbytes);

            ix_p = start + nbytes;

            return true;
        }

        public static bool datetime(out DateTime datetime, byte[] buf, uint max_len, ref uint ix_p)
        {
            var start = ix_p;

            if (start + 5 > max_len)
            {
                datetime = new DateTime();
                return false;
            }

            ulong encoded = 0;
            // Reassembles the 40-bit big-endian value and unpacks the fields laid out by
            // SpriteFormat.datetime, marking the result as UTC.
            encoded = buf[ix_p+4];
            encoded += (UInt64)buf[ix_p+3] << 8;
            encoded += (UInt64)buf[ix_p+2] << 16;
            encoded += (UInt64)buf[ix_p+1] << 24;
            encoded += (UInt64)buf[ix_p] << 32;

            try
            {
                datetime = new DateTime(
                    (int)((encoded >> 26) & 0x3fff),
                    (int)((encoded >> 22) & 0xf),
                    (int)((encoded >> 17) & 0x1f),
                    (int)((encoded >> 12) & 0x1f),
                    (int)((encoded >> 6) & 0x3F),
                    (int)(encoded & 0x3F), DateTimeKind.Utc);
            }
            catch
            {
                // Out-of-range fields, such as month 0 from zero bytes, make the DateTime
                // constructor throw. That is reported as false with a default DateTime and ix_p
                // unchanged.
                datetime = new DateTime();
                return false;
            }

            ix_p = start + 5;

            return true;
        }



        /// <summary>
        /// The parse wrappers return the value and advance ix_p on success, or throw an Exception
        /// naming the format, mirroring SpriteFormat's int-index overloads.
        /// </summary>
        public static UInt32 uintvar(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            UInt32 x = 0;

            if (uintvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse uintvar");
        }

        public static uint U32(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            uint x = 0;

            if (U32(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse u32");
        }

        public static ulong U64(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            uint hi = 0;
            uint lo = 0;

            if (U32(ref hi, buf, (uint)buf.Length, ref i)
                && U32(ref lo, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                // hi and lo are combined big-endian; if reading lo fails after hi, ix_p is not
                // moved.
                return ((ulong)hi << 32) + lo;
            }

            throw new Exception("parse u64");
        }

        public static int U24(byte[] buf, ref int ix_p)
        {
            int i = (int)ix_p;
            if (i + 3 > buf.Length)
            {
                throw new Exception("parse u24");
            }

            // Reads three bytes big-endian, advancing ix_p directly; C# evaluates operands left to
            // right, so the increments take the bytes in order.
            return (buf[ix_p++] << 16) + (buf[ix_p++] << 8) + (buf[ix_p++]);
        }

        public static UInt16 U16(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            UInt16 x = 0;

            if (U16(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse u16");
        }

        public static byte U8(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            byte x = 0;

            if (U8(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse u8");
        }

        public static double sfloatvar(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            double x = 0;

            if (sfloatvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse sfloatvar");
        }

        public static double ufloatvar(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            double x = 0;

            if (ufloatvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse ufloatvar");
        }

        public static double ufloatvar2(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            double x = 0;

            if (ufloatvar2(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse ufloatvar2");
        }

        public static int sintvar(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            int x = 0;

            if (sintvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse sintvar");
        }

        public static uint bitmaskvar(byte[] buf, ref int ix_p)
        {
            var i = (uint)ix_p;
            uint x = 0;

            if (bitmaskvar(ref x, buf, (uint)buf.Length, ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse bitmaskvar");
        }

        public static byte[] opaqueN(int nbytes, byte[] buf, ref int ix_p)
        {
            // These checks run before the uint casts, since a negative count or index would
            // otherwise become a huge unsigned value.
            if (nbytes < 0 || ix_p < 0 || ix_p > buf.Length || nbytes > buf.Length - ix_p)
            {
                throw new Exception("parse opaqueN");
            }

            var i = (uint)ix_p;
            var x = new byte[nbytes];

            if (opaqueN(
                x,
                (uint)nbytes,
                buf,
                (uint)buf.Length,
                ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse opaqueN");
        }

        public static string opaqueNS(int nbytes, byte[] buf, ref int ix_p)
        {
            // Only negative values are checked here; the buffer range is checked by the string
            // opaqueN overload.
            if (nbytes < 0 || ix_p < 0)
            {
                throw new Exception("parse opaqueN");
            }

            var i = (uint)ix_p;
            var x = "";

            if (opaqueN(
                ref x,
                (uint)nbytes,
                buf,
                (uint)buf.Length,
                ref i))
            {
                ix_p = (int)i;
                return x;
            }

            throw new Exception("parse opaqueN");
        }

        public static DateTime datetimeUnix(byte[] buf, ref int ix_p)
        {
            // Reads a U32, converts it with ToDateTime and returns local time, whereas
            // SpriteFormat.datetime works in UTC.
            return SpriteParse.U32(buf, ref ix_p).ToDateTime().ToLocalTime();
        }

        public static System.Net.IPAddress ipAddress(byte[] buf, ref int ix_p)
        {
            // The length prefix is read first and ix_p moves past it before the address bytes are
            // read; the IPAddress constructor rejects lengths other than 4 or 16.
            return new System.Net.IPAddress(
                opaqueN(
                    (int)uintvar(buf, ref ix_p),
                    buf,
                    ref ix_p));
        }

        public static bool boolean(byte[] buf, ref int ix_p)
        {
            return U8(buf, ref ix_p) > 0;
        }

        public static string str(byte[] buf, ref int ix_p)
        {
            // Reads length-prefixed text as written by SpriteFormat.str: a uintvar char count,
            // then one byte per char.
            return opaqueNS((int)uintvar(buf, ref ix_p), buf, ref ix_p);
        }

        public static byte[] uintvarOpaque(byte[] buf, ref int ix_p)
        {
            // Counterpart of SpriteFormat.uintvarOpaque; a zero length returns an empty array.
            return opaqueN((int)uintvar(buf, ref ix_p), buf, ref ix_p);
        }

        public static string nullTerminatedString(byte[] buf, ref int ix_p)
        {
            int end = ix_p;

            // Scans for the first 00 byte. For 41 42 00 at ix_p 0, the loop stops with end 3,
            // returns the two bytes before the terminator as "AB" and leaves ix_p at 3, past the
            // terminator. If no terminator is found, it throws and ix_p stays as it was.
            while (end < buf.Length)
            {
                if (buf[end++] == (byte)0x00)
                {
                    string var = buf.ToStringDirect(ix_p, end - ix_p - 1);
                    ix_p = end;
                    return var;
                }
            }

            throw new Exception("null string termination not found");
        }
    }
}
