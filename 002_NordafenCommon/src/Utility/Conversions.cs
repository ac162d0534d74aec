/*
 * Converts values between representations: Unix-second timestamps and local DateTime, byte arrays
 * and strings holding one char per byte, bytes and upper-case hex text, bit counts, and a six-byte
 * form of an IPv4 endpoint. The byte/string pair is the hub: the hex writers first turn bytes into
 * such a string with ToString and then format each char. Bad ranges give an empty string or null
 * rather than an exception, while the endpoint methods throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using Nordafen.Common.ParseFormat;

namespace Nordafen.Common.Utility
{
    public static class Conversions
    {
		public const string	SortableDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly DateTime _dateOrigin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Adds the seconds to the UTC epoch, then converts to the machine's local time zone, so 0
        /// returns the epoch in local time.
        /// </summary>
        public static DateTime ToDateTime(this uint timestamp)
        {
            DateTime t = _dateOrigin;
            t = t.AddSeconds(timestamp);
            return t.ToLocalTime();
        }

        public static uint ToTimestamp(this DateTime dt)
        {
            // Earlier times are clamped to the epoch, giving 0 rather than a negative value cast
            // to uint.
            if (dt < _dateOrigin)
                dt = _dateOrigin;

            // Non-UTC times are converted first; Floor drops fractions, so 90.7 seconds past the
            // epoch gives 90.
            return (uint)Math.Floor(((dt.Kind == DateTimeKind.Utc ? dt : dt.ToUniversalTime()) - _dateOrigin).TotalSeconds);
        }

        public static uint TimestampNow
        {
            get { return ToTimestamp(DateTime.Now); }
        }

        public static string ToSortableString(DateTime dt)
        {
            return dt.ToString(SortableDateTimeFormat);
        }

        public static string ToHexString(this byte[] data, int offset, int count, bool addSpacing)
        {
            // A null array, or an offset + count past the end, yields an empty string.
            if (data == null || data.Length < offset + count)
                return "";
            return ToHexString(ToString(data, offset, count), addSpacing);
        }

        /// <summary>
        /// Upper-case hex digits without spacing, so the text reads back through ToBytesFromHex;
        /// includePrefix puts "0x" in front.
        /// </summary>
        public static string ToHexString(this byte[] data, bool includePrefix = false)
        {
            // An empty array gives "" from the inner call, so the result is "" or just "0x".
            return (includePrefix ? "0x" : "") + ToHexString(data, 0, false);
        }

        public static string ToHexString(this byte[] data, int offset, bool addSpacing)
        {
            if (data == null || offset >= data.Length)
                return "";
            return ToHexString(ToString(data, offset), addSpacing);
        }

        public static string ToHexString(string data, bool addSpacing)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // Each char is written as at least two upper-case hex digits. With spacing, a
                // space precedes every value but the first, so bytes 0x0A and 0xFF give "0A FF".
                sb.AppendFormat((addSpacing && i > 0) ? " {0:X2}" : "{0:X2}", (int)data[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// An odd length or any non-hex pair makes the whole result null.
        /// </summary>
        public static byte[] ToBytesFromHex(this string hexString)
        {
            int len = hexString.Length;
            byte[] data = new byte[len / 2];
            try
            {
                for (int i = 0; i < len; i += 2)
                {
                    // Each pair is parsed as base 16 in either letter case, so "4aFF" gives {0x4A,
                    // 0xFF}.
                    data[i / 2] = Convert.ToByte(hexString.Substring(i, 2), 16);
                }
                return data;
            }
            catch { return null; }
        }

        public static string ToString(this byte[] data, int offset, int count)
        {
            if (data == null)
                return "";
            if (data.Length < offset + count)
                return "";

            StringBuilder sb = new StringBuilder();
            for (int i = offset; i < offset + count; i++)
            {
                // Each byte becomes the char with the same code, one char per byte.
                sb.Append((char)data[i]);
            }
            return sb.ToString();
        }

        public static string ToString(byte[] data)
        {
            return ToString(data, 0);
        }

        public static string ToString(this byte[] data, int offset)
        {
            return ToString(data, offset, data.Length - offset);
        }

        /// <summary>
        /// A 16-entry table indexed by a four-bit value. The bit-count methods look up a byte's low
        /// and high halves and add the two entries.
        /// </summary>
        static readonly int[] _cb = { 0, 1, 1, 2, 1, 2, 2, 3, 1, 2, 2, 3, 2, 3, 3, 4 };
        public static int ToBitCount(byte[] data)
        {
            int total = 0;
            byte b;
            for (int i = 0; i < data.Length; i++)
            {
                b = data[i];
                // For 0xA5 this adds _cb[5] and _cb[10], 2 + 2 = 4.
                total += _cb[b & 0xF] + _cb[b >> 4];
            }
            return total;
        }

        public static int ToBitCount(byte b)
        {
            return _cb[b & 0xF] + _cb[b >> 4];
        }

        public static byte[] ToBytes(this string data)
        {
            return ToBytes(data,0, data.Length);
        }

        public static byte[] ToBytes(string data, int start, int length)
        {
            // Empty input, a negative start, a non-positive length or a range past the end all
            // give null. ToBytes2 maps that null to an empty array.
            if (string.IsNullOrEmpty(data) || start < 0 || length <= 0 || start + length > data.Length)
				return null;

            byte[] buffer = new byte[length];
            int j = 0;
            for(int i = start; j < buffer.Length; )
                buffer[j++] = (byte)data[i++];
            return buffer;
        }

        public static byte[] ToBytes2(string data)
        {
            return ToBytes2(data, 0, data.Length);
        }

        public static byte[] ToBytes2(string data, int start, int length)
        {
            return ToBytes(data, start, length) ?? new byte[0];
        }

		/// <summary>
		/// Packed layout: four IPv4 address bytes at offset 0, then the two-byte port at offset 4.
		/// </summary>
		public const int REMOTE_IPENDPOINT_LENGTH = 6;
        private const int REMOTE_IP_OFFSET = 0;
        private const int REMOTE_PORT_OFFSET = 4;
        public static byte[] ToBytes(this IPEndPoint ipEndPoint)
        {
            if (ipEndPoint.AddressFamily != AddressFamily.InterNetwork)
                throw new Exception("IPEndPoint must be IPv4");

            byte[] data = new byte[REMOTE_IPENDPOINT_LENGTH];

            ipEndPoint.Address.GetAddressBytes().CopyTo(data, REMOTE_IP_OFFSET);
            // The port goes through NetworkBitConverter, and ToIPEndPoint reads it back with the
            // same class, so both sides share its byte order.
            NetworkBitConverter.GetBytes((ushort)ipEndPoint.Port).CopyTo(data, REMOTE_PORT_OFFSET);

            return data;
        }

        public static IPEndPoint ToIPEndPoint(this byte[] data, int offset)
        {
            if (data.Length < offset + REMOTE_IPENDPOINT_LENGTH)
                throw new Exception("Byte array not long enough");

            byte[] ip = new byte[4];
            Array.Copy(data, offset + REMOTE_IP_OFFSET, ip, 0, ip.Length);

            return new IPEndPoint(new IPAddress(ip), NetworkBitConverter.ToUInt16(data, offset + REMOTE_PORT_OFFSET));
        }
    }
}
