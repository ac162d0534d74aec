/*
 * Checks the two NMEA layers against fixed GGA and RMC sentences: NmeaUtility reads single fields
 * from a parsed sentence, while NmeaMessage parses into typed message objects, formats them back
 * to text and rejects bad checksums. The round-trip cases build a message, format it, then parse
 * the output again, so the formatter and the parser must agree on every field they share.
 */
using System;
using Nordafen.Common.Nmea;
using Nordafen.Common.Utility;
using Xunit;

namespace Nordafen.Tests.Common
{
    public class NmeaTests
    {
        /// <summary>
        /// Coordinates are degrees then decimal minutes: 4257.987798 is 42 + 57.987798 / 60 =
        /// 42.96646, and W turns 07126.846322 into -71.44744.
        /// </summary>
        const string Gga = "$GPGGA,112203.04,4257.987798,N,07126.846322,W,2,10,1.45,401.4,M,-35.0,M,0.5,0011*45";
        /// <summary>
        /// Same coordinates as Gga but with S and E, so the expected signs flip; the date field
        /// 260216 is read as 26 February 2016.
        /// </summary>
        const string Rmc = "$GPRMC,142144.00,A,4257.987798,S,07126.846322,E,0.5,54.7,260216,3.1,W,A*03";

        [Fact]
        public void NmeaUtilityReadsGgaAndRmc()
        {
            var gga = NmeaUtility.Parse(Gga);
            Assert.Equal(MessageType.GGA, gga.Type);
            // The GGA quality field 2 is expected to map to DifferentialGnssFix.
            Assert.Equal(QualityTypes.DifferentialGnssFix, NmeaUtility.ParseQualityType(gga));
            Assert.Equal(42.96646, NmeaUtility.ParseLatitude(gga).Value, 5);
            Assert.Equal(-71.44744, NmeaUtility.ParseLongitude(gga).Value, 5);
            // 112203.04 becomes 11:22:03 with no fractional part, so the .04 seconds must be
            // dropped for this equality to hold.
            Assert.Equal(new TimeSpan(11, 22, 3), NmeaUtility.ParseDateTime(gga).Value.TimeOfDay);

            var rmc = NmeaUtility.Parse(Rmc);
            Assert.Equal(MessageType.RMC, rmc.Type);
            // RMC has no quality field, so the quality is expected to come from the trailing mode
            // indicator A.
            Assert.Equal(QualityTypes.AutonomousGnssFix, NmeaUtility.ParseQualityType(rmc));
            Assert.Equal(-42.96646, NmeaUtility.ParseLatitude(rmc).Value, 5);
            Assert.Equal(71.44744, NmeaUtility.ParseLongitude(rmc).Value, 5);
            Assert.Equal(new DateTime(2016, 2, 26, 14, 21, 44, DateTimeKind.Utc), NmeaUtility.ParseDateTime(rmc));

            // GSV is not a recognised type here: NmeaUtility reports Unknown and null, while
            // NmeaMessage.Parse throws for the same text.
            var other = NmeaUtility.Parse("$GPGSV,1,1,00");
            Assert.Equal(MessageType.Unknown, other.Type);
            Assert.Null(NmeaUtility.ParseQualityType(other));
            // Empty latitude fields must yield null rather than zero.
            Assert.Null(NmeaUtility.ParseLatitude(NmeaUtility.Parse("$GPGGA,112203.04,,,,,0")));
        }

        [Fact]
        public void NmeaMessageParsesAndFormatsGgaAndRmc()
        {
            var gga = Assert.IsType<NmeaGPGGA>(NmeaMessage.Parse(Gga));
            // The reference station field 0011 is read as the number 11.
            Assert.Equal((ushort)11, gga.ReferenceStation);
            Assert.Equal(42.96646, gga.Latitude.Value, 5);
            var rmc = Assert.IsType<NmeaGPRMC>(NmeaMessage.Parse(Rmc.ToBytes(), 0));
            Assert.Equal("A", rmc.ModeIndicator);
            // A variation of 3.1 to the west is expected as a negative value.
            Assert.Equal(-3.1, rmc.MagneticVariation);
            Assert.Throws<NmeaException>(() => NmeaMessage.Parse("$GPGSV,1,1,00"));
            // Only the checksum digits change, so every field is still valid and the error must be
            // a checksum error.
            Assert.Equal(NmeaError.Checksum, Assert.Throws<NmeaException>(() => NmeaMessage.Parse(Rmc.Replace("*03", "*04").ToBytes(), 0)).Error);

            var when = new DateTime(2021, 3, 4, 5, 6, 7, DateTimeKind.Utc);
            // The expected text has RTKFixed written as quality 4, and 0.0,M written after the
            // altitude although no value is passed for it.
            var outGga = new NmeaGPGGA(when, 42.5, -71.25, 401.4, QualityTypes.RTKFixed, 12, 0.9).Format().ToString(0);
            Assert.StartsWith("$GPGGA,050607", outGga);
            Assert.Contains(",4,12,0.9,401.4,M,0.0,M,", outGga);
            var back = Assert.IsType<NmeaGPGGA>(NmeaMessage.Parse(outGga));
            Assert.Equal(-71.25, back.Longitude.Value, 5);
            Assert.Equal(QualityTypes.RTKFixed, back.Quality);

            var outRmc = new NmeaGPRMC(when, NmeaGPRMC.StatusTypes.Valid, -33.5, 151.25, 1.5, 90, 2.0, "D").Format();
            var rmcBack = Assert.IsType<NmeaGPRMC>(NmeaMessage.Parse(outRmc, 0));
            // The whole UTC date and time must survive formatting and parsing, so both the date
            // and the whole seconds have to be written.
            Assert.Equal(when, rmcBack.UtcDateTime);
            Assert.Equal(-33.5, rmcBack.Latitude.Value, 5);
            Assert.Equal("D", rmcBack.ModeIndicator);
            // The checksum covers the text between '$' and '*'.
            var text = outRmc.ToString(0);
            int sum = 0;
            foreach (char c in text.Substring(1, text.IndexOf('*') - 1)) sum ^= c;
            // Both sides are lowercased, so the test accepts upper- or lowercase hex digits from
            // the formatter.
            Assert.Equal(sum.ToString("x2"), text.Substring(text.IndexOf('*') + 1, 2).ToLowerInvariant());
        }
    }
}
