using System;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// CRC-16 with polynomial 0x1021, most significant bit first, start value 0xFFFF and final
    /// XOR 0xFFFF. Sent big-endian after the data, it leaves the receiver's register at 0x1D0F.
    /// </summary>
    static public class CrcMototrbo
    {
        private const UInt16 POLY = 0x1021;

        public static UInt16 SingleByte(UInt16 crc, byte data)
        {
            crc ^= (UInt16)(data << 8);
            for (int i = 0; i < 8; i++)
                crc = (crc & 0x8000) != 0 ? (UInt16)((crc << 1) ^ POLY) : (UInt16)(crc << 1);
            return crc;
        }

        public static UInt16 FullCrc(byte[] data, int offset, int len)
        {
            UInt16 crc = 0xffff;
            for (int i = offset; i < offset + len; i++)
                crc = SingleByte(crc, data[i]);
            return (UInt16)(crc ^ 0xffff);
        }
    }
}
