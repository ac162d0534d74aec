/*
 * Round-trips the radio protocols' message codecs. Each test formats a message to bytes or text
 * and parses it back with that protocol's parser, then checks which type was chosen and which
 * fields were recovered. MAP27, Zalnodor, ARS, text and LRRP messages are covered, along with
 * address text forms and one bootloader command. No link or stream is involved, and every parse
 * starts at offset 0 of its buffer.
 */
using System;
using System.Linq;
using Nordafen.Common.ParseFormat;
using Nordafen.RadioLib.Addressing;
using Nordafen.RadioLib.Map27;
using Nordafen.RadioLib.Mototrbo.Ars;
using Nordafen.RadioLib.Mototrbo.Lrrp;
using Nordafen.RadioLib.Mototrbo.Text;
using Nordafen.RadioLib.Zalnodor;
using Xunit;
using BootloaderMessages = Nordafen.RadioLib.Mototrbo.Bootloader.Bootloader;

namespace Nordafen.Tests.Radio
{
    public class RadioCodecTests
    {
        [Fact]
        public void Map27MessagesFormatAndParse()
        {
            var address = new Mpt1327Address(5, 42);
            byte[] data = { 0x41, 0x10, 0x42 };
            byte[] formatted = new M27Data(address, data).Format();
            // Map27Message.Parse chooses the message type from the bytes, so IsType checks that
            // this layout is recognised as data. Address (5, 42) prints as 5-0042, with the second
            // part padded to four digits.
            var parsed = Assert.IsType<M27Data>(Map27Message.Parse(formatted, formatted.Length, 0));
            Assert.Equal("5-0042", parsed.Address.ToString());
            Assert.Equal(data, parsed.Data);

            // The same layout with a text coding byte is a text message.
            formatted[5] = 0xB0;
            // The data bytes 0x41, 0x10 and 0x42 come back as the characters A, U+0010 and B.
            Assert.Equal("A\u0010B", Assert.IsType<M27Text>(Map27Message.Parse(formatted, formatted.Length, 0)).Text);

            Assert.IsType<M27Result>(Map27Message.Parse(new M27Result(address, AckCode.Success).Format(), 6, 0));
            // Data of 89 bytes is refused when the message is built, not when it is formatted.
            Assert.Throws<Map27Exception>(() => new M27Data(address, new byte[89]));
        }

        [Fact]
        public void ZalnodorMessagesFormatAndParse()
        {
            byte[] frame = new NeLongDataMessage(7, new NexedgeAddress(1), new byte[] { 0x41, 0x42 }).Format();
            // The frame is checked as text, so the formatted frame is ASCII.
            Assert.Equal("gGU00001AB07", Nordafen.Common.Utility.Conversions.ToString(frame, 0));
            // Parsing the DTE-side frame yields the radio-side NeOppositeLongDataMessage. It
            // carries the same data and the sequence number 7 given at construction.
            var parsed = Assert.IsType<NeOppositeLongDataMessage>(ZalnodorMessage.Parse(frame, frame.Length, 0));
            Assert.Equal(new byte[] { 0x41, 0x42 }, parsed.Data);
            Assert.Equal(7, parsed.Seq);

            // Parse also accepts a string directly. TryParse returns false for text it doesn't
            // recognise instead of throwing.
            Assert.IsType<ResponseCommand>(ZalnodorMessage.Parse("0g0701"));
            Assert.False(ZalnodorMessage.TryParse("xyz", out ZalnodorMessage none));
        }

        [Fact]
        public void ArsAndTextMessagesFormatAndParse()
        {
            var address = new MototrboAddress(1234);
            // Each ARS message is formatted and parsed back with the same address; the initial
            // flag and the refresh time of 30 survive the trip.
            Assert.True(Assert.IsType<RegistrationMessage>(ArsMessage.Parse(address, new RegistrationMessage(address, true).Format(), 0)).IsInitial);
            Assert.Equal(30, Assert.IsType<RegistrationAck>(ArsMessage.Parse(address, new RegistrationAck(address, 30).Format(), 0)).RefreshTime);
            Assert.IsType<DeregistrationMessage>(ArsMessage.Parse(address, new DeregistrationMessage(address).Format(), 0));

            // The text message keeps its text, sequence number 37 and ack flag. The
            // acknowledgement carries the same sequence number back.
            var text = Assert.IsType<SimpleTextMessage>(TextMessage.Parse(address, new SimpleTextMessage(address, "Hi there", 37, true).Format(), 0));
            Assert.Equal("Hi there", text.Text);
            Assert.Equal(37, text.SequenceNumber);
            Assert.True(text.AckRequired);
            Assert.Equal(37, Assert.IsType<TextAckMessage>(TextMessage.Parse(address, new TextAckMessage(address, 37).Format(), 0)).SequenceNumber);
        }

