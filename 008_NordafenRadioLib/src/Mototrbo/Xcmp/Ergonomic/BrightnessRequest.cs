/*
 * Builds an outgoing XCMP brightness request that carries a function byte and an intensity at
 * offsets 2 and 3. Parsing throws NotSupportedException.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public class BrightnessRequest : XcmpMessage
    {
        private const int FUNCTION_OFFET = 2;
        private const int INTENSITY_OFFSET = 3;
        private const int PAYLOAD_LENGTH = 2;
        private BrightnessFunction _function;
        private byte _intensity;

        public BrightnessFunction Function { get { return _function; } }
        public byte Intensity { get { return _intensity; } }

        public BrightnessRequest(BrightnessFunction function, byte intensity)
            : base(XcmpOpcode.BRIGHTNESSREQ)
        {
            _function = function;
            _intensity = intensity;
            // Two bytes, matching the function and intensity written at indices 2 and 3.
            PayloadLength = PAYLOAD_LENGTH;
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            throw new System.NotSupportedException();
        }

        protected override void FormatPayload(byte[] buffer)
        {
            buffer[FUNCTION_OFFET] = (byte)_function;
            buffer[INTENSITY_OFFSET] = _intensity;
        }

        public override string Description()
        {
            return string.Format("Brightness Request ({0:X4}) Function={1}, Intensity={2}", 
                (ushort)Opcode, _function, _intensity);
        }
    }
}
