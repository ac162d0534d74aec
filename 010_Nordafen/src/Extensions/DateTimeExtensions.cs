/*
 * Extension helpers for displaying and comparing DateTime values. FormatRelative turns the gap to
 * now into a phrase such as "3h 5min ago" through ToUx. ToUx uses GetStartIndex to pick the
 * largest unit that applies, then emits up to sigfigs consecutive units from TimeUnits. The
 * comparison and subtraction helpers convert both values to UTC when their Kinds differ.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Nordafen.Extensions {
	public static class DateTimeExtensions {

		public static string UI( this DateTime dt ) {
			return dt.ToString( "MMM d, yyyy h:mm tt" );
		}

		public static string FormatRelative( this DateTime dt, int sigfigs = 2 ) {
			// Converting to local time makes the value comparable with the local DateTime.Now.
			if( dt.Kind == DateTimeKind.Utc ) {
				dt = dt.ToLocalTime();
			}
			TimeSpan ts = (DateTime.Now - dt).Duration();
			// Duration makes the gap absolute, so both past and future times within 10 seconds
			// read as "now".
			if( ts.TotalSeconds < 10.0 ) {
				return "now";
			}
			string s = ts.ToUx( sigfigs );
			return ( dt> DateTime.Now ) ? "in " + s : s + " ago";
		}

		/// <summary>
		/// Ordered from largest unit to smallest, and each index matches a return value of
		/// GetStartIndex. Months and weeks are approximated from day counts using 365 and 31 days.
		/// </summary>
		private static List< Tuple < string, Func< TimeSpan, int>>> TimeUnits = new List < Tuple < string, Func <TimeSpan, int>>>() {
				Tuple.Create("y"  , (Func < TimeSpan, int>)( ts => ts.Days / 365 )),
				Tuple.Create("mo" , (Func < TimeSpan, int>)( ts => ( ts.Days % 365 ) / 31 )),
				Tuple.Create("wk" , (Func < TimeSpan, int>)( ts => ( ts.Days % 31 ) / 7 )),
				Tuple.Create("d"  , (Func < TimeSpan, int>)( ts => ts.Days % 7 )),
				Tuple.Create("h"  , (Func < TimeSpan, int>)( ts => ts.Hours )),
				Tuple.Create("min", (Func < TimeSpan, int>)( ts => ts.Minutes )),
				Tuple.Create("s"  , (Func < TimeSpan, int>)( ts => ts.Seconds ))
		};

		public static string ToUx( this TimeSpan ts, int sigfigs = 2 ) {
			if( sigfigs < 1 ) {
				sigfigs = 1;
			}
			if( ts.TotalSeconds < 0.0 ) {
				ts = ts.Duration();
			}
			int start = GetStartIndex( ts );
			// For example, a 90-second span starts at index 5 (minutes) and yields "1min 30s".
			int maxIndex = Math.Min( TimeUnits.Count, start + sigfigs );
			string result = "";
			for( int i = start; i < maxIndex; i++ ) {
				int units = TimeUnits[i].Item2( ts );
				// A zero unit after the first is skipped but still uses up one of the sigfigs. For
				// example, 3 days 0 hours 2 minutes with sigfigs 2 gives "3d", because only the
				// day and hour units are examined.
				if( units == 0 && result.Length > 0 ) {
					continue;
				}
				if( result.Length > 0 ) {
					result += " ";
				}
				result += units + TimeUnits[i].Item1;
			}
			return result;
		}

		private static int GetStartIndex( TimeSpan ts ) {
			// The thresholds are one minute, one hour, one day, one week, 30 days and 365 days,
			// expressed in seconds.
			int totalSeconds = (int)ts.TotalSeconds;
			if( totalSeconds < 60 ) { return 6; }
			if( totalSeconds < 3600 ) { return 5; }
			if( totalSeconds < 86400 ) { return 4; }
			if( totalSeconds < 604800 ) { return 3; }
			if( totalSeconds < 2592000 ) { return 2; }
			if( totalSeconds < 31536000 ) { return 1; }
			return 0;
		}

		public static bool NewerThan( this DateTime dt, DateTime other, bool inclusive = false ) {
			// Values with matching Kinds are compared as stored; ToUniversalTime treats an
			// Unspecified value as local.
			if( dt.Kind != other.Kind ) {
				if( dt.Kind != DateTimeKind.Utc ) { dt = dt.ToUniversalTime(); }
				if( other.Kind != DateTimeKind.Utc ) { other = other.ToUniversalTime(); }
			}
			return( !inclusive ) ? (dt > other) : (dt >= other);
		}

		public static bool OlderThan( this DateTime dt, DateTime other, bool inclusive = false ) {
			if( dt.Kind != other.Kind ) {
				if( dt.Kind != DateTimeKind.Utc ) { dt = dt.ToUniversalTime(); }
				if( other.Kind != DateTimeKind.Utc ) { other = other.ToUniversalTime(); }
			}
			return( !inclusive ) ? (dt < other) : (dt <= other);
		}

		public static TimeSpan Minus( this DateTime dt, DateTime other ) {
			if( dt.Kind != other.Kind ) {
				if( dt.Kind != DateTimeKind.Utc ) { dt = dt.ToUniversalTime(); }
				if( other.Kind != DateTimeKind.Utc ) { other = other.ToUniversalTime(); }
			}
			return dt - other;
		}

		public static DateTime ForceUtc( this DateTime dt ) {
			switch( dt.Kind ) {
				case DateTimeKind.Utc:
					return dt;
				case DateTimeKind.Local:
					return dt.ToUniversalTime();
				case DateTimeKind.Unspecified:
				default:
					// An Unspecified value is relabelled as UTC without being shifted, and its
					// sub-second part is dropped.
					return new DateTime( dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, DateTimeKind.Utc );
			}
		}

		/// <summary>
		/// The K specifier appends Z for UTC, the offset for Local, and nothing for Unspecified.
		/// </summary>
		public static string ToIsoFormat( this DateTime dt ) {
			// We need milliseconds
			return dt.ToString( "yyyy-MM-dd'T'HH:mm:ss.fffK", CultureInfo.InvariantCulture );
		}
	}
}