        [Fact]
        public void LrrpReportParses()
        {
            // The parser converts these unsigned values back to degrees, so they are compared to 5
            // places.
            uint lat = LrrpConversions.Lat_Dbl_2_Spr(-33.5), lon = LrrpConversions.Lon_Dbl_2_Spr(151.25);
            // time 2024-05-06 07:08:09 packed as year(14) month(4) day(5) hour(5) minute(6) second(6)
            ulong time = (2024UL << 26) | (5UL << 22) | (6UL << 17) | (7UL << 12) | (8UL << 6) | 9UL;
            // Each value follows its token byte: the request id as four network-order bytes, then
            // the time, then latitude and longitude. A last token carries 45, which the parser
            // reports as a bearing of 90.
            byte[] tokens = new byte[] { 0x22, 0x04 }.Concat(NetworkBitConverter.GetBytes(0xCAFEu))
                .Concat(new byte[] { 0x34 }).Concat(BitConverter.GetBytes(time).Take(5).Reverse())
                .Concat(new byte[] { 0x66 }).Concat(NetworkBitConverter.GetBytes(lat)).Concat(NetworkBitConverter.GetBytes(lon))
                .Concat(new byte[] { 0x56, 45 }).ToArray();
            // The report is a document id byte, then a length byte counting only the tokens, then
            // the tokens.
            byte[] report = new byte[] { (byte)LrrpDocId.IMMEDIATE_LOCATION_REPORT_NO_CD, (byte)tokens.Length }.Concat(tokens).ToArray();

            uint ix = 0;
            var message = LrrpMessage.Parse2(report, (uint)report.Length, ref ix);
            // ix ends at the report's length, so the parser consumed every byte.
            Assert.Equal((uint)report.Length, ix);
            Assert.Equal(0xCAFEu, message.RequestId);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc), message.Time);
            Assert.Equal(-33.5, message.Lat, 5);
            Assert.Equal(151.25, message.Lon, 5);
            Assert.Equal(90, message.Bearing);
        }

        [Fact]
        public void AddressesFormatAndParse()
        {
            var mpt = new Mpt1327Address(12, 345);
            // 12-345 gives 10120345, with 345 padded to 0345.
            Assert.Equal("10120345", mpt.FormatToDip());
            Assert.Equal("12-0345", Mpt1327Address.ParseFromDip("10120345").ToString());
            // The same digits with 2 in place of the leading 1 are refused with null.
            Assert.Null(Mpt1327Address.ParseFromDip("20120345"));

            var mpt1343 = new Mpt1343Address(207, 2001, 23);
            // MPT1343 address (207, 2001, 23) maps to MPT1327 7-0005. Given the fleet 207/2001, it
            // maps back to the same three parts.
            Assert.Equal("7-0005", mpt1343.ToMpt1327().ToString());
            Assert.Equal("207-2001-23", mpt1343.ToMpt1327().ToMpt1343Address(new Mpt1343Fleet(207, 2001, true)).ToString());

            // A bare number is taken as a U address padded to five digits.
            Assert.Equal("U00123", NexedgeAddress.ParseFromFriendly("123").ToString());
            // Index 1 skips the leading x. An X-prefixed address parsed from index 0 gives null.
            Assert.Equal("G00042", NexedgeAddress.Parse("xG00042", 1).ToString());
            Assert.Null(NexedgeAddress.Parse("X00042", 0));

            Assert.Equal(1234u, MototrboAddress.Parse("M1234").RadioId);
            Assert.Equal("100-2001", FleetSyncAddress.Parse("100-2001").ToString());
        }

        [Fact]
        public void BootloaderMessagesAreBuilt()
        {
            Assert.Equal(new byte[] { 0x04, 0x80, 0x01, 0x00, 0x00 }, BootloaderMessages.GetUpdateStartAddressMsg(BootloaderMessages.START_ADDRESS_3_PARTY));
        }
    }
}
