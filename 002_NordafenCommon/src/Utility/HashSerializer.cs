/*
 * Turns a dictionary into one string of key/value pairs and back, using a Rules set of two
 * delimiters and an escape string. Each pair is written as key, Delim1, value, and pairs are
 * joined with Delim2. Any delimiter or escape inside keys and values becomes the escape plus a
 * fixed suffix, and Deserialize splits and reverses this. Default uses ":", "," and "*"; Alternate
 * uses "=", "|" and "~"; each is built on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Common.Utility
{
    public class HashSerializer
    {
        public class Rules
        {
            public string Delim1 { get; private set; }
            public string Delim2 { get; private set; }
            public string Escape { get; private set; }
            public string Delim1X { get; private set; }
            public string Delim2X { get; private set; }
            public string EscapeX { get; private set; }

            public Rules(string delim1, string delim2, string escape)
            {
                Delim1 = delim1;
                Delim2 = delim2;
                Escape = escape;
                // Every escaped form begins with the escape string, so after escaping, a bare
                // delimiter can only be a separator.
                Delim1X = escape + "@";
                Delim2X = escape + "#";
                EscapeX = escape + "%";
            }
        }

        private static Rules _default;
        private static Rules _alternate;

        public static Rules Default
        {
            get { if (_default == null) _default = new Rules(":", ",", "*"); return _default; }
        }

        public static Rules Alternate
        {
            get { if (_alternate == null) _alternate = new Rules("=", "|", "~"); return _alternate; }
        }

        public static string _Serialize(Dictionary<string, string> hash, Rules customRules = null)
        {
            var custom = customRules ?? Default;
            var list = new List<string>();
            foreach (var pair in hash)
                list.Add(string.Format("{0}{1}{2}", Escape(pair.Key, custom), custom.Delim1, Escape(pair.Value, custom)));
            return string.Join(custom.Delim2, list.ToArray());
        }

        /// <summary>
        /// Pairs with a null value are left out and so are absent after Deserialize. Keys and
        /// values are written with ToString.
        /// </summary>
        public static string Serialize<T1, T2>(Dictionary<T1, T2> hash, Rules customRules = null)
        {
            var custom = customRules ?? Default;
            var list = new List<string>();
            foreach (var pair in hash)
                if (pair.Value == null)
                    continue;
                else
                    list.Add(string.Format("{0}{1}{2}", Escape(pair.Key.ToString(), custom), custom.Delim1, Escape(pair.Value != null ? pair.Value.ToString() : "", custom)));
            return string.Join(custom.Delim2, list.ToArray());
        }

        public static Dictionary<string, string> Deserialize(string value, Rules customRules = null)
        {
            var custom = customRules ?? Default;
            var hash = new Dictionary<string, string>();
            // Empty input gives one empty piece with no Delim1, which is skipped, so the result is
            // empty. A piece with more than two parts keeps only the first two, and a repeated key
            // keeps its last value.
            foreach (string pair in value.Split(custom.Delim2))
            {
                var parts = pair.Split(custom.Delim1);
                if (parts.Length < 2)
                    continue;
                hash[Unescape(parts[0], custom)] = Unescape(parts[1], custom);
            }
            return hash;
        }

        private static string Escape(string s, Rules r)
        {
            // The escape is replaced first, so escape text already in the input cannot later be
            // read as an escaped delimiter. With Default rules, key "a:b" and value "x*" serialize
            // as "a*@b:x*%".
            return s.Replace(r.Escape, r.EscapeX).Replace(r.Delim2, r.Delim2X).Replace(r.Delim1, r.Delim1X);
        }

        private static string Unescape(string s, Rules r)
        {
            // Runs in the reverse order of Escape and restores the escape itself last. For
            // example, "*%@" decodes to "*@", not to a delimiter.
            return s.Replace(r.Delim1X, r.Delim1).Replace(r.Delim2X, r.Delim2).Replace(r.EscapeX, r.Escape);
        }
    }
}
