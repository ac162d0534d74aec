/*
 * Static helpers: byte comparison and one-byte-length-prefixed strings built on Conversions,
 * Explorer launching, file and path checks, host lookup, printable-char tests backed by lazily
 * built 256-entry tables, a comma/colon dictionary text format with '*' escapes, and command-line
 * joining and splitting. Shell, DNS and file-system failures are caught and returned as false.
 * SplitArgs runs on a private lazy Split that hands each char, in order, to a predicate that keeps
 * its own quote state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Nordafen.Common.ParseFormat;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Nordafen.Common.Utility
{
    public static class MyHelper
    {
        public static bool SameBytes(byte[] a, byte[] b)
        {
	        // Returns false if either array is null, so two null arrays do not count as equal.
	        if(a == null || b == null)
		        return false;

	        if(a.Length != b.Length)
		        return false;


	        for(int i = 0; i < a.Length; i++)
	        {
		        if(a[i] != b[i])
			        return false;
	        }

	        return true;
        }

        public static string EscapeLineReturns(string s)
        {
            return s.Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public static bool SelectFileInExplorer(string filename)
        {
            try
            {
                // The /select switch makes Explorer open the folder with the file highlighted.
                // Quoting keeps paths with spaces or commas in one argument. A true result only
                // means Explorer was started.
                Process.Start("explorer.exe", string.Format("/select,\"{0}\"", filename));
                return true;
            }
            catch { return false; }
        }
        public static bool OpenFolderInExplorer(string folder)
        {
            try
            {
                Process.Start("explorer.exe", folder);
                return true;
            }
            catch { return false; }
        }

        public static string ReplaceLineReturns(string s)
        {
            return s.Replace('\r', '*').Replace('\n', '*');
        }

        public static bool WriteLengthString(byte[] buffer, string s, ref int ix)
        {
            // The length must fit the one-byte prefix (at most 255), and the prefix plus the chars
            // must fit in the buffer. On failure nothing is written and ix is unchanged.
            if (s.Length > 255 || ix + s.Length + 1 > buffer.Length)
                return false;

            buffer[ix++] = (byte)s.Length;
            // Conversions.ToBytes returns null for an empty string, so an empty s writes only the
            // zero prefix. For "abc" at ix 0 the buffer gets 3, 'a', 'b', 'c' and ix ends at 4.
            if (s.Length > 0)
            {
                Conversions.ToBytes(s).CopyTo(buffer, ix);
                ix += s.Length;
            }
            return true;
        }
        public static bool ReadLengthString(byte[] buffer, out string s, ref int ix)
        {
            s = null;
            if (ix + 1 > buffer.Length)
                return false;

            // ix has already moved past the length byte here, so a failing payload check leaves ix
            // one further than on entry. A zero length yields an empty string.
            int len = buffer[ix++];
            if (ix + len > buffer.Length)
                return false;
            s = Conversions.ToString(buffer, ix, len);
            ix += len;

            return true;
        }

        public static byte[] Combine(byte[] b1, byte[] b2)
        {
            byte[] b = new byte[b1.Length + b2.Length];

            Buffer.BlockCopy(b1, 0, b, 0, b1.Length);
            Buffer.BlockCopy(b2, 0, b, b1.Length, b2.Length);

            return b;
        }

        public static string FileSizeString(long bytes)
        {
            string[] suffix = { "B", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
            double len = bytes;
            int order = 0;
            // Divides by 1024 while the value is at least 1024, stepping the suffix each time.
            // 1536 gives 1.5 with order 1, printed as "1.5 KB" with at most two decimals.
            while (len >= 1024 && ++order < suffix.Length)
                len /= 1024;

            return String.Format("{0:0.##} {1}", len, suffix[order]);
        }



        public static bool TryGetIPAddress(string address, out IPAddress ip)
        {
            ip = null;
            // A literal address is used as is. Otherwise the name goes to DNS and the first IPv4
            // result is taken; First throws when there is none, and the catch reports that as
            // false.
            if (IPAddress.TryParse(address, out ip))
                return true;

            try
            {
                IPHostEntry e = Dns.GetHostEntry(address);
                ip = e.AddressList.First(x => x.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                return true;
            }
            catch { return false; }
        }

        public static bool CreateDirectoryIfDoesntExist(string path)
        {
            if (Directory.Exists(path))
                return true;

            try
            {
                Directory.CreateDirectory(path);
                return true;
            }
            catch { return false; }
        }

        private static bool[] _printableChars;
        public static bool[] PrintableChars
        {
            get
            {
                // Built on first access and indexed by char code 0-255. An entry is true when that
                // char is not a control character, so tab, CR, LF and 0x7F-0x9F are false.
                if (_printableChars == null)
                {
                    _printableChars = new bool[256];
                    for (int i = 0; i < _printableChars.Length; i++)
                        _printableChars[i] = !char.IsControl((char)i);
                }

                return _printableChars;
            }
        }

        private static bool[] _extendedPrintableChars;
        public static bool[] ExtendedPrintableChars
        {
            get
            {
                if (_extendedPrintableChars == null)
                {
                    _extendedPrintableChars = new bool[256];
                    for (int i = 0; i < _extendedPrintableChars.Length; i++)
                        _extendedPrintableChars[i] = !char.IsControl((char)i);
                }

                // These three entries are set on every access, so the extended table accepts tab,
                // LF and CR even though IsControl marks them.
                _extendedPrintableChars['\t'] = true;
                _extendedPrintableChars['\n'] = true;
                _extendedPrintableChars['\r'] = true;
                
                return _extendedPrintableChars;
            }
        }

        public static bool ContainsOnlyPrintableChars(string s, bool extended = false)
        {
            bool[] charMap = extended ? ExtendedPrintableChars : PrintableChars;

            foreach (char c in s)
            {
                // Chars at or above 256 are outside the table and fail. An empty string passes.
                if (c >= charMap.Length || !charMap[c])
                    return false;
            }

            return true;
        }

        public static bool ContainsOnlyPrintableChars(byte[] buffer)
        {
            return ContainsOnlyPrintableChars(Conversions.ToString(buffer, 0), false);
        }

        private static string _invalidFileRegStr;
        private static string InvalidFileRegStr
        {
            get
            {
                if (_invalidFileRegStr == null)
                {
                    string invalidStr = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
                    // The pattern has two alternatives: invalid chars followed by trailing dots at
                    // the end of the name, or any run of invalid chars. Each match becomes one
                    // '_', so with ':' invalid, "a:b." becomes "a_b_".
                    _invalidFileRegStr = string.Format(@"([{0}]*\.+$)|([{0}]+)", invalidStr);
                }

                return _invalidFileRegStr;
            }
        }

        public static string MakeValidFileName(string name)
        {
            return Regex.Replace(name, InvalidFileRegStr, "_");
        }

        public static bool FilePathHasInvalidChars(string path)
        {
            return (!string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidPathChars()) >= 0) ;
        }

        public static bool FileHasInvalidChars(string file)
        {
            return (!string.IsNullOrEmpty(file) && file.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) ;
        }

        public static bool WaitForFileAccess(string filename, int maxWaitMillis = 500)
        {
            // A non-positive wait means no deadline, so the loop retries until the file can be
            // opened.
            DateTime endtime = maxWaitMillis <= 0? DateTime.MaxValue : DateTime.Now.AddMilliseconds(maxWaitMillis);

            if (!File.Exists(filename))
                return false;

            while (DateTime.Now < endtime)
            {
                FileStream stream = null;
                try
                {
                    // Opening with FileShare.None succeeds only when the file can be opened
                    // exclusively. The finally closes the stream even on the successful return, so
                    // the caller does not hold the file afterwards.
                    stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None);
                    return true;
                }
                catch
                { }
                finally
                {
                    if (stream != null)
                        stream.Close();
                }

                System.Threading.Thread.Sleep(5);
            }
            return false;
        }

        [Obsolete("Deprecated, Use Nordafen.Common.Utility.HashSerializer.Serializer instead")]
        public static string SerializeHash(Dictionary<string, string> hash)
        {
            List<string> items = new List<string>();
            foreach (var kvp in hash)
                items.Add(string.Format("{0}:{1}", Escape(kvp.Key), Escape(kvp.Value)));

            return string.Join(",", items.ToArray());
        }
        [Obsolete("Deprecated, Use Nordafen.Common.Utility.HashSerializer.Serializer instead")]
        public static string SerializeHash(Dictionary<string, object> hash)
        {
            List<string> items = new List<string>();
            foreach (var kvp in hash)
                items.Add(string.Format("{0}:{1}", Escape(kvp.Key), Escape(kvp.Value.ToString())));

            return string.Join(",", items.ToArray());
        }

        [Obsolete("Deprecated, Use Nordafen.Common.Utility.HashSerializer.Deserializer instead")]
        public static Dictionary<string, string> DeserializeHash(string value)
        {
            Dictionary<string, string> hash = new Dictionary<string, string>();

            // Pairs without a ':' are skipped, fields after the second are ignored, and a repeated
            // key keeps its last value.
            string[] pairs = value.Split(',');
            foreach(string pair in pairs)
            {
                string[] a = pair.Split(':');
                if (a.Length < 2)
                    continue;

                hash[Unescape(a[0])] = Unescape(a[1]);
            }

            return hash;
        }

        private static string Escape(string s)
        {
            // '*' is escaped first so that the '*' added by the comma and colon escapes is not
            // escaped again. "a,b:c" becomes "a*#b*@c".
            return s.Replace("*", "*%").Replace(",", "*#").Replace(":", "*@");
        }

        private static string Unescape(string s)
        {
            return s.Replace("*%","*").Replace("*#",",").Replace("*@",":");
        }

        // Takes in an array of arguments and formats them into a string that can be used on
        // the command line. This is roughly the inverse of SplitArgs.
        public static string FormatArgs(params string[] args)
        {
            // Only arguments containing a space are quoted, so FormatArgs("a", "b c") gives a "b
            // c".
            return string.Join(" ", args.Select(x => x.Contains(" ")? "\"" + x + "\"": x));
        }

        // Takes a command line string and splits it into its arguments.
        public static IEnumerable<string> SplitArgs(string commandLine)
        {
            bool inQuotes = false;

            // Each quote char flips inQuotes before the space test, so spaces inside quotes do not
            // split. a "b c"  d splits into a, "b c", an empty piece and d; trimming, quote
            // stripping and the empty filter leave a, b c, d. The sequence is lazy and is
            // evaluated on enumeration.
            return commandLine.Split(c =>
            {
                if (c == '\"')
                    inQuotes = !inQuotes;

                return !inQuotes && c == ' ';
            })
                .Select(arg => arg.Trim().TrimMatchingQuotes('\"'))
                .Where(arg => !string.IsNullOrEmpty(arg));
        }

        private static IEnumerable<string> Split(this string str,
            Func<char, bool> controller)
        {
            int nextPiece = 0;

            for (int c = 0; c < str.Length; c++)
            {
                // The predicate is called once per char from left to right, which the quote
                // tracking in SplitArgs depends on. The accepted char is dropped from both
                // neighbouring pieces.
                if (controller(str[c]))
                {
                    yield return str.Substring(nextPiece, c - nextPiece);
                    nextPiece = c + 1;
                }
            }

            // The tail after the last split point is always yielded, even when empty, so n split
            // chars give n + 1 pieces.
            yield return str.Substring(nextPiece);
        }

        private static string TrimMatchingQuotes(this string input, char quote)
        {
            // Strips one quote from each end only when both ends match; a lone quote is left
            // alone.
            if ((input.Length >= 2 &&
                input[0] == quote) && input[input.Length - 1] == quote)
                return input.Substring(1, input.Length - 2);

            return input;
        }
    }
}
