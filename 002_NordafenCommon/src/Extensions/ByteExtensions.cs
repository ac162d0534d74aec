/*
 * Helpers that treat byte arrays as single-byte text: counting and finding bytes, chars and
 * substrings, matching prefixes, checking and parsing ASCII decimal numbers, reading fixed-width
 * integers and copying sub-ranges. The class is static with no fields, so no state is shared
 * between calls. The overloads with an optional idx only forward to the explicit-range version,
 * with the range running to the end of the array. Ranges are not clamped, so an idx or length past
 * the end throws from array indexing unless a method checks it first, as IndexOf, IndexOfNth and
 * TakeNumber do.
 */
using System;

namespace Nordafen.Common.Extensions {
    public static class ByteExtensions {

        // This section contains extension methods to make transforming byte[]
        // into text and vice-versa generic enough that it could help with UTF-8
        // or Unicode in the future.

        public static int ByteCount(this byte[] data, byte b) {
            int count = 0;
            foreach (var x in data)
                if (b == x) count++;

            return count;
        }

        public static int CharCount(this string str, char c) {
            int count = 0;
            foreach (var x in str)
                if (c == x) count++;

            return count;
        }

        /// <summary>
        /// Counts non-overlapping matches, because each search resumes past the whole match: "aaaa"
        /// with "aa" gives 2, not 3. An empty pattern returns 0 at once, since an empty string
        /// would match at the same index forever.
        /// </summary>
        public static int StrCount(this string str, string s) {
            int count = 0;
            int index = 0;
            if (s.Length == 0) return 0;
            while ((index = str.IndexOf(s, index)) > -1) { count++; index += s.Length; }
            return count;
        }

        /// <summary>
        /// Scans forward from idx. An idx at or past the end returns -1 without reading, and a
        /// negative idx throws.
        /// </summary>
        public static int IndexOf(this byte[] data, byte b, int idx = 0) {
            for (; idx < data.Length; idx++) if (data[idx] == b) return idx;
            return -1;
        }

        /// <summary>
        /// Returns the index of the nth occurrence of b at or after idx, or -1 if there are fewer.
        /// After each hit except the last, ++idx steps past the hit before the next search; it
        /// stays true for valid indexes, so it never ends the loop. Example: the bytes of "a,b,c"
        /// with ',' and n=2 find 1, step to 2, find 3 and return 3. An n below 1 returns idx
        /// unchanged, not -1.
        /// </summary>
        public static int IndexOfNth(this byte[] data, byte b, int n, int idx = 0) {
            if (n < 1) return idx;

            var len = data.Length;
            do {
                if (idx >= len) return -1;
                while (data[idx] != b) if ((++idx) >= len) return -1;
            } while (--n > 0 && ++idx > 0);

            return idx;
        }

        /// <summary>
        /// Runs the same search as the byte overload, over chars, and returns the index of the nth
        /// match itself.
        /// </summary>
        public static int IndexOfNth(this string str, char c, int n, int idx = 0) {
            if (n < 1) return idx;

            var len = str.Length;
            do {
                if (idx >= len) return -1;
                while (str[idx] != c) if ((++idx) >= len) return -1;
            } while (--n > 0 && ++idx > 0);

            return idx;
        }

        /// <summary>
        /// Unlike the char overload, this returns the index just after the nth match, because idx
        /// moves past the pattern after each hit. Example: "a--b--c" with "--" and n=2 finds 1 (idx
        /// becomes 3), then finds 4 (idx becomes 6), and returns 6.
        /// </summary>
        public static int IndexOfNth(this string str, string s, int n, int idx = 0) {
            if (n < 1) return idx;

            var slen = s.Length;
            var len = str.Length;
            do {
                if ((idx = str.IndexOf(s, idx)) < 0) return -1;
                else idx += slen;
            } while (--n > 0);

            return idx;
        }

