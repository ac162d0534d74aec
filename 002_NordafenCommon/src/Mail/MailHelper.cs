/*
 * Parses mail date strings and address strings into DateTime and MailAddress, throwing a plain
 * Exception when no pattern fits.
 */
using System;
using System.Globalization;
using System.Net.Mail;
using System.Text.RegularExpressions;

namespace Nordafen.Common.Mail
{
    public class MailHelper
    {
        /// <summary>
        /// The formats are tried in order: the first takes a two-digit day, the second a one-digit
        /// day such as "Tue, 5 Mar".
        /// </summary>
        private static string[] _mimeDateFormats = new[]
        {
            "ddd, dd MMM yyyy HH:mm:ss zzz",
            "ddd, d MMM yyyy HH:mm:ss zzz"
        };

        private const string AddressMatch = "^\"?(.*?)\"?[ \\t]*<?([A-Z0-9._%+-]+@[A-Z0-9.-]+\\.[A-Z]{2,})>?";

        public static DateTime ParseDate(string s)
        {
            DateTime result;

            foreach (var format in _mimeDateFormats)
            {
                try
                {
                    result = DateTime.ParseExact(s, format, CultureInfo.InvariantCulture,DateTimeStyles.None);
                }
                catch
                {
                    // Format didn't match, try next
                    continue;
                }

                // Date matched one of the formats
                return result;
            }

            // No match
            throw new Exception(String.Format("Could not parse date from: {0}", s));
        }

        public static MailAddress ParseAddress(string s)
        {
            var m = Regex.Match(s, AddressMatch, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                var display = m.Groups[1].Value;
                var address = m.Groups[2].Value;

                // An empty display name falls back to the address itself.
                return new MailAddress(address, String.IsNullOrEmpty(display) ? address : display);
            }

            throw new Exception(String.Format("Could not parse address from: {0}", s));
        }
    }
}
