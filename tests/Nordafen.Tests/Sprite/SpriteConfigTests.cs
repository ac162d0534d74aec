/*
 * Tests for the Sprite configuration library. The first test walks every platform across a grid of
 * version numbers and checks the definitions of each registered version. The second feeds raw
 * bytes for each encoding through a Parameter's parse and format calls and expects them back
 * unchanged. The third checks that an event parameter's id takes its secondary part from the event
 * code. The tests share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.SpriteLib.Config;
using Nordafen.SpriteLib.Pds;
using Nordafen.SpriteLib.Protocol;
using Xunit;

namespace Nordafen.Tests.Sprite
{
    public class SpriteConfigTests
    {
        [Fact]
        public void EveryRegisteredVersionBuildsItsParameterSet()
        {
            // Several version numbers can resolve to the same VersionInfo, so this set tracks
            // distinct entries; the parameter set is then built once for each entry.
            var built = new HashSet<VersionInfo>();
            int found = 0;
            // Per platform the grid spans 0–10, 0–9 and 0–40. It is expected to hit exactly 86
            // registered versions, which map to 40 distinct VersionInfo entries, as checked after
            // the loop.
            foreach (SpritePlatform platform in Enum.GetValues(typeof(SpritePlatform)))
                for (int a = 0; a <= 10; a++) for (int b = 0; b <= 9; b++) for (int c = 0; c <= 40; c++)
                {
                    var version = new SpriteVersion(a, b, c);
                    VersionInfo vi = VersionInfo.GetVersionInfo(version, platform);
                    // Null means this platform has no entry for this version number.
                    if (vi == null)
                        continue;
                    found++;
                    Assert.True(vi.IsCompatible(version, platform));
                    var groups = vi.GroupDefinitions.Select(g => g.Id).ToList();
                    // Plain parameters sit in a registered group (0: the miscellaneous page) and
                    // are offered for some feature.
                    Assert.All(vi.ParameterDefinitions.Where(d => d.EvtType == EvtType.NONE && d.BaseAlarm == CasAlarm.NONE),
                        d => Assert.True(d.GroupId == 0 || groups.Contains(d.GroupId), string.Format("{0} {1} {2}", platform, version, d)));
                    // A zero Features mask would offer the definition for no feature at all, so
                    // every definition must carry at least one flag.
                    Assert.All(vi.ParameterDefinitions, d => Assert.NotEqual((SpriteFeature)0, d.Features));
                    // The quota suspend time is described as a quota setting, not as the PTT event's.
                    Assert.All(vi.ParameterDefinitions.Where(d => d.PType == PType.QUOTA_SUSPEND_TIME),
                        d => Assert.StartsWith("The Sprite must wait", d.Description));
                    // Add returns false for an entry already seen, so ParameterSet.Get runs once
                    // for each distinct VersionInfo.
                    if (built.Add(vi))
                        Assert.NotEmpty(ParameterSet.Get(version, platform, SpriteFeatureSet.All).Parameters);
                }
            Assert.Equal(86, found);
            Assert.Equal(40, built.Count);
            // Version 0.2.34 lies inside the grid but is not registered for Gob; this pins that
            // gap.
            Assert.Null(VersionInfo.GetVersionInfo(new SpriteVersion(0, 2, 34), SpritePlatform.Gob));
        }

        /// <summary>
        /// Each row pairs an encoding with a display type and a wire image in hex. The bytes are
        /// parsed, formatted into a buffer of the same size, and must come back identical.
        /// </summary>
        [Theory]
        [InlineData(EType.BOOL_BOOL, DType.CheckBox, "01")]
        [InlineData(EType.U8_U8, DType.UInt, "7F")]
        [InlineData(EType.U16_U16, DType.ComboBox, "12 34")]
        [InlineData(EType.UINTVAR_DBLx10, DType.Double, "81 00")]
        [InlineData(EType.UINTVAR_U32, DType.UInt, "81 80 00")]
        [InlineData(EType.U32_U32, DType.MototrboId, "0D 00 00 64")]
        [InlineData(EType.U32_U32, DType.Channel, "00 01 00 02")]
        [InlineData(EType.U32_U32, DType.Mpt1327Address, "00 01 40 05")]
        [InlineData(EType.VARBITMASK_U32, DType.Bitmask, "80 01")]
        [InlineData(EType.CIRCLE, DType.Circle, "40 00 00 00 C0 00 00 00 64")]
        [InlineData(EType.VALUEMASK_U32, DType.Bitmask, "00 00 00 05 FF FF FF FF")]
        [InlineData(EType.LAT_DBL, DType.Double, "40 00 00 00")]
        [InlineData(EType.LNG_DBL, DType.Double, "C0 00 00 00")]
        [InlineData(EType.OPAQUE8, DType.String, "41 42 43 44 45 46 47 00")]
        [InlineData(EType.FORM, DType.Form, "07 02 00 01 00 03")]
        [InlineData(EType.POLYGON, DType.Polygon, "85 03 02 00 01 03 03 AA BB CC")]
        public void ParameterValueIsParsedAndFormatted(EType eType, DType dType, string hex)
        {
            var bytes = hex.Split(' ').Select(h => Convert.ToByte(h, 16)).ToList();
            // The FORM row gets 256 zero bytes appended, and the round trip must still consume and
            // reproduce every one of them.
            if (eType == EType.FORM)
                bytes.AddRange(new byte[256]);
            var def = new ParameterDefinition(PType.BASE_ADDRESS, dType, eType, EvtType.NONE, CasAlarm.NONE, "Name", "", "", 0, 1,
                new Dictionary<uint, string> { { 1, "a" }, { 4, "b" } }, 0, SpriteFeatureSet.All);
            var p = new Parameter(def, EvtType.NONE, 0);

            uint ix = 0;
            // The index starts at 0 and advances as bytes are consumed; ending at the buffer
            // length shows nothing was left unread.
            Assert.True(p.ParseValue(bytes.ToArray(), (uint)bytes.Count, ref ix));
            Assert.Equal((uint)bytes.Count, ix);
            var buf = new byte[bytes.Count];
            uint end = 0;
            Assert.True(p.FormatValue(buf, (uint)buf.Length, ref end));
            Assert.Equal(SpriteProtocolTests.Hex(bytes.ToArray()), SpriteProtocolTests.Hex(buf));

            // "81 00" is a varint holding 128; as a count of tenths it reads 12.8.
            if (eType == EType.UINTVAR_DBLx10)
                Assert.Equal("12.8", p.GetValueAsString());
            // The trailing 0x64 is the radius, 100; the two four-byte fields decode to latitude 45
            // and longitude -90.
            if (eType == EType.CIRCLE)
                Assert.Equal("45, -90, 100", p.GetValueAsString());
        }

        [Fact]
        public void EventParameterIdsCarryTheEventCode()
        {
            var def = new ParameterDefinition(PType.PERIODIC_TIME_INTERVAL, DType.UInt, EType.UINTVAR_U32, EvtType.PERIODIC, CasAlarm.NONE,
                "Interval", "", "", 0, 4, null, 0, SpriteFeatureSet.All);
            var p = new Parameter(def, EvtType.PERIODIC, 2);
            // The secondary part of the id must equal the code of PERIODIC event number 2.
            Assert.Equal(new SpriteEvt(EvtType.PERIODIC, 2).Code, p.Id.Secondary);
        }
    }
}
