using System;

namespace Nordafen.Common.ParseFormat
{
    /// <summary>
    /// BitConverter in network byte order: the most significant byte comes first, whatever the
    /// byte order of the machine.
    /// </summary>
    public static class NetworkBitConverter
    {
        public static byte[] GetBytes(UInt16 value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        public static byte[] GetBytes(Int16 value)
        {
            return GetBytes((UInt16)value);
        }

        public static byte[] GetBytes(UInt32 value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static byte[] GetBytes(Int32 value)
        {
            return GetBytes((UInt32)value);
        }

        /// <summary>
        /// One byte, 1 for true, as BitConverter gives.
        /// </summary>
        public static byte[] GetBytes(bool value)
        {
            return new byte[] { (byte)(value ? 1 : 0) };
        }

        public static UInt16 ToUInt16(byte[] data, int offset)
        {
            return (UInt16)((data[offset] << 8) | data[offset + 1]);
        }

        public static Int16 ToInt16(byte[] data, int offset)
        {
            return (Int16)ToUInt16(data, offset);
        }

        public static UInt32 ToUInt32(byte[] data, int offset)
        {
            return ((UInt32)data[offset] << 24) | ((UInt32)data[offset + 1] << 16) | ((UInt32)data[offset + 2] << 8) | data[offset + 3];
        }
    }
}
