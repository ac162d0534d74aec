using System;
using System.Linq;

namespace Nordafen.Ublox.Protocol.Messages
{
    /* 
     * This message combines Position, Velocity and Time
     * solution in NAV.
     * 
     * NAV-PVT
     * 
     */
    public class UbxNavPvt : UbloxMessage
    {
        /// <summary>
        /// GPS time of week of the navigation epoch. See the description of ITOW for details.
        /// </summary>
        public uint ITow { get; set; }

        public DateTime? DateTime { get; set; }

        /// <summary>
        /// Indicates the validity of date infomation.
        /// </summary>
        public bool ValidDate { get; set; }

        /// <summary>
        /// Indicates the validity of time infomation.
        /// </summary>
        public bool ValidTime { get; set; }

        /// <summary>
        /// Indicates the validity of magnetic declination.
        /// </summary>
        public bool ValidMag { get; set; }

        /// <summary>
        /// UTC time of day has been fully resolved.
        /// </summary>
        public bool FullyResolved { get; set; }

        /// <summary>
        /// Time accuracy estimate (UTC)
        /// </summary>
        public uint TimeAccuracy { get; set; }

        /// <summary>
        /// Fraction of second in number of nanoseconds. (range -1e9...1e9)
        /// </summary>
        public Int32 Nano { get; set; }

        /// <summary>
        /// GNSS Fix Type.
        /// </summary>
        public GnssFixType GnssFix { get; set; }

        /// <summary>
        /// Fix is valid.
        /// </summary>
        public bool GnssValidFix { get; set; }

        /// <summary>
        /// Differential corrections were applied.
        /// </summary>
        public bool DifferentialSolution { get; set; }

        /// <summary>
        /// Power Save Mode state.
        /// </summary>
        public PowerSaveModeStates PsmState { get; set; }

        /// <summary>
        /// Heading of vehicle is valid
        /// </summary>
        public bool HeadVehicleValid { get; set; }

        /// <summary>
        /// This flag indicates whether the GNSS has confirmed
        /// the hour and minute field from the received UTC time.
        /// </summary>
        public bool ConfirmedTime { get; set; }

        /// <summary>
        /// This flag indicates whether the GNSS has confirmed 
        /// the day, month, year and UTC
        /// </summary>
        public bool ConfirmedDate { get; set; }

        /// <summary>
        /// This flag indicates whether the GNSS believes the
        /// confirmation of the UTC time is available.
        /// </summary>
        public bool ConfimedAvai { get; set; }

        /// <summary>
        /// Number of SVs used in navigational solution
        /// </summary>
        public Int32 NumSV { get; set; }

        /// <summary>
        /// Longitudinal position
        /// </summary>
        public Double Longitude { get; set; }

        /// <summary>
        /// Lattitude position
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// Height above the Ellipoid
        /// </summary>
        public double Height { get; set; }

        /// <summary>
        /// Carrier phase solution status
        /// </summary>
        public CarrierPhaseSolutionStatus CarrierPhaseSolution { get; set; }

        /// <summary>
        /// Height above mean sea level
        /// </summary>
        public double Hmsl { get; set; }

        /// <summary>
        /// Horizontal accuracy estimate
        /// </summary>
        public double Hacc { get; set; }

        /// <summary>
        /// Vertical accuracy estimate
        /// </summary>
        public double Vacc { get; set; }

        /// <summary>
        /// NED north velocity
        /// </summary>
        public double NorthVelocity { get; set; }

        /// <summary>
        /// NED east velocity
        /// </summary>
        public double EastVelocity { get; set; }

        /// <summary>
        /// NED down velocity
        /// </summary>
        public double DownVelocity { get; set; }

        /// <summary>
        /// Ground Speed 2-D
        /// </summary>
        public double GroundSpeed { get; set; }
        
        /// <summary>
        /// Heading of motion 2-D
        /// </summary>
        public double HeadMot { get; set; }

        /// <summary>
        /// Speed accuracy estimate
        /// </summary>
        public double Sacc { get; set; }

        /// <summary>
        /// Heading accuracy estimate
        /// </summary>
        public double HeadAcc { get; set; }

        /// <summary>
        /// Position Dilution of Precision (DOP)
        /// </summary>
        public UInt16 PosDop { get; set; }

        /// <summary>
        /// Invalid LLH
        /// </summary>
        public bool InvalidLlh { get; set; }

        /// <summary>
        /// Age of most recent correction data (s)
        /// </summary>
        public Int32 LastCorrectionAge { get; set; }
        /// <summary>
        /// Heading of vehicle, 2-D
        /// </summary>
        public Int32 HeadVeh { get; set; }
        /// <summary>
        /// Magnetic declination. Will only be supported with
        /// the High precision GNSS products, otherwise a "0" will be output
        /// </summary>
        public Int16 MagDec { get; set; }
        /// <summary>
        /// Magnetic declination accuracy. Will only be supported 
        /// with the High precision GNSS products, otherwise a  "0" will be output.
        /// </summary>
        public UInt16 MagAcc { get; set; }

        protected override string ChildDescription
        {
            get
            {
                return GetFixMode();
            }
        }

