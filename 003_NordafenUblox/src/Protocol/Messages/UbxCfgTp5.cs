/*
 * Defines the CFG-TP5 poll, which carries only a time pulse index, and the full 32-byte time pulse
 * configuration. The full message keeps its flag word as separate bool and Timegrid properties.
 * The computed Flags property packs them on format and unpacks them on parse, so the raw word is
 * never stored. Both directions follow payload order, which puts UserConfigDelay after the four
 * frequency and pulse fields rather than where it is declared.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgTp5Query : UbloxMessage
    {
        public UbxCfgTp5Query() : base(UBClassID.CFG_TP5) { }

        public byte TimePulseID { get; set; }

        /// <summary>
        /// The poll is only ever formatted; parsing it throws.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, TimePulseID);
        }
    }

    public class UbxCfgTp5 : UbloxMessage
    {
        public UbxCfgTp5() : base(UBClassID.CFG_TP5) { }

        public byte TimePulseID { get; set; }
        public byte Version { get; set; } = 1;
        public short AntennaCableDelay { get; set; } = 50; // ns
        public short RfGroupDelay { get; set; }
        public int UserConfigDelay { get; set; }
        public uint FreqPeriod { get; set; } = 1_000_000; // Hz or us (if isFreq = false)
        public uint FreqPeriodLock { get; set; } = 1_000_000; // Hz or us (if isFreq = false)
        public uint PulseLenRatio { get; set; } = 100_000; // 1/2^32 or us (if isLength = true)
        public uint PulseLenRatioLock { get; set; } = 100_000; // 1/2^32 or us (if isLength = true)
        public bool Active { get; set; }
        public bool LockGnssFreq { get; set; }
        public bool LockedOtherSet { get; set; }
        public bool IsFreq { get; set; }
        /// <summary>
        /// Defaults to true, so a new message's Flags is 0x10 with every other flag clear.
        /// </summary>
        public bool IsLength { get; set; } = true;
        public bool AlignToTow { get; set; }
        public bool PolarityRising { get; set; }
        public uint Timegrid { get; set; }
        public bool SyncMode { get; set; }

        /// <summary>
        /// Computed on each access. The bools fill bits 0 to 6 in declaration order, Timegrid fills
        /// bits 7 to 10, and SyncMode is bit 11. For example, Active, IsLength and Timegrid 1 give
        /// 0x01 | 0x10 | (1 &lt;&lt; 7) = 0x91.
        /// </summary>
        public uint Flags
        {
            get
            {
                uint f = 0;
                if (Active) f |= 1 << 0;
                if (LockGnssFreq) f |= 1 << 1;
                if (LockedOtherSet) f |= 1 << 2;
                if (IsFreq) f |= 1 << 3;
                if (IsLength) f |= 1 << 4;
                if (AlignToTow) f |= 1 << 5;
                if (PolarityRising) f |= 1 << 6;
                // Only the low four bits of Timegrid fit, so a Timegrid of 17 is packed as 1.
                f |= (Timegrid & 0b1111) << 7;
                if (SyncMode) f |= 1 << 11;
                return f;
            }
            set
            {
                // Shift binds tighter than &, so each test is value & (1 << n).
                Active = (value & 1 << 0) != 0;
                LockGnssFreq = (value & 1 << 1) != 0;
                LockedOtherSet = (value & 1 << 2) != 0;
                IsFreq = (value & 1 << 3) != 0;
                IsLength = (value & 1 << 4) != 0;
                AlignToTow = (value & 1 << 5) != 0;
                PolarityRising = (value & 1 << 6) != 0;
                // Bits 12 and above of the assigned value are dropped, so reading Flags back can
                // differ from what was assigned.
                Timegrid = (value >> 7) & 0b1111;
                SyncMode = (value & 1 << 11) != 0;
            }
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            TimePulseID = PayloadReader.ReadU8(buffer, ref ix);
            Version = PayloadReader.ReadU8(buffer, ref ix);
            // Skips the two reserved bytes after Version so that AntennaCableDelay lands at offset
            // 4.
            ix += 2; // reserved
            AntennaCableDelay = PayloadReader.ReadS16(buffer, ref ix);
            RfGroupDelay = PayloadReader.ReadS16(buffer, ref ix);
            FreqPeriod = PayloadReader.ReadU32(buffer, ref ix);
            FreqPeriodLock = PayloadReader.ReadU32(buffer, ref ix);
            PulseLenRatio = PayloadReader.ReadU32(buffer, ref ix);
            PulseLenRatioLock = PayloadReader.ReadU32(buffer, ref ix);
            UserConfigDelay = PayloadReader.ReadS32(buffer, ref ix);
            // Assigning through the Flags setter fills the bools and Timegrid from the last four
            // bytes.
            Flags = PayloadReader.ReadU32(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU8(buffer, ref ix, TimePulseID);
            PayloadWriter.WriteU8(buffer, ref ix, Version);
            PayloadWriter.Reserved(buffer, ref ix, 2);
            PayloadWriter.WriteS16(buffer, ref ix, AntennaCableDelay);
            PayloadWriter.WriteS16(buffer, ref ix, RfGroupDelay);
            PayloadWriter.WriteU32(buffer, ref ix, FreqPeriod);
            PayloadWriter.WriteU32(buffer, ref ix, FreqPeriodLock);
            PayloadWriter.WriteU32(buffer, ref ix, PulseLenRatio);
            PayloadWriter.WriteU32(buffer, ref ix, PulseLenRatioLock);
            PayloadWriter.WriteS32(buffer, ref ix, UserConfigDelay);
            PayloadWriter.WriteU32(buffer, ref ix, Flags);
        }
    }
}
