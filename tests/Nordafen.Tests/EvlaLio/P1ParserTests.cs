/*
 * Feeds P1Parser an NMEA line followed by a formatted SetMessageRate message, split into two
 * chunks at byte 30. The parser has to report the sentence without its checksum and line end, and
 * find the P1 message across the chunk boundary with protocol, message id and rate intact.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordafen.EvlaLio.Protocol;
using Xunit;

namespace Nordafen.Tests.EvlaLio
{
    public class P1ParserTests
    {
        [Fact]
        public void P1MessageNextToNmeaIsFoundAgain()
        {
            byte[] p1 = SetMessageRate.CreateNmea(MessageId.RMC, MessageRate.Every100ms).Format();
            byte[] stream = Encoding.ASCII.GetBytes("$GPRMC,1,A*33\r\n").Concat(p1).ToArray();

            var parser = new P1Parser();
            var nmea = new List<string>();
            var found = new List<P1Message>();
            parser.NmeaMessageFound += nmea.Add;
            parser.P1MessageFound += found.Add;
            // The NMEA line takes 15 bytes, so the first chunk also carries up to 15 bytes of the
            // P1 message; the rest arrives in the second Feed.
            parser.Feed(stream.Take(30).ToArray());
            parser.Feed(stream.Skip(30).ToArray());

            Assert.Equal(new[] { "$GPRMC,1,A" }, nmea);
            var rate = Assert.IsType<SetMessageRate>(Assert.Single(found));
            Assert.Equal((Protocol.NMEA, MessageId.RMC, MessageRate.Every100ms), (rate.Protocol, rate.MessageId, rate.Rate));
        }
    }
}
