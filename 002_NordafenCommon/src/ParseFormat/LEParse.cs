using System;
using System.Linq;

using Nordafen.Common.Utility;

namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// A collection of static methods for dealing with binary message formats encoded in Little Endian,
    /// like those from US-based GPS companies, with some helpers for encoding geodetic location.
    /// </summary>
    public class LEParse
    {
        /// <summary>
        /// 2^31/180, so a full signed 32-bit range spans plus or minus 180 degrees.
        /// </summary>
        public const double SemiCircleScale = 11930464.711;
        public const double RadianScale = 0.0174532925199;
        /// <summary>
        /// All 32-bit times count seconds from here, in UTC.
        /// </summary>
        public static readonly DateTime DateOrigin = new DateTime(1989, 12, 31, 0, 0, 0, DateTimeKind.Utc);

        public static bool Boolean(byte[] buffer, ref int ix)
        {
            byte val = Byte(buffer, ref ix);
            return val > 0;
        }

        /// <summary>
        /// Reads the single byte at ix as a char, as LEFormat.Char writes it, and ix advances by one.
        /// </summary>
        public static char Char(byte[] buffer, ref int ix)
        {
            char val = (char)buffer[ix];
            ix += 1;
            return val;
        }

        /// <summary>
        /// Reads the single byte at ix, and ix advances by one.
        /// </summary>
        public static byte Byte(byte[] buffer, ref int ix)
        {
            byte val = buffer[ix];
            ix += 1;
            return val;
        }

        public static ushort UInt16(byte[] buffer, ref int ix)
        {
            ushort val = BitConverter.ToUInt16(buffer, ix);
            ix += 2;
            return val;
        }

        public static Int16 Int16(byte[] buffer, ref int ix)
        {
            Int16 val = BitConverter.ToInt16(buffer, ix);
            ix += 2;
            return val;
        }

        public static uint UInt32(byte[] buffer, ref int ix)
        {
            uint val = BitConverter.ToUInt32(buffer, ix);
            ix += 4;
            return val;
        }

        public static Int32 Int32(byte[] buffer, ref int ix)
        {
            Int32 val = BitConverter.ToInt32(buffer, ix);
            ix += 4;
            return val;
        }

        public static float Float32(byte[] buffer, ref int ix)
        {
            float val = BitConverter.ToSingle(buffer, ix);
            ix += 4;
            return val;
        }

        public static double Float64(byte[] buffer, ref int ix)
        {
            double val = BitConverter.ToDouble(buffer, ix);
            ix += 8;
            return val;
        }

        /// <summary>
        /// Parses a position encoded in semi-circle notion and returns it as degreas.
        /// </summary>
        /// <param name="buffer">The buffer to read from</param>
        /// <param name="ix">The index in the buffer to start reading</param>
        /// <returns>(latitude, longitude, coordinate valid flag)</returns>
        public static Tuple<double, double, bool> PositionSemiCircles(byte[] buffer, ref int ix)
        {
            // A latitude word of 0x80000000, the most negative Int32, marks a missing fix. This is
            // peeked before ix advances.
            bool isValid = 0x80000000 != BitConverter.ToUInt32(buffer, ix);
            Int32 latitude = Int32(buffer, ref ix);
            Int32 longitude = Int32(buffer, ref ix);
            return Tuple.Create(latitude / SemiCircleScale, longitude / SemiCircleScale, isValid);
        }

        /// <summary>
        /// Parses a position encoded in radians and returns it as degrees.
        /// </summary>
        /// <param name="buffer">The buffer to read from</param>
        /// <param name="ix">The index in the buffer to start reading</param>
        /// <returns>(latitude, longitude)</returns>
        public static Tuple<double, double> PositionDoubles(byte[] buffer, ref int ix)
        {
            double latitude = Float64(buffer, ref ix);
            double longitude = Float64(buffer, ref ix);
            // Divides by the degree-to-radian factor, so pi comes back as 180.
            return Tuple.Create(latitude / RadianScale, longitude / RadianScale);
        }

        /// <summary>
        /// Parses a string, in the native format for US Corp GPS companies, an extended ascii.
        /// </summary>
        /// <param name="buffer">The buffer to read from</param>
        /// <param name="ix">The index in the buffer to start reading</param>
        /// <returns>The parsed string</returns>
        public static string String(byte[] buffer, ref int ix)
        {
            int start = ix;
            // Scans to the zero terminator and leaves ix just past it. A buffer with no terminator
            // throws at the array end.
            while (buffer[ix++] != 0x00)
                ;
            return Conversions.ToString(buffer, start, ix - 1 - start);
        }

        /// <summary>
        /// Parses a datetime in the El Cheapo 32-bit format, where zero represents 12 midnight Dec 31, 1989 UTC
        /// </summary>
        /// <param name="buffer">The buffer to read from</param>
        /// <param name="ix">The index in the buffer to start reading</param>
        /// <returns>A date, represented in LOCAL time</returns>
        public static DateTime? DateTime(byte[] buffer, ref int ix)
        {
            uint U32 = UInt32(buffer, ref ix);
            return U32ToDateTime(U32);
        }
        /// <summary>
        /// Parses a datetime in the El Cheapo 32-bit format, where zero represents 12 midnight Dec 31, 1989 UTC
        /// </summary>
        /// <param name="x">The 32-bit number</param>
        /// <returns>A date, represented in LOCAL time</returns>
        public static DateTime? U32ToDateTime(uint x)
        {
            // uint.MaxValue is the null sentinel written by LEFormat.DateTimeToU32.
            if (x == uint.MaxValue)
                return null;
            else
            {
                DateTime timeUtc = DateOrigin;
                timeUtc = timeUtc.AddSeconds(x);
                // The result is converted to local time, so callers passing it back to LEFormat
                // get the same seconds, because the encoder converts to UTC again.
                return timeUtc.ToLocalTime();
            }
        }
    }
}
