/*
 * Reads a scan control reply as three one-byte values after the base constructor parses the
 * message. The constructor is internal, so outside code only receives these objects. It can only
 * be parsed, since formatting throws.
 */
using System;


namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
    public class ScanControlReply : XcmpMessage
    {
        private const int RESULT_OFFSET = 2;
        private const int FUNCTION_OFFSET = 3;
        private const int STATE_OFFSET = 4;

        private ScanControlResult _result;
        private ScanControlFunction _function;
        private ScanControlState _state;


        public ScanControlResult Result { get { return _result; } }

        public ScanControlFunction Function { get { return _function; } }

        public ScanControlState State { get { return _state; } }


        internal ScanControlReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // Each byte is cast straight to its enum with no check, so an undefined value is kept
            // as a bare number and shows as that number in Description.
            _result = (ScanControlResult)buffer[offset + RESULT_OFFSET];
            _function = (ScanControlFunction)buffer[offset + FUNCTION_OFFSET];
            _state = (ScanControlState)buffer[offset + STATE_OFFSET];
        }

        protected override void FormatPayload(byte[] buffer) {
            throw new NotImplementedException();
        }

        public override string Description()
        {
            return String.Format("Scan Reply ({0:X4}), Result={1}, Function={2}, State={3}", (ushort)Opcode, _result, _function, _state);
        }
    }
}
