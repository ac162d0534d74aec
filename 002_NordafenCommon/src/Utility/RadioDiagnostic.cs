/*
 * Counts bit errors in a received test frame against a repeating fixed pattern and a repeating
 * random pattern, skipping the first two bytes.
 */
namespace Nordafen.Common.Utility
{
    public static class RadioDiagnostic
    {
        static readonly byte[] BitErrorFixedPattern = new byte[]
        {
	        0xFF, 0xFF, 
	        0x00, 0x00, 
	        0xAA, 0xAA, 
	        0x55, 0x55
        };

        static readonly byte[] BitErrorRandomPattern = new byte[]
        {
            0xD0,0x75,0x7B,0xBA,0x73,0x2B,0xFD,0x93,0xED,0x13,
            0x16,0xF3,0xE8,0xEF,0x11,0xD4,0x6F,0x57,0x28,0x6B,
            0xB2,0x33,0xDC,0x4D,0x67,0x2F,0x01,0x8C,0x57
        };

        public static void BitErrorCount(byte[] data, out int err1, out int err2)
        {
            err1 = 0;
            int i;
            int j;
            for (j = 2, i = 0; j < data.Length; j++)
            {
                // err1 counts the bits that differ from the 8-byte pattern repeated from index 2.
                err1 += Conversions.ToBitCount((byte)(data[j] ^ BitErrorFixedPattern[i]));
                i = (i + 1) % BitErrorFixedPattern.Length;
            }
            //  now the random pattern
            if (data.Length < 202)
            {
                // Frames under 202 bytes report their length as err2 instead of a count.
                err2 = data.Length;
            }
            else
            {
                byte[] t = new byte[data.Length];
                err2 = 0;
                for (j = 2, i = 0; j < data.Length; j++)
                {
                    t[j] = (byte)(data[j] ^ BitErrorRandomPattern[i]);
                    i = (i + 1) % BitErrorRandomPattern.Length;
                }
                for (j = 2; j < (data.Length); j++)
                {
                    int x = j + 98;
                    // Each payload byte is compared with the one 100 payload positions later,
                    // wrapping around; e.g. with 202 bytes, payload byte 0 pairs with payload byte
                    // 100. Every byte appears in two comparisons, so the sum is halved afterwards.
                    err2 += Conversions.ToBitCount((byte)(t[j] ^ t[2 + x % (data.Length - 2)]));
                }
                err2 /= 2;
            }
        }
    }
}
