/*
 * Formats DateTime values as display strings through a set of extension methods, and round-trips
 * timestamps for file names through a culture-invariant sortable form. StringifyRange picks one of
 * four layouts for a start/end pair. It tests, in order, whether the pair spans exactly one whole
 * day, falls on one date, runs from midnight to midnight, or none of these.
 */
using System;
using System.Globalization;

namespace Nordafen.Common.Utility
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Except where SortableFormat is used, these patterns are applied with the current
        /// culture, so month names and AM/PM designators follow the thread's culture settings.
        /// </summary>
        public const string ReadableFormat   = "MMM d yyyy, h:mm:ss tt";
        public const string SortableFormat   = "yyyy/MM/dd HH:mm:ss";
        public const string DateOnlyFormat   = "MMM d yyyy";
        public const string TimeOnlyFormat   = "h:mm:ss tt";
        public const string TimeOnlyFormatNoSeconds = "h:mm tt";
        public const string ReadableFormat2  = "h:mm:ss tt, MMM d";
        public const string ReadableFormat3  = "MMM d, yyyy h:mm tt";
        public const string ReadableFormat3b = "MMM d, h:mm tt";
        public const string ReadableTimezoneFormat = "MMM d, yyyy h:mm tt (K)";   // "K" is for timezone specifier

        public static string ToStringReadable(this DateTime dt)
        {
            return dt.ToString(ReadableFormat);
        }
        public static string ToStringReadable2(this DateTime dt)
        {
            return dt.ToString(ReadableFormat2);
        }
        public static string ToStringReadable3(this DateTime dt, bool includeYear = true)
        {
            return dt.ToString(includeYear ? ReadableFormat3 : ReadableFormat3b);
        }
        public static string ToStringWithTimezone(this DateTime dt)
        {
            return dt.ToString(ReadableTimezoneFormat);
        }
        public static string ToStringSortable(this DateTime dt)
        {
            return dt.ToString(SortableFormat, CultureInfo.InvariantCulture);
        }
        public static string ToStringDateOnly(this DateTime dt)
        {
            return dt.ToString(DateOnlyFormat);
        }
        public static string ToStringTimeOnly(this DateTime dt)
        {
            return dt.ToString(TimeOnlyFormat);
        }
        public static string ToStringTimeOnlyNoSeconds(this DateTime dt)
        {
            return dt.ToString(TimeOnlyFormatNoSeconds);
        }
        /// <summary>
        /// Only the date parts are compared, against the local clock's date. With
        /// showDateIfNotToday false, the date is never shown.
        /// </summary>
        public static string ToStringTimeOnly(this DateTime dt, bool showDateIfNotToday)
        {
            if (showDateIfNotToday && dt.Date != DateTime.Now.Date)
                return dt.ToString(ReadableFormat2);
            return dt.ToString(TimeOnlyFormat);
        }

        /// <summary>
        /// Converts to UTC before formatting, so the text carries no zone marker yet is read back
        /// by FromFileString as UTC. Sub-second parts are dropped.
        /// </summary>
        public static string ToFileString(this DateTime dt)
        {
            return dt.ToUniversalTime().ToStringSortable();
        }
        /// <summary>
        /// AssumeUniversal without AdjustToUniversal makes ParseExact return the instant converted
        /// to local time, so ToFileString followed by this gives back a local DateTime equal to the
        /// input to the second. Text not matching SortableFormat throws FormatException.
        /// </summary>
        public static DateTime FromFileString(string s)
        {
            return DateTime.ParseExact(s, SortableFormat, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal);
        }

        /// <summary>
        /// The order of tests matters: a span from midnight to the next midnight also passes
        /// UsesDayBoundaries, but it is caught first and shown as one date. For example, 9:00 to
        /// 17:30 on one date gives the date followed by 9:00 AM to 5:30 PM. Midnight on one day to
        /// midnight three days later gives the first date to the day before the end, since end is
        /// treated as exclusive.
        /// </summary>
        public static string StringifyRange(DateTime start, DateTime end, bool seconds = false)
        {
            Func<DateTime, string> func = (x) => seconds ? x.ToStringTimeOnly() : x.ToStringTimeOnlyNoSeconds();

            if (IsEntireDay(start, end))
                return start.ToStringDateOnly();
            else if (IsSameDay(start, end))
                return string.Format("{0}, {1} to {2}", start.ToStringDateOnly(), func(start), func(end));
            else if (UsesDayBoundaries(start, end))
                return string.Format("{0} to {1}", start.ToStringDateOnly(), end.AddDays(-1).ToStringDateOnly());
            else
                return string.Format("{0}, {1} to {2}, {3}", start.ToStringDateOnly(), func(start), end.ToStringDateOnly(), func(end));
        }
        private static bool IsEntireDay(DateTime start, DateTime end)
        {
            return start.Date == start && start.AddDays(1) == end;
        }
        private static bool IsSameDay(DateTime start, DateTime end)
        {
            return start.Date == end.Date;
        }
        private static bool UsesDayBoundaries(DateTime start, DateTime end)
        {
            return start.Date == start && end.Date == end;
        }
    }
}
