/*
 * Splits one CSV line into columns and joins columns back into a line, using double-quote quoting.
 * Inside quotes, commas are kept as text, and a doubled quote becomes one literal quote. Join
 * quotes a column only when it holds a quote, comma, CR or LF.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;

namespace Nordafen.Common.ParseFormat
{
    public static class CSVFormat
    {
        /// <summary>
        /// The list capacity grows by about the square root of two each time it fills: 0 to 1, 1 to
        /// 2, 2 to 3, 4 to 6.
        /// </summary>
        const double growth = 1.4142135623730951;
        public static string[] Split(string line)
        {
            List<String> list = new List<string>();
            // Set string Builder to length of line, max size
            StringBuilder buffer = new StringBuilder(line.Length);
            bool inQuote = false;
            bool wasQuote = false;
            for (int i = 0, l = line.Length; i < l; i++)
            {
                char cur = line[i];
                if (cur == '"')
                {
                    inQuote = !inQuote; // entering or exiting quoted column
                    // A quote that reopens quoting straight after a closing quote is an escaped
                    // quote; e.g. "a""b" yields a"b, while "" yields an empty column.
                    if (wasQuote && inQuote)
                    {
                        buffer.Append('"'); // append a single quote char
                    }
                    wasQuote = true;
                }
                else if (inQuote)
                {
                    // if in a quoted column, just copy the char regardless of what it is
                    wasQuote = false;
                    buffer.Append(cur);
                }
                else
                {
                    if (cur == ',')
                    {   //end of a column
                        if (list.Count == list.Capacity)
                            list.Capacity = (int)(list.Count * growth) + 1;
                        list.Add(buffer.ToString());
                        buffer.Clear();
                    }
                    else
                        buffer.Append(cur);
                    wasQuote = false;
                }
            }
            // The last column has no trailing comma, so it is added after the loop; an empty line
            // gives one empty column.
            list.Add(buffer.ToString());
            buffer.Clear();
            string[] ret = list.ToArray();
            list.Clear();
            return ret;
        }

        public static string Join(params string[] columns)
        {
            StringBuilder buffer = new StringBuilder();
            for (int i = 0, l = columns.Length; i < l; i++)
            {
                string str = columns[i];
                // Quotes inside the column are doubled; e.g. a"b becomes "a""b".
                if (str.Any(c => (c == '"') || c == ',' || c == '\r' || c=='\n'))
                {
                    buffer.Append('"');
                    foreach (char c in str)
                    {
                        if (c == '"')
                            buffer.Append('"');
                        buffer.Append(c);
                    }
                    buffer.Append('"');
                }
                else
                    buffer.Append(str);
                if (i < l - 1)
                    buffer.Append(',');
            }
            string result = buffer.ToString();
            buffer.Clear();
            return result;
        }
        public static string Join(params object[] columns)
        {
            // A null column becomes an empty string and the rest use ToString, then the string
            // overload builds the line.
            return Join(columns.Select(x => x != null ? x.ToString() : "").ToArray());
        }
    }
}
