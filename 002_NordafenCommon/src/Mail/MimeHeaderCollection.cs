/*
 * MimeHeader stores a key, a value and the exact separator between them, so a parsed header can be
 * written back as it was. MimeHeaderCollection splits a raw header block with
 * MimeMessage.HeadersMatch into headers in their original order. ToString rebuilds the block,
 * ending each header with MimeMessage.HeaderSeperator. GetHeaders returns every value for a name,
 * which covers headers that appear more than once.
 */
using System;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace Nordafen.Common.Mail
{
    public class MimeHeader
    {
        /// <summary>
        /// The constructor overwrites this default through the Separator setter, so every separator
        /// passes validation.
        /// </summary>
        private string separator = ": ";

        public MimeHeader(string key, string value, string separator)
        {
            Key = key;
            Value = value;
            Separator = separator;
        }

        public string Key { get; private set; }
        public string Value { get; set; }
        public string Separator
        {
            get { return separator; }
            set
            {
                // A separator that fails MimeMessage.KeyValueSeparator throws, including while a
                // raw header is being parsed.
                if (!Regex.IsMatch(value, MimeMessage.KeyValueSeparator))
                {
                    throw new InvalidOperationException(
                        "A seperator must be a colon, followed by zero or more spaces or tabs.");
                }
                separator = value;
            }
        }

        public override string ToString()
        {
            return Key + separator + Value;
        }
    }

    public class MimeHeaderCollection : Collection<MimeHeader>
    {
        public MimeHeaderCollection(string rawHeader)
        {
            // Multiline lets the pattern's anchors match at each line of the block. Each match
            // supplies the named groups header_key, header_value and seperator.
            MatchCollection headers = Regex.Matches(rawHeader, MimeMessage.HeadersMatch, RegexOptions.Multiline);

            foreach (Match m in headers)
            {
                string key = m.Groups["header_key"].Value;
                string value = m.Groups["header_value"].Value;
                string seperator = m.Groups["seperator"].Value;

                Add(new MimeHeader(key, value, seperator));
            }
        }

        public Collection<string> GetHeaders(string headerName)
        {
            var matches = new Collection<string>();
            foreach (MimeHeader header in this)
            {
                // Compares names in upper case, so "subject" matches "Subject". The result is an
                // empty collection when no header matches.
                if (header.Key.ToUpperInvariant() == headerName.ToUpperInvariant()) matches.Add(header.Value);
            }
            return matches;
        }

        public override string ToString()
        {
            string output = "";
            foreach (MimeHeader header in this)
            {
                // Every header, including the last, is followed by the separator.
                output = output + header + MimeMessage.HeaderSeperator;
            }
            return output;
        }
    }
}
