using System;
using System.Linq;
using System.Globalization;
using Nordafen.Common;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Nmea
{
    // There are 2 ways to create an NMEA message, if the sentence is already built, this
    // constructor can be used to interpret it

    public abstract class NmeaMessage
    {
        /// <summary>
        /// Indexed by (int)SentenceTypes, so the order must match the enum: index 0 is a
        /// placeholder for Unknown.
        /// </summary>
        public static readonly string[] NmeaSentenceHeaders = { "?", "GPRMC", "GPGGA" }; 
        public const byte NmeaStartCharacter = 0x24;	// '$'
	    public const byte NmeaEndCharacter   = 0x2a;	// '*'

	    /// <summary>
	    /// Values index NmeaSentenceHeaders; reordering breaks header lookup.
	    /// </summary>
	    public enum SentenceTypes {Unknown = 0, RMC, GGA};

	    private SentenceTypes	_type;
	    private String		    _sentence;
	    private	String []	    _fields;
	    private	bool		    _valid;

        public const int MIN_HEADER_LENGTH = 5;
        public const int CHECKSUM_FIELD_LENGTH = 3;

        // Fixed fields of individual sentence types are described in descendant classes

        public SentenceTypes SentenceType
	    {
            get {return _type;}
	    }

        public String Sentence
	    {
            get {return _sentence;}
            set {_sentence=value;}
	    }

        public String[] Fields
	    {
		    get {return _fields;}
	    }

	    public bool IsValid
	    {
            get { return _valid;}
	    }

        // all descendant classes define this method to parse the sentence/fields

        protected 
        abstract void ParseSentence();

        // all descendant classes define this method to format the sentence

        protected 
        abstract String FormatSentence();

        public struct NmeaDate
        {
            public UInt16 year;
            public UInt16 month;
            public UInt16 day;
        };

        public struct NmeaTime
        {
            public UInt16 hour;
            public UInt16 minute;
            public Double second;
        };

        // utility functions - can be used by descendant classes
        // input time string format: HHMMSS.SS

        public NmeaTime? ParseTime(String s)
        {
            if (s.Length < 6)
                return null;

            NmeaTime t;

            t.hour   = UInt16.Parse(s.Substring(0,2));
            t.minute = UInt16.Parse(s.Substring(2,2));
            t.second = Double.Parse(s.Substring(4), CultureInfo.InvariantCulture);
            return t;
        }

        // input degree string format: DDMM.MMMMM
        // input dir string format: {N,S,E,W}

        public double? ParseLatitude(String s, String m)
        {
            if (s.Length < 4)
                return null;

            double  d;

            // Same ddmm.mmmm layout as NmeaUtility.ParseLatitude; a missing or unknown hemisphere
            // gives null.
            d = int.Parse(s.Substring(0,2)) * 1.0 + (double.Parse(s.Substring(2),CultureInfo.InvariantCulture)/60.0);
            if (m == "N")
                return d;
            else if (m == "S")
                return -d;
            return null;
        }

        public double? ParseLongitude(String s, String m)
        {
            if (s.Length < 5)
                return null;

            double  d;

            // Three degree digits: "07126.846322" gives 71.44744.
            d = int.Parse(s.Substring(0,3)) * 1.0 + (double.Parse(s.Substring(3),CultureInfo.InvariantCulture)/60.0);
            if (m == "E")
                return d;
            else if (m == "W")
                return -d;
            return null;
        }

        public NmeaDate? ParseDate(String s)
        {
            if (s.Length < 6)
                return null;

            var d = new NmeaDate { day = UInt16.Parse(s.Substring(0, 2)) };

            d.month = UInt16.Parse(s.Substring(2, 2));
            d.year = (UInt16)int.Parse(s.Substring(4, 2));
            // Two-digit year pivot: 00 to 69 map to 2000 to 2069, 70 to 99 to 1970 to 1999.
            d.year += ((d.year < 70) ? (UInt16)2000 : (UInt16)1900);

            return d;
        }

        /// <summary>
        /// Falls back to the current UTC time when either part is too short, so the result is never
        /// null.
        /// </summary>
        public DateTime ParseDate(String ds, String ts)
        {
            var d = ParseDate(ds); // date
            if (d == null)
                return DateTime.UtcNow;
            
            var t = ParseTime(ts); // time
            if (t == null)
                return DateTime.UtcNow;

            // Seconds are added as a double to keep the fraction, e.g. 22.5 seconds stays 22.5.
            return new DateTime(d.Value.year, d.Value.month, d.Value.day, t.Value.hour, t.Value.minute, 0, DateTimeKind.Utc).AddSeconds(t.Value.second);

        }

        // Create a string to represent time from seconds since midnight
        // Output time format: HHMMSS.SSS
        public String FormatTime(double? time)
        {
            if (!time.HasValue)
                return "";

            int hour;
            double seconds;
            int minute;

            // Seconds since midnight, e.g. 40923.5 gives hour 11, minute 22, seconds 3.5,
            // formatted "112203.500".
            hour = (int)(time / 3600);
            seconds = time.Value - hour * 3600;
            minute = (int)(seconds / 60);
            seconds -= minute * 60;

            return String.Format(CultureInfo.InvariantCulture, "{0:D2}{1:D2}{2:00.000}", hour, minute, seconds);
        }

        public String FormatTime(DateTime? dt)
        {
            if (!dt.HasValue)
                return "";

            return String.Format(CultureInfo.InvariantCulture, "{0:D2}{1:D2}{2:00.000}",
                                dt.Value.Hour,
                                dt.Value.Minute,
                                dt.Value.Second);
        }

        public String FormatDate(DateTime? dt)
        {
            if (!dt.HasValue)
                return "";

            return String.Format("{0:D2}{1:D2}{2:D2}",
                                dt.Value.Day,
                                dt.Value.Month,
                                dt.Value.Year % 100);
        }
        // create a string of latitude based on the NEMA standard
        public String FormatLatitude(double? latitude)
        {
            // A missing value still yields the comma so the sentence keeps both the value and
            // hemisphere slots.
            if (!latitude.HasValue)
               return ",";

            int degrees;
            var l = latitude.Value;
            bool isS;
            if (isS = (l < 0))
                l = -l;

            // Truncates to whole degrees and converts the rest to minutes, e.g. 42.96646 gives
            // "4257.98760,N".
            degrees = (int)l;
            l = (l - degrees) * 60;

            return String.Format("{0:D2}{1},{2}", degrees, l.ToString("00.00000", NumberFormatInfo.InvariantInfo), isS ? "S" : "N");
        }

        public String FormatLongitude(double? longitude)
        {
            if (!longitude.HasValue)
                return ",";

            int degrees;

            var l = longitude.Value;
            bool isW;
            if (isW = (l < 0))
                l = -l;
            // Values above 180 are treated as east-positive 0 to 360 and mapped to west, e.g.
            // 288.55 becomes 71.45 W.
            if (l > 180)
            {
                l = 360 - l;
                isW = true;
            }

            degrees = (int)l;
            l = (l - degrees) * 60;

            return String.Format("{0:D3}{1},{2}", degrees, l.ToString("00.00000", NumberFormatInfo.InvariantInfo), isW ? "W" : "E");
        }

        // Two utility functions to interpret/build messages
        // you don't usually ask for the specific message, you'd
        // know this already

        public static NmeaMessage Parse(String nmea_sentence)
        {
            // first build a new one of the right type then call its Parse() method

            var t = SentenceTypes.Unknown;

            // genuine NMEA messages must be preceeded by a '$'
            if (NmeaStartCharacter == nmea_sentence[0])
            {
                // The header check and fields work on the text between '$' and the '*' checksum.
                string sentence = nmea_sentence.Substring(1).Split('*')[0];

                #region check sentence types

                t = SentenceTypes.GGA;
                if (sentence.StartsWith(NmeaSentenceHeaders[(int)t]))
                    return new NmeaGPGGA(sentence);

                t = SentenceTypes.RMC;
                if (sentence.StartsWith(NmeaSentenceHeaders[(int)t]))
                    return new NmeaGPRMC(sentence);

                #endregion
            }

            // Substring(0, 6) throws when the input is shorter than six characters, replacing this
            // exception.
            throw new NmeaException(NmeaError.Parsing, $"Nmea message ({nmea_sentence.Substring(0, 6)}) is not recognized");
        }

        public static NmeaMessage Parse(byte[] buffer, int offset)
        {
            // first build a new one of the right type then call its Parse() method

            int start = -1;
            int end = -1;
            byte csum = 0;

            // search backwards for */checksum
            for (int i = buffer.Length - 1; i > offset; i--)
            {
                if (NmeaEndCharacter == buffer[i])
                {
                    end = i;
                    break;
                }
            }

            // find start, if any
            for (int i = offset; i < end; i++)
            {
                if (start < 0)
                {
                    if (NmeaStartCharacter == buffer[i])
                        start = i;
                    csum = 0;
                }
                else
                {
                    csum ^= buffer[i];  // update checksum
                }
            }

            // The two hex digits after '*' must match the checksum of the bytes between '$' and '*'.
            if (end > 0 && (!AsciiHex.ToInt(buffer, end + 1, out int received, 2) || received != csum))
                throw new NmeaException(NmeaError.Checksum, "Nmea message checksum does not match");

            // Assumes the '$' sits at offset, so the text starts after it and ends before '*'.
            var sentence = Conversions.ToString(buffer, offset + 1).Split('*')[0];

            #region check sentence types

            var t = SentenceTypes.Unknown;

            t = SentenceTypes.GGA;
            if (sentence.StartsWith(NmeaSentenceHeaders[(int)t]))
                return new NmeaGPGGA(sentence);

            t = SentenceTypes.RMC;
            if (sentence.StartsWith(NmeaSentenceHeaders[(int)t]))
                return new NmeaGPRMC(sentence);

            #endregion

            throw new NmeaException(NmeaError.Parsing, $"Nmea message ({sentence.Substring(1, 5)}) is not recognized");
        }


        // functions used by all descendants

        private void ParseBuffer(SentenceTypes nmeaType, String sentence)
        {
            if (nmeaType == SentenceTypes.Unknown)
                throw new NmeaException(NmeaError.Parsing, "Unknown NMEA sentence type");

            _type = nmeaType;
            // Fields[0] is the header, so data fields start at index 1 here, unlike NmeaUtility.
            _fields = sentence.Split(",");
            if (!_fields[0].StartsWith(NmeaSentenceHeaders[(int)_type]))
                throw new NmeaException(NmeaError.Parsing, "Invalid start of NMEA sentence");

            _sentence = sentence;
        }

        /// <summary>
        /// NMEA message parsing
        /// </summary>
        /// <param name="nmeaType"></param>
        /// <param name="sentence"></param>
        protected NmeaMessage(SentenceTypes nmeaType, String sentence)
        {
            // Fields must exist before ParseSentence runs; IsValid is only set if both complete
            // without throwing.
            ParseBuffer(nmeaType, sentence);
            ParseSentence();
            _valid = true;
        }

        /// <summary>
        /// NMEA message for formatting
        /// </summary>
        /// <param name="nmeaType"></param>
        protected NmeaMessage(SentenceTypes nmeaType)
        {
            // Outgoing messages have no fields yet; the descendant sets Sentence after its own
            // fields.
            _type = nmeaType;
        }

        public virtual string Description()
        {
            return "Nmea Sentence: $" + string.Join(",", _fields);
        }

        // Format() is used when sentences are not "pre-built," otherwise
        // you access the actual sentence text directly

        public byte[] Format()
        {
            // "*12\r" is a placeholder; its two hex digits are overwritten with the real checksum
            // below.
            var s = '$' + NmeaSentenceHeaders[(int)_type] + "," + FormatSentence() + "*12\r";

            int l = s.Length;
            byte[] buffer = Conversions.ToBytes(s);
			Int32	csum;

			// now compute the checksum for the NMEA message
			csum = 0;
			// With s = "$...*12\r", l - 4 is the index of '*', so the XOR covers exactly the text
			// between '$' and '*'.
			for (int ci = 1; ci < l - 4; ci++)  // NMEA sentences checksum covers the bytes between the '$' and the '*'
				csum ^= (Int32) buffer[ci];
			//finally, sprintf() in ASCII hex value
			AsciiHex.FormatInt(ref buffer, (Int32) (csum & 0xFF), 2, l-3);
			return (buffer);  // get ready to pass it on
        }

        public DateTime MakeUtcDateTime(NmeaTime? t)
        {
            var dt = DateTime.UtcNow;

            if (!t.HasValue)
                return dt;

            // Fractional seconds are truncated to whole seconds.
            return CreateUtcDateTimeWithTodaysDate((int)t.Value.hour, (int)t.Value.minute, (int)t.Value.second);
        }

        /// <summary>
        /// Picks the date within a day of now so the time does not jump a day across midnight.
        /// </summary>
        public static DateTime CreateUtcDateTimeWithTodaysDate(int hour, int minute, int second)
        {
            var now = DateTime.UtcNow;
            var r = new DateTime(now.Year, now.Month, now.Day, hour, minute, second, DateTimeKind.Utc);
            // check that's it's within a day
            // compute the time difference in hours
            var deltaTime = (r - now).TotalHours;
            // E.g. now 00:10 and time 23:50 gives +23.67 hours, so the previous day is used.
            if (deltaTime >= 23.0)
            {
                r = r.AddDays(-1.0);
            }
            else if (deltaTime <= -23.0)
            {
                r = r.AddDays(+1.0);
            }

            return r;
        }
    }
}
