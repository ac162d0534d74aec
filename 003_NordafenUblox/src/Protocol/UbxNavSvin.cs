namespace Nordafen.Ublox.Protocol
{
    /// <summary>
    /// Survey-in status. It is receive-only, so formatting it throws.
    /// </summary>
    public class UbxNavSvin : UbloxMessage
    {
        /// <summary>
        /// Message version (0x00 for this version)
        /// </summary>
        public uint Version { get; set; }

        /// <summary>
        /// GPS time of week (rounded to ms)
        /// </summary>
        public uint ITow { get; set; }

        /// <summary>
        /// Passed survey-in observation time (s)
        /// </summary>
        public uint Duration { get; set; }

        /// <summary>
        /// Current survey-in mean X position in ECEF (m)
        /// </summary>
        public double MeanEcefX { get; set; }

        /// <summary>
        /// Current survey-in mean Y position in ECEF (m)
        /// </summary>
        public double MeanEcefY { get; set; }

        /// <summary>
        /// Current survey-in mean Z position in ECEF (m)
        /// </summary>
        public double MeanEcefZ { get; set; }

        /// <summary>
        /// Current high-precision survey-in mean X position in ECEF (m)
        /// </summary>
        public double MeanEcefXHp { get; set; }

        /// <summary>
        /// Current high-precision survey-in mean Y position in ECEF (m)
        /// </summary>
        public double MeanEcefYHp { get; set; }

        /// <summary>
        /// Current high-precision survey-in mean Z position in ECEF (m)
        /// </summary>
        public double MeanEcefZHp { get; set; }

        /// <summary>
        /// Current survey-in mean position accuracy (m)
        /// </summary>
        public double MeanAccuracy { get; set; }

        /// <summary>
        /// Number of position observations used during survey-in.
        /// </summary>
        public uint Observations { get; set; }

        /// <summary>
        /// Survey-in position validity flag (1 = valid)
        /// </summary>
        public bool Valid { get; set; }

        /// <summary>
        /// Survey-in in progress flag (1 = in-progress)
        /// </summary>
        public bool Active { get; set; }

        public UbxNavSvin() : base(UBClassID.NAV_SVIN) { }

        protected override void FormatPayload(byte[] buffer, ref int ix) => throw new System.NotSupportedException();

        /// <summary>
        /// Fields are read in order. The three reserved bytes after Version must be skipped so that
        /// ITow lines up.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Version = PayloadReader.ReadU8(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 3);

            ITow = PayloadReader.ReadU32(buffer, ref ix);
            Duration = PayloadReader.ReadU32(buffer, ref ix);
            // The mean position is given in centimetres. A raw value of 100 gives 1.00 m.
            MeanEcefX = (double)PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            MeanEcefY = (double)PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            MeanEcefZ = (double)PayloadReader.ReadS32(buffer, ref ix) * 0.01;
            // The high-precision parts are kept separate from the mean rather than added to it.
            // They are signed and scaled by 0.1 mm.
            MeanEcefXHp = (sbyte)PayloadReader.ReadS8(buffer, ref ix) * 0.0001;
            MeanEcefYHp = (sbyte)PayloadReader.ReadS8(buffer, ref ix) * 0.0001;
            MeanEcefZHp = (sbyte)PayloadReader.ReadS8(buffer, ref ix) * 0.0001;

            PayloadReader.Reserved(buffer, ref ix, 1);

            // The accuracy is in units of 0.1 mm. A raw value of 15000 gives 1.5 m.
            MeanAccuracy = PayloadReader.ReadU32(buffer, ref ix) / 10000d;
            Observations = PayloadReader.ReadU32(buffer, ref ix);
            // Only the exact value 1 counts as true. Any other nonzero byte reads as false.
            Valid = PayloadReader.ReadU8(buffer, ref ix) == 1;
            Active = PayloadReader.ReadU8(buffer, ref ix) == 1;
        }
    }
}