        public UbxNavPvt() : base(UBClassID.NAV_PVT)
        {
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Field order matches the payload layout; each read advances ix, so no read may be dropped
        /// or reordered.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            ITow = PayloadReader.ReadU32(buffer, ref ix);
            // Arguments are evaluated left to right, which keeps year, month, day, hour, minute
            // and second in wire order. A zero or out-of-range field, such as month 0 before a
            // fix, makes the DateTime constructor throw, which leaves DateTime null.
            try
            {
                DateTime = new DateTime(PayloadReader.ReadU16(buffer, ref ix), PayloadReader.ReadU8(buffer, ref ix), PayloadReader.ReadU8(buffer, ref ix),
                    PayloadReader.ReadU8(buffer, ref ix), PayloadReader.ReadU8(buffer, ref ix), PayloadReader.ReadU8(buffer, ref ix));
            }
            catch (ArgumentOutOfRangeException)
            {
                DateTime = null;
            }
            byte flags = PayloadReader.ReadU8(buffer, ref ix);
            // ConvertBitsToInt takes the starting bit and the number of bits, so (flags, 2, 3)
            // reads bits 2 to 4.
            ValidDate = (PayloadReader.ConvertBitsToInt(flags, 0, 1) == 1);
            ValidTime = (PayloadReader.ConvertBitsToInt(flags, 1, 1) == 1);
            FullyResolved = (PayloadReader.ConvertBitsToInt(flags, 2, 1) == 1);
            ValidMag = (PayloadReader.ConvertBitsToInt(flags, 3, 1) == 1);
            TimeAccuracy = PayloadReader.ReadU32(buffer, ref ix);
            Nano = PayloadReader.ReadS32(buffer, ref ix);
            GnssFix = (GnssFixType)PayloadReader.ReadU8(buffer, ref ix);
            flags = PayloadReader.ReadU8(buffer, ref ix);
            GnssValidFix = (PayloadReader.ConvertBitsToInt(flags, 0, 1) == 1);
            DifferentialSolution = (PayloadReader.ConvertBitsToInt(flags, 1, 1) == 1);
            PsmState = (PowerSaveModeStates)PayloadReader.ConvertBitsToInt(flags, 2, 3);
            HeadVehicleValid = (PayloadReader.ConvertBitsToInt(flags, 5, 1) == 1);
            CarrierPhaseSolution = (CarrierPhaseSolutionStatus)PayloadReader.ConvertBitsToInt(flags, 6, 2);
            flags = PayloadReader.ReadU8(buffer, ref ix);
            // Bits 0-4 of this byte are not decoded; only the three confirmation bits are read.
            ConfimedAvai = (PayloadReader.ConvertBitsToInt(flags, 5, 1) == 1);
            ConfirmedDate = (PayloadReader.ConvertBitsToInt(flags, 6, 1) == 1);
            ConfirmedTime = (PayloadReader.ConvertBitsToInt(flags, 7, 1) == 1);
            // NumSV is read right after the confirmation byte, so nothing lies between them in the
            // layout.
            NumSV = PayloadReader.ReadU8(buffer, ref ix);
            // Raw integers are stored without scaling, unlike the high-precision messages;
            // consumers see the wire units.
            Longitude = PayloadReader.ReadS32(buffer, ref ix);
            Latitude = PayloadReader.ReadS32(buffer, ref ix);
            Height = PayloadReader.ReadS32(buffer, ref ix);
            Hmsl = PayloadReader.ReadS32(buffer, ref ix);
            Hacc = PayloadReader.ReadU32(buffer, ref ix);
            Vacc = PayloadReader.ReadU32(buffer, ref ix);
            NorthVelocity = PayloadReader.ReadS32(buffer, ref ix);
            EastVelocity = PayloadReader.ReadS32(buffer, ref ix);
            DownVelocity = PayloadReader.ReadS32(buffer, ref ix);
            GroundSpeed = PayloadReader.ReadS32(buffer, ref ix);
            HeadMot = PayloadReader.ReadS32(buffer, ref ix);
            Sacc = PayloadReader.ReadU32(buffer, ref ix);
            HeadAcc = PayloadReader.ReadU32(buffer, ref ix);
            PosDop = PayloadReader.ReadU16(buffer, ref ix);
            // This flag byte holds the invalid-position bit and a 4-bit correction-age code in
            // bits 1-4.
            flags = PayloadReader.ReadU8(buffer, ref ix);
            InvalidLlh = (PayloadReader.ConvertBitsToInt(flags, 0, 1) == 1);
            // The stored value is the raw 4-bit code, 0 to 15, not a count of seconds.
            LastCorrectionAge = PayloadReader.ConvertBitsToInt(flags, 1, 4);
            // Five reserved bytes are skipped so that HeadVeh is read at its fixed offset.
            PayloadReader.Reserved(buffer, ref ix, 5);
            HeadVeh = PayloadReader.ReadS32(buffer, ref ix);
            MagDec = PayloadReader.ReadS16(buffer, ref ix);
        }

        public string GetFixMode()
        {
            // Builds text such as a fix type followed by "/DGNSS" and a carrier-phase suffix,
            // omitting the suffix when the status is None.
            return UbloxUtility.GetDescription(GnssFix) + (DifferentialSolution ? "/DGNSS" : "") +
                (CarrierPhaseSolution != CarrierPhaseSolutionStatus.NoCarrierPhaseRange ? "/" + UbloxUtility.GetDescription(CarrierPhaseSolution) : "");
        }
    }
}
