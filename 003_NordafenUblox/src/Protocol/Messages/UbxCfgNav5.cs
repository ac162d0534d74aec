/*
 * Holds the CFG-NAV5 navigation settings as typed properties and converts them to and from the UBX
 * payload layout. ParsePayload and FormatPayload walk the same field order, and each step moves
 * the shared index ix forward by that field's width. A field added or moved in one method must
 * therefore be moved in the other. The property initializers make a new instance ready to send,
 * with only the bits in UseMask set.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxCfgNav5 : UbloxMessage
    {
        public UbxCfgNav5() : base(UBClassID.CFG_NAV5) { }

        /// <summary>
        /// Starts as UseMask and is written as the first two payload bytes. A parsed message
        /// replaces it with the value the receiver sent.
        /// </summary>
        public Bitfield Mask { get; set; } = UseMask;
        public byte DynModel { get; set; } = 4;
        public byte FixMode { get; set; } = 3; // Auto 2D/3D
        public int FixedAlt { get; set; }
        public uint FixedAltVar { get; set; } = 10_000;
        public char MinElev { get; set; } = (char)10; // deg
        public byte DrLimit { get; set; } // s
        public ushort PDop { get; set; } = 250; // 0.1
        public ushort TDop { get; set; } = 250; // 0.1
        public ushort PAcc { get; set; } = 100; // m
        public ushort TAcc { get; set; } = 350; // m
        public byte StaticHoldThresh { get; set; }
        public byte DgnssTimeout { get; set; } = 60; // s
        public byte CnoThreshNumSVs { get; set; }
        public byte CnoThresh { get; set; } // dbHz
        public ushort StaticHoldMaxDist { get; set; } // m
        public byte UtcStandard { get; set; }

        /// <summary>
        /// Dyn | MinEl | CnoThreshold gives 1 + 2 + 256 = 0x0103.
        /// </summary>
        public const Bitfield UseMask = Bitfield.Dyn | Bitfield.MinEl | Bitfield.CnoThreshold;

        [Flags]
        public enum Bitfield : ushort
        {
            Dyn = 1,
            MinEl = 1 << 1,
            PosFixMode = 1 << 2,
            DrLim = 1 << 3,
            PosMask = 1 << 4,
            TimeMask = 1 << 5,
            StaticHoldMask = 1 << 6,
            DgpsMask = 1 << 7,
            CnoThreshold = 1 << 8,
            /// <summary>
            /// Bit 9 has no member, so Utc sits at 1 &lt;&lt; 10 = 0x400. A parsed mask with bit 9
            /// set keeps it as an unnamed bit through the enum cast.
            /// </summary>
            Utc = 1 << 10,
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Mask = (Bitfield)PayloadReader.ReadU16(buffer, ref ix);
            DynModel = PayloadReader.ReadU8(buffer, ref ix);
            FixMode = PayloadReader.ReadU8(buffer, ref ix);
            FixedAlt = PayloadReader.ReadS32(buffer, ref ix);
            FixedAltVar = PayloadReader.ReadU32(buffer, ref ix);
            MinElev = (char)PayloadReader.ReadS8(buffer, ref ix);
            DrLimit = PayloadReader.ReadU8(buffer, ref ix);
            PDop = PayloadReader.ReadU16(buffer, ref ix);
            TDop = PayloadReader.ReadU16(buffer, ref ix);
            PAcc = PayloadReader.ReadU16(buffer, ref ix);
            TAcc = PayloadReader.ReadU16(buffer, ref ix);
            StaticHoldThresh = PayloadReader.ReadU8(buffer, ref ix);
            DgnssTimeout = PayloadReader.ReadU8(buffer, ref ix);
            CnoThreshNumSVs = PayloadReader.ReadU8(buffer, ref ix);
            CnoThresh = PayloadReader.ReadU8(buffer, ref ix);
            // Two reserved bytes sit between CnoThresh and StaticHoldMaxDist. Skipping them keeps
            // the later offsets in line with FormatPayload.
            ix += 2; // reserved
            StaticHoldMaxDist = PayloadReader.ReadU16(buffer, ref ix);
            UtcStandard = PayloadReader.ReadU8(buffer, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            PayloadWriter.WriteU16(buffer, ref ix, (ushort)Mask);
            PayloadWriter.WriteU8(buffer, ref ix, DynModel);
            PayloadWriter.WriteU8(buffer, ref ix, FixMode);
            PayloadWriter.WriteS32(buffer, ref ix, FixedAlt);
            PayloadWriter.WriteU32(buffer, ref ix, FixedAltVar);
            PayloadWriter.WriteS8(buffer, ref ix, MinElev);
            PayloadWriter.WriteU8(buffer, ref ix, DrLimit);
            PayloadWriter.WriteU16(buffer, ref ix, PDop);
            PayloadWriter.WriteU16(buffer, ref ix, TDop);
            PayloadWriter.WriteU16(buffer, ref ix, PAcc);
            PayloadWriter.WriteU16(buffer, ref ix, TAcc);
            PayloadWriter.WriteU8(buffer, ref ix, StaticHoldThresh);
            PayloadWriter.WriteU8(buffer, ref ix, DgnssTimeout);
            PayloadWriter.WriteU8(buffer, ref ix, CnoThreshNumSVs);
            PayloadWriter.WriteU8(buffer, ref ix, CnoThresh);
            // Matches the two-byte skip in ParsePayload, so StaticHoldMaxDist lands at the same
            // offset in both directions.
            PayloadWriter.Reserved(buffer, ref ix, 2);
            PayloadWriter.WriteU16(buffer, ref ix, StaticHoldMaxDist);
            PayloadWriter.WriteU8(buffer, ref ix, UtcStandard);
            // The trailing five reserved bytes bring the written payload to 36 bytes. ParsePayload
            // stops after UtcStandard, five bytes earlier, at 31.
            PayloadWriter.Reserved(buffer, ref ix, 5);
        }
    }
}
