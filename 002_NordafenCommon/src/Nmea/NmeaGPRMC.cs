/*
 * Represents a recommended-minimum position sentence, either parsed from received text or built
 * from values, and converts between the two forms. The text constructor hands the sentence to the
 * base NmeaMessage, and ParseSentence reads the split Fields into the nullable backing fields. The
 * value constructor fills those same fields. It then sets Sentence to the header, a comma, and
 * FormatSentence's output, which lists the fields in the same order that ParseSentence reads them
 * from index 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Common.Nmea
{
    public class NmeaGPRMC
        : NmeaMessage
    {
        /// <summary>
        /// The underlying values are the status characters, so casting a status to char gives its
        /// sentence letter.
        /// </summary>
        public enum StatusTypes
        {
            Valid = 'A',
            ReceiverWarning = 'V',
        }

        private DateTime _utcDateTime;
        public DateTime UtcDateTime { get { return _utcDateTime; } }

        private double? _latitude;
        public double? Latitude { get { return _latitude; } }

        private double? _longitude;
        public double? Longitude { get { return _longitude; } }

        private StatusTypes? _status;
        public StatusTypes? Status { get { return _status; } }

        private double? _speed;
        public double? Speed { get { return _speed; } }

        private double? _bearing;
        public double? Bearing { get { return _bearing; } }

        private double? _magneticVariation;
        public double? MagneticVariation { get { return _magneticVariation; } }

        private string _modeIndicator;
        public string ModeIndicator { get { return _modeIndicator; } }

        public NmeaGPRMC(string sentence)
            : base(NmeaMessage.SentenceTypes.RMC, sentence)
        {
        }

        public NmeaGPRMC(DateTime utcDateTime, StatusTypes status, double latitude, double longitude,
                         double speed, double bearing, double magneticVariation, string modeIndicator)
            : base(NmeaMessage.SentenceTypes.RMC)
        {
            _utcDateTime = utcDateTime;
            _status = status;
            _latitude = latitude;
            _longitude = longitude;
            _speed = speed;
            _bearing = bearing;
            _magneticVariation = magneticVariation;
            _modeIndicator = modeIndicator;

            // The header comes first, followed by the formatted fields.
            this.Sentence = NmeaSentenceHeaders[(int)SentenceType] + "," + this.FormatSentence();
        }

#pragma warning disable 1591
        protected override void ParseSentence()
        {
            _utcDateTime = ParseDate(Fields[9], Fields[1]);
            // A status field that contains 'A' is Valid; any other field, including an empty one,
            // becomes ReceiverWarning.
            _status = (StatusTypes)(this.Fields[2].Contains('A') ? 'A' : 'V');
            _latitude = ParseLatitude(this.Fields[3], this.Fields[4]);
            _longitude = ParseLongitude(this.Fields[5], this.Fields[6]);
            // An empty numeric field leaves its value null; a non-empty one is parsed with the
            // invariant culture, so '.' is the decimal point.
            if (this.Fields[7].Length > 0) _speed = double.Parse(this.Fields[7], System.Globalization.CultureInfo.InvariantCulture);
            if (this.Fields[8].Length > 0) _bearing = double.Parse(this.Fields[8], System.Globalization.CultureInfo.InvariantCulture);
            if (this.Fields[10].Length > 0) _magneticVariation = double.Parse(this.Fields[10], System.Globalization.CultureInfo.InvariantCulture);
            // West variation is stored as a negative number, so "3.1","W" gives -3.1. If the
            // number field is empty, negating leaves it null.
            if (this.Fields[11] == "W") _magneticVariation = -_magneticVariation;
            // The mode field is optional and is read only when the sentence has more than twelve
            // fields.
            if (this.Fields.Length > 12) _modeIndicator = this.Fields[12];
        }

        protected override string FormatSentence()
        {
            var sentence = new List<string>();

            sentence.Add(FormatTime(this._utcDateTime));
            sentence.Add(_status.HasValue ? ((char)_status.Value).ToString() : "");
            sentence.Add(FormatLatitude(this._latitude));
            sentence.Add(FormatLongitude(this._longitude));
            // A null speed or bearing becomes an empty field, because String.Format writes a null
            // argument as empty text.
            sentence.Add(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F1}", this._speed));
            sentence.Add(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F1}", this._bearing));
            sentence.Add(FormatDate(this._utcDateTime));

            // Writes the magnitude and the hemisphere as separate fields, so -3.1 becomes
            // "3.1","W"; a null variation writes two empty fields.
            if (this._magneticVariation.HasValue)
            {
                sentence.Add(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F1}", Math.Abs(_magneticVariation.Value)));
                sentence.Add(_magneticVariation.Value < 0 ? "W" : "E");
            }
            else
            {
                sentence.Add("");
                sentence.Add("");
            }

            // A null mode indicator becomes an empty trailing field in the join.
            sentence.Add(this._modeIndicator);

            return String.Join(",", sentence.ToArray());
        }
#pragma warning restore 1591

        /// <summary>
        /// Returns the description of the message's contents.
        /// </summary>
        /// <returns>The description.</returns>
        public override string Description()
        {
            return String.Format("Nmea Sentence: ${0}", Sentence);
        }
    }
}
