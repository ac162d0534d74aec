using System;
using System.Net;
using System.Xml;
using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;
using Xunit;

namespace Nordafen.Tests.Common
{
    public class CodecTests
    {
        [Fact]
        public void SpriteFormatRoundTripsThroughSpriteParse()
        {
            // 128 bytes is enough for all the fields written below. A larger set of fields needs a
            // larger buffer.
            var buf = new byte[128];
            int ix = 0;
            var when = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            SpriteFormat.uintvar(300000u, buf, ref ix);
            SpriteFormat.sintvar(-12345, buf, ref ix);
            SpriteFormat.bitmaskvar(0x80000001u, buf, ref ix);
            // The last argument is not passed to SpriteParse.ufloatvar, so whatever it controls
            // must be carried in the encoding itself. The same holds for sfloatvar.
            SpriteFormat.ufloatvar(12.375, buf, ref ix, 3);
            SpriteFormat.sfloatvar(-45.5, buf, ref ix, 1);
            SpriteFormat.U64(0x0102030405060708UL, buf, ref ix);
            SpriteFormat.U24(0x0A0B0C, buf, ref ix);
            SpriteFormat.opaqueN(new byte[] { 2, 3, 0x10 }, 3, buf, ref ix);
            SpriteFormat.str("Sprite", buf, ref ix);
            SpriteFormat.datetimeUnix(when, buf, ref ix);
            SpriteFormat.ipAddress(IPAddress.Parse("192.168.1.20"), buf, ref ix);
            SpriteFormat.boolean(true, buf, ref ix);
            // datetime takes a uint index and a length bound, and reports failure by its result
            // rather than by an exception.
            uint uix = (uint)ix;
            DateTime packed = when;
            // packed is a copy because datetime takes the value by ref.
            Assert.True(SpriteFormat.datetime(ref packed, buf, (uint)buf.Length, ref uix));
            // end is kept so the parse can be checked to stop exactly where the writing stopped.
            int end = (int)uix;

            ix = 0;
            Assert.Equal(300000u, SpriteParse.uintvar(buf, ref ix));
            Assert.Equal(-12345, SpriteParse.sintvar(buf, ref ix));
            Assert.Equal(0x80000001u, SpriteParse.bitmaskvar(buf, ref ix));
            Assert.Equal(12.375, SpriteParse.ufloatvar(buf, ref ix));
            Assert.Equal(-45.5, SpriteParse.sfloatvar(buf, ref ix));
            Assert.Equal(0x0102030405060708UL, SpriteParse.U64(buf, ref ix));
            Assert.Equal(0x0A0B0C, SpriteParse.U24(buf, ref ix));
            Assert.Equal(new byte[] { 2, 3, 0x10 }, SpriteParse.opaqueN(3, buf, ref ix));
            Assert.Equal("Sprite", SpriteParse.str(buf, ref ix));
            // The result is compared in UTC, so a value returned as local time still matches.
            Assert.Equal(when, SpriteParse.datetimeUnix(buf, ref ix).ToUniversalTime());
            Assert.Equal(IPAddress.Parse("192.168.1.20"), SpriteParse.ipAddress(buf, ref ix));
            Assert.True(SpriteParse.boolean(buf, ref ix));
            uix = (uint)ix;
            Assert.True(SpriteParse.datetime(out DateTime parsed, buf, (uint)buf.Length, ref uix));
            Assert.Equal(when, parsed.ToUniversalTime());
            Assert.Equal(end, (int)uix);
            // A value cut short is refused.
            uix = 0;
            uint x = 0;
            Assert.False(SpriteParse.uintvar(ref x, new byte[] { 0x81 }, 1, ref uix));
        }

