namespace Nordafen.Ublox.Protocol
{
    /// <summary>
    /// Relative positioning information in NED frame
    /// </summary>
    public class UbxNavRelposned : UbloxMessage
    {
        /// <summary>
        /// Message version (0x01 for this version)
        /// </summary>
        public uint Version { get; set; }

        /// <summary>
        /// Reference Station ID. Must be in the range 0..4095
        /// </summary>
        public int ReferenceStationId { get; set; }

        /// <summary>
        /// GPS time of week (rounded to ms)
        /// </summary>
        public uint ITow { get; set; }

        /// <summary>
        /// North component of relative position vector (m)
        /// </summary>
        public double RelativeNorthPosition { get; set; }

        /// <summary>
        /// East component of relative position vector (m)
        /// </summary>
        public double RelativeEastPosition { get; set; }

        /// <summary>
        /// Down component of relative position vector (m)
        /// </summary>
        public double RelativeDownPosition { get; set; }

        /// <summary>
        /// Length of relative position vector (m)
        /// </summary>
        public double RelativePositionLength { get; set; }

        /// <summary>
        /// Heading of relative position vector (deg)
        /// </summary>
        public double RelativePositionHeading { get; set; }

        /// <summary>
        /// Accuracy North (m)
        /// </summary>
        public double AccuracyNorth { get; set; }

        /// <summary>
        /// Accuracy East (m)
        /// </summary>
        public double AccuracyEast { get; set; }

        /// <summary>
        /// Accuracy Down (m)
        /// </summary>
        public double AccuracyDown { get; set; }

        /// <summary>
        /// Accuracy of Length (m)
        /// </summary>
        public double AccuracyLength { get; set; }

        /// <summary>
        /// Accuracy of heading (deg)
        /// </summary>
        public double AccuracyHeading { get; set; }

        /// <summary>
        /// A valid fix (1 = within DOP and accuracy masks)
        /// </summary>
        public bool GnssFixOk { get; set; }

        /// <summary>
        /// Differential corrections were applied (1 = applied)
        /// </summary>
        public bool CorrectionsApplied { get; set; }

        /// <summary>
        /// Relative position components and accuracies are valid (1 = valid)
        /// </summary>
        public bool RelativePositionValid { get; set; }

        /// <summary>
        /// Carrier phase range solution status
        /// </summary>
        public CarrierPhaseSolutionStatus CarrierRangeStatus { get; set; }

        /// <summary>
        /// Moving Base is detected (1 = detected)
        /// </summary>
        public bool IsMoving { get; set; }

        /// <summary>
        /// Extrapolated reference position was used to compute moving base solution this epoch (1 = used)
        /// </summary>
        public bool ReferencePositionMiss { get; set; }

        /// <summary>
        /// Extrapolated reference observations were used to compute moving base solution this epoch (1 = used)
        /// </summary>
        public bool ReferenceObservationMiss { get; set; }

        /// <summary>
        /// Heading of vector is valid (1 = valid)
        /// </summary>
        public bool RelPosHeadingValid { get; set; }

        /// <summary>
        /// Normalized position vector (independent of length)
        /// </summary>
        public bool RelPosNormalized { get; set; }

        /// <summary>
        /// This message is receive-only, so Format on it throws through FormatPayload.
        /// </summary>
        public UbxNavRelposned() : base(UBClassID.NAV_RELPOSNED) { }

        protected override void FormatPayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        /// <summary>
        /// Fields are read in wire order, and every read advances ix. Reordering or dropping a
        /// Reserved call shifts all later fields.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Version = PayloadReader.ReadU8(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 1);
            ReferenceStationId = PayloadReader.ReadU16(buffer, ref ix);

            ITow = PayloadReader.ReadU32(buffer, ref ix);
            // The coarse components are in centimetres. A raw value of 1234 gives 12.34 m.
            RelativeNorthPosition = PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            RelativeEastPosition = PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            RelativeDownPosition = PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            RelativePositionLength = PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            // Heading is in 1e-5 degrees. A raw value of 4930205 gives 49.30205 deg.
            RelativePositionHeading = PayloadReader.ReadS32(buffer, ref ix) * 1e-5;

            PayloadReader.Reserved(buffer, ref ix, 4);

            // The high-precision parts come after the coarse values and are added to them in units
            // of 0.1 mm. A coarse value of 12.34 m plus a raw -5 gives 12.3395 m. The sbyte cast
            // makes the char read signed, so values from 128 up become negative.
            RelativeNorthPosition += (sbyte)PayloadReader.ReadS8(buffer, ref ix) * 0.0001;
            RelativeEastPosition += (sbyte)PayloadReader.ReadS8(buffer, ref ix) * 0.0001;
            RelativeDownPosition += (sbyte)PayloadReader.ReadS8(buffer, ref ix) * 0.0001;
            RelativePositionLength += (sbyte)PayloadReader.ReadS8(buffer, ref ix) * 0.0001;

            // Accuracies are unsigned in units of 0.1 mm. A raw value of 25 gives 0.0025 m.
            AccuracyNorth = PayloadReader.ReadU32(buffer, ref ix) * 0.0001;
            AccuracyEast = PayloadReader.ReadU32(buffer, ref ix) * 0.0001;
            AccuracyDown = PayloadReader.ReadU32(buffer, ref ix) * 0.0001;
            AccuracyLength = PayloadReader.ReadU32(buffer, ref ix) * 0.0001;
            // Heading accuracy is in 1e-5 degrees, as the heading.
            AccuracyHeading = PayloadReader.ReadU32(buffer, ref ix) * 1e-5;

            PayloadReader.Reserved(buffer, ref ix, 4);

            // Each flag is one bit of this word, except the carrier solution status, which takes
            // the two bits at positions 3 and 4.
            uint flags = PayloadReader.ReadU32(buffer, ref ix);
            GnssFixOk = PayloadReader.ConvertBitsToInt(flags, position: 0, numberOfBits: 1) == 1;
            CorrectionsApplied = PayloadReader.ConvertBitsToInt(flags, position: 1, numberOfBits: 1) == 1;
            RelativePositionValid = PayloadReader.ConvertBitsToInt(flags, position: 2, numberOfBits: 1) == 1;
            // Two bits give values 0 to 3. The result is cast straight to the enum without
            // checking the range.
            CarrierRangeStatus = (CarrierPhaseSolutionStatus)PayloadReader.ConvertBitsToInt(flags, position: 3, numberOfBits: 2);
            IsMoving = PayloadReader.ConvertBitsToInt(flags, position: 5, numberOfBits: 1) == 1;
            ReferencePositionMiss = PayloadReader.ConvertBitsToInt(flags, position: 6, numberOfBits: 1) == 1;
            ReferenceObservationMiss = PayloadReader.ConvertBitsToInt(flags, position: 7, numberOfBits: 1) == 1;
            RelPosHeadingValid = PayloadReader.ConvertBitsToInt(flags, position: 8, numberOfBits: 1) == 1;
            RelPosNormalized = PayloadReader.ConvertBitsToInt(flags, position: 9, numberOfBits: 1) == 1;
        }
    }
}
