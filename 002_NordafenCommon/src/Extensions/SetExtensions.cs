/*
 * Generic sequence helpers that compare elements with each element's own Equals, so any null
 * element in the searched sequence throws for reference types. Counting, position and prefix tests
 * walk an IEnumerable once and stop as soon as the answer is known. Their IList overloads check
 * lengths up front and then use indexed access. Subset and EnumFirst copy or lazily yield leading
 * items and throw when the source is too short. Cumilative produces a running fold.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Nordafen.Common.Extensions
{
    public static class SetExtensions
    {
        /// <summary>
        /// Walks the whole sequence and counts every element equal to val; an empty sequence gives
        /// 0.
        /// </summary>
        public static int CountOf<T>(this IEnumerable<T> col, T val)
        {
            int count = 0;

            foreach (var v in col)
            {
                if (v.Equals(val))
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Stops at the first equal element and returns its zero-based position, or -1 if none
        /// matches.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> col, T val)
        {
            int index = 0;

            foreach (var v in col)
            {
                if (v.Equals(val))
                    return index;

                index++;
            }

            return -1;
        }

        /// <summary>
        /// n is 1-based. For [a,b,a,a] with val a and n=2, the count drops to 1 at index 0 and to 0
        /// at index 2, so the result is 2. It is -1 if there are fewer than n matches.
        /// </summary>
        public static int IndexOfNth<T>(this IEnumerable<T> col, T val, int n)
        {
            if (n < 1)
                throw new ArgumentOutOfRangeException("n", n, "n must be greater than zero");

            int index = 0;

            foreach (var v in col)
            {
                if (v.Equals(val))
                {
                    if (--n < 1)
                        return index;
                }
                index++;
            }

            return -1;
        }

        /// <summary>
        /// Pulls one item from sub for each item of col. Once sub runs out, every earlier item has
        /// matched, so the result is true; an empty sub is therefore a prefix of anything.
        /// </summary>
        public static bool StartsWith<T>(this IEnumerable<T> col, IEnumerable<T> sub)
        {
            using( var subEnum = sub.GetEnumerator() )
            {
                foreach (var v in col)
                {
                    if (!subEnum.MoveNext())
                        return true;

                    if (!subEnum.Current.Equals(v))
                        return false;
                }
                // col ran out first, so col starts with sub only if sub has nothing left, meaning
                // the two are equal.
                return !subEnum.MoveNext();
            }
        }

        /// <summary>
        /// Rejects a longer sub before indexing, so col[i] never goes out of range.
        /// </summary>
        public static bool StartsWith<T>(this IList<T> col, IList<T> sub)
        {
            int subLen = sub.Count;
            if (subLen > col.Count)
                return false;

            for (int i = 0; i < subLen; ++i)
            {
                if (!col[i].Equals(sub[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Needs equal length as well as equal items. A sub longer than col returns false once the
        /// loop ends.
        /// </summary>
        public static bool Match<T>(this IEnumerable<T> col, IEnumerable<T> sub)
        {
            using (var subEnum = sub.GetEnumerator())
            {
                foreach (var v in col)
                {
                    // Fails as soon as sub ends early or an item differs.
                    if (!subEnum.MoveNext() || !subEnum.Current.Equals(v))
                        return false;
                }
                return !subEnum.MoveNext();
            }
        }

        public static bool Match<T>(this IList<T> col, IList<T> sub)
        {
            int colLen = col.Count;
            if (colLen != sub.Count)
                return false;

            for (int i=0; i < colLen; ++i)
            {
                if (!col[i].Equals(sub[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Compares sub item by item against col starting at position idx. An empty sub returns
        /// true even when idx is past the end.
        /// </summary>
        public static bool MatchSet<T>(this IList<T> col, IEnumerable<T> sub, int idx=0)
        {
            int colLen = col.Count;

            foreach (var v in sub)
            {
                if (idx >= colLen)
                    return false;

                if (!col[idx].Equals(v))
                    return false;

                idx++;
            }

            return true;
        }

        public static bool MatchSet<T>(this IList<T> col, IList<T> sub, int idx=0)
        {
            int subLen = sub.Count;

            // Checks the whole range up front. For col [1,2,3,4], sub [3,4] and idx 2, 2+2=4 fits,
            // and the loop compares col[2..3].
            if (subLen + idx > col.Count)
                return false;

            for (int c = 0; c < subLen; ++c, ++idx)
            {
                if (!col[idx].Equals(sub[c]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the first len items into a new array and stops reading the source once len items
        /// are taken.
        /// </summary>
        public static IList<T> Subset<T>(this IEnumerable<T> col, int len)
        {
            var ret = new T[len];
            int idx = 0;

            foreach (var v in col)
            {
                // Checked before storing, so a source longer than len never indexes past the
                // array.
                if (len < 1)
                    return ret;

                ret[idx++] = v;
                --len;
            }

            if (len != 0)
                throw new ArgumentOutOfRangeException("len", len, "Enumerable contained less than " + len + " elements");

            return ret;
        }

        /// <summary>
        /// Lazy: nothing runs until the result is enumerated. A short source raises the exception
        /// only after all its items have been yielded.
        /// </summary>
        public static IEnumerable<T> EnumFirst<T>(this IEnumerable<T> col, int len)
        {
            foreach (var v in col)
            {
                if (len < 1)
                    break;

                yield return v;
                --len;
            }

            if (len != 0)
                throw new ArgumentOutOfRangeException("len", len, "Enumerable contained less than " + len + " elements");
        }

        /// <summary>
        /// Eagerly copies len items starting at idx. For [a,b,c,d] with idx 1 and len 2, the result
        /// is [b,c].
        /// </summary>
        public static IList<T> Subset<T>(this IList<T> col, int idx, int len)
        {
            if ( idx + len > col.Count )
                throw new ArgumentOutOfRangeException("idx,len", new Tuple<int,int>(idx,len), "Subset out of range");

            var ret = new T[len];

            for (int t=0; len > 0; ++idx, --len, ++t)
            {
                ret[t] = col[idx];
            }

            return ret;
        }

        /// <summary>
        /// Lazily skips the first idx items and then yields up to len items. If the source ends
        /// before len reaches zero, it throws after yielding what it had.
        /// </summary>
        public static IEnumerable<T> EnumSubset<T>(this IEnumerable<T> col, int idx, int len)
        {
            foreach (var v in col)
            {
                if (idx > 0)
                {
                    --idx;
                    continue;
                }

                if (len < 1)
                    break;

                yield return v;
                --len;
            }

            if (len != 0)
                throw new ArgumentOutOfRangeException("idx,len", new Tuple<int,int>(idx,len), "Enumerable subset is invalid");
        }

        /// <summary>
        /// Each step receives the previous result and the next item, starting from default(T). With
        /// addition over [1,2,3] it yields 1, 3, 6.
        /// </summary>
        public static IEnumerable<T> Cumilative<T>(this IEnumerable<T> seq, Func<T,T,T> step)
        {
            T work = default(T);

            foreach ( var v in seq )
            {
                yield return (work = step(work, v));
            }
        }
    }
}
