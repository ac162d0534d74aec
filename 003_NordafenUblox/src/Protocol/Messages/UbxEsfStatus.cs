using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Ublox.Protocol.Messages
{
    /* 
     * ESF Status message (aka ESF-STATUS)
     */
    public class UbxEsfStatus : UbloxMessage
    {
        /// <summary>
        /// Flags describing if the sensor is initialized, calibrated, healthy, and working. (UBX-18055344 - Section 5.3.24)
        /// </summary>
        public List<SensorStatus> Sensors { get; set; } = new List<SensorStatus>();

        public UbxEsfStatus() : base(UBClassID.ESF_STATUS)
        {
        }

        /// <summary>
        /// GPS time of the week of the navigation epoch.
        /// </summary>
        public uint Itow { get; set; }

        public byte Version { get; set; }

        /// <summary>
        /// Combined status bits.
        /// </summary>
        public ushort StatusFlags { get; set; }

        /// <summary>
        /// Fusion mode.
        /// </summary>
        public FusionMode Mode { get; set; }

        /// <summary>
        /// Initialization status of the wheel-tick sensor.
        /// </summary>
        public InitializationStatus WheelTickStatus { get; set; }

        /// <summary>
        /// Initialization status of the mount angles estimation filter.
        /// </summary>
        public InitializationStatus MountAlignmentStatus { get; set; }

        /// <summary>
        /// Initialization status of the fusion process.
        /// </summary>
        public InitializationStatus InsStatus { get; set; }

        /// <summary>
        /// Initialization status of the IMU.
        /// </summary>
        public InitializationStatus ImuStatus { get; set; }

        /// <summary>
        /// Fields are read strictly in wire order because every read advances ix; reordering or
        /// removing a read shifts all later fields.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, ref int ix)
        {
            Itow = PayloadReader.ReadU32(buffer, ref ix);
            Version = PayloadReader.ReadU8(buffer, ref ix);
            // The raw word is decoded into the four status properties below; the StatusFlags
            // property is not assigned here.
            var statusFlags = PayloadReader.ReadU16(buffer, ref ix);
            // Each status is a 2-bit field. Bit 4 is skipped, so the fusion status starts at bit
            // 5. Example: 0x0125 gives wheel tick 1, mount alignment 1, fusion 1, IMU 1.
            WheelTickStatus = (InitializationStatus)((statusFlags) & 0x3);
            MountAlignmentStatus = (InitializationStatus)((statusFlags >> 2) & 0x3);
            InsStatus = (InitializationStatus)((statusFlags >> 5) & 0x3);
            ImuStatus = (InitializationStatus)((statusFlags >> 8) & 0x3);
            // These skipped bytes sit between the flags word and the mode byte and must stay so
            // that Mode is read at the right offset.
            PayloadReader.Reserved(buffer, ref ix, 5);
            Mode = (FusionMode)PayloadReader.ReadU8(buffer, ref ix); //FusionMode describes the fusion filter status and controls the integrated navigation output
            PayloadReader.Reserved(buffer, ref ix, 2);
            // Sensor count from the payload; zero leaves Sensors unchanged, and each sensor takes
            // four bytes below.
            int numSens = PayloadReader.ReadU8(buffer, ref ix);

            // Entries are appended to the existing list, so parsing twice into the same instance
            // accumulates sensors.
            while (numSens-- > 0)
            {
                var s = new SensorStatus();
                var typeFlag = PayloadReader.ReadU8(buffer, ref ix);
                // The low 6 bits carry the type; values without a named member still cast and come
                // out as plain numbers.
                s.DataType = (SensorDataType)(typeFlag & 0x3F);
                s.Used = (typeFlag & (0x1 << 6)) > 0;
                s.Ready = (typeFlag & (0x1 << 7)) > 0;

                typeFlag = PayloadReader.ReadU8(buffer, ref ix);
                // Bits 0-1 are calibration and bits 2-3 time status; the upper bits of this byte
                // are ignored.
                s.Calibration = (CalibrationStatus)(typeFlag & 0x03);
                s.Time = (TimeStatus)((typeFlag >> 2) & 0x03);
                s.Frequency = PayloadReader.ReadU8(buffer, ref ix);

                // The fourth byte holds the fault bits, one per flag from bit 0 upwards.
                typeFlag = PayloadReader.ReadU8(buffer, ref ix);
                s.BadMeasurements = (typeFlag & 0x1) > 0;
                s.BadMeasurementTimetags = (typeFlag & 0x2) > 0;
                s.MissingMeasurements = (typeFlag & 0x4) > 0;
                s.NoisyMeasurements = (typeFlag & 0x8) > 0;

                Sensors.Add(s);
            }
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            throw new NotImplementedException();
        }

        public enum CalibrationStatus
        {
            NotCalibrated,
            Calibrating,
            Calibrated
        }
        public enum FusionMode
        {
            Initializing,
            Enabled,
            Suspended,
            Disabled
        }
        public enum InitializationStatus
        {
            Off,
            Initializing,
            Initialized
        }
        public enum SensorDataType
        {
            // Available only on ADR sensor interfaces
            SingleTick = 10, //Only present if detected on the single Wheel Tick pin

            // Fully supported
            GyroscopeZAxis = 5,
            GyroscopeTemperature = 12,
            GyroscopeYAxis = 13,
            GyroscopeXAxis = 14,
            AccelerometerXAxis = 16,
            AccelerometerYAxis = 17,
            AccelerometerZAxis = 18,

            // Reserved
            Barometer = 19,
            MagnetometerXAxis = 22,
            MagnetometerYAxis = 23,
            MagnetometerZAxis = 24,
            BarometerTemperature = 25,
        }
        public enum TimeStatus
        {
            NoData,
            Reception,
            EventInput,
            TimeTagProvided
        }
        public class SensorStatus
        {
            /// <summary>
            /// Data type. 
            /// Not all sensors are supported for every product variant. Other values are reserved.
            /// </summary>
            public SensorDataType DataType { get; set; }
            /// <summary>
            /// Gone true when the sensor measurement has been used for the sensor fusion.
            /// </summary>
            public bool Used { get; set; }
            /// <summary>
            /// Gone true when the first measurement has been received from this sensor. 
            /// Does not indicate data quality. Does not go false if the sensor stops sending data.
            /// </summary>
            public bool Ready { get; set; }
            /// <summary>
            /// Calibration status of the sensor.
            /// </summary>
            public CalibrationStatus Calibration { get; set; }
            /// <summary>
            /// Time synchronization status
            /// </summary>
            public TimeStatus Time { get; set; }
            /// <summary>
            /// Observed update frequency. Different per sensor. For instance, this will be the rear wheel speed frequency on ADR.
            /// </summary>
            public byte Frequency { get; set; }
            /// <summary>
            /// Gone true when any of the received measurements are recognized bad. 
            /// Currently, only-1 (out of range) values are considered bad.
            /// </summary>
            public bool BadMeasurements { get; set; }
            /// <summary>
            /// Gone true when bad timetags have been detected. This flag only pertains to synchronization, not to the validity of the timetags themselves.
            /// </summary>
            public bool BadMeasurementTimetags { get; set; }
            /// <summary>
            /// Gone true when missing measurements are detected.
            /// </summary>
            public bool MissingMeasurements { get; set; }
            /// <summary>
            /// Gone true when the measurements are recognized as noisy. Currently, this is determined by each sensor's standard deviation levels.
            /// </summary>
            public bool NoisyMeasurements { get; set; }

            /// <summary>
            /// Returns an empty string when no fault flag is set, otherwise the set faults joined
            /// with ", ".
            /// </summary>
            public string GetFaultsString()
            {
                var f = new List<string>();
                if (BadMeasurements)
                {
                    f.Add("Bad measurements");
                }
                if (BadMeasurementTimetags)
                {
                    f.Add("Bad measurement timetags");
                }
                if (MissingMeasurements)
                {
                    f.Add("Missing measurements");
                }
                if (NoisyMeasurements)
                {
                    f.Add("Noisy measurements");
                }

                return String.Join(", ", f);
            }
        }
    }
}
