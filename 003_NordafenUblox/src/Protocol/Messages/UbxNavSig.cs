/*
 * Decodes a NAV-SIG message into per-signal records. ParsePayload reads an eight-byte header with
 * the time of week, version and signal count, followed by that many 16-byte blocks. Each block
 * becomes a UbxSignalInfo, with a scaled residual, enum casts and flag bits unpacked from a 16-bit
 * field. Encoding is not supported, and FormatPayload throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxNavSig : UbloxMessage
    {
        public UbxNavSig()
            : base(UBClassID.NAV_SIG)
        {
        }

        /// <summary>
        /// GPS time of week of the navigation epoch
        /// </summary>
        public uint ITow { get; set; }

        /// <summary>
        /// Message version (0x00 for this version)
        /// </summary>
        public byte MessageVersion { get; set; }

        /// <summary>
        /// ParsePayload appends to this list without clearing it first.
        /// </summary>
        public List<UbxSignalInfo> Signals { get; set; } = new List<UbxSignalInfo>();

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            // Parse the "header" first
            ITow = PayloadReader.ReadU32(buffer, ref ix);
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            // Number of signal blocks that follow. As a byte it is at most 255, and 0 leaves
            // Signals unchanged.
            byte num = PayloadReader.ReadU8(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 2);

            while (num-- > 0)
            {
                var cur = new UbxSignalInfo();
                cur.GnssId = (GnssID)PayloadReader.ReadU8(buffer, ref ix);
                cur.SatelliteId = PayloadReader.ReadU8(buffer, ref ix);
                cur.SignalId = PayloadReader.ReadU8(buffer, ref ix);
                cur.FrequencyId = PayloadReader.ReadU8(buffer, ref ix);
                // The raw value is in units of 0.1, so a raw value of -25 gives -2.5.
                cur.PseudoRangeResidual = PayloadReader.ReadS16(buffer, ref ix) * 0.1;
                cur.Cn0 = PayloadReader.ReadU8(buffer, ref ix);
                cur.Quality = (QualityIndicator)PayloadReader.ReadU8(buffer, ref ix);
                cur.CorrectionSource = (CorrectionSource)PayloadReader.ReadU8(buffer, ref ix);
                cur.IonosphericModel = (IonosphericModel)PayloadReader.ReadU8(buffer, ref ix);

                var flags = PayloadReader.ReadU16(buffer, ref ix);
                // Takes the lowest bits of flags and shifts them out, so fields are read from bit
                // 0 upward in call order. Reordering the calls below would change which bits each
                // field gets.
                uint extractBits(int bits)
                {
                    var value = flags & ((1 << bits) - 1);
                    flags >>= bits;
                    return (uint)value;
                }
                // Trace for flags 0x0015 (binary 10101): Health gets 01 = 1, PseudoRangeSmoothed
                // gets 1, PseudoRangeUsed gets 0, CarrierRangeUsed gets 1 and the remaining flags
                // get 0. Only the low nine bits are ever read.
                cur.Health = (HealthIndicator)extractBits(2);
                cur.PseudoRangeSmoothed = !(extractBits(1) == 0);
                cur.PseudoRangeUsed = !(extractBits(1) == 0);
                cur.CarrierRangeUsed = !(extractBits(1) == 0);
                cur.RangeRateUsed = !(extractBits(1) == 0);
                cur.PseudoRangeCorrectionsUsed = !(extractBits(1) == 0);
                cur.CarrierRangeCorrectionsUsed = !(extractBits(1) == 0);
                cur.RangeRateCorrectionsUsed = !(extractBits(1) == 0);

                // Four reserved bytes end each block. The block is four one-byte ids, a two-byte
                // residual, four one-byte fields, two flag bytes and these four, 16 bytes in all.
                PayloadReader.Reserved(buffer, ref ix, 4);
                Signals.Add(cur);
            }
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }
    }
}
