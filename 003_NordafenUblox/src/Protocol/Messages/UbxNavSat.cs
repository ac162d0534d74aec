using System;
using System.Collections.Generic;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxSatelliteInfo
    {
        public enum OrbitSource
        {
            NoInformation = 0,
            Ephemeris = 1,
            Almanac = 2,
            AssistNowOffline = 3,
            AssistNowAutonomous = 4
        }

        /// <summary>
        /// GNSS Identifier.
        /// </summary>
        public GnssID GnssId { get; set; }

        /// <summary>
        /// Satellite Identifier
        /// </summary>
        public byte SatelliteId { get; set; }

        /// <summary>
        /// Carrier to Noise Ratio (Signal Strength)
        /// </summary>
        public byte Cn0 { get; set; }

        /// <summary>
        /// Elevation (range: +/-90), unknown if out of range
        /// </summary>
        public Char ElevationDegrees { get; set; }

        /// <summary>
        /// Mazimuth (range:0-360), unknown if elevation is out of range
        /// </summary>
        public Int16 AzimuthDegrees { get; set; }

        /// <summary>
        /// Pseudo range residual
        /// </summary>
        public double PseudoRangeResidual { get; set; }

        /// <summary>
        /// Signal Quality Indicator
        /// </summary>
        public QualityIndicator Quality { get; set; }

        /// <summary>
        /// Set if SV is used for navigation
        /// </summary>
        public bool SvUsed { get; set; }

        /// <summary>
        /// SV Health Flag
        /// </summary>
        public HealthIndicator Health { get; set; }

        /// <summary>
        /// Set if Difference corrections are available for this SV.
        /// </summary>
        public bool DiffCorrectionAvailable { get; set; }

        /// <summary>
        /// Set if carrier smoothing is used.
        /// </summary>
        public bool Smoothed { get; set; }

        /// <summary>
        /// Orbit information
        /// </summary>
        public OrbitSource Orbit { get; set; }

        /// <summary>
        /// Set if Ephemeris data is available
        /// </summary>
        public bool EphemerisAvailable { get; set; }

        /// <summary>
        /// Set if Almanac data is available.
        /// </summary>
        public bool AlmanacAvailable { get; set; }

        /// <summary>
        /// Set if AssistNow Offline data is available for this SV.
        /// </summary>
        public bool AssistNowOfflineAvailable { get; set; }

        /// <summary>
        /// Set it AssistNowAutonomous data is available for this SV.
        /// </summary>
        public bool AssistNowAutonomousAvailable { get; set; }

        /// <summary>
        /// Set if SVBS corrections have been used.
        /// </summary>
        public bool SbasCorrectionsUsed { get; set; }

        /// <summary>
        /// Set if RTCM corrections have been used.
        /// </summary>
        public bool RtcmCorrectionsUsed { get; set; }

        /// <summary>
        /// Set if SLAS corrections have been used.
        /// </summary>
        public bool SlasCorrectionsUsed { get; set; }

        /// <summary>
        /// Set if PR corrections have been used. [for M8]
        /// </summary>
        public bool PseudorangeCorrectionsUsed { get; set; }

        /// <summary>
        /// Set if CR corrections have been used. [for M8]
        /// </summary>
        public bool CarrierRangeCorrectionsUsed { get; set; }

        /// <summary>
        /// Set if RR corrections have been used. [for M8]
        /// </summary>
        public bool RangeRateCorrectionsUsed { get; set; }

        /// <summary>
        /// One-letter system prefix plus the satellite number; unmatched systems get "?". Example:
        /// GPS satellite 12 gives "G12".
        /// </summary>
        public string SvId
        {
            get
            {
                switch (GnssId)
                {
                    case GnssID.GPS:
                         return "G" + SatelliteId.ToString();
                    case GnssID.SBAS:
                        return "S" + SatelliteId.ToString();
                    case GnssID.Galileo:
                        return "E" + SatelliteId.ToString();
                    case GnssID.Beidou:
                        return "B" + SatelliteId.ToString();
                    case GnssID.IMES:
                        return "I" + SatelliteId.ToString();
                    case GnssID.QZSS:
                        return "Q" + SatelliteId.ToString();
                    case GnssID.GLONASS:
                        return "R" + SatelliteId.ToString();
                }
                return "?" + SatelliteId.ToString();
            }
        }

        public override String ToString()
        {
            return $"{SvId} Cn0={Cn0}";
        }
    }

    public class UbxNavSat : UbloxMessage
    {
        public uint ITow { get; set; }
        public byte MessageVersion { get; set; }
        public List<UbxSatelliteInfo> Satellites { get; set; } = new List<UbxSatelliteInfo>();

        public UbxNavSat() : base(UBClassID.NAV_SAT)
        {
        }

        /// <summary>
        /// The header is 8 bytes, followed by numSv blocks of 12 bytes each.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            ITow = PayloadReader.ReadU32(buffer, ref ix);
            MessageVersion = PayloadReader.ReadU8(buffer, ref ix);
            // A count of zero leaves Satellites unchanged; entries are appended, so parsing again
            // into the same instance accumulates them.
            int numSv = PayloadReader.ReadU8(buffer, ref ix);
            PayloadReader.Reserved(buffer, ref ix, 2);

            while (numSv-- > 0)
            {
                var si = new UbxSatelliteInfo();
                si.GnssId = (GnssID)PayloadReader.ReadU8(buffer, ref ix);
                si.SatelliteId = PayloadReader.ReadU8(buffer, ref ix);
                si.Cn0 = PayloadReader.ReadU8(buffer, ref ix);
                // Signed elevation stored in a char; values outside +/-90 mean it is unknown.
                si.ElevationDegrees = PayloadReader.ReadS8(buffer, ref ix);
                si.AzimuthDegrees = PayloadReader.ReadS16(buffer, ref ix);
                // 0.1 m steps. Example: -25 becomes -2.5 m.
                si.PseudoRangeResidual = PayloadReader.ReadS16(buffer, ref ix) * 0.1;
                uint flags = PayloadReader.ReadU32(buffer, ref ix);

                // Returns the lowest bits and shifts them out of flags, so each call reads the
                // next field. The calls below must keep the bit layout order.
                uint StripBits(int bits)
                {
                    // Only valid for bits below 32; 1u << 32 would wrap in C# and give the wrong
                    // mask.
                    uint rv = (uint)((ulong)flags & ((1u << bits) - 1));
                    flags >>= bits;
                    return rv;
                }

                // Bits 0-2 hold quality, bit 3 the used flag, bits 4-5 health, then the remaining
                // fields follow upward in call order.
                si.Quality = (QualityIndicator)(StripBits(3));
                si.SvUsed = (StripBits(1) != 0);
                si.Health = (HealthIndicator)(StripBits(2));
                si.DiffCorrectionAvailable = (StripBits(1) != 0);
                si.Smoothed = (StripBits(1) != 0);
                // Three bits allow values 5 to 7, which have no named OrbitSource member and cast
                // to plain numbers.
                si.Orbit = (UbxSatelliteInfo.OrbitSource)(StripBits(3));
                si.EphemerisAvailable = (StripBits(1) != 0);
                si.AlmanacAvailable = (StripBits(1) != 0);
                si.AssistNowOfflineAvailable = (StripBits(1) != 0);
                si.AssistNowAutonomousAvailable = (StripBits(1) != 0);
                StripBits(1); // bit 15 reserved
                si.SbasCorrectionsUsed = (StripBits(1) != 0);
                si.RtcmCorrectionsUsed = (StripBits(1) != 0);
                si.SlasCorrectionsUsed = (StripBits(1) != 0);
                StripBits(1); // bit 19 reserved
                si.PseudorangeCorrectionsUsed = (StripBits(1) != 0);
                si.CarrierRangeCorrectionsUsed = (StripBits(1) != 0);
                si.RangeRateCorrectionsUsed = (StripBits(1) != 0);

                Satellites.Add(si);
            }
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }
    }
}
