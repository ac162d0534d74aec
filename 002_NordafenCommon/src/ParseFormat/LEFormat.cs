using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// A collection of static methods for dealing with binary message formats encoded in Little Endian,
    /// like those from US-based GPS companies, with some helpers for encoding geodetic location.
    /// </summary>
    public class LEFormat
    {

        /// <summary>
        /// Writes one byte, 1 for true and 0 for false.
        /// </summary>
        public static void Boolean(byte[] buffer, ref int ix, bool value)
        {
            Char(buffer, ref ix, value ? (char)1 : (char)0);
        }

        public static void Byte(byte[] buffer, ref int ix, byte value)
        {
            Char(buffer, ref ix, (char)value);
        }

        /// <summary>
        /// Only the low byte of the char is written, and ix advances by one.
        /// </summary>
        public static void Char(byte[] buffer, ref int ix, char value)
        {
            buffer[ix] = (byte)value;
            ix++;
        }

        public static void UInt16(byte[] buffer, ref int ix, UInt16 value)
        {
            BitConverter.GetBytes(value).CopyTo(buffer, ix);
            ix += 2;
        }

        public static void Int16(byte[] buffer, ref int ix, Int16 value)
        {
            BitConverter.GetBytes(value).CopyTo(buffer, ix);
            ix += 2;
        }

        public static void UInt32(byte[] buffer, ref int ix, UInt32 value)
        {
            BitConverter.GetBytes(value).CopyTo(buffer, ix);
            ix += 4;
        }

        public static void Int32(byte[] buffer, ref int ix, int value)
        {
            BitConverter.GetBytes(value).CopyTo(buffer, ix);
            ix += 4;
        }

        public static void Float32(byte[] buffer, ref int ix, float value)
        {
            BitConverter.GetBytes(value).CopyTo(buffer, ix);
            ix += 4;
        }

        public static void Float64(byte[] buffer, ref int ix, double value)
        {
            BitConverter.GetBytes(value).CopyTo(buffer, ix);
            ix += 8;
        }

        /// <summary>
        /// Encodes a position to Semi-Circle Notation, common on GPS systems
        /// </summary>
        /// <param name="buffer">The buffer to write to</param>
        /// <param name="ix">The index in the buffer to start writing</param>
        /// <param name="latitude">The Latitude to write in degrees</param>
        /// <param name="longitude">The Longitude to write in Degrees</param>
        public static void PositionSemiCircles(byte[] buffer, ref int ix, double latitude, double longitude)
        {
            // Degrees times 2^31/180 fill the signed 32-bit range; 90 degrees gives about
            // 1073741824. The cast truncates toward zero.
            Int32(buffer, ref ix, (int)(latitude * LEParse.SemiCircleScale));
            Int32(buffer, ref ix, (int)(longitude * LEParse.SemiCircleScale));
        }

        /// <summary>
        /// Encodes a position to Radians
        /// </summary>
        /// <param name="buffer">The buffer to write to</param>
        /// <param name="ix">The index in the buffer to start writing</param>
        /// <param name="latitude">The Latitude to write in degrees</param>
        /// <param name="longitude">The Longitude to write in Degrees</param>
        public static void PositionRadians(byte[] buffer, ref int ix, double latitude, double longitude)
        {
            // Converts degrees to radians, so 180 degrees becomes about 3.14159.
            Float64(buffer, ref ix, latitude * LEParse.RadianScale);
            Float64(buffer, ref ix, longitude * LEParse.RadianScale);
        }

        /// <summary>
        /// Writes a string, encoded by the version of ASCII used by the US-based GPS corporates.
        /// </summary>
        /// <param name="buffer">The buffer to write to</param>
        /// <param name="ix">The index in the buffer to start writing</param>
        /// <param name="value">The string to write</param>
        public static void String(byte[] buffer, ref int ix, string value)
        {
            foreach (char c in value)
            {
                buffer[ix++] = (byte)c;
            }
            buffer[ix++] = 0;
        }

        /// <summary>
        /// Encodes a datetime in the El Cheapo 32-bit format, where zero represents 12 midnight Dec 31, 1989 UTC
        /// and uint.MaxValue represents a null datetime.
        /// </summary>
        /// <param name="buffer">The buffer to write to</param>
        /// <param name="ix">The index in the buffer to start writing</param>
        /// <param name="value">The date to write</param>
        public static void DateTime(byte[] buffer, ref int ix, DateTime? value)
        {
            uint U32 = DateTimeToU32(value);
            UInt32(buffer, ref ix, U32);
        }
        /// <summary>
        /// Encodes a datetime in the El Cheapo 32-bit format, where zero represents 12 midnight Dec 31, 1989 UTC
        /// and uint.MaxValue represents a null datetime.
        /// </summary>
        /// <param name="value">The date to encode</param>
        /// <returns>A 32 bit number.</returns>
        public static uint DateTimeToU32(DateTime? value)
        {
            uint U32 = uint.MaxValue;
            if (value != null)
            {
                DateTime timeUTC = value.Value;
                if (timeUTC.Kind != DateTimeKind.Utc)
                    timeUTC = timeUTC.ToUniversalTime();
                U32 = (uint)(timeUTC - LEParse.DateOrigin).TotalSeconds;
            }
            return U32;
        }



    }
}