        /// <summary>
        /// An empty m matches any data. Data shorter than m returns false.
        /// </summary>
        public static bool StartsWith(this byte[] data, byte[] m) {
            for (var i = 0; i < m.Length; i++)
                if (i >= data.Length || data[i] != m[i]) return false;
            return true;
        }

        /// <summary>
        /// Each char of m is cast to a byte, so only its low 8 bits are compared, which suits ASCII
        /// prefixes.
        /// </summary>
        public static bool StartsWith(this byte[] data, string m) {
            for (var i = 0; i < m.Length; i++)
                if (i >= data.Length || data[i] != (byte)m[i]) return false;
            return true;
        }

        /// <summary>
        /// Checks the bytes without parsing them. Digits may appear anywhere, one '-' is allowed
        /// only as the first byte (hasRun turns true after any byte), and one '.' is allowed. A
        /// zero-length range returns true. No bounds check is made here.
        /// </summary>
        public static bool IsNumber(this byte[] data, int idx, int len) {
            var hasRun = false;
            var hasDec = false;
            byte b;
            for (var i = idx + len; idx < i; idx++) {
                b = data[idx];
                if (b < 48 || b > 57) {
                    if (hasRun || b != '-') {                                          // Can begin with single '-'
                        if (!hasDec && b == '.') { hasDec = true; } else return false;     // Only single '.'
                    }
                }
                hasRun = true;
            }

            return true;
        }

        public static bool IsNumber(this byte[] data, int idx = 0) => IsNumber(data, idx, data.Length - idx);

        /// <summary>
        /// Reads 2 bytes from idx with no bounds check, shifting the value left 8 bits before each
        /// OR. The Take readers below use the same loop with 2, 4 or 8 bytes.
        /// </summary>
        public static short TakeInt16LE(this byte[] data, int idx) {
            short x = 0;
            for (var i = idx + 2; idx < i; idx++) x = (short)((x << 8) | data[idx]);
            return x;
        }

        public static ushort TakeUInt16LE(this byte[] data, int idx) {
            ushort x = 0;
            for (var i = idx + 2; idx < i; idx++) x = (ushort)((x << 8) | data[idx]);
            return x;
        }

        public static int TakeInt32LE(this byte[] data, int idx) {
            int x = 0;
            for (var i = idx + 4; idx < i; idx++) x = (x << 8) | data[idx];
            return x;
        }

        public static uint TakeUInt32LE(this byte[] data, int idx) {
            uint x = 0;
            for (var i = idx + 4; idx < i; idx++) x = (x << 8) | data[idx];
            return x;
        }

        public static long TakeInt64LE(this byte[] data, int idx) {
            long x = 0;
            for (var i = idx + 8; idx < i; idx++) x = (x << 8) | data[idx];
            return x;
        }

        public static ulong TakeUInt64LE(this byte[] data, int idx) {
            ulong x = 0;
            for (var i = idx + 8; idx < i; idx++) x = (x << 8) | data[idx];
            return x;
        }

        /// <summary>
        /// Reads exactly len bytes: an optional leading '-', then digits with at most one '.'. Any
        /// other byte, a second '.' or a lone '-' returns false, and num may then hold a partially
        /// parsed value.
        /// </summary>
        public static bool TakeNumber(this byte[] data, out decimal num, int idx, int len) {
            num = 0;
            if (len < 1) return false;
            var last = idx + len;
            if (last > data.Length) return false;

            var hasDecimal = false;
            byte x;
            var isNeg = ((x = data[idx]) == '-');
            if (isNeg && ++idx >= last)
                return false;

            // All digits build one integer, and dec gains a factor of 10 for each digit after the
            // point; the final division restores the scale. Example: "-12.5" builds 125 with dec
            // 10, divides to 12.5 and negates to -12.5. For "5." dec stays 1, so no division
            // happens.
            decimal dec = 1;
            for (; idx < last; idx++) {
                x = data[idx];
                if (x >= '0' && x <= '9') {
                    num = num * 10 + (x - '0');
                    if (hasDecimal) dec *= 10;
                    continue;
                }
                else if (x == '.') {
                    if (hasDecimal) return false;
                    hasDecimal = true;
                    continue;
                }
                return false;
            }

            if (hasDecimal && dec > 1) num /= dec;
            if (isNeg) num = -num;

            return true;
        }

