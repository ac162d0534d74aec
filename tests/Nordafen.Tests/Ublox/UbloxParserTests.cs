/*
 * Tests for the u-blox stream parser and message types. A mixed NMEA, RTCM and UBX stream is fed
 * in two chunks, and each frame must surface once through its own event. Hand-built NAV payloads
 * then check field offsets and unit scaling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Xunit;

namespace Nordafen.Tests.Ublox
{
    public class UbloxParserTests
    {
        [Fact]
        public void UbxFrameAmongNmeaAndRtcmParsesBack()
        {
            byte[] ubx = new UbxCfgRate { NmeaRate = 200, NavRate = 2, TimeRef = 0 }.Format();
            // The RTCM body holds the UBX sync bytes B5 62, so the parser must follow the RTCM
            // length field (4 payload bytes plus 3 CRC bytes) instead of starting a UBX frame
            // inside it.
            byte[] rtcm = { 0xD3, 0x00, 0x04, 0xB5, 0x62, 0x01, 0x02, 0xAA, 0xBB, 0xCC };
            byte[] stream = Encoding.ASCII.GetBytes("$GPGGA,1,2*5A\r\n").Concat(rtcm).Concat(ubx).ToArray();

            var parser = new UbloxParser();
            var nmea = new List<string>();
            var rtcms = new List<byte[]>();
            var ubxs = new List<Tuple<UBClassID, byte[]>>();
            parser.NmeaMessageFound += nmea.Add;
            parser.RtcmMessageFound += rtcms.Add;
            parser.UbloxMessageFound += ubxs.Add;
            // The NMEA line is 15 bytes, so cutting at byte 20 splits the RTCM frame; parser state
            // must carry over between Feed calls.
            parser.Feed(stream.Take(20).ToArray());
            parser.Feed(stream.Skip(20).ToArray());

            // The sentence is reported without its checksum and line ending.
            Assert.Equal(new[] { "$GPGGA,1,2" }, nmea);
            Assert.Equal(rtcm, Assert.Single(rtcms));
            var found = Assert.Single(ubxs);
            var rate = Assert.IsType<UbxCfgRate>(UbloxMessage.Parse(found.Item1, found.Item2));
            Assert.Equal((200, 2, 0), (rate.NmeaRate, rate.NavRate, rate.TimeRef));
            Assert.Equal(ubx, UbloxMessage.Parse(ubx).Format());
        }

        [Fact]
        public void NavPvtBeforeAFixHasNoDateAndReadsTheHeadingAtItsOffset()
        {
            var payload = new byte[92]; // year and month 0: no fix yet
            // Heading goes at byte 84 and magnetic declination at byte 88.
            BitConverter.GetBytes(12345).CopyTo(payload, 84);
            BitConverter.GetBytes((short)-7).CopyTo(payload, 88);
            var pvt = Assert.IsType<UbxNavPvt>(UbloxMessage.Parse(UBClassID.NAV_PVT, payload));
            Assert.Null(pvt.DateTime);
            Assert.Equal((12345, (short)-7), (pvt.HeadVeh, pvt.MagDec));
        }

        [Fact]
        public void NavRelposnedGivesHeadingAndItsAccuracyInDegrees()
        {
            var payload = new byte[64];
            BitConverter.GetBytes(4930205).CopyTo(payload, 24);
            BitConverter.GetBytes(250000).CopyTo(payload, 52);
            var relpos = Assert.IsType<UbxNavRelposned>(UbloxMessage.Parse(UBClassID.NAV_RELPOSNED, payload));
            // Both values are scaled by 1e-5: 4930205 at offset 24 gives 49.30205 degrees, and
            // 250000 at offset 52 gives an accuracy of 2.5 degrees.
            Assert.Equal((49.30205, 2.5), (Math.Round(relpos.RelativePositionHeading, 5), Math.Round(relpos.AccuracyHeading, 5)));
        }
    }
}
