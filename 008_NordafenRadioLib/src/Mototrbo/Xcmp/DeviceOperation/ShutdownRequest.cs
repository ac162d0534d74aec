/*
 * Represents the shutdown request opcode with a one-byte operation and a one-byte reason. The
 * constructor fixes the payload length at two. ParsePayload and FormatPayload read and write these
 * two bytes at positions 2 and 3, and leave bytes 0 and 1 untouched.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
    public class ShutdownRequest : XcmpMessage
    {
        private const int OPERATION_OFFSET = 2;
        private const int REASON_OFFSET = 3;
        private const int PAYLOAD_LENGTH = 2;

        ShutdownOperation _operation;
        ShutdownReason _reason;

        public ShutdownOperation Operation { get { return _operation; } }
        public ShutdownReason Reason { get { return _reason; } }

        public ShutdownRequest(ShutdownOperation operation, ShutdownReason reason)
            : base(XcmpOpcode.SHUTDWNREQ)
        {
            _operation = operation;
            _reason = reason;
            PayloadLength = PAYLOAD_LENGTH;
        }

        /// <summary>
        /// Positions are relative to offset, and the raw bytes are cast to the enums unchecked, so
        /// unknown codes are kept as numbers.
        /// </summary>
        protected override void ParsePayload(byte[] buffer, int offset)
        {
            _operation = (ShutdownOperation)buffer[offset + OPERATION_OFFSET];
            _reason = (ShutdownReason)buffer[offset + REASON_OFFSET];
        }

        /// <summary>
        /// Writes at absolute indices 2 and 3 of the buffer it is given, unlike ParsePayload, which
        /// adds an offset.
        /// </summary>
        protected override void FormatPayload(byte[] buffer)
        {
            buffer[OPERATION_OFFSET] = (byte)_operation;
            buffer[REASON_OFFSET] = (byte)_reason;
        }

        public override string Description()
        {
            // The opcode is shown as four hex digits, followed by the enum names or raw numbers.
            return String.Format("Shutdown Request ({0:X4}), Operation={1}, Reason={2}",
                (ushort)Opcode, _operation, _reason);
        }
    }
}
