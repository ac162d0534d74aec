/*
 * Collects unrelated extension helpers for strings, collections, generic comparisons, WinForms
 * labels, grids and up-down controls, byte arrays and bit masks. None of them keep state; each
 * works only on its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Nordafen.Common.Core;

namespace Nordafen.Common.Utility
{
    public static class MyExtensions
    {
        /// <summary>
        /// string.Format with this string as the format.
        /// </summary>
        public static string F(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// Removes every matching element in place and returns the removed elements as a new list.
        /// The predicate runs once per element.
        /// </summary>
        public static List<T> RemoveAndReturn<T>(this List<T> list, Predicate<T> match)
        {
            var removed = new List<T>();
            list.RemoveAll(x => { if (match(x)) { removed.Add(x); return true; } return false; });
            return removed;
        }

        /// <summary>
        /// Keeps printable ASCII from 32 to 126 and writes every other character as a backslash-x
        /// escape with two hex digits, so a tab becomes \x09.
        /// </summary>
        public static string Escape(this string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var c in s)
            {
                if (c >= 32 && c <= 126)
                    sb.Append(c);
                else
                    sb.Append(string.Format(@"\x{0:X2}", (byte)c));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reverse lookup by linear scan. With duplicate values, the key returned is the first
        /// found in the dictionary's enumeration order; when nothing matches, key is the type's
        /// default.
        /// </summary>
        public static bool TryFindKey<TKey, TValue>(this Dictionary<TKey, TValue> d, TValue value, out TKey key)
        {
            foreach (var kvp in d)
            {
                if (kvp.Value.Equals(value))
                {
                    key = kvp.Key;
                    return true;
                }
            }
            key = default(TKey);
            return false;
        }

        /// <summary>
        /// Keeps empty entries, so "a,,b" split on "," gives three parts with an empty middle one.
        /// </summary>
        public static string[] Split(this string s, string seperator)
        {
            return s.Split(new string[] { seperator }, StringSplitOptions.None);
        }

        /// <summary>
        /// Min is checked before max, so when min exceeds max, a value below min returns min.
        /// </summary>
        public static T Clamp<T>(this T val, T min, T max) where T : IComparable<T>
        {
            if (val.CompareTo(min) < 0) return min;
            else if (val.CompareTo(max) > 0) return max;
            else return val;
        }

        /// <summary>
        /// Measures the text wrapped at the label's inner width (width minus horizontal padding)
        /// and sets the height to the measured text height plus vertical padding. MyPreferredHeight
        /// does the same measurement but returns the value instead of applying it.
        /// </summary>
        public static void ResizeLabelHeight(this Label label)
        {
            Graphics g = label.CreateGraphics();
            SizeF size = g.MeasureString(label.Text, label.Font, label.Width - label.Padding.Left - label.Padding.Right);
            label.Height = (int)size.Height + label.Padding.Top + label.Padding.Bottom;
        }

        public static int MyPreferredHeight(this Label label)
        {
            Graphics g = label.CreateGraphics();
            SizeF size = g.MeasureString(label.Text, label.Font, label.Width - label.Padding.Left - label.Padding.Right);
            return (int)size.Height + label.Padding.Top + label.Padding.Bottom;
        }

        /// <summary>
        /// Gives the cell's top-left corner relative to the grid's client area. It sums the widths
        /// of visible columns from the first scrolled-in column up to the target, does the same for
        /// row heights, then adds the header sizes when headers are shown. Any exception, such as
        /// an index out of range, yields (0,0).
        /// </summary>
        public static Point GetCellLocation(this DataGridView grid, int rowIndex, int columnIndex)
        {
            try
            {
                int width = 0, height = 0;
                DataGridViewRow row = grid.Rows[rowIndex];
                DataGridViewCell cell = grid.Rows[rowIndex].Cells[columnIndex];
                for (int i = grid.FirstDisplayedScrollingColumnIndex; i < columnIndex; ++i)
                {
                    if (grid.Columns[i].Visible)
                        width += grid.Columns[i].Width;
                }
                for (int i = grid.FirstDisplayedScrollingRowIndex; i < rowIndex; ++i)
                {
                    if (grid.Rows[i].Visible)
                        height += grid.Rows[i].Height;
                }
                if (grid.RowHeadersVisible) width += grid.RowHeadersWidth;
                if (grid.ColumnHeadersVisible) height += grid.ColumnHeadersHeight;
                return new Point(width, height);
            }
            catch { return new Point(0, 0); }
        }

        /// <summary>
        /// Compares as multisets: it counts each item of list1, decrements for each item of list2,
        /// and requires every count to end at zero. For [1,1,2] against [1,2,2], the counts end at
        /// 1 for the value 1 and -1 for the value 2, so the result is false.
        /// </summary>
        public static bool ScrambledEquals<T>(this IEnumerable<T> list1, IEnumerable<T> list2)
        {
            var dic = new Dictionary<T, int>();
            foreach (T item in list1)
            {
                if (dic.ContainsKey(item))
                {
                    dic[item]++;
                }
                else
                {
                    dic.Add(item, 1);
                }
            }

            foreach (T item in list2)
            {
                if (dic.ContainsKey(item))
                {
                    dic[item]--;
                }
                else
                {
                    return false;
                }
            }
            return dic.Values.All(c => c == 0);
        }

        public static void SetClampedValue(this NumericUpDown upDown, decimal value)
        {
            // Clamping first avoids the ArgumentOutOfRangeException that the Value setter throws
            // outside Minimum..Maximum.
            upDown.Value = value.Clamp(upDown.Minimum, upDown.Maximum);
        }

        /// <summary>
        /// Returns the first item holding the largest selected value, because later ties fail the
        /// strict comparison. The sequence is enumerated up to three times, by Any, First and Skip.
        /// </summary>
        public static T WhereMax<T, U>(this IEnumerable<T> items,
                                Func<T, U> selector)
        {
            if (items.Any() == false)
            {
                throw new InvalidOperationException("Empty input sequence");
            }

            var comparer = Comparer<U>.Default;
            T maxItem = items.First();
            U maxValue = selector(maxItem);

            // Now iterate through the rest of the sequence, comparing each
            // item.
            foreach (T item in items.Skip(1))
            {
                U value = selector(item);
                if (comparer.Compare(value, maxValue) > 0)
                {
                    maxValue = value;
                    maxItem = item;
                }
            }
            return maxItem;
        }

        /// <summary>
        /// Returns the most inner exception from a (potentially) nested exception chain.
        /// </summary>
        public static Exception InnerMostException(this Exception ex)
        {
            while (ex.InnerException != null)
                ex = ex.InnerException;
            return ex;
        }

        /// <summary>
        /// Start may equal the length when len is 0, which gives an empty array. For a 10-byte
        /// array, start 8 with len 3 throws because 8 + 3 = 11 exceeds 10.
        /// </summary>
        public static byte[] SubArray(this byte[] bytes, int start, int len)
        {
            if (start < 0 || start > bytes.Length)
                throw new ArgumentException("invalid start position");
            if (len < 0 || (start + len) > bytes.Length)
                throw new ArgumentException("invalid length");
            byte[] result = new byte[len];
            Array.Copy(bytes, start, result, 0, len);
            return result;
        }

        /// <summary>
        /// True only when every bit in the mask is set. A mask of 0 always gives true here and
        /// false from AnyBitsAreSet.
        /// </summary>
        public static bool BitsAreSet(this UInt32 value, UInt32 bits)
        {
            return (value & bits) == bits;
        }

        public static bool AnyBitsAreSet(this UInt32 value, UInt32 bits)
        {
            return (value & bits) != 0;
        }

        public static bool BitsAreCleared(this UInt32 value, UInt32 bits)
        {
            return (value & bits) == 0;
        }

        /// <summary>
        /// Example: value 0110 with mask 0011 masks to 0010, which is below 0011, so the result is
        /// true.
        /// </summary>
        public static bool AnyBitsAreCleared(this UInt32 value, UInt32 bits)
        {
            return (value & bits) < bits; // the extra ones must be cleared, so this will be true if any are cleared
        }

        /// <summary>
        /// The byte overloads follow the same rules as the UInt32 ones; both operands are widened
        /// to int before masking.
        /// </summary>
        public static bool BitsAreSet(this byte value, byte bits)
        {
            return (value & bits) == bits;
        }

        public static bool AnyBitsAreSet(this byte value, byte bits)
        {
            return (value & bits) > 0;
        }

        public static bool BitsAreCleared(this byte value, byte bits)
        {
            return (value & bits) == 0;
        }

        public static bool AnyBitsAreCleared(this byte value, byte bits)
        {
            return (value & bits) < bits; // the extra ones must be cleared, so this will be true if any are cleared
        }

    }
}
