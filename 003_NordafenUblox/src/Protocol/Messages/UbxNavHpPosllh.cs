/*
 * Decodes a fixed-layout high-precision position payload, reading each field in wire order while
 * the shared index advances and scaling raw integers into doubles; the accuracy estimates feed the
 * description, and formatting throws.
 */
using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    /* NAV-HPPOSLLH */
    public class UbxNavHpposllh : UbloxMessage
    {
        public byte MessageVersion { get; set; }
        public byte InvalidLLH { get; set; }
        public uint ITow { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        public double Height { get; set; }
        public double HeightAboveSeaLevel { get; set; }
        public double LongitudeHp { get; set; }
        public double LatitudeHp { get; set; }
        public double HeightHp { get; set; }
        public double HeightAboveSeaLevelHp { get; set; }
        public double HorizontalAccuracyEstimate { get; set; }
        public double VerticalAccuracyEstimate { get; set; }

        protected override string ChildDescription
        {
            get
            {
                // F3 rounds to three decimals, so 0.1234 shows as 0.123.
                return $"HAccuracy={HorizontalAccuracyEstimate:F3}, VAccuracy={VerticalAccuracyEstimate:F3}";
            }
        }

        public UbxNavHpposllh() : base(UBClassID.NAV_HPPOSLLH)
        {

        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            // Two reserved bytes are skipped so the flag and later fields stay at their fixed
            // offsets.
            PayloadReader.Reserved(buffer, ref ix, 2);
            InvalidLLH = PayloadReader.ReadU8(buffer, ref ix);
            ITow = PayloadReader.ReadU32(buffer, ref ix);
            // Coarse longitude and latitude use 1e-7 while the Hp parts below use 1e-9; a raw
            // coarse 123456789 gives 12.3456789.
            Longitude = PayloadReader.ReadS32(buffer, ref ix) * 1e-7;
            Latitude = PayloadReader.ReadS32(buffer, ref ix) * 1e-7;
            Height = PayloadReader.ReadS32(buffer, ref ix) * 1e-3;
            HeightAboveSeaLevel = PayloadReader.ReadS32(buffer, ref ix) * 1e-3;
            LongitudeHp = PayloadReader.ReadS8(buffer, ref ix) * 1e-9;
            LatitudeHp = PayloadReader.ReadS8(buffer, ref ix) * 1e-9;
            // The two factors give 1e-4, so a raw value of 5 becomes 0.0005, a finer step than the
            // coarse 1e-3 heights.
            HeightHp = PayloadReader.ReadS8(buffer, ref ix) * 1e-3 * 0.1;
            HeightAboveSeaLevelHp = PayloadReader.ReadS8(buffer, ref ix) * 1e-3 * 0.1;
            // Same 1e-4 factor: raw 1234 gives 0.1234.
            HorizontalAccuracyEstimate = PayloadReader.ReadU32(buffer, ref ix) * 1e-3 * 0.1;
            VerticalAccuracyEstimate = PayloadReader.ReadU32(buffer, ref ix) * 1e-3 * 0.1;
        }
    }
}
