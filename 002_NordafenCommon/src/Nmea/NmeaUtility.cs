/*
 * Splits a '$'-prefixed sentence into a model holding its type and its data fields, then reads fix
 * quality, position and time from that model at fixed field positions that differ between GGA and
 * RMC. The helpers expect a model shaped as Parse builds it, where Fields excludes the header.
 * They return null for other types or too few fields. Only ParseDateTime turns a parse exception
 * into null; the others let it propagate.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Nordafen.Common.Nmea
{
    /// <summary>
    /// Fields starts as an empty array, so helpers can check its Length without a null test.
    /// </summary>
    public class NmeaMessageModel
    {
        /// <summary>
        /// Message Type (GGA, RMC, GSV, ...)
        /// </summary>
        public MessageType Type { get; set; } = MessageType.Unknown;

        /// <summary>
        /// Data fields 
        /// </summary>
        public string[] Fields { get; set; } = new string[0];
    }

    public static class NmeaUtility
    {
        /// <summary>
        /// Parse an NMEA sentence
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static NmeaMessageModel Parse(string message)
        {
            // A null, empty or non-'$' message yields this model unchanged, with no fields.
            NmeaMessageModel result = new NmeaMessageModel();

            if (!string.IsNullOrEmpty(message))
            {
                // Because this is working with GPS, we need to ignore any other vendor sentences, and only parse 'standard' NMEA
                if (message[0] == '$')
                {
                    // Strip the $ sign
                    string[] split = message.Substring(1).Split(',');

                    // get the message type
                    if (split[0].StartsWith("G"))
                    {
                        MessageType type;
                        // For "$GPGGA,..." split[0] is "GPGGA" and Substring(2) gives "GGA". When
                        // TryParse fails, type gets the enum's default value, which then replaces
                        // Unknown.
                        Enum.TryParse<MessageType>(split[0].Substring(2), out type);
                        result.Type = type;
                    }

                    if (split.Length > 1)
                    {
                        // Fields drops the header, so for GGA Fields[0] is the time and Fields[5]
                        // the fix quality, one less than their position in the raw sentence.
                        result.Fields = split.Skip(1).ToArray();
                    }
                }
            }

            return result;
        }        

        /// <summary>
        /// Parse Quality
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static QualityTypes? ParseQualityType(NmeaMessageModel message)
        {
            // GGA quality is read straight as a number. RMC only has a status letter, so "A" maps
            // to 1 and anything else, including "V" or empty, maps to 0.
            if (message.Type == MessageType.GGA &&
                message.Fields.Length > 5)
            {
                // If the message is a fix then parse the quality of the fix
                return (QualityTypes)int.Parse(message.Fields[5]);
            }
            else if (message.Type == MessageType.RMC &&
                    message.Fields.Length > 1)
            {
                // Otherwise see if the message says if it's valid, if so then A, else V
                return (QualityTypes)((message.Fields[1] == "A") ? 1 : 0);
            }

            // Other types, or too few fields, give no quality.
            return null;
        }

        /// <summary>
        /// Parse Latitude
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static double? ParseLatitude(NmeaMessageModel message)
        {
            if (message != null)
            {
                string fieldValue, fieldHemisphere;
                // The length checks make sure the hemisphere index exists: index 2 for GGA, index
                // 3 for RMC.
                if (message.Type == MessageType.GGA && message.Fields.Length >= 3)
                {
                    fieldValue = message.Fields[1];
                    fieldHemisphere = message.Fields[2];
                }
                else if (message.Type == MessageType.RMC && message.Fields.Length >= 4)
                {
                    fieldValue = message.Fields[2];
                    fieldHemisphere = message.Fields[3];
                }
                else
                {
                    return null;
                }

                // A value shorter than four characters cannot hold two degree digits plus minutes,
                // so it is treated as absent.
                if (fieldValue.Length < 4)
                    return null;

                // The first two digits are degrees and the rest is minutes divided by 60, so
                // "4257.987798" gives 42 + 57.987798 / 60 ≈ 42.96646.
                double coordinate = int.Parse(fieldValue.Substring(0, 2)) * 1.0 + (double.Parse(fieldValue.Substring(2), CultureInfo.InvariantCulture) / 60.0);

                // Any hemisphere other than N or S, including an empty one, falls through to null.
                if (fieldHemisphere == "N")
                    return coordinate;
                else if (fieldHemisphere == "S")
                    return -coordinate;
            }

            return null;
        }

        /// <summary>
        /// Parse Longitude
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static double? ParseLongitude(NmeaMessageModel message)
        {
            if (message != null)
            {
                string fieldHemisphere, fieldValue;
                // The hemisphere field sits at index 4 for GGA and index 5 for RMC.
                if (message.Type == MessageType.GGA && message.Fields.Length >= 5)
                {
                    fieldValue = message.Fields[3];
                    fieldHemisphere = message.Fields[4];
                }
                else if (message.Type == MessageType.RMC && message.Fields.Length >= 6)
                {
                    fieldValue = message.Fields[4];
                    fieldHemisphere = message.Fields[5];
                }
                else
                {
                    return null;
                }

                if (fieldValue.Length < 5)
                    return null;

                // Longitude uses three degree digits, so "07126.846322" with W gives -(71 +
                // 26.846322 / 60) ≈ -71.44744.
                double coordinate = int.Parse(fieldValue.Substring(0, 3)) * 1.0 + (double.Parse(fieldValue.Substring(3), CultureInfo.InvariantCulture) / 60.0);

                if (fieldHemisphere == "E")
                    return coordinate;
                else if (fieldHemisphere == "W")
                    return -coordinate;
            }

            return null;
        }

        /// <summary>
        /// Create Date from a GGA or RMC sentence
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static DateTime? ParseDateTime(NmeaMessageModel message)
        {
            try
            {
                if (message != null)
                {
                    if (message.Type == MessageType.GGA && message.Fields.Length >= 1)
                    {
                        //hhmmss.ss Example: "142144.00"
                        var timeField = message.Fields[0];

                        // GGA carries no date, so today's UTC date is combined with the time. Only
                        // two second digits are read, so "112203.04" becomes 11:22:03 and the
                        // fraction is dropped.
                        if (!string.IsNullOrEmpty(timeField) && timeField.Length >= 6)
                        {
                            var n = DateTime.UtcNow;
                            return new DateTime(
                                n.Year,
                                n.Month,
                                n.Day,
                                int.Parse(timeField.Substring(0, 2)), //hour
                                int.Parse(timeField.Substring(2, 2)), //minute
                                int.Parse(timeField.Substring(4, 2)), //second
                                DateTimeKind.Utc);
                        }
                    }
                    else if (message.Type == MessageType.RMC && message.Fields.Length >= 9)
                    {
                        // ddmmyy Example: "260216"
                        var dateField = message.Fields[8];

                        // hhmmss.ss Example: "142144.00"
                        var timeField = message.Fields[0];

                        // RMC keeps the date in Fields[8] as ddmmyy and the time in Fields[0], and
                        // both must hold at least six characters.
                        if(!string.IsNullOrEmpty(dateField) && !string.IsNullOrEmpty(timeField) && dateField.Length >= 6 && timeField.Length >= 6)
                        {
                            var n = DateTime.UtcNow;

                            // NMEA only gives a two digit year, so take the rest from the current year
                            var year = n.Year / 1000 * 1000 + int.Parse(dateField.Substring(4, 2));

                            // Month comes from the middle pair of ddmmyy and day from the first
                            // pair; seconds again lose their fraction.
                            return new DateTime(
                                year,
                                int.Parse(dateField.Substring(2, 2)), //Month
                                int.Parse(dateField.Substring(0, 2)), //Day 
                                int.Parse(timeField.Substring(0, 2)), //hour
                                int.Parse(timeField.Substring(2, 2)), //minute
                                int.Parse(timeField.Substring(4, 2)), //second
                                DateTimeKind.Utc);
                        }
                    }
                }
            }
            catch
            {
                // Non-numeric text, or an hour, month or day out of range, throws in int.Parse or
                // the DateTime constructor, and each such failure becomes null here.
                return null;
            }

            return null;
        }
    }
}
