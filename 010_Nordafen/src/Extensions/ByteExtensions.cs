/*
 * Converts between byte arrays and strings, either as uppercase hex pairs or as one char per byte,
 * and slices arrays. Both byte-to-string converters cut out the requested range with SubArray
 * before converting, so its bounds checks apply to them.
 */
using System;

namespace Nordafen.Extensions
{
    public static class ByteExtensions
    {
        /// <summary>
        /// Used for debugging
        /// </summary>
        public static string ToHexString(this byte[] bytes, int start = 0, int? len = null)
        {
            if (bytes == null) return "";
            var ret = bytes;
            // With only start given, len becomes the rest of the array; for a 5-byte array with
            // start 2, bytes 2 to 4 are used.
            if (start != 0 || len != null)
            {
                if (len == null) len = bytes.Length - start;
                ret = SubArray(bytes, start, (int)len);
            }
            // Each byte becomes two uppercase hex digits, so {0x0A, 0xFF} gives "0AFF".
            return string.Join(string.Empty, Array.ConvertAll(ret, x => x.ToString("X2")));
        }

        public static byte[] ToBytesFromHex(this string hex)
        {
            if (hex.Length % 2 != 0) throw new Exception("expected even number of characters");
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < hex.Length; i += 2)
            {
                // Convert.ToByte with base 16 accepts either letter case, so "0aff" and "0AFF"
                // both yield {0x0A, 0xFF}.
                bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
            }
            return bytes;
        }

        public static string ToStringDirect(this byte[] bytes, int start = 0, int? len = null)
        {
            if (bytes == null) return "";
            var ret = bytes;
            if (start != 0 || len != null)
            {
                if (len == null) len = bytes.Length - start;
                ret = SubArray(bytes, start, (int)len);
            }
            char[] chars = new char[ret.Length];
            for (int i = 0; i < chars.Length; i++)
            {
                // Byte values map straight to char codes 0–255 with no text encoding.
                chars[i] = (char)ret[i];
            }
            return new string(chars);
        }

        public static byte[] ToBytesDirect(this string plain)
        {
            if (plain == null)
                return new byte[] { };
            var str = new byte[plain.Length];
            for (int i = 0; i < str.Length; i++)
            {
                // Only the low 8 bits of each char are kept, so chars above 0xFF lose their high
                // byte.
                str[i] = (byte)plain[i];
            }
            return str;
        }

        public static byte[] SubArray(this byte[] bytes, int start, int len)
        {
            if (start < 0 || start > bytes.Length)
                throw new ArgumentException("invalid start position");
            // A start equal to the length with len 0 passes both checks and yields an empty array.
            if (len < 0 || start + len > bytes.Length)
                throw new ArgumentException("invalid length");
            var ret = new byte[len];
            Array.Copy(bytes, start, ret, 0, len);
            return ret;
        }
    }
}
