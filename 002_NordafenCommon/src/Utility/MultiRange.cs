/*
 * Stores a set of integers as a sorted list of inclusive ranges that never overlap or touch, and
 * answers membership by binary search over that list. Add keeps this order and merging, and
 * Contains, Equals, GetHashCode and Serialize all depend on it. Deserialize rebuilds a set from
 * the comma-separated text Serialize produces by feeding each piece back through Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Nordafen.Common.Core;

namespace Nordafen.Common.Utility
{
    public class MultiRange
    {
        /// <summary>
        /// Greedily matches up to the last dash that follows a digit, so a leading minus sign is
        /// not taken as the separator. "-5--2" splits into -5 and -2, while "-4" does not match and
        /// is parsed as a single value.
        /// </summary>
        private static Regex ParseRx = new Regex(@"(.*\d)\-(.*)");
        private List<Range> _ranges = new List<Range>();
        public MultiRange() { }
        public MultiRange(int value)
            : this(value, value)
        {
        }
        public MultiRange(int low, int high)
        {
            Add(low, high);
        }
        public MultiRange Clone()
        {
            var mr = new MultiRange();
            // Only the list is copied and the Range instances are shared. The copies stay
            // independent because Add never changes a stored Range; it replaces it with a new
            // combined one.
            mr._ranges = new List<Range>(_ranges);
            return mr;
        }

        #region Add

        public void Add(int value)
        {
            Add(value, value);
        }
        /// <summary>
        /// Reversed bounds are swapped. The scan merges every stored range that touches the new
        /// one, recording the index span [touchLow, touchHigh) to replace, and stops at the first
        /// range lying wholly above it. Example with 1-3 and 7-9: Add(4,5) merges 1-3 into 1-5,
        /// stops at 7-9 and replaces index 0, giving 1-5, 7-9. Add(5,5) touches nothing, stops at
        /// 7-9 with an empty span at index 1, and is inserted there.
        /// </summary>
        public void Add(int low, int high)
        {
            var newRange = high >= low ? new Range(low, high) : new Range(high, low);

            if (_ranges.Count == 0)
                _ranges.Add(newRange);
            else
            {
                int? touchLow = null, touchHigh = null;
                for (int i = 0; i < _ranges.Count; i++)
                {
                    var range = _ranges[i];
                    if (newRange.IsTouching(range))
                    {
                        if (!touchLow.HasValue)
                            touchLow = i;
                        // Exclusive end of the merged span; because the list is sorted, touching
                        // entries are consecutive.
                        touchHigh = i + 1;
                        newRange = Range.Combine(newRange, range);
                        continue;
                    }
                    if (newRange.H < range.L)
                    {
                        if (!touchLow.HasValue)
                        {
                            // An empty span, with touchHigh equal to touchLow, removes nothing and
                            // only marks the insert position.
                            touchLow = i;
                            touchHigh = i;
                        }
                        break;
                    }
                }
                if (touchLow != null)
                {
                    _ranges.RemoveRange(touchLow.Value, touchHigh.Value - touchLow.Value);
                    _ranges.Insert(touchLow.Value, newRange);
                }
                else
                {
                    // Reached only when the new range lies above every stored range.
                    _ranges.Add(newRange);
                }
            }
        }

        public IEnumerable<Tuple<int, int>> Ranges
        {
            get
            {
                foreach (var r in _ranges)
                    yield return new Tuple<int, int>(r.L, r.H);
            }
        }

        #region Range

        /// <summary>
        /// Inclusive integer range. L is never above H, thanks to the swap in Add and the min/max
        /// in Combine.
        /// </summary>
        private class Range
        {
            public Range(int low, int high)
            {
                L = low;
                H = high;
            }
            public int L, H;
            /// <summary>
            /// True when the ranges overlap or sit next to each other, for example 1-3 and 4-6, so
            /// adjacent integers end up in one range.
            /// </summary>
            public bool IsTouching(Range other)
            {
                if (H + 1 < other.L || L - 1 > other.H)
                    return false;
                return true;
            }
            public static Range Combine(Range r1, Range r2)
            {
                return new Range(Math.Min(r1.L, r2.L), Math.Max(r1.H, r2.H));
            }
            public override string ToString()
            {
                // A single-value range prints as just the number; this is the text Serialize
                // writes and Deserialize reads back.
                return H > L ? string.Format("{0}-{1}", L, H) : L.ToString();
            }
        }

        #endregion

        #endregion ADD

        #region Contains

        /// <summary>
        /// Binary search that depends on the list being sorted and disjoint. An empty set starts
        /// with hi at -1 and returns false at once.
        /// </summary>
        public bool Contains(int value)
        {
            int lo = 0, hi = _ranges.Count - 1;
            while (hi >= lo)
            {
                int mid = (hi + lo) / 2;
                var range = _ranges[mid];
                if (value < range.L)
                    hi = mid - 1;
                else if (value > range.H)
                    lo = mid + 1;
                else
                    return true;
            }
            return false;
        }

        #endregion CONTAINS

        #region Object

        public override string ToString()
        {
            return "MultiRange " + string.Join(", ", _ranges.Select(x => x.ToString()));
        }
        /// <summary>
        /// Add always merges to the same normalized form, so two sets with the same members compare
        /// equal whatever order they were built in.
        /// </summary>
        public override bool Equals(object obj)
        {
            var cast = obj as MultiRange;
            if (cast == null)
                return false;
            if (_ranges.Count != cast._ranges.Count)
                return false;
            for (int i = 0; i < _ranges.Count; i++)
            {
                if (_ranges[i].L != cast._ranges[i].L || _ranges[i].H != cast._ranges[i].H)
                    return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            // Built from the same normalized bounds that Equals compares, so equal sets hash
            // alike.
            int hash = 17;
            foreach (var r in _ranges)
                hash = unchecked((hash * 31 + r.L) * 31 + r.H);
            return hash;
        }

        #endregion OBJECT

        public bool IsEmpty
        {
            get { return _ranges.Count == 0; }
        }

        public string Serialize()
        {
            return string.Join(", ", _ranges.Select(x => x.ToString()));
        }

        /// <summary>
        /// Empty pieces from doubled or trailing commas are skipped, and an empty string gives an
        /// empty set. A piece that is not a valid integer or range makes int.Parse throw
        /// FormatException.
        /// </summary>
        public static MultiRange Deserialize(string s)
        {
            MultiRange mr = new MultiRange();
            var parts = s.Split(',').Select(x => x.Trim());
            foreach (var part in parts)
            {
                if (part.Length == 0)
                    continue;

                Match m = ParseRx.Match(part);
                if (m.Success)
                {
                    mr.Add(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
                }
                else
                {
                    mr.Add(int.Parse(part));
                }
            }
            return mr;
        }
    }
}
