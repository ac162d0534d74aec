/*
 * Carries the CFG-NMEA output settings, mapping three flag enums and several single-byte fields
 * onto the UBX payload. ParsePayload and FormatPayload follow one field order. Both use
 * MessageVersion to decide whether BdsTalkerId follows the first 12 bytes, so parsing must read
 * MessageVersion before that test. The defaults describe a version 1 message.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgNmea : UbloxMessage
    {
        public UbxCfgNmea() : base(UBClassID.CFG_NMEA) { }

        public Filter Filters { get; set; }
        public byte NmeaVersion { get; set; } = 0x41; // 4.1
        public byte NumSV { get; set; }
        /// <summary>
        /// The default Consider is 1 &lt;&lt; 1 = 0x02, the only mode bit set.
        /// </summary>
        public Mode Modes { get; set; } = Mode.Consider;
        public GnssFilter GnssFilters { get; set; }
        public byte SvNumbering { get; set; }
        public byte MainTalkerId { get; set; }
        public byte GsvTalkerId { get; set; }
        public byte MessageVersion { get; set; } = 1;
        public ushort BdsTalkerId { get; set; }

        [Flags]
        public enum Filter : byte
        {
            PosFilt = 1,
            MskPosFilt = 1 << 1,
            TimeFilt = 1 << 2,
            DateFilt = 1 << 3,
            GpsOnlyFilter = 1 << 4,
            TrackFilt = 1 << 5,
        }

        /// <summary>
        /// Bits 2 and 3 have no member. A value read with them set keeps those bits through the
        /// casts in both directions.
        /// </summary>
        [Flags]
        public enum GnssFilter : uint
        {
            Gps = 1,
            Sbas = 1 << 1,
            Qzss = 1 << 4,
            Glonass = 1 << 5,
            Beidou = 1 << 6,
        }

        [Flags]
        public enum Mode : byte
        {
            Compatibility = 1,
            Consider = 1 << 1,
            Limit82Chars = 1 << 2,
            HighPrecision = 1 << 3,
            GalLocked = 1 << 4,
            GpLocked = 1 << 5,
            GalGpLocked = 1 << 6,
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Filters = (Filter)PayloadReader.ReadU8(buffer, ref ix);
            NmeaVersion = PayloadReader.ReadU8(buffer, ref ix);
            NumSV = PayloadReader.ReadU8(buffer, ref ix);
            Modes = (Mode)PayloadReader.ReadU8(buffer, ref ix);
            GnssFilters = (GnssFilter)PayloadReader.ReadU32(buffer, ref ix);
            SvNumbering = PayloadReader.ReadU8(buffer, ref ix);
            MainTalkerId = PayloadReader.ReadU8(buffer, ref ix);
            GsvTalkerId = PayloadReader.ReadU8(buffer, ref ix);
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            // The test uses the version just read. A version 0 payload therefore stops after 12
            // bytes, and BdsTalkerId keeps whatever the instance already held, which is 0 on a
            // fresh one.
            if (MessageVersion >= 1)
            {
                // Parsing ends after this field and does not step over the six reserved bytes that
                // FormatPayload writes.
                BdsTalkerId = PayloadReader.ReadU16(buffer, ref ix);
            }
        }

        /// <summary>
        /// Mirrors ParsePayload; with MessageVersion 0 the BDS talker id and the six reserved
        /// bytes are left out (12 bytes instead of 20).
        /// </summary>
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Filters);
            PayloadWriter.WriteU8(buffer, ref ix, NmeaVersion);
            PayloadWriter.WriteU8(buffer, ref ix, NumSV);
            PayloadWriter.WriteU8(buffer, ref ix, (byte)Modes);
            PayloadWriter.WriteU32(buffer, ref ix, (uint)GnssFilters);
            PayloadWriter.WriteU8(buffer, ref ix, SvNumbering);
            PayloadWriter.WriteU8(buffer, ref ix, MainTalkerId);
            PayloadWriter.WriteU8(buffer, ref ix, GsvTalkerId);
            PayloadWriter.WriteU8(buffer, ref ix, MessageVersion);
            // This is the same test as in ParsePayload, so a parsed message formats again with the
            // same optional fields.
            if (MessageVersion >= 1)
            {
                PayloadWriter.WriteU16(buffer, ref ix, BdsTalkerId);
                PayloadWriter.Reserved(buffer, ref ix, 6);
            }
        }
    }
}
