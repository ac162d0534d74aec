/*
 * String helpers: a loose email pattern check, a Split that takes one string separator, and a
 * printable-character test backed by lazily built 256-entry lookup tables.
 */
using System;
using System.Text.RegularExpressions;

namespace Nordafen.Extensions {
	public static class StringExtensions {

		public static bool IsValidEmail( this string email ) {
			// The pattern only requires one @ and a dot somewhere after it, with no whitespace
			// anywhere.
			return Regex.IsMatch( email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase );
		}

		public static string[] Split( this string s, string seperator ) {
			return s.Split( new string[] { seperator }, StringSplitOptions.None );
		}

		/// <summary>
		/// The table marks every code point below 256 that is not a control character.
		/// </summary>
		private static readonly Lazy< bool[]> _printableChars = new Lazy < bool[]>( () => {
			bool[] chars = new bool[256];
			for( int i = 0; i < chars.Length; i++ ) {
				chars[i] = !Char.IsControl( (char)i );
			}
			return chars;
		});

		private static readonly Lazy<bool[]> _extendedPrintableChars = new Lazy<bool[]>( () => {
			bool[] chars = new bool[256];
			for( int i = 0; i < chars.Length; i++ ) {
				chars[i] = !Char.IsControl( (char)i );
			}
			// Manually add tab, CR, and LF
			chars[(int)'\t'] = true;
			chars[(int)'\n'] = true;
			chars[(int)'\r'] = true;
			return chars;
		} );

		public static bool ContainsOnlyPrintableChars( this string s, bool extended = false ) {
			bool[] chars = (extended ? _extendedPrintableChars : _printableChars).Value;
			foreach( char c in s) {
				// Characters above 255 fall back to Char.IsControl, so the extended allowance for
				// tab, CR and LF applies only inside the table.
				if( c >= chars.Length ? Char.IsControl( c ) : !chars[(int)c] ) {
					return false;
				}
			}
			return true;
		}
	}
}
