using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Nordafen.Serialization
{
    /// <summary>
    /// Computes the CSV Column representations.  Known limitation:  multi-line CSVs.
    /// </summary>
    public static class CsvFormat
    {
        // We multiply the allocation a little to try to save time.
        // We don't want a huge block of copies to take place, otherwise
        // we'd use 4x instead.
        private const double growth = 1.4142135623730951;

        /// <summary>
        /// Expects one row and splits into its columns.  Does RFC-compliant CSV processing for quoted values and escape characters.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static string[] Split(string line)
        {
            var columns = new List<string>();
            // The builder holds one column at a time and is reused after each comma.
            var curString = new StringBuilder(line.Length);
            var bQuote = false;
            var bEscape = false;
            for (int i = 0, ilen = line.Length; i < ilen; ++i)
            {
                char curChar = line[i];
                // A quote toggles quoted mode and is not copied; two quotes in a row add one
                // literal quote.
                if ('"' == curChar)
                {
                    bQuote = !bQuote;
                    if (bEscape && bQuote)
                        curString.Append('"');
                    // Set after every quote so the next character can tell whether it directly
                    // follows one.
                    bEscape = true;
                    continue;
                }
                if (bQuote)
                {
                    curString.Append(curChar);
                    bEscape = false;
                    continue;
                }
                // Commas split columns only outside quotes.
                if (',' == curChar)
                {
                    if (columns.Count == columns.Capacity)
                        columns.Capacity = (int)(columns.Count * growth) + 1;
                    columns.Add(curString.ToString());
                    curString.Clear();
                }
                else
                    curString.Append(curChar);
                bEscape = false;
            }
            // The final column is always added, so an empty line gives one empty column and "a,"
            // gives two.
            columns.Add(curString.ToString());
            curString.Clear();
            string[] result = columns.ToArray();
            columns.Clear();
            return result;
        }

        /// <summary>
        /// Computes a CSV approved line from the input set.
        /// </summary>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static string Join(params string[] columns)
        {
            var curString = new StringBuilder();
            int ci = 0;
            int clen = columns.Length;
            if (clen > 0)
            {
                string currentColumn;
                do
                {
                    currentColumn = columns[ci];

                    // Only values containing a quote, comma, CR or LF are wrapped in quotes.
                    if (currentColumn.Any(c => c == '"' || c == ',' || c == '\r' || c == '\n'))
                    {
                        curString.Append('"');
                        foreach (var c in currentColumn)
                        {
                            // Quotes inside a quoted value are doubled so Split reads them back as
                            // one.
                            if (c == '"')
                                curString.Append('"');
                            curString.Append(c);
                        }
                        curString.Append('"');
                    }
                    else
                        curString.Append(currentColumn);
                    // Commas go only between columns, never after the last.
                    if (++ci >= clen)
                        break;
                    curString.Append(',');
                }
                while (true);
            }
            var result = curString.ToString();
            curString.Clear();
            return result;
        }

        public static string Join(params object[] columns)
        {
            // Null entries become empty columns; other objects use their ToString.
            return Join(columns.Select(x => (x == null ? "" : x.ToString())).ToArray());
        }
    }
}
