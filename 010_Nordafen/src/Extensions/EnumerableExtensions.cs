/*
 * Reorders a list in place by swapping each position except the last with a random index anywhere
 * in the list, drawing from one shared Random.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.Extensions {
	public static class EnumerableExtensions {
		private static readonly Random _random = new Random();

		public static void Shuffle< T>( this IList < T> list ) {
			int n = list.Count;
			for( int i = 0; i < n-1; i++ ) {
				int j = _random.Next( 0, n );
				T temp = list[i];
				list[i] = list[j];
				list[j] = temp;
			}
		}
	}
}
