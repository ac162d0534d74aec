/*
 * Writes and reads protocol fields in a byte array at a running index passed by ref. The Fmt
 * methods store a value at ix and the Prs methods read one, and each advances ix past the bytes it
 * used, so calls can be chained field after field. Integers are handled byte by byte in
 * little-endian order, floats and 64-bit signed reads go through BitConverter, and strings occupy
 * a fixed-width zero-padded slot.
 */
using System;
using System.Linq;

//! @ingroup internal
namespace Nordafen.EvlaLio.Protocol
{
    // These are little helper functions for formatting and parsing messages.
    // All scaling and unit conversion is handled by the caller.
    static internal class Fmt
    {
        public static void U8(byte[] buf, ref int ix, byte value) { buf[ix++] = value; }
        public static void S8(byte[] buf, ref int ix, char value) { buf[ix++] = (byte)value; }
        /// <summary>
        /// Low byte first: 0x1234 is written as 34 then 12.
        /// </summary>
        public static void U16(byte[] buf, ref int ix, ushort value) { buf[ix++] = (byte)value; buf[ix++] = (byte)(value >> 8); }
        public static void S16(byte[] buf, ref int ix, short value) { U16(buf, ref ix, (ushort)value); }
        public static void U32(byte[] buf, ref int ix, uint value) { buf[ix++] = (byte)value; buf[ix++] = (byte)(value >> 8); buf[ix++] = (byte)(value >> 16); buf[ix++] = (byte)(value >> 24); }
        /// <summary>
        /// Lower 32 bits go first, keeping the whole 64-bit value little-endian.
        /// </summary>
        public static void U64(byte[] buf, ref int ix, ulong value) { U32(buf, ref ix, (uint)value); U32(buf, ref ix, (uint)(value >> 32)); }
        public static void S32(byte[] buf, ref int ix, int value) { U32(buf, ref ix, (uint)value); }
        /// <summary>
        /// BitConverter uses the machine's byte order, so these bytes are little-endian only on a
        /// little-endian host.
        /// </summary>
        public static void F32(byte[] buf, ref int ix, float value) { Bytes(buf, ref ix, BitConverter.GetBytes(value)); }
        public static void F64(byte[] buf, ref int ix, double value) { Bytes(buf, ref ix, BitConverter.GetBytes(value)); }
        /// <summary>
        /// Always consumes exactly len bytes: a longer string is cut at len and a shorter one is
        /// padded with zeros. Each char is cast to one byte, keeping only its low 8 bits.
        /// </summary>
        public static void Str(byte[] buf, ref int ix, int len, string value)
        {
            int jx = ix + len;
            foreach (char ch in value)
            {
                if (ix >= jx)
                    break;
                buf[ix++] = (byte)ch;
            }
            while (ix < jx)
                buf[ix++] = 0;
            ix = jx;
        }
        public static void Bytes(byte[] buf, ref int ix, byte[] value) { System.Array.Copy(value, 0, buf, ix, value.Length); ix += value.Length; }
        public static void Reserved(byte[] buffer, ref int ix, int nBytes) { while (nBytes-- > 0) buffer[ix++] = 0; }
        public static string ToHexString(byte[] bytes)
        {
            return string.Concat(Array.ConvertAll(bytes, x => x.ToString("X2")));
        }
    }

    static internal class Prs
    {
        public static byte U8(byte[] buf, ref int ix) { return buf[ix++]; }
        public static char S8(byte[] buf, ref int ix) { return (char)buf[ix++]; }
        /// <summary>
        /// C# evaluates operands left to right, so the first byte read becomes the low byte.
        /// </summary>
        public static ushort U16(byte[] buf, ref int ix) { return (ushort)(buf[ix++] + (buf[ix++] << 8)); }
        public static short S16(byte[] buf, ref int ix) { return (short)U16(buf, ref ix); }
        public static uint U32(byte[] buf, ref int ix) { return (uint)(buf[ix++] + (buf[ix++] << 8) + (buf[ix++] << 16) + (buf[ix++] << 24)); }
        public static ulong U64(byte[] buf, ref int ix) { return U32(buf, ref ix) | ((ulong)U32(buf, ref ix) << 32); }
        public static int S32(byte[] buf, ref int ix) { return (int)U32(buf, ref ix); }
        public static long S64(byte[] buf, ref int ix) { long value = BitConverter.ToInt64(buf, ix); ix += 8; return value; }
        public static float F32(byte[] buf, ref int ix) { float value = BitConverter.ToSingle(buf, ix); ix += 4; return value; }
        public static double F64(byte[] buf, ref int ix) { double value = BitConverter.ToDouble(buf, ix); ix += 8; return value; }
        /// <summary>
        /// Stops at the first zero byte but still moves ix by len, so the next field starts after
        /// the whole fixed-width slot.
        /// </summary>
        public static string Str(byte[] buf, ref int ix, int len)
        {
            int jx = ix + len;
            string ret = "";
            while (ix < jx)
            {
                if (buf[ix] == 0)
                    break;
                ret += ((char)buf[ix++]).ToString();
            }
            ix = jx;
            return ret;
        }
        public static void Reserved(byte[] buf, ref int ix, int len) { ix += len; }
        public static byte[] Bytes(byte[] buf, ref int ix, int len)
        {
            byte[] value = new byte[len];
            Array.Copy(buf, ix, value, 0, len);
            ix += len;
            return value;
        }

        /// <summary>
        /// Builds a mask of the lowest length bits, e.g. length 3 gives 2^3 - 1 = 7.
        /// </summary>
        public static int GetMaskInt(int length)
        {
            return ((int)Math.Pow(2, length) - 1);
        }

        /// <summary>
        /// Shifts the field down, then masks it: value 22 (binary 10110), position 1 and 3 bits
        /// gives 11 &amp; 7 = 3.
        /// </summary>
        public static int ConvertBitsToInt(int value, int position, int numberOfBits)
        {
            int mask = GetMaskInt(numberOfBits);
            return (value >> position) & mask;
        }

        public static long ConvertBitsToInt(uint value, int position, int numberOfBits)
        {
            int mask = GetMaskInt(numberOfBits);
            return (value >> position) & mask;
        }
    }
}
