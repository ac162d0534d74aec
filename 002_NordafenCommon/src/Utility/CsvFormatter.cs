/*
 * Converts between field arrays and comma-joined lines. Commas and line breaks inside fields are
 * replaced with the configured escape strings, so each record stays on one line. Reading splits on
 * commas and then reverses the substitution.
 */
using System;
using System.Linq;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// Utility class for working with CSV lines.
    /// </summary>
    public class CsvFormatter
    {
        public const string DefaultCommaEscape = "!@#$%";
        public const string DefaultNewLinesEscape = "^&*()";

        public string CommaEscape { get; set; }
        public string NewLineEscape { get; set; }

        public CsvFormatter(string commaEscape, string newLineEscape)
        {
            CommaEscape = commaEscape;
            NewLineEscape = newLineEscape;
        }

        public string[] LineToFields(string line)
        {
            var list = line.Split(",");
            for (int i = 0; i < list.Length; i++)
                list[i] = list[i].Replace(CommaEscape, ",").Replace(NewLineEscape, "\n");
            return list;
        }

        public string FieldsToLine(object[] fields)
        {
            return FieldsToLine(fields.Select(x => x.ToString()).ToArray());
        }

        /// <summary>
        /// Rewrites the caller's array in place. Carriage returns are dropped rather than escaped,
        /// so "x\r\ny" comes back from LineToFields as "x\ny".
        /// </summary>
        public string FieldsToLine(string[] fields)
        {
            for (int i = 0; i < fields.Length; i++)
                fields[i] = fields[i].Replace(",", CommaEscape).Replace("\r", "").Replace("\n", NewLineEscape);
            return string.Join(",", fields);
        }

     }
}
