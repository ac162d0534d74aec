/*
 * Extracts substrings that lie between a start delimiter and an end delimiter, given either as
 * plain strings or as Regex patterns. An optional suffix must follow right after the end
 * delimiter. The core GetElement overloads take a ref position. They advance it past each match
 * and set it to -1 when nothing is found, and the other overloads, the GetAllElements lists and
 * the EnumAllElements iterators all repeat that call. Ordinal MatchAt helpers test for the suffix.
 * Counting and nth-occurrence helpers complete the set.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;


namespace Nordafen.Common.Extensions
{
    public static class StringExtensions
	{
        /// <summary>
        /// Holds one Regex extraction result: the texts matched as start, end and suffix, and the
        /// value between start and end.
        /// </summary>
        public sealed class Element
        {
            public string Start { get; private set; }
            public string Value { get; private set; }
            public string End { get; private set; }
            public string Suffix{ get; private set; }   // Additional text matched, end of value

            public Element(string start, string value, string end, string suffix)
            {
                Start = start;
                Value = value;
                End = end;
                Suffix = suffix;
            }
        }

        public static string GetElement(this string str, string start, string end, int idx=0, System.StringComparison cmp=System.StringComparison.Ordinal)
		{
			return str.GetElement(start, end, null, ref idx, cmp);
		}

        public static string GetElement(this string str, string start, string end, ref int idx, System.StringComparison cmp=System.StringComparison.Ordinal)
		{
            return str.GetElement(start, end, null, ref idx, cmp);
		}

        public static string GetElement(this string str, string start, string end, string suffix, int idx=0, System.StringComparison cmp=System.StringComparison.Ordinal)
        {
            return str.GetElement(start, end, suffix, ref idx, cmp);
        }

        /// <summary>
        /// A null or empty start begins the value at idx. A null or empty end runs it to the end of
        /// the string. On success idx points just past the end delimiter, so repeated calls walk
        /// forward through the string.
        /// </summary>
        public static string GetElement(this string str, string start, string end, string suffix, ref int idx, System.StringComparison cmp=System.StringComparison.Ordinal)
		{
			int startIndex, endIndex;
			int lenStart = start == null ? 0 : start.Length;
			int lenEnd = end == null ? 0 : end.Length;

            bool bSuffixed;
			do {
				if( lenStart > 0 )
				{
					startIndex = str.IndexOf( start, idx, cmp );
					// IndexOf returns -1 when not found, which is always below a non-negative idx,
					// so this one test covers failure.
					if( startIndex < idx )
					{
						idx = -1;
						return null;
					}
					// The value begins after the start delimiter, not at it.
					startIndex += lenStart;
				} else
				{
					startIndex = idx;
				}

				if( lenEnd > 0 )
				{
					endIndex = str.IndexOf( end, startIndex, cmp );
					if( endIndex < startIndex )
					{
						idx = -1;
						return null;
					}
					// Resuming from past the end delimiter keeps the next search from finding this
					// same element again.
					idx = endIndex + lenEnd;
				} else
				{
                    idx = endIndex = str.Length;
				}

                // remember the match, but scoot idx and try again if there's a suffix and we didn't get it
                bSuffixed = suffix != null && !str.MatchAt(suffix,idx);
            } while (bSuffixed);

			// The value excludes both delimiters. For "[a][b]" with start "[" and end "]", the
			// first call returns "a" and leaves idx at 3.
			return str.Substring( startIndex, endIndex - startIndex );
		}

        public static Element GetElement(this string str, Regex start, Regex end, int idx=0)
        {
            return str.GetElement(start, end, null, ref idx);
        }

        public static Element GetElement(this string str, Regex start, Regex end, ref int idx)
        {
            return str.GetElement(start, end, null, ref idx);
        }

        public static Element GetElement(this string str, Regex start, Regex end, Regex suffix, int idx=0)
        {
            return str.GetElement(start, end, suffix, ref idx);
        }

        /// <summary>
        /// Mirrors the string version, using Regex matches in place of IndexOf. The returned
        /// Element also records the actual delimiter and suffix texts. A null start or end means no
        /// delimiter on that side.
        /// </summary>
        public static Element GetElement(this string str, Regex start, Regex end, Regex suffix, ref int idx)
        {
            string sStart = null;
            string sEnd = null;
            string sSuffix = null;

            int startIndex, endIndex;
            do
            {
                Match m;
                if (start != null)
                {
                    m = start.Match(str, idx);
                    if (!m.Success)
                    {
                        idx = -1;
                        return null;
                    }
                    // The value starts after the whole start match, whatever its length.
                    startIndex = m.Index + m.Length;
                    sStart = m.Value;
                }
                else
                {
                    startIndex = idx;
                }

                if (end != null)
                {
                    m = end.Match(str, startIndex);
                    if (!m.Success)
                    {
                        idx = -1;
                        return null;
                    }
                    endIndex = m.Index;
                    idx = endIndex + m.Length;
                    sEnd = m.Value;
                }
                else
                {
                    idx = endIndex = str.Length;
                }

                if (suffix == null)
                    break;

                // The suffix is matched from idx, just after the end delimiter. If it fails, the
                // loop searches again from there for the next start/end pair.
                m = suffix.Match(str, idx);
                if (!m.Success)
                    continue;

                sSuffix = m.Value;
                break;
            } while (true);

            // sStart and sEnd come from the pair that was accepted, because they are overwritten
            // on each pass.
            return new Element(sStart, str.Substring(startIndex, endIndex - startIndex), sEnd, sSuffix);
        }

        /// <summary>
        /// Gathers every element in order, starting from position 0, until GetElement returns null.
        /// </summary>
        public static List<string> GetAllElements(this string str, string start, string end, string suffix = null)
        {
            var list = new List<string>();
            string slice;
            int idx = 0;
            while ( (slice = str.GetElement(start, end, suffix, ref idx)) != null )
            {
                list.Add(slice);
                // Without an end delimiter the first element already reaches the end of the
                // string, so one element is all there is.
                if (string.IsNullOrEmpty(end))
                    break;
            }
            ((List<string>) list).Clamp<string>(); // limit to what we used
            return list;
        }

        /// <summary>
        /// Lazy form of GetAllElements: each element is located only when the caller asks for the
        /// next one.
        /// </summary>
        public static IEnumerable<string> EnumAllElements(this string str, string start, string end, string suffix = null)
        {
            int pos = 0;
            string work;
            while ( (work = GetElement(str, start, end, suffix, ref pos)) != null )
            {
                yield return work;
                if (string.IsNullOrEmpty(end))
                    yield break;
            }
        }

        /// <summary>
        /// Regex form of GetAllElements; a null end delimiter likewise gives at most one element.
        /// </summary>
        public static List<Element> GetAllElements(this string str, Regex start, Regex end, Regex suffix = null)
        {
            var list = new List<Element>();
            Element slice;
            int idx = 0;
            while ( (slice = str.GetElement(start, end, suffix, ref idx)) != null )
            {
                list.Add(slice);
                if (end == null)
                    break;
            }
            ((List<Element>) list).Clamp<Element>();  // limit to what we used
            return list;
        }

        public static IEnumerable<Element> EnumAllElements(this string str, Regex start, Regex end, Regex suffix = null)
        {
            int pos = 0;
            Element work;
            while ( (work = GetElement(str, start, end, suffix, ref pos)) != null )
            {
                yield return work;
                if (end == null)
                    yield break;
            }
        }

        /// <summary>
        /// Compares sub with str at idx one char at a time, ordinally. It returns false if str ends
        /// first, and true for an empty sub.
        /// </summary>
        public static bool MatchAt(this string str, string sub, int idx)
        {
            int tLen = str.Length;

            for (int i = sub.Length, j = 0; i > 0; ++j, --i, ++idx)
            {
                if (idx >= tLen || str[idx] != sub[j])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Same as above, but takes the length of str as an argument instead of reading it.
        /// </summary>
        private static bool MatchAt(this string str, int tLen, string sub, int idx)
        {
            for (int i = sub.Length, j = 0; i > 0; ++j, --i, ++idx)
            {
                if (idx >= tLen || str[idx] != sub[j])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Matches only the first sLen chars of sub.
        /// </summary>
        private static bool MatchAt(this string str, string sub, int sLen, int idx)
        {
            int j = 0;
            int tLen = str.Length;
            
            for ( ; sLen > 0; ++j, --sLen, ++idx)
            {
                if (idx >= tLen || str[idx] != sub[j])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Takes both lengths as arguments.
        /// </summary>
        private static bool MatchAt(this string str, int tLen, string sub, int sLen, int idx)
        {
            int j = 0;
            for (; sLen > 0; ++j, --sLen, ++idx)
            {
                if (idx >= tLen || str[idx] != sub[j])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Counts exact char matches over the whole string.
        /// </summary>
        public static int CharCount(this string str, char c)
        {
            int count = 0;

            foreach( char ch in str )
            {
                if (c == ch)
                    count++;
            }

            return count;
        }

        /// <summary>
        /// Counts matches that do not overlap, because each search resumes after the previous
        /// match: "aaaa" with "aa" gives 2. An empty s advances by 1 instead, so it counts every
        /// position 0..Length and gives Length+1.
        /// </summary>
        public static int StrCount(this string str, string s)
        {
            int count = 0;
            int idx = 0;

            while (idx <= str.Length && (idx = str.IndexOf(s, idx)) > -1)
            {
                count++;
                idx += s.Length > 0 ? s.Length : 1;
            }

            return count;
        }

        /// <summary>
        /// Returns the index of the nth c at or after idx, or idx itself when n&lt;1. For "a,b,c"
        /// with ',' and n=2, the first comma is at 1, the search resumes at 2, and the result is 3.
        /// </summary>
        public static int IndexOfNth(this string str, char c, int n, int idx=0)
        {
            if (n < 1)
                return idx;

            int lim = str.Length;

            do {
                while (idx >= lim || str[idx] != c)
                {
                    if ((++idx) >= lim)
                        return -1;
                }
            } while ((--n) > 0 && ++idx > 0);

            return idx;
        }

        /// <summary>
        /// Unlike the char overload, returns the position just past the nth match: "a,b,c" with ","
        /// and n=2 finds 1 then 3 and returns 4.
        /// </summary>
        public static int IndexOfNth(this string str, string s, int n, int idx=0)
        {
            if (n < 1)
                return idx;

            int len = s.Length;
            int tlen = str.Length;

            do {
                if ((idx = str.IndexOf(s, idx)) < 0)
                    return -1;
                idx += len;
            } while ((--n) > 0);

            return idx;
        }

    }

}
