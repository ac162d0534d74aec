/*
 * Limits any IComparable value to the inclusive range from min to max.
 */
using System;

namespace Nordafen.Extensions {
	public static class NumericExtensions {
		public static T Clamp<T>( this T val, T min, T max ) where T : IComparable< T > {
			if( val.CompareTo( min ) < 0 ) return min;
			else if( val.CompareTo( max ) > 0 ) return max;
			else return val;
		}
	}
}