        [Fact]
        public void TextEncodingsRoundTripAndRejectBadInput()
        {
            var data = new byte[] { 0, 1, 0x7F, 0x80, 0xFF, 0x10, 0x20, 0x30 };
            Assert.True(Base95.Format(data, out byte[] b95));
            Assert.All(b95, c => Assert.InRange(c, (byte)32, (byte)126));
            Assert.True(Base95.Parse(b95, out byte[] back));
            Assert.Equal(data, back);
            Assert.False(Base95.Parse(new byte[] { 32, 32, 32, 32 }, out _));

            Assert.True(AsciiHex.Format(data, out byte[] hex));
            // hex.ToString(0) gives lower-case digits, while ToHexString below gives upper case
            // for the same bytes.
            Assert.Equal("00017f80ff102030", hex.ToString(0));
            Assert.True(AsciiHex.Parse(hex, out back));
            Assert.Equal(data, back);
            Assert.False(AsciiHex.Parse("0G".ToBytes(), out _));

            // The third argument is a bit offset and the fourth a digit count. From bit 4, three
            // digits of 0x12 0x34 give 234.
            Assert.Equal(1234, Bcd.Decode(new byte[] { 0x12, 0x34 }, 0, 0, 4));
            Assert.Equal(234, Bcd.Decode(new byte[] { 0x12, 0x34 }, 0, 4, 3));
            // A nibble of 0xA is not a decimal digit. Assert.Throws needs exactly
            // System.Exception, not a subclass.
            Assert.Throws<Exception>(() => Bcd.Decode(new byte[] { 0x1A }, 0, 0, 2));

            // A trailing comma gives an empty last field, and a doubled quote inside quotes gives
            // one quote.
            Assert.Equal(new[] { "a,b", "c\"d", "" }, CSVFormat.Split("\"a,b\",\"c\"\"d\","));
            Assert.Equal(new[] { "a,b", "c\"d", "e" }, CSVFormat.Split(CSVFormat.Join("a,b", "c\"d", "e")));
            Assert.Equal(new[] { "say \"hi\"" }, CSVFormat.Split("\"say \"\"hi\"\"\""));

            Assert.Equal("00017F80FF102030", data.ToHexString());
            Assert.Equal(data, "00017f80ff102030".ToBytesFromHex());
            // Text that is not plain hex gives null rather than an exception.
            Assert.Null("0x0".ToBytesFromHex());
            Assert.Equal("héllo", "héllo".ToBytes().ToString(0));
            var ep = new IPEndPoint(IPAddress.Parse("10.1.2.3"), 4004);
            Assert.Equal(ep, ep.ToBytes().ToIPEndPoint(0));
            Assert.Equal(1700000000u, 1700000000u.ToDateTime().ToTimestamp());
        }

        [Fact]
        public void LittleEndianXmlAndBreakdownCodecs()
        {
            var buf = new byte[64];
            int ix = 0;
            var when = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            LEFormat.UInt16(buf, ref ix, 0x1234);
            LEFormat.Int32(buf, ref ix, -5);
            LEFormat.Float64(buf, ref ix, 1.5);
            LEFormat.String(buf, ref ix, "GPS");
            LEFormat.DateTime(buf, ref ix, when);
            // A null DateTime is written too, and it reads back as null below.
            LEFormat.DateTime(buf, ref ix, null);
            // The low byte comes first: 0x1234 is stored as 34 12.
            Assert.Equal(new byte[] { 0x34, 0x12 }, new[] { buf[0], buf[1] });
            ix = 0;
            Assert.Equal(0x1234, LEParse.UInt16(buf, ref ix));
            Assert.Equal(-5, LEParse.Int32(buf, ref ix));
            Assert.Equal(1.5, LEParse.Float64(buf, ref ix));
            Assert.Equal("GPS", LEParse.String(buf, ref ix));
            Assert.Equal(when, LEParse.DateTime(buf, ref ix));
            Assert.Null(LEParse.DateTime(buf, ref ix));

            Assert.Equal(new byte[] { 0xAB, 1 }, XmlCodec.DecodeHexBinary(XmlCodec.EncodeHexBinary(new byte[] { 0xAB, 1 }).Data).Data);
            Assert.True(XmlCodec.DecodeHexBinary("zz").IsError);
            Assert.Equal(-7, XmlCodec.DecodeInt(XmlCodec.EncodeInt(-7).Data).Data);
            Assert.True(XmlCodec.DecodeUInt("-1").IsError);
            Assert.Equal(when, XmlCodec.DecodeDateTime(XmlCodec.EncodeDateTime(when).Data).Data.ToUniversalTime());

            var bd = new ByteBreakdown();
            bd.Add(2, "Id", 7);
            bd.Add(3, "Flags", "on");
            // Each Add takes the next n bytes in order. Lines are joined by a bare \n, with none
            // at the end.
            Assert.Equal("0102 -> Id = 7\n03 -> Flags = on", bd.ToString(new byte[] { 1, 2, 3 }));
        }
    }
}
