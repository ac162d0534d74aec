using System;
using System.Globalization;

namespace Nordafen.Common.Nmea
{
	/// <summary>
	/// NMEA GGA message has this example form:
	///
	///		$GPGGA,112203.04,4257.987798,N,07126.846322,W,2,10,1.45,401.4,M,-35.0,M,0.5,0011*6E
	///
	/// The individual fields are:
	///
	///		The message ID ($GPGGA)
	///
	///		UTC time in hours, minutes and seconds (112203.04)
	///
	///		Latitude in degrees, minutes and hundredths of minutes (4257.987798)
	///		North or South (N)
	///
	///		Longitude in degrees, minutes and hundredths of minutes (07126.846322)
	///		East or West (W)
	///
	///		GPS Quality Indicator (2)
	///	    Number of satellites (0-12) in view (10)
	///		Horizontal dilution of precision (1.45 meters, the lower the better)
	///
	///		Antenna altitude above mean sea level (401.4)
	///		Units of altitude (meters)
	///
	///		Geoidal height (-35 meters)
	///		Units of geoidal height (meters)
	///
	///		Age of last DGPS correction (0.5 seconds)
	///		Differential reference station ID (0011)
	///
	///		HH is the checksum (6E)
	///
	/// END NMEA GGA
	/// </summary>

	public class NmeaGPGGA: NmeaMessage
	{
        // GGA sentence (GPS Fix data)

        // All individual fields of this sentence:
		private	DateTime    _utcDateTime;
		private	double ?     _latitude;
		private	double ?     _longitude;
        private	QualityTypes? _quality;
        private	UInt16 ?      _satellitesInView;
		private	double ?     _hdop;
		private	double ?     _altitude;
		private UnitTypes?  _altitudeUnits;
		private	double ?     _geoidalSeparation;
		private UnitTypes?  _geoidalSeparationUnits;
        private	double ?     _correctionAge;
        private	UInt16 ?      _referenceStation;

        public DateTime    UtcDateTime          { get { return _utcDateTime;        } }
		public double ?    Latitude             { get { return _latitude;            } }
		public double ?    Longitude            { get { return _longitude;           } }
        public QualityTypes? Quality            { get { return _quality;             } }
        public UInt16 ?     SatellitesInView { get { return _satellitesInView;    } }
		public double ?    Hdop                 { get { return _hdop;                } }
		public double ?    Altitude             { get { return _altitude;            } }
		public UnitTypes?  AltitudeUnits        { get { return _altitudeUnits;       } }
		public double ?    GeoidalSeparation    { get { return _geoidalSeparation;   } }
		public UnitTypes?  GeoidalSeparationUnits { get { return _geoidalSeparationUnits; } }
        public double ?    CorrectionAge        { get { return _correctionAge;       } }
        public UInt16 ?    ReferenceStation     { get { return _referenceStation;    } }

		/// <summary>
		/// constructor for incoming messages - the NMEA sentence is in string `sentence'
		/// </summary>
		/// <param name="sentence">GGA message</param>

		public NmeaGPGGA(String sentence) : base (SentenceTypes.GGA, sentence)
		{
        }

		/// <summary>
		/// constructor for outgoing messages
		/// This constructor is used to create NMEA sentences to send to GPS receivers
		/// </summary>
		/// <param name="dt">UTC Date and Time</param>
		/// <param name="latitude">Latitude</param>
		/// <param name="longitude">Longitude</param>
		/// <param name="altitude">Altitude</param>
		/// <param name="quality">GPS quality</param>
		/// <param name="satsInView">Number of satellites in view</param>
		/// <param name="hdop">HDOP (horizontal dilution of precision)</param>
		public NmeaGPGGA(DateTime dt, double latitude, double longitude, double altitude,
                        QualityTypes quality, UInt16 satsInView, Double hdop) :
			base (SentenceTypes.GGA)
		{
			_utcDateTime = dt.ToUniversalTime();
			_latitude=latitude;
            _longitude=longitude;
            _quality=quality;
            _satellitesInView=satsInView;
            _hdop=hdop;
            _altitude=altitude;
			_altitudeUnits		= UnitTypes.meters;
			_geoidalSeparation	= 0.0;
			_geoidalSeparationUnits = UnitTypes.meters;

			// now build the sentence and its tokens
			Sentence = NmeaSentenceHeaders[(int)SentenceType] + "," + FormatSentence();  // the sentence starts with the NMEA ID (GP???)
		}

		// Parse the text of message into component fields

        protected
        override void ParseSentence()
        {
            // Fields[0] is the header, so GGA data fields start at Fields[1].
            var Time = ParseTime(Fields[1]);
            _utcDateTime = this.MakeUtcDateTime(Time);

            var Latitude = ParseLatitude(Fields[2], Fields[3]);
            _latitude  =  Latitude;

            var Longitude = ParseLongitude(Fields[4], Fields[5]);
            _longitude = Longitude;

			// int.Parse throws on an empty quality field; the constructor then fails and no
			// message is built.
			_quality		  = (QualityTypes)int.Parse(Fields[6]);
			if (Fields[7].Length > 0)
				_satellitesInView = UInt16.Parse(Fields[7]);
			if (Fields[8].Length > 0)
		        _hdop         = Double.Parse(Fields[8], CultureInfo.InvariantCulture);
			if (Fields[9].Length > 0)
            	_altitude     = Double.Parse(Fields[9], CultureInfo.InvariantCulture);
			// the units field is skipped

			if (Fields[11].Length > 0)
				_geoidalSeparation = Double.Parse(Fields[11], CultureInfo.InvariantCulture);
			// the geoidal units are skipped
			if (Fields[13].Length > 0) // the last two fields are together
			{
				// Both trailing fields are read only when the age field is present; an empty
				// station field then throws.
				_correctionAge    = Double.Parse(Fields[13], CultureInfo.InvariantCulture);
				_referenceStation = UInt16.Parse(Fields[14]);
			}
        }

        protected
        override String FormatSentence()
        {
            // Time, position, quality, satellites, HDOP and altitude are always written, in GGA
            // field order.
            var l = new System.Collections.Generic.List<String>();

			l.Add(FormatTime(_utcDateTime));
			l.Add(FormatLatitude(_latitude));
			l.Add(FormatLongitude(_longitude));
			// Casting a null quality to int throws; the outgoing constructor always sets one.
			l.Add(String.Format("{0:D1}",(int)_quality));
			l.Add(String.Format("{0:D2}",_satellitesInView));
			l.Add(String.Format(CultureInfo.InvariantCulture, "{0:F1}",_hdop));
			l.Add(String.Format(CultureInfo.InvariantCulture, "{0:F1}",_altitude));
			l.Add(((char?)_altitudeUnits).ToString());
			if (_geoidalSeparation != null)      // these two fields are formatted together
			{
				l.Add(String.Format(CultureInfo.InvariantCulture, "{0:F1}",_geoidalSeparation));
				l.Add(((char?)_geoidalSeparationUnits).ToString());
			}
			else
				l.Add(",");
			if (_correctionAge != null)          // these two fields are formatted together
			{
				l.Add(String.Format(CultureInfo.InvariantCulture, "{0:F1}",_correctionAge));
				l.Add(String.Format("{0:D4}",_referenceStation));
			}
			else
				l.Add(",");
            return String.Join(",", l.ToArray());
        }

	    public override string Description()
	    {
            // Uses the stored sentence text instead of the split fields, which outgoing messages
            // never set.
            return $"Nmea Sentence: ${Sentence}";
	    }
    }
}
