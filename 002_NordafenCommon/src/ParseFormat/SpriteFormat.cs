/*
 * Writes values into a byte buffer at a moving index: big-endian fixed-width integers,
 * variable-length integers built from 7-bit groups, fixed-point floats made of an integer part and
 * a scaled fraction, raw byte runs, and a packed 5-byte date. There are two layers. The
 * bool-returning methods take an explicit max_len and a uint index. The void wrappers use
 * buf.Length as the bound and an int index, and throw on failure. Composite writers such as
 * ipAddress and str chain wrapper calls on one shared index, so each value starts where the
 * previous one ended.
 */
using System;
using System.Net;
using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    public static class SpriteFormat
    {
        #region Formatters

        /// <summary>
        /// The bool-returning writers in this region share one contract. They write at ix_p, or
        /// return false and leave ix_p as it was when the write would pass max_len; on success they
        /// move ix_p past what they wrote. max_len is the only bound checked, and it is not
        /// compared with buf.Length.
        /// </summary>
        public static bool U8(ref byte x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (ix + 1 > max_len)
            {
                return false;
            }

            buf[ix] = x_p;

            ix_p = ix + 1;

            return true;
        }

        // A convenience overload that takes the value by copy.
        public static bool U8(byte x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            return U8(ref x_p, buf, max_len, ref ix_p);
        }

        /// <summary>
        /// Big-endian: 0x1234 becomes 0x12, 0x34.
        /// </summary>
        public static bool U16(ref UInt16 x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (ix + 2 > max_len)
            {
                return false;
            }

            buf[ix] = (byte)(x_p >> 8);
            buf[ix + 1] = (byte)x_p;

            ix_p = ix + 2;

            return true;
        }

        // A convenience overload that takes the value by copy.
        public static bool U16(UInt16 x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            return U16(ref x_p, buf, max_len, ref ix_p);
        }

        public static bool U32(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (ix + 4 > max_len)
            {
                return false;
            }

            buf[ix] = (byte)(x_p >> 24);
            buf[ix + 1] = (byte)(x_p >> 16);
            buf[ix + 2] = (byte)(x_p >> 8);
            buf[ix + 3] = (byte)x_p;

            ix_p = ix + 4;

            return true;
        }

        // A convenience overload that takes the value by copy.
        public static bool U32(uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            return U32(ref x_p, buf, max_len, ref ix_p);
        }

        /// <summary>
        /// Encodes x as big-endian 7-bit groups, with the 0x80 continuation bit set on every byte
        /// but the last. Example: 300 needs n = 2, and the loop fills from the end, writing 0x2C at
        /// ix + 1 and then 2 | 0x80 = 0x82 at ix, giving 0x82 0x2C.
        /// </summary>
        public static bool uintvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            uint x = x_p;
            uint n;                     /* to count bytes */

            /* Determination of number of octets */
            if (x >= 268435456UL)       /*  2^28 */
              n = 5;
            else if (x >= 2097152UL)    /*  2^21 */
              n = 4;
            else if (x >= 16384UL)      /*  2^14 */
              n = 3;
            else if (x >= 128UL)        /*  2^7  */
              n = 2;
            else
              n = 1;

            if (ix + n > max_len)
            {
                return false;
            }

            uint j = n - 1;
            uint t;

            // j counts down to 0, and t keeps the index just written, so the loop stops after slot
            // 0 instead of testing the unsigned j after it wraps.
            do 
            {
               buf[ix + j] = (byte)((x & 0x7F) | ((j + 1 == n) ? 0x00 : 0x80));
               x >>= 7;
               t = j;
               j--;
            } 
            while (t != 0);

            ix_p = ix + n;

            return true;
        }

        /// <summary>
        /// Gives the byte count uintvar would choose for u32 without writing anything; the
        /// thresholds are the same powers of 128.
        /// </summary>
        public static int uintvarByteCount(uint u32)
        {
            if (u32 < 128) return 1;
            if (u32 < 128 * 128) return 2;
            if (u32 < 128 * 128 * 128) return 3;
            if (u32 < 128 * 128 * 128 * 128) return 4;
            return 5;
        }

        /// <summary>
        /// Encode uintvar with a fixed byte count.
        /// </summary>
        public static bool uintvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p, uint precision)
        {
            uint ix = ix_p;

            /* value to encode */
            uint x = x_p;

            // precision is clamped to 1..4 bytes. Bits of x above 7 * precision are shifted out
            // and never written, so 300 with precision 1 yields the single byte 0x2C. Leading
            // groups may be zero: 5 with precision 3 gives 0x80 0x80 0x05.
            if (precision > 4)
            {
                precision = 4; // 4 octets maximum, i.e., 28 bits
            }
            else if (precision < 1)
            {
                precision = 1; // 1 octet minimum, i.e., 7 bits
            }

            /* number of octets used */
            uint n = precision;

            if (ix + n > max_len)
            {
                return false;
            }

            uint j = n - 1;
            uint t;

            do 
            {
               buf[ix + j] = (byte)((x & 0x7F) | ((j + 1 == n) ? 0x00 : 0x80));
               x >>= 7;
               t = j;
               j--;
            }
            while (t != 0);

            ix_p = ix + n;

            return true;
        }

        /// <summary>
        /// Sign-magnitude form. The magnitude is written in uintvar-style groups, but each
        /// threshold is one bit lower, so the top group always leaves bit 0x40 free to hold the
        /// sign.
        /// </summary>
        public static bool sintvar(ref int x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            int x = x_p;
            int ax = Math.Abs(x);
            uint n;
            uint j;
            uint t;
            bool S = (x < 0);

            /* Determination of the number of octets */
            if (ax >= 134217728L)       /* 2^27 */
               n = 5;
            else if (ax >= 1048576L)    /* 2^20 */
               n = 4;
            else if (ax >= 8192L)       /* 2^13 */
               n = 3;
            else if (ax >= 64)          /* 2^6  */
               n = 2;
            else
               n = 1;

            if (ix + n > max_len)
            {
                return false;
            }

            // Example: -100 has magnitude 100, which needs n = 2 and gives 0x80 0x64. The sign
            // then sets 0x40 in the first byte, which ix_p still points to, producing 0xC0 0x64.
            j = n - 1;

            do 
            {
                buf[ix + j] = (byte)((ax & 0x7F) | ((j + 1 == n) ? 0x00 : 0x80));
                ax >>= 7;
                t = j;
                j--;
            }
            while (t != 0);

            // S is the sign, 0 for positive integers, 1 for negative integers.
            if (S) buf[ix_p] |= 0x40;

            ix_p = ix + n;

            return true;
        }

        /// <summary>
        /// Uses the same byte count as uintvar, but the groups go least significant first, with the
        /// continuation bit on every byte except the last: 300 becomes 0xAC 0x02.
        /// </summary>
        public static bool bitmaskvar(ref uint x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            /* value to encode */
            uint x = x_p;

            /* number of octets used */
            uint n;

            /* Determination of number of octets */
            if (x >= 268435456UL)       /*  2^28 */
              n = 5;
            else if (x >= 2097152UL)    /*  2^21 */
              n = 4;
            else if (x >= 16384UL)      /*  2^14 */
              n = 3;
            else if (x >= 128UL)        /*  2^7  */
              n = 2;
            else
              n = 1;

            if (ix + n > max_len)
            {
                return false;
            }

            uint j = 0;
            uint t;

            do 
            {
               buf[ix + j] = (byte)((x & 0x7F) | ((j == n - 1) ? 0x00 : 0x80));
               x >>= 7;
               t = j;
               j++;
            } 
            while (t < n - 1);

            ix_p = ix + n;

            return true;
        }

        /// <summary>
        /// Fixed-point encoding: the whole part is written as a uintvar, then the fraction times
        /// 128^precision as a fixed-width uintvar of precision bytes. Example: 2.5 with precision 1
        /// gives 0x02, then 0.5 * 128 = 64 gives 0x40. Negative input is refused before anything is
        /// written.
        /// </summary>
        public static bool ufloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p, uint precision)
        {
            uint ix = ix_p;

            /* value to encode */
            double x = x_p;

            if (x < 0) return false;

            uint a = (uint)x;

            // Works on the local ix, so ix_p moves only when both parts fit. If the second part
            // fails, the bytes already written stay in buf.
            if (!uintvar(ref a, buf, max_len, ref ix))
            {
                return false;
            }

            if (precision > 4)
            {
                precision = 4; // 4 octets maximum, i.e., 28 bits
            }
            else if (precision < 1)
            {
                precision = 1; // 1 octet minimum, i.e., 7 bits
            }

            uint f = (uint)((x - Math.Floor(x)) * Math.Pow(128.0, precision));   

            if (!uintvar(ref f, buf, max_len, ref ix, precision))
            {
                return false;
            }

            ix_p = ix;

            return true;
        }

        /// <summary>
        /// The whole part is truncated toward zero and written with sintvar, which carries the
        /// sign; the fraction comes from the absolute value. So -2.5 with precision 1 gives 0x42 (2
        /// with the sign bit) and then 0x40.
        /// </summary>
        public static bool sfloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p, uint precision)
        {
            uint ix = ix_p;

            /* value to encode */
            double x = x_p;

            int x1 = (int)x;

            if (!sintvar(ref x1, buf, max_len, ref ix))
            {
                return false;
            }

            if (precision > 4)
            {
                precision = 4; // 4 octets maximum, i.e., 28 bits
            }
            else if (precision < 1)
            {
                precision = 1; // 1 octet minimum, i.e., 7 bits
            }

            uint x2 = (uint)((Math.Abs(x) - Math.Floor(Math.Abs(x))) * Math.Pow(128.0, precision));   

            if (!uintvar(ref x2, buf, max_len, ref ix, precision))
            {
                return false;
            }

            ix_p = ix;

            return true;
        }

        /// <summary>
        /// Writes the bytes produced by ToBytes with no prefix. Null or empty text writes nothing
        /// and still returns true; a null result from ToBytes returns false.
        /// </summary>
        public static bool opaqueN(string data, byte[] buf, uint max_len, ref uint ix_p)
        {
            if (String.IsNullOrEmpty(data))
            {
                return true;
            }

            byte[] data_buf = data.ToBytes();

            if (data_buf == null)
            {
                return false;
            }

            return opaqueN(data_buf, (uint)data_buf.Length, buf, max_len, ref ix_p);
        }

        /// <summary>
        /// Copies the first nbytes of data with no length prefix, so the reader must already know
        /// the size.
        /// </summary>
        public static bool opaqueN(byte[] data, uint nbytes, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (ix + nbytes > max_len)
            {
                return false;
            }

            Array.Copy(data, 0, buf, ix, nbytes);

            ix_p = ix + nbytes;

            return true;
        }

        /// <summary>
        /// Packs the UTC time into 40 bits, from the top: year 14 bits, month 4, day 5, hour 5,
        /// minute 6, second 6; fractions of a second are dropped. The five bytes are written
        /// big-endian through ix_p itself, and the last step sets it to ix + 5 again.
        /// </summary>
        public static bool datetime(ref DateTime datetime, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            // Minimum 5 bytes.
            if (ix + 5 > max_len)
            {
                return false;
            }

            ulong l = 0;
            DateTime datetime_utc = datetime.ToUniversalTime();

            l |= (uint)datetime_utc.Year;
            l <<= 4;
            l |= (uint)datetime_utc.Month;
            l <<= 5;
            l |= (uint)datetime_utc.Day;
            l <<= 5;
            l |= (uint)datetime_utc.Hour;
            l <<= 6;
            l |= (uint)datetime_utc.Minute;
            l <<= 6;
            l |= (uint)datetime_utc.Second;

            buf[ix_p++] = (byte)(l >> 32);
            buf[ix_p++] = (byte)(l >> 24);
            buf[ix_p++] = (byte)(l >> 16);
            buf[ix_p++] = (byte)(l >> 8);
            buf[ix_p++] = (byte)l;

            ix_p = ix + 5;

            return true;
        }

        #endregion

        #region Formatters with simpler interface.

        /// <summary>
        /// Wrappers such as this one bound the write by buf.Length, move the int index only on
        /// success, and otherwise throw a plain Exception naming the format.
        /// </summary>
        public static void uintvar(uint x, byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;

            if (uintvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("uintvar format");
            }
        }


        /// <summary>
        /// Uses big-endian byte order.
        /// </summary>
        public static void U32(uint x, byte[] buf, ref int ix_p)
        {
            uint ix = (uint)ix_p;

            if (U32(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("u32 format");
            }
        }

        /// <summary>
        /// Uses big-endian byte order.
        /// </summary>
        public static void U64(ulong x, byte[] buf, ref int ix_p)
        {
            // Written as two big-endian U32 halves, high half first. If only the first half fits,
            // it stays in buf and the exception is thrown with ix_p unchanged.
            uint ix = (uint)ix_p;
            uint x_high = (uint)(x >> 32);
            uint x_low = (uint)x;

            if (U32(ref x_high, buf, (uint)buf.Length, ref ix) && U32(ref x_low, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("u64 format");
            }
        }

        // Uses big-endian byte order.
        public static void U24(Int32 x, byte[] buf, ref Int32 ix_p)
        {
            // Only the low 24 bits of x are written, big-endian. The bound is checked directly
            // against buf.Length, and ix_p moves with each byte written.
            if (ix_p + 3 > buf.Length)
            {
                throw new Exception("u24 format");
            }

            buf[ix_p++] = (byte)(x >> 16);
            buf[ix_p++] = (byte)(x >> 8);
            buf[ix_p++] = (byte)x;
        }

        public static void U16(UInt16 x, byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;

            if (U16(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
           }
            else
            {
                throw new Exception("u16 format");
            }
        }

        public static void U8(byte x, byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;

            if (U8(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("u8 format");
            }
        }

        public static void sintvar(int x, byte[] buf, ref int ix_p)
        {
            uint ix = (uint)ix_p;

            if (sintvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("sintvar format");
            }
        }

        public static void ufloatvar(double x, byte[] buf, ref int ix_p, int precision)
        {
            uint ix = (uint)ix_p;

            if (ufloatvar(ref x, buf, (uint)buf.Length, ref ix, (uint)precision))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("ufloatvar format");
            }
        }

        public static void sfloatvar(double x, byte[] buf, ref int ix_p, int precision)
        {
            uint ix = (uint)ix_p;

            if (sfloatvar(ref x, buf, (uint)buf.Length, ref ix, (uint)precision))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("sfloatvar format");
            }
        }

        public static void bitmaskvar(uint x, byte[] buf, ref int ix_p)
        {
            uint ix = (uint)ix_p;

            if (bitmaskvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("bitmaskvar format");
            }
        }

        public static void opaqueN(byte[] data, int nbytes, byte[] buf, ref int ix_p)
        {
            uint ix = (uint)ix_p;

            if (opaqueN(data, (uint)nbytes, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("opaqueN format");
            }
        }

        public static void opaqueN(string data, byte[] buf, ref int ix_p)
        {
            uint ix = (uint)ix_p;

            if (opaqueN(data, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
            }
            else
            {
                throw new Exception("opaqueN format");
            }
        }

        // The UNIX time is Big-endian.
        public static void datetimeUnix(DateTime datetime, byte[] buf, ref int ix_p)
        {
            // Stores the value ToTimestamp returns for the UTC time as a 4-byte big-endian U32.
            U32(datetime.ToUniversalTime().ToTimestamp(), buf, ref ix_p);
        }

        public static void ipAddress(IPAddress ip, byte[] buf, ref int ix_p)
        {
            // GetAddressBytes gives 4 bytes for IPv4 and 16 for IPv6. The count goes first as a
            // uintvar so the reader can size the copy.
            byte[] bytes = ip.GetAddressBytes();

            uintvar((uint)bytes.Length, buf, ref ix_p);
            opaqueN(bytes, bytes.Length, buf, ref ix_p);
        }

        public static void boolean(bool x, byte[] buf, ref int ix_p)
        {
            U8((byte)(x ? 1 : 0), buf, ref ix_p);
        }

        public static void str(string x, byte[] buf, ref int ix_p)
        {
            // The prefix is the character count from x.Length, followed by the bytes from ToBytes.
            // Null is written like the empty string, as the single byte 0x00.
            if (x == null) x = "";

            uintvar((uint)x.Length, buf, ref ix_p);
            opaqueN(x, buf, ref ix_p);
        }

        #endregion
    }
}
