/*
 * Helpers for list capacity and for permutations. AddExpand raises capacity by a fixed factor
 * before an add would overflow, and Clamp trims spare capacity. Permute yields every arrangement
 * of an array's items using Heap's algorithm without recursion. Its loop swaps items in a private
 * copy and yields that one copy each time.
 */
using System.Collections;
using System.Collections.Generic;

namespace Nordafen.Common.Extensions
{
    public static class TypeExtensions
	{
        public static void AddExpand<T>(this System.Collections.CollectionBase col, T val)
        {
            // Grows only when full. Capacity 10 becomes (int)14.14+1 = 15, and 0 becomes 1, so
            // growth always happens.
            if (col.Count == col.Capacity)
                col.Capacity = (int)(col.Capacity * 1.4142135623730951) + 1;

            ((IList)col).Add(val);
        }

        public static void AddExpand<T>(this List<T> col, T val)
        {
            if (col.Count == col.Capacity)
                col.Capacity = (int)(col.Capacity * 1.4142135623730951) + 1;

            col.Add(val);
        }

        /// <summary>
        /// Setting Capacity to Count frees unused slots and leaves the contents unchanged.
        /// </summary>
        public static void Clamp<T>(this List<T> col)
        {
            if (col.Capacity != col.Count)
                col.Capacity = col.Count;
        }

        //
        // Permutations
        //

        public static void Swap<T>(this T[] array, int i0, int i1)
        {
            if (i0 == i1)
                return;

            var tmp = array[i0];

            array[i0] = array[i1];
            array[i1] = tmp;
        }

        private static void UnsafeSwap<T>(this T[] array, int i0, int i1)
        {
            var tmp = array[i0];

            array[i0] = array[i1];
            array[i1] = tmp;
        }

        /// <summary>
        /// Every yield returns the same array instance, which is changed again on the next step, so
        /// a caller that keeps an arrangement must copy it. The starting order is yielded first.
        /// </summary>
        public static IEnumerable<T[]> Permute<T>(this T[] alphabet)
        {
            int[] index = new int[alphabet.Length];
            int n = 0;
            // Works on a clone so the caller's array keeps its order.
            alphabet = (T[])alphabet.Clone();

            yield return alphabet;

            while (n < alphabet.Length)
            {
                if (index[n] < n)
                {
                    // Heap's rule: even n swaps with position 0, odd n with index[n]. Indices are
                    // always distinct here, so the self-swap check is skipped.
                    alphabet.UnsafeSwap(((n & 1) == 0 ? 0 : index[n]), n);
                    yield return alphabet;
                    ++index[n];
                    n = 0;
                }
                else
                {
                    // A finished counter is reset, and the next level up advances.
                    index[n++] = 0;
                }
            }
        }
    }
}
