/*
 * Computes an 8-bit CRC bit by bit, most significant bit first, and checks a buffer whose CRC byte
 * follows its data.
 */
namespace Nordafen.Common.Utility
{
    public static class Crc8
    {
        public static byte Compute(byte[] b, int len, byte crcinit)
        {
            // Bits above the low eight build up in the int but never feed back into bit 7, so the
            // final mask gives the 8-bit result.
            int crc = crcinit;
            for (int i = 0; i < len; i++)
            {
                crc ^= b[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 0x80) == 0)
                    {
                        crc = crc << 1;
                    }
                    else
                    {
                        crc = (crc << 1) ^ 29;
                    }
                }
            }
            return (byte)(crc & 0xFF);
        }

        public static bool IsValid(byte[] data, int len)
        {
            // The CRC byte must sit at index len, so data needs at least len+1 bytes; shorter
            // arrays give false.
            if (data.Length > len)
            {
                return (data[len] == Compute(data, len, 0));
            }
            return false;
        }
    }
}
