/*
 * Reads back the encodings SpriteFormat writes, from a byte buffer at a moving index: big-endian
 * fixed-width integers, 7-bit variable-length integers, fixed-point floats, raw byte runs,
 * null-terminated text and the packed 5-byte date. As on the writing side there are two layers.
 * The bool-returning methods check max_len and move ix_p past what they read. The wrappers use
 * buf.Length, return the value and throw a plain Exception on failure. Composite readers such as
 * ipAddress and str chain wrapper calls on one shared index, as does Triplets.Parse.
 */
using System;
using System.Net;
using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    public static class SpriteParse
    {
        #region Parsers

        /// <summary>
        /// On false, neither x_p nor ix_p is changed.
        /// </summary>
        public static bool U8(ref byte x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (ix + 1 > max_len)
            {
                return false;
            }

            x_p = buf[ix];

            ix_p = ix + 1;

            return true;
        }

        public static bool U16(ref UInt16 x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (ix + 2 > max_len)
            {
                return false;
            }

            x_p = (UInt16)((buf[ix] << 8) | buf[ix + 1]);

            ix_p = ix + 2;

            return true;
        }

        public static bool U32(ref UInt32 x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            if (ix + 4 > max_len)
            {
                return false;
            }

            // Big-endian: 0x12 0x34 0x56 0x78 gives 0x12345678.
            x_p = (UInt32)((buf[ix] << 24) | (buf[ix + 1] << 16) | (buf[ix + 2] << 8) | buf[ix + 3]);

            ix_p = ix + 4;

            return true;
        }

        /// <summary>
        /// Folds 7-bit groups in most significant first until it reaches a byte without 0x80: 0x82
        /// 0x2C gives 2 * 128 + 44 = 300. Reaching max_len before such a byte returns false with
        /// x_p and ix_p untouched.
        /// </summary>
        public static bool uintvar(ref UInt32 x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            UInt32 collector = 0;

            /* Maximum is 32 bits */
            while (ix < max_len)
            {
                byte current_byte = buf[ix++];

                collector = (collector << 7) | (UInt32)(current_byte & 0x7F);

                /* Is this the last byte? */
                if ((current_byte & 0x80) == 0)
                {
                    x_p = collector;
                    ix_p = ix;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The first byte carries the sign in bit 0x40, which is cleared before its 7 bits are
        /// used; later bytes follow the uintvar rules. Example: in 0xC0 0x64 the sign is set, 0xC0
        /// &amp; 0xBF leaves 0x80 (group 0 with continuation), then 0x64 adds 100, giving -100.
        /// </summary>
        public static bool sintvar(ref int x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            int collector = 0;
            if (ix >= max_len)
            {
                return false;
            }
            // The first octet is read only after the check above, so an empty range at ix_p is
            // caught by max_len.
            byte current_byte = buf[ix++];
            bool S = ((current_byte & 0x40) > 0); // S is the sign byte, 0 for positive integers, 1 for negative integers.
            
            current_byte &= 0xBF;

            /* Maximum is 32 bits */
            while (ix <= max_len)
            {
                collector = (collector << 7) | (current_byte & 0x7F);

                /* Is this the last byte? */
                if ((current_byte & 0x80) == 0)
                {
                    x_p = S ? -collector : collector;
                    ix_p = ix;

                    return true;
                }

                // Stops before reading past max_len when the last available byte still had 0x80
                // set.
                if (ix >= max_len)
                {
                    break;
                }

                current_byte = buf[ix++];
            }

            return false;
        }

        /// <summary>
        /// Groups are least significant first, each shifted by 7 times its distance from ix_p: 0xAC
        /// 0x02 gives 44 + (2 &lt;&lt; 7) = 300.
        /// </summary>
        public static bool bitmaskvar(ref UInt32 x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            UInt32 collector = 0;

            /* Maximum is 32 bits */
            while (ix < max_len)
            {
                byte current_byte = buf[ix];
                collector += (UInt32)((current_byte & 0x7F) << (int)(7 * (ix - ix_p)));
                ix++;

                /* Is this the last byte? */
                if ((current_byte & 0x80) == 0)
                {
                    ix_p = ix;
                    x_p = collector;                
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The fraction's scale comes from how many bytes its uintvar took: it is divided by 128
        /// once per byte between b and ix. Example: in 0x02 0x40 the whole part is 2 and the
        /// fraction is 64 in one byte, so 64 / 128 = 0.5 and the result is 2.5. A 3-byte fraction
        /// would be divided by 128^3.
        /// </summary>
        public static bool ufloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            double collector = 0;
            UInt32 x = 0;
            UInt32 a = 0;

            if (!uintvar(ref a, buf, max_len, ref ix))
            {
                return false;
            }

            uint b = ix;

            if (!uintvar(ref x, buf, max_len, ref ix))
            {
                return false;
            }

            collector = x;

            while (b++ < ix)
            {
                collector /= 128.0;
            }

            collector += a;

            ix_p = ix;

            x_p = collector;

            return true;   
        }

        /// <summary>
        /// Same fixed-point layout as ufloatvar, except that the whole part is a single plain byte
        /// and so is limited to 0..255. The bytes 0x02 0x40 also read as 2.5 here.
        /// </summary>
        public static bool ufloatvar2(ref double x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            double collector = 0;
            byte x = 0;
            UInt32 a = 0;

            if (!U8(ref x, buf, max_len, ref ix))
            {
                return false;
            }

            uint b = ix;

            if (!uintvar(ref a, buf, max_len, ref ix))
            {
                return false;
            }

            collector = a;

            while (b++ < ix)
            {
                collector /= 128.0;
            }

            collector += x;

            ix_p = ix;

            x_p = collector;

            return true;
        }

        /// <summary>
        /// The whole part comes from sintvar, so a negative value has its fraction subtracted
        /// rather than added: 0x42 0x40 gives -2 - 0.5 = -2.5.
        /// </summary>
        public static bool sfloatvar(ref double x_p, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;
            double collector = 0;
            int x = 0;
            UInt32 a = 0;

            if (!sintvar(ref x, buf, max_len, ref ix))
            {
                return false;
            }

            uint b = ix;

            if (!uintvar(ref a, buf, max_len, ref ix))
            {
                return false;
            }

            collector = a;

            while (b++ < ix)
            {
                collector /= 128.0;
            }

            if (x < 0)
            {
                collector = (Int32)x - collector;
            }
            else
            {
                collector = (Int32)x + collector;
            }

            ix_p = ix;

            x_p = collector;

            return true;
        }

        /// <summary>
        /// Reads nbytes into a new array and turns it into a string with Conversions.ToString; a
        /// null result counts as failure. ix_p has already been moved by the copy before the
        /// conversion runs.
        /// </summary>
        public static bool opaqueN(ref string data, uint nbytes, byte[] buf, uint max_len, ref uint ix_p)
        {
            if ((ulong)ix_p + nbytes > max_len)
            {
                return false;
            }

            byte[] data_buf = new byte[nbytes];

            if (!opaqueN(data_buf, nbytes, buf, max_len, ref ix_p))
            {
                return false;
            }

            data = Conversions.ToString(data_buf, 0);

            return (data != null);
        }

        public static bool opaqueN(byte[] data, uint nbytes, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            // Widening to ulong keeps ix + nbytes from wrapping around, so a huge nbytes is
            // refused instead of passing the check.
            if ((ulong)ix + nbytes > max_len)
            {
                return false;
            }

            Array.Copy(buf, ix, data, 0, nbytes);

            ix_p = ix + nbytes;

            return true;
        }

        /// <summary>
        /// Reverses the formatter's 40-bit layout. The five bytes are joined big-endian, then year
        /// is bits 26-39, month 22-25, day 17-21, hour 12-16, minute 6-11 and second 0-5. The
        /// result is marked Utc.
        /// </summary>
        public static bool datetime(out DateTime datetime, byte[] buf, uint max_len, ref uint ix_p)
        {
            uint ix = ix_p;

            // Minimum 5 bytes.
            if (ix + 5 > max_len)
            {
                datetime = new DateTime();

                return false;
            }

            ulong l = 0;

            l = buf[ix_p + 4];
            l += ((ulong)buf[ix_p + 3] << 8);
            l += ((ulong)buf[ix_p + 2] << 16);
            l += ((ulong)buf[ix_p + 1] << 24);
            l += ((ulong)buf[ix_p + 0] << 32);

            // Fields that form no real date, such as month 0 or 31 February, make the DateTime
            // constructor throw. That is caught and reported as false, with datetime set to its
            // default and ix_p unchanged.
            try
            {
                datetime = new DateTime((int)((l >> 26) & 0x3FFF), (int)((l >> 22) & 0xF),
                                     (int)((l >> 17) & 0x1F), (int)((l >> 12) & 0x1F),
                                     (int)((l >> 6) & 0x3F), (int)(l & 0x3F), DateTimeKind.Utc);
            }
            catch
            {
                datetime = new DateTime();

                return false;
            }

            ix_p = ix + 5;

            return true;
        }

        #endregion

        #region Parsers with simpler interface.

        /// <summary>
        /// The single-call wrappers below read with buf.Length as the bound and throw a plain
        /// Exception instead of returning false; ix_p moves only on success.
        /// </summary>
        public static uint uintvar(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            uint x = 0;

            if (uintvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse uintvar");
            }
        }

        /// <summary>
        /// Uses big-endian byte order.
        /// </summary>
        public static UInt32 U32(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            uint x = 0;

            if (U32(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return (UInt32)x;
            }
            else
            {
                throw new Exception("parse u32");
            }
        }

        /// <summary>
        /// Uses big-endian byte order.
        /// </summary>
        public static UInt64 U64(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            uint high_32 = 0;
            uint low_32 = 0;

            if (U32(ref high_32, buf, (uint)buf.Length, ref ix) && U32(ref low_32, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return (((UInt64)high_32) << 32) + low_32;
            }
            else
            {
                throw new Exception("parse u64");
            }
        }

        // Uses big-endian byte order.
        public static Int32 U24(byte[] buf, ref Int32 ix_p)
        {
            if (ix_p + 3 > buf.Length)
            {
                throw new Exception("parse u24");
            }

            // C# evaluates operands left to right, so the three increments read the bytes in order
            // and leave ix_p three past its start.
            return (buf[ix_p++] << 16) + (buf[ix_p++] << 8) + buf[ix_p++];
        }

        public static UInt16 U16(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            UInt16 x = 0;

            if (U16(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse u16");
            }
        }

        public static byte U8(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            byte x = 0;

            if (U8(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse u8");
            }
        }

        public static double sfloatvar(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            double x = 0;

            if (sfloatvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse sfloatvar");
            }
        }

        public static double ufloatvar(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            double x = 0;

            if (ufloatvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse ufloatvar");
            }
        }

        public static double ufloatvar2(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            double x = 0;

            if (ufloatvar2(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse ufloatvar2");
            }
        }

        public static int sintvar(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            int x = 0;

            if (sintvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse sintvar");
            }
        }

        public static uint bitmaskvar(byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            uint x = 0;

            if (bitmaskvar(ref x, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return x;
            }
            else
            {
                throw new Exception("parse bitmaskvar");
            }
        }

        public static byte[] opaqueN(int nbytes, byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;

            // nbytes is checked for a negative value before the cast to uint, which would
            // otherwise turn it into a huge count.
            if (nbytes < 0 || (ulong)ix + (ulong)nbytes > (ulong)buf.Length)
            {
                throw new Exception("parse opaqueN");
            }

            byte[] data = new byte[nbytes];

            if (opaqueN(data, (uint)nbytes, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return data;
            }
            else
            {
                throw new Exception("parse opaqueN");
            }
        }

        /// <summary>
        /// A negative nbytes becomes a huge uint here, which the ulong bound in opaqueN rejects, so
        /// it still ends in an exception.
        /// </summary>
        public static string opaqueNS(int nbytes, byte[] buf, ref Int32 ix_p)
        {
            uint ix = (uint)ix_p;
            string data = "";

            if (opaqueN(ref data, (uint)nbytes, buf, (uint)buf.Length, ref ix))
            {
                ix_p = (int)ix;
                return data;
            }
            else
            {
                throw new Exception("parse opaqueN");
            }
        }

        // The UNIX time is Big-endian.
        public static DateTime datetimeUnix(byte[] buf, ref Int32 ix_p)
        {
            uint unix_timestamp = U32(buf, ref ix_p);

            // The stored value is converted by ToDateTime and then to local time; the matching
            // formatter converts to UTC before writing.
            return unix_timestamp.ToDateTime().ToLocalTime();
        }

        public static IPAddress ipAddress(byte[] buf, ref int ix_p)
        {
            uint count = uintvar(buf, ref ix_p);
            byte[] bytes = opaqueN((int)count, buf, ref ix_p);

            // The IPAddress constructor accepts only 4 or 16 bytes, so any other length read from
            // the prefix throws.
            return new IPAddress(bytes);
        }

        public static bool boolean(byte[] buf, ref int ix_p)
        {
            // Any non-zero byte reads as true.
            return (U8(buf, ref ix_p) > 0);
        }

        public static string str(byte[] buf, ref int ix_p)
        {
            uint count = uintvar(buf, ref ix_p);

            // The uintvar prefix is used as the number of bytes to read.
            return opaqueNS((int)count, buf, ref ix_p);
        }

        /// <summary>
        /// Scans from ix_p for a zero byte; the text excludes it, and ix_p ends just past it.
        /// Example: 'a' 'b' 0 at index 0 stops with ix = 3, giving length 3 - 0 - 1 = 2 and ix_p =
        /// 3. With no zero byte it throws and ix_p is unchanged.
        /// </summary>
        public static string nullTerminatedString(byte[] buf, ref int ix_p)
        {            
            int ix = ix_p;

            while (ix < buf.Length)
            {
                if (buf[ix++] == 0)
                {
                    string result = Conversions.ToString(buf, ix_p, ix - ix_p - 1);

                    ix_p = ix;

                    return result;
                }
            }

            throw new Exception("null string termination not found");
        }

        #endregion
    }
}
