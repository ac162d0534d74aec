/*
 * Formats durations as text. FormatTimeEstimate gives a single rounded-down unit, and ToString
 * lists units from the largest non-zero one downward, limited by sigfigs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Common.Utility
{
    public static class TimespanHelper
    {
        const uint OneMinute = 60;
        const uint OneHour = 3600;
        const uint OneDay = OneHour * 24;

        public static string FormatTimeEstimate(TimeSpan timespan)
        {
            return FormatTimeEstimate((uint)timespan.TotalSeconds);
        }

        public static string FormatTimeEstimate(uint seconds)
        {
            uint num;
            string type;
            // Picks the largest unit that fits and truncates, so 7199 seconds gives "1 hour" and 0
            // gives "0 seconds".
            if(seconds >= OneDay)
            {
                num = seconds / OneDay;
                type = "day";
            } 
            else if(seconds >= OneHour)
            {
                num = seconds / OneHour;
                type = "hour";
            } 
            else if(seconds >= OneMinute)
            {
                num = seconds / OneMinute;
                type = "minute";
            } 
            else
            {
                num = seconds;
                type = "second";
            }

            return string.Format("{0} {1}{2}", num, type, num == 1 ? "" : "s");
        }

        public static string ToString(int seconds, int sigfigs = int.MaxValue, bool full = false)
        {
            // The TimeSpan constructor normalises the seconds, so 90 becomes 1m 30s.
            return ToString(new TimeSpan(0, 0, 0, seconds), sigfigs, full);
        }

        public static string ToString(TimeSpan timespan, int sigfigs = int.MaxValue, bool full = false)
        {
            List<string> list = new List<string>();
            if(timespan.Days > 0)
            {
                list.Add(timespan.Days + (full ? " days" : "d"));
                // sigfigs counts unit positions after the first, not shown values, so a zero unit
                // still uses up a position. 1 day 0 hours 5 minutes with sigfigs 2 prints only
                // "1d".
                if (sigfigs >= 2 && timespan.Hours > 0)
                    list.Add(timespan.Hours + (full ? " hr" : "h"));
                if (sigfigs >= 3 && timespan.Minutes > 0)
                    list.Add(timespan.Minutes + (full ? " min" : "m"));
                if (sigfigs >= 4 && timespan.Seconds > 0)
                    list.Add(timespan.Seconds + (full ? " sec" : "s"));
            }
            else if(timespan.Hours > 0)
            {
                list.Add(timespan.Hours + (full ? " hr" : "h"));
                if (sigfigs >= 2 && timespan.Minutes > 0)
                    list.Add(timespan.Minutes + (full ? " min" : "m"));
                if (sigfigs >= 3 && timespan.Seconds > 0)
                    list.Add(timespan.Seconds + (full ? " sec" : "s"));
            }
            else if(timespan.Minutes > 0)
            {
                list.Add(timespan.Minutes + (full ? " min" : "m"));
                if (sigfigs >= 2 && timespan.Seconds > 0)
                    list.Add(timespan.Seconds + (full ? " sec" : "s"));
            }
            else if(timespan.Seconds >= 0)
                list.Add(timespan.Seconds + (full ? " sec" : "s"));
            else
            {
                // A negative seconds part falls back to TimeSpan's own format.
                return timespan.ToString();
            }

            // 3725 seconds gives "1h 2m 5s", or "1 hr, 2 min, 5 sec" with full.
            return string.Join(full ? ", " : " ", list.ToArray());
        }
    }
}
