/*
 * Converts between raw bytes and ASCII hex text, both held in byte arrays. Hex2Bin and Bin2Hex
 * work on caller-given buffer ranges and report bad bounds or bad digits by returning false. Parse
 * and Format size a new array and hand the whole input to them. FormatInt and ToInt write or read
 * an int as a fixed count of hex digits. Input accepts either letter case, while output is always
 * lower case.
 */
namespace Nordafen.Common.ParseFormat
{
    public static class AsciiHex
    {
#region --- Parsing code ---
        // convert hex byte to integer value
        public static int HexByte2Int(byte b)
        {
            if (b < 48) return -1; // ASCII '0'
            // Digits 48..57 all have 0x3 as the high nibble, so masking keeps 0..9. Letters
            // subtract 55 ('A' 65 gives 10) or 87 ('a' 97 gives 10).
            if (b < 58) return b & 0x0f;
            if (b < 65) return -1; // ASCII 'A'
            if (b < 71) return b - 55;
            if (b < 97) return -1; // ASCII 'a';
            if (b < 103) return b - 87;
            return -1;
        }

        // convert integer value to hex byte
        private static byte Int2HexNibble(int i)
        {
            if (i < 10) return (byte)(i + 48);
            // Callers pass only 0..15, so 10..15 become 97..102, the lower-case letters 'a'..'f'.
            return (byte)(i + 87);
        }

        public static bool Hex2Bin(byte[] inBuffer, int offset, int len, ref byte[] outBuffer, int startIndex)
        {
            if (inBuffer == null || inBuffer.Length < offset + len) return false;
            // Each output byte needs two digits, so an odd length is rejected.
            if (0x00000001 == (0x00000001 & len)) return false;
            if (outBuffer == null || outBuffer.Length < startIndex + len / 2) return false;

            int outIndex = startIndex;
            int hi;
            int lo;
            int endIndex = offset + len;
            for (int i = offset; i < endIndex; i += 2)
            {
                hi = HexByte2Int(inBuffer[i]);
                // A bad digit returns false after earlier output bytes have already been written.
                if (hi < 0) return false;
                lo = HexByte2Int(inBuffer[i + 1]);
                if (lo < 0) return false;
                // For the digits "3F", hi is 3 and lo is 15, giving 0x3F, which is 63.
                outBuffer[outIndex] = (byte)((hi << 4) + lo);
                outIndex++;
            }
            return true;
        }

        public static bool Parse(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;
            byte[] b = new byte[inBuffer.Length/2];
            if (!Hex2Bin(inBuffer, 0, inBuffer.Length, ref b, 0)) return false;
            outBuffer = b;
            return true;
        }
#endregion
#region --- Formatting code ---
        public static bool Bin2Hex(byte[] inBuffer, int offset, int len, ref byte[] outBuffer, int startIndex)
        {
            if (inBuffer == null || inBuffer.Length < offset + len) return false;
            // Each input byte expands to two output bytes.
            if (outBuffer == null || outBuffer.Length < startIndex + len*2) return false;
            int outIndex = startIndex;
            int b;
            int endIndex = offset + len;
            for (int i = offset; i < endIndex; i++)
            {
                b = (int)inBuffer[i];
                // For 0xA7, the high nibble 10 gives 'a' and the low nibble 7 gives '7'.
                outBuffer[outIndex++] = Int2HexNibble((int)(0xff & (b>>4)));
                outBuffer[outIndex++] = Int2HexNibble((int)(0x0f & b));
            }
            return true;
        }

        public static bool Format(byte[] inBuffer, out byte[] outBuffer)
        {
            outBuffer = null;
            byte[] b = new byte[inBuffer.Length*2];
            if (!Bin2Hex(inBuffer, 0, inBuffer.Length, ref b, 0)) return false;
            outBuffer = b;
            return true;
        }

        public static bool FormatInt(ref byte[] buffer, int value, int len, int startIndex)
        {
            if (startIndex+len <= buffer.Length && startIndex >= 0 && len > 0)
            {
                int v = value;
                // Digits fill from the right, and bits beyond len digits are dropped. For value
                // 0x1F3 with len 2, the digits written are "f3".
                for (int i = startIndex+len-1; i >= startIndex; i--)
                {
                    buffer[i] = Int2HexNibble(0x0F & v);
                    v = v >> 4;
                }
                return true;
            }
            return false;
        }

        public static bool ToInt(byte[] buffer, int startIndex, out int value, int len)
        {
            int v = 0;
            if (startIndex+len <= buffer.Length && startIndex >= 0 && len > 0)
            {
                for(int i = 0; i < len; i++)
                {
                    // Shifting before each add builds the value from the left. For "1f", v becomes
                    // 1 and then 0x1F, which is 31.
                    v <<= 4;
                    // An invalid character makes the method return false with value 0.
                    int d = HexByte2Int(buffer[startIndex+i]);
                    if (d < 0) { value = 0; return false; }
                    v += d;
                }
                value = v;
                return true;
            }
            value = v;
            return false;
        }
#endregion
    }
}
