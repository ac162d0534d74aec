/*
 * Decodes a fixed-layout high-precision ECEF payload in wire order, scaling raw integers into
 * coarse coordinates, fine Hp parts and an accuracy estimate that feeds the description;
 * formatting throws.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    /* NAV-HPPOSECEF */
    public class UbxNavHpposecef : UbloxMessage
    {
        /// <summary>
        /// Combined with 0.001 this gives the 1e-4 factor used by the Hp parts and the accuracy.
        /// </summary>
        const double Scale = 0.1;

        public byte MessageVersion { get; set; }
        public uint ITow { get; set; }
        public double EcefX { get; set; }
        public double EcefY { get; set; }
        public double EcefZ { get; set; }
        public double EcefXHp { get; set; }
        public double EcefYHp { get; set; }
        public double EcefZHp { get; set; }
        public byte InvalidEcef { get; set; }
        public double PositionAccuracyEstimate { get; set; }

        protected override string ChildDescription
        {
            get
            {
                return $"Accuracy={PositionAccuracyEstimate:F3}";
            }
        }

        public UbxNavHpposecef() : base(UBClassID.NAV_HPPOSECEF)
        {
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            // Three reserved bytes keep the time field at its fixed offset.
            PayloadReader.Reserved(buffer, ref ix, 3);
            ITow = PayloadReader.ReadU32(buffer, ref ix);
            EcefX = PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            EcefY = PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            EcefZ = PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            // Raw -7 becomes -0.0007, a step 100 times finer than the 0.01 coarse coordinates.
            EcefXHp = PayloadReader.ReadS8(buffer, ref ix) * Scale * 0.001;
            EcefYHp = PayloadReader.ReadS8(buffer, ref ix) * Scale * 0.001;
            EcefZHp = PayloadReader.ReadS8(buffer, ref ix) * Scale * 0.001;
            // The invalid indicator is stored as the whole byte, not split into bits.
            InvalidEcef = PayloadReader.ReadU8(buffer, ref ix);
            // Raw 250 gives 0.025, shown as "Accuracy=0.025".
            PositionAccuracyEstimate = PayloadReader.ReadU32(buffer, ref ix) * Scale * 0.001;
        }
    }
}
