/*
 * Reads a call control reply holding result, function and state bytes at offsets 2, 3 and 4, after
 * checking that the buffer reaches them. Formatting is unsupported.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
    public class CallControlReply : XcmpMessage
    {
        private const int RESULT_OFFSET = 2;
        private const int FUNCTION_OFFSET = 3;
        private const int STATE_OFFSET = 4;
        private const int PAYLOAD_LENGTH = 3;
        private CallResult _result;
        private CallFunction _function;
        private CallState _state;

        public CallResult Result { get { return _result; } }
        public CallFunction Function { get { return _function; } }
        public CallState State { get { return _state; } }

        internal CallControlReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        #region Parsing and Formatting
        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // offset + 2 + 3 covers exactly up to the state byte at offset + 4; e.g. offset 0
            // needs 5 bytes.
            if (offset + RESULT_OFFSET + PAYLOAD_LENGTH > buffer.Length)
                throw new XcmpException(XcmpError.Parsing, "Buffer too small");

            _result = (CallResult)buffer[offset + RESULT_OFFSET];
            _function = (CallFunction)buffer[offset + FUNCTION_OFFSET];
            _state = (CallState)buffer[offset + STATE_OFFSET];
        }

        protected override void FormatPayload(byte[] buffer)
        {
            throw new NotSupportedException();
        }
        #endregion

        public override string Description()
        {
            return string.Format("Call Control Reply ({0:X4}) Result={1}, Function={2}, State={3}", 
                (ushort)Opcode, _result, _function, _state);
        }

    }
}
