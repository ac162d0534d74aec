/*
 * Checks that requests serialize to exact byte strings and that byte strings parse into the right
 * response types and field values. Hex renders formatted output in the spaced upper-case form the
 * expected strings are written in. Parse turns such a string back into bytes, runs the library's
 * message parser from offset zero, requires the whole buffer to be consumed and requires the
 * result to have the expected type. Both helpers are also used by the log search tests.
 */
using System;
using System.Linq;
using Nordafen.SpriteLib.Protocol;
using Xunit;

namespace Nordafen.Tests.Sprite
{
    public class SpriteProtocolTests
    {
        /// <summary>
        /// BitConverter.ToString yields upper-case pairs joined by dashes, such as FA-08-05;
        /// replacing the dashes with spaces gives the form the expected strings use.
        /// </summary>
        internal static string Hex(byte[] b) => BitConverter.ToString(b).Replace("-", " ");

        /// <summary>
        /// The SpriteMessage constraint lets Assert.IsType return the parsed message already cast.
        /// IsType fails on any other type, including a subtype of T.
        /// </summary>
        internal static T Parse<T>(string hex) where T : SpriteMessage
        {
            byte[] b = hex.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray();
            // The parser moves ix past each byte it reads, so after one message ix should equal
            // the buffer length. A smaller value means bytes were left unparsed.
            uint ix = 0;
            SpriteMessage m = SpriteMessage.Parse(b, (uint)b.Length, ref ix);
            Assert.Equal((uint)b.Length, ix);
            return Assert.IsType<T>(m);
        }

        [Fact]
        public void RequestsAreFormatted()
        {
            // FA 08 = protocol 1 header, then length, type (0x40: ack requested), transaction id,
            // payload.
            Assert.Equal("FA 08 05 01 05 80 80 04", Hex(new ImmediateRequest(0x10000, 5, false, false).Format()));
            // The third byte counts the bytes after it: 0A, 07 and the four parameter bytes make
            // 06.
            Assert.Equal("FA 08 06 0A 07 21 00 22 00", Hex(new ConfigurationGet(7, new byte[] { 0x21, 0, 0x22, 0 }).Format()));
            Assert.Equal("FA 08 05 48 08 01 23 00", Hex(new ConfigurationSet(8, new byte[] { 0x23, 0 }, 1).Format()));
            Assert.Equal("FA 08 03 24 09 02", Hex(new InfoGet(9, SprInfoType.FEATURES).Format()));
            Assert.Equal("FA 08 0A 22 0A 00 01 02 03 04 00 01 AA", Hex(new CommissionRequest(10, 0, 0x01020304, new byte[] { 0xAA }).Format()));
            Assert.Equal("FA 08 0D 20 0B 81 01 02 03 04 0A 0B 0C 0D 00 13", Hex(new SystemIdRequestV2(11, 0x81, 0x01020304, 0x0A0B0C0D, 0x13).Format()));
            Assert.Equal("FA 08 07 30 0C 03 01 01 07 02", Hex(new FormRequest(12, 3, FormProgressCode.RequestReceived, 7, 2).Format()));
        }

        [Fact]
        public void ResponsesAreParsed()
        {
            // Location report: length, log id 0, event 1, report form FirmwareVersion, "0.2.35".
            var ir = Parse<ImmediateResponse>("FA 08 0F 02 05 0C 00 01 80 80 04 06 30 2E 32 2E 33 35");
            // Has tells which optional fields the report form carries. This form carries the
            // firmware version but not latitude.
            Assert.True(ir.LocationReport.Has(ReportField.FirmwareVersion));
            Assert.False(ir.LocationReport.Has(ReportField.LAT));
            // Compares, through SpriteVersion's == operator, against a version parsed from the
            // report's firmware text.
            Assert.True(new SpriteVersion(0, 2, 35) == SpriteVersion.Parse(ir.LocationReport.FirmwareVersion));
            Assert.Equal(LocationReportContext.ImmediateRequest, ir.LocationReport.Context);

            var cg = Parse<ConfigurationGetResponse>("FA 08 09 0B 07 00 00 00 21 00 01 02");
            Assert.Equal(Nordafen.SpriteLib.Config.ConfigResult.Success, cg.Result);
            Assert.Equal(new byte[] { 0x21, 0, 1, 2 }, cg.ParamStream);

            var cs = Parse<ConfigurationSetResponse>("FA 08 05 09 08 02 21 00");
            Assert.Equal(Nordafen.SpriteLib.Config.ConfigResult.InvalidParameterId, cs.Result);
            Assert.Equal(0x21u, cs.ErrorParamId.Primary);

            var info = Parse<InfoGetResponse>("FA 08 06 25 09 00 02 00 13");
            // Putting result and type into object arrays checks both in one assertion. xUnit
            // compares the boxed enum values element by element.
            Assert.Equal(new object[] { SprInfoResult.SUCCESS, SprInfoType.FEATURES }, new object[] { info.Result, info.Type });
            Assert.Equal(new byte[] { 0, 0x13 }, info.Data);

            Assert.Equal(CommissionResult.INV_AUTH_KEY, Parse<CommissionResponse>("FA 08 03 23 0A 06").Result);

            var sid = Parse<SystemIdResponse>("FA 08 07 21 0B 00 00 02 AB CD");
            Assert.Equal(new byte[] { 0xAB, 0xCD }, sid.SystemId);

            var fp = Parse<FormProgress>("FA 08 06 31 0C 03 10 01 01");
            Assert.Equal(new object[] { 3u, FormProgressCode.UserAck, FormRequestType.InputExistingForm, FormResponseCode.Accepted },
                new object[] { fp.InstanceId, fp.Code, fp.RequestType, fp.Result });

            // A report whose fields run past its length is refused.
            Assert.Throws<SpriteException>(() => Parse<ImmediateResponse>("FA 08 0F 02 05 0B 00 01 80 80 04 06 30 2E 32 2E 33 35"));
        }
    }
}
