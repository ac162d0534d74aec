using System;
using System.Linq;
using System.Text;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// Provides PascalCase related functions - most importantly, "AddSpaces", which permits splitting a string into words.
    /// </summary>
    public static class PascalCase
    {
        /// <summary>
        /// Add's spaces before each Upper-case character in an input string.
        /// This is used to convert PascalCase to Pascal Case.
        /// </summary>
        /// <param name="s">The input string to convert.</param>
        /// <returns>The converted string.</returns>
        public static string AddSpaces(this string s)
        {
            // Null or empty input gives an empty string, never null.
            if (String.IsNullOrEmpty(s)) return "";

            var result = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                // A space is added only where an uppercase letter follows a lowercase one, so
                // "GPSFixType" becomes "GPSFix Type" and acronyms stay together.
                if (i > 0 && char.IsUpper(c) && char.IsLower(s[i - 1]))
                    result.Append(' ');
                result.Append(c);
            }
            return result.ToString();
        }
        /// <summary>
        /// Null input gives an empty string by way of the string overload.
        /// </summary>
        public static string AddSpaces(this object s) { return AddSpaces(s != null ? s.ToString() : null); }
    }
}
