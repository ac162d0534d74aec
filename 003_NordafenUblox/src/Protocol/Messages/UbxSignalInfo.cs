using System;

namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxSignalInfo
    {
        /// <summary>
        /// GNSS Identifier.
        /// </summary>
        public GnssID GnssId { get; set; }

        /// <summary>
        /// Satellite Identifier
        /// </summary>
        public byte SatelliteId { get; set; }

        /// <summary>
        /// Signal Identifier
        /// </summary>
        public byte SignalId { get; set; }

        /// <summary>
        /// GLONASS Frequency Index.
        /// </summary>
        public byte FrequencyId { get; set; }

        /// <summary>
        /// Pseudo range residual
        /// </summary>
        public double PseudoRangeResidual { get; set; }

        /// <summary>
        /// Carrier to Noise Ratio (Signal Strength)
        /// </summary>
        public byte Cn0 { get; set; }

        /// <summary>
        /// Signal Quality Indicator
        /// </summary>
        public QualityIndicator Quality { get; set; }

        /// <summary>
        /// Correction Source
        /// </summary>
        public CorrectionSource CorrectionSource { get; set; }

        /// <summary>
        /// Ionosphereic Model
        /// </summary>
        public IonosphericModel IonosphericModel { get; set; }

        /// <summary>
        /// SV Health Flag
        /// </summary>
        public HealthIndicator Health { get; set; }

        /// <summary>
        /// Pseudo range has been smoothed.
        /// </summary>
        public bool PseudoRangeSmoothed { get; set; }

        /// <summary>
        /// Set if Pseudo ranges is used for this signal.
        /// </summary>
        public bool PseudoRangeUsed { get; set; }

        /// <summary>
        /// Set if Carrier Range is used for this signal.
        /// </summary>
        public bool CarrierRangeUsed { get; set; }

        /// <summary>
        /// Set if Range rate is used for this signal.
        /// </summary>
        public bool RangeRateUsed { get; set; }

        /// <summary>
        /// Set if Pseudo range correctionshave been used.
        /// </summary>
        public bool PseudoRangeCorrectionsUsed { get; set; }

        /// <summary>
        /// Set if Carrier Range corrections have been used.
        /// </summary>
        public bool CarrierRangeCorrectionsUsed { get; set; }

        /// <summary>
        /// Set if Range Rate corrections have been used.
        /// </summary>
        public bool RangeRateCorrectionsUsed { get; set; }

        public SignalType SignalType
        {
            get
            {
                // The key is the numeric system id and signal id joined by a dot. Example: Galileo
                // (2) with signal 5 gives "2.5".
                switch ($"{(byte)GnssId}.{SignalId}")
                {
                    case "0.0": return SignalType.GpsL1CA2;
                    case "0.3": return SignalType.GpsL2CL;
                    case "0.4": return SignalType.GpsL2CM;
                    case "0.6": return SignalType.GpsL5I;
                    case "0.7": return SignalType.GpsL5Q;
                    case "1.0": return SignalType.SBASL1CA2;
                    case "2.0": return SignalType.GalileoE1C2;
                    case "2.1": return SignalType.GalileoE1B2;
                    case "2.3": return SignalType.GalileoE5aI;
                    case "2.4": return SignalType.GalileoE5aQ;
                    case "2.5": return SignalType.GalileoE5bI;
                    case "2.6": return SignalType.GalileoE5bQ;
                    case "3.0": return SignalType.BeiDouB1D12;
                    case "3.1": return SignalType.BeiDouB1D22;
                    case "3.2": return SignalType.BeiDouB2D1;
                    case "3.3": return SignalType.BeiDouB2D2;
                    case "3.5": return SignalType.BeiDouB1C;
                    case "3.7": return SignalType.BeiDouB2a;
                    case "5.0": return SignalType.QZSSL1CA2;
                    case "5.1": return SignalType.QZSSL1S;
                    case "5.4": return SignalType.QZSSL2CM;
                    case "5.5": return SignalType.QZSSL2CL;
                    case "5.8": return SignalType.QZSSL5I;
                    case "5.9": return SignalType.QZSSL5Q;
                    case "6.0": return SignalType.GLONASSL1OF2;
                    case "6.2": return SignalType.GLONASSL2OF;
                    case "7.0": return SignalType.NavICL5A;

                    // Pairs not listed, including any system id with no case above, return None.
                    default: return SignalType.None;
                }
            }
        }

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

        /// <summary>
        /// Unique per system, satellite and signal, and usable as a dictionary key. It uses the
        /// enum name, not the number.
        /// </summary>
        public string Key => $"{GnssId}_{SatelliteId}_{SignalId}";

        /// <summary>
        /// Only the GPS L1 C/A signal counts; the L1 signals of other systems return false.
        /// </summary>
        public bool IsL1Band => this.SignalType == SignalType.GpsL1CA2;
        /// <summary>
        /// Only GPS L2 CL and CM are matched; the QZSS L2 signals are not included.
        /// </summary>
        public bool IsL2Band => this.SignalType == SignalType.GpsL2CL || this.SignalType == SignalType.GpsL2CM;
        public bool IsPrimaryBand => this.SignalType.IsPrimarySignal();

        public override String ToString()
        {
            return $"{GnssId}, {SatelliteId}, {SignalId}, {FrequencyId}, {PseudoRangeResidual}";
        }
    }
}