        public static bool TakeNumber(this byte[] data, out decimal num, int idx = 0) => TakeNumber(data, out num, idx, data.Length - idx);

        /// <summary>
        /// Uses the same grammar and scaling as the decimal overload, in double arithmetic.
        /// </summary>
        public static bool TakeNumber(this byte[] data, out double num, int idx, int len) {
            num = 0;
            if (len < 1) return false;
            var last = idx + len;
            if (last > data.Length) return false;

            var hasDecimal = false;
            byte x;
            var isNeg = ((x = data[idx]) == '-');
            if (isNeg && ++idx >= last)
                return false;

            double dec = 1;
            for (; idx < last; idx++) {
                x = data[idx];
                if (x >= '0' && x <= '9') {
                    num = num * 10 + (x - '0');
                    if (hasDecimal) dec *= 10;
                    continue;
                }
                else if (x == '.') {
                    if (hasDecimal) return false;
                    hasDecimal = true;
                    continue;
                }
                return false;
            }

            if (hasDecimal && dec > 1) num /= dec;
            if (isNeg) num = -num;

            return true;
        }

        public static bool TakeNumber(this byte[] data, out double num, int idx = 0) => TakeNumber(data, out num, idx, data.Length - idx);

        /// <summary>
        /// Uses the same grammar, but digits after the '.' are checked and then dropped. So "12.9"
        /// yields 12 and "-3.7" yields -3: the fraction is truncated, not rounded.
        /// </summary>
        public static bool TakeNumber(this byte[] data, out long num, int idx, int len) {
            num = 0;
            if (len < 1) return false;
            var last = idx + len;
            if (last > data.Length) return false;

            var hasDecimal = false;
            byte x;
            var isNeg = ((x = data[idx]) == '-');
            if (isNeg && ++idx >= last)
                return false;

            for (; idx < last; idx++) {
                x = data[idx];
                if (x >= '0' && x <= '9') {
                    if (!hasDecimal) num = num * 10 + (x - '0');
                    continue;
                }
                else if (x == '.') {
                    if (hasDecimal) return false;
                    hasDecimal = true;
                    continue;
                }
                return false;
            }

            if (isNeg) num = -num;
            return true;
        }

        public static bool TakeNumber(this byte[] data, out long num, int idx = 0) => TakeNumber(data, out num, idx, data.Length - idx);

        /// <summary>
        /// A '-' fails here as an invalid byte. Digits after '.' are dropped, as in the long
        /// overload.
        /// </summary>
        public static bool TakeNumber(this byte[] data, out ulong num, int idx, int len) {
            num = 0;
            if (len < 1) return false;
            var last = idx + len;
            if (last > data.Length) return false;

            var hasDecimal = false;
            byte x;
            for (; idx < last; idx++) {
                x = data[idx];
                if (x >= '0' && x <= '9') {
                    if (!hasDecimal) num = num * 10 + (ulong)(x - '0');
                    continue;
                }
                else if (x == '.') {
                    if (hasDecimal) return false;
                    hasDecimal = true;
                    continue;
                }
                return false;
            }

            return true;
        }

        public static bool TakeNumber(this byte[] data, out ulong num, int idx = 0) => TakeNumber(data, out num, idx, data.Length - idx);

        /// <summary>
        /// Copies len bytes from idx into a new array. A len of 0 gives an empty array.
        /// </summary>
        public static byte[] Subset(this byte[] data, int idx, int len) {
            var x = new byte[len];
            for (var j = 0; j < len; j++, idx++) x[j] = data[idx];
            return x;
        }
    }
}
