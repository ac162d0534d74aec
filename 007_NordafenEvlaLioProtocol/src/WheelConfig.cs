/*
 * Holds wheel sensor, applied speed and steering choices plus timing, ratio and tick-counter
 * settings as one 28-byte configuration block. Parse and Format visit the fields in the same
 * order: three enum bytes and one reserved byte, four 32-bit floats, a 32-bit maximum tick value,
 * two flag bytes and two reserved bytes (4 + 16 + 4 + 2 + 2).
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// WheelConfig - configure the wheel speed / wheel tick sensor options
    /// </summary>
    public class WheelConfig : IConfigurationChunk
    {
        public WheelSensor Sensor { get; set; }
        public AppliedSpeed AppliedSpeed { get; set; }
        public SteeringType Steering { get; set; }
        public float WheelUpdateInterval { get; set; }
        public float WheelTickOutputUpdateInterval { get; set; }
        public float SteeringRatio { get; set; }
        public float MetersTicksScaleFactor { get; set; }
        public uint WheelTickMaxValue { get; set; }
        public bool WheelTicksSigned { get; set; }
        public bool WheelTicksAlwaysIncrease { get; set; }

        public void Parse(byte[] buffer, ref int ix)
        {
            Sensor = (WheelSensor)Prs.U8(buffer, ref ix);
            AppliedSpeed = (AppliedSpeed)Prs.U8(buffer, ref ix);
            Steering = (SteeringType)Prs.U8(buffer, ref ix);
            // The reserved byte places the first float at offset 4 of the block.
            Prs.Reserved(buffer, ref ix, 1);
            WheelUpdateInterval = Prs.F32(buffer, ref ix);
            WheelTickOutputUpdateInterval = Prs.F32(buffer, ref ix);
            SteeringRatio = Prs.F32(buffer, ref ix);
            MetersTicksScaleFactor = Prs.F32(buffer, ref ix);
            WheelTickMaxValue = Prs.U32(buffer, ref ix);
            // Any nonzero byte reads as true for both flags. Format writes back 1 or 0.
            WheelTicksSigned = Prs.U8(buffer, ref ix) > 0;
            WheelTicksAlwaysIncrease = Prs.U8(buffer, ref ix) > 0;
            // The trailing reserved bytes bring the block to 28 bytes. Format writes them too, so
            // a formatted block parses back to the same length.
            Prs.Reserved(buffer, ref ix, 2);
        }

        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Sensor);
            Fmt.U8(buffer, ref ix, (byte)AppliedSpeed);
            Fmt.U8(buffer, ref ix, (byte)Steering);
            Fmt.Reserved(buffer, ref ix, 1);
            Fmt.F32(buffer, ref ix, WheelUpdateInterval);
            Fmt.F32(buffer, ref ix, WheelTickOutputUpdateInterval);
            Fmt.F32(buffer, ref ix, SteeringRatio);
            Fmt.F32(buffer, ref ix, MetersTicksScaleFactor);
            Fmt.U32(buffer, ref ix, WheelTickMaxValue);
            Fmt.U8(buffer, ref ix, (byte)(WheelTicksSigned ? 1 : 0));
            Fmt.U8(buffer, ref ix, (byte)(WheelTicksAlwaysIncrease ? 1 : 0));
            Fmt.Reserved(buffer, ref ix, 2);
        }
    }
}
