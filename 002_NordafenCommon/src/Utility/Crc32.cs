using System;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// The CRC-32 of CrcGeneric.CrcST (reflected polynomial 0x04C11DB7). ManyBytes continues from
    /// the given register value; FullCrc starts from 0xFFFFFFFF and applies the final XOR.
    /// </summary>
    static public class Crc32
    {
        private static readonly CrcGeneric _crc = CrcGeneric.CrcST();

        public static UInt32 ManyBytes(byte[] data, int offset, int length, UInt32 crc)
        {
            return _crc.ManyBytes(data, offset, length, crc);
        }

        public static UInt32 FullCrc(byte[] data, int offset, int length)
        {
            return _crc.FullCrc(data, offset, length);
        }
    }
}
