/*
 * Shared base for replies such as DataSessionReply, ShutdownReply and DisplayTextReply. Each
 * subclass only fixes the two enum types, and this class reads Result and Function from the
 * payload and formats them for logging.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Xcmp
{
    /// <summary>
    /// Parse-only reply whose payload starts with a result byte and a function byte, at offsets 2
    /// and 3.
    /// </summary>
    public abstract class XcmpFunctionReply<TResult, TFunction> : XcmpMessage
    {
        private const int RESULT_OFFSET = 2;
        private const int FUNCTION_OFFSET = 3;

        public TResult Result { get; private set; }

        public TFunction Function { get; private set; }

        protected XcmpFunctionReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // Needs bytes up to and including the function byte, offset + 4 in all. With offset 0,
            // a 3-byte buffer throws.
            if (offset + FUNCTION_OFFSET + 1 > buffer.Length)
                throw new XcmpException(XcmpError.Parsing, "Buffer too small");

            // Enum.ToObject keeps byte values the enum does not define, and Description then
            // prints them as numbers.
            Result = (TResult)Enum.ToObject(typeof(TResult), buffer[offset + RESULT_OFFSET]);
            Function = (TFunction)Enum.ToObject(typeof(TFunction), buffer[offset + FUNCTION_OFFSET]);
        }

        protected override void FormatPayload(byte[] buffer)
        {
            throw new NotSupportedException();
        }

        public override string Description()
        {
            return String.Format("{0} ({1:X4}), Result={2}, Function={3}", GetType().Name, (ushort)Opcode, Result, Function);
        }
    }
}
