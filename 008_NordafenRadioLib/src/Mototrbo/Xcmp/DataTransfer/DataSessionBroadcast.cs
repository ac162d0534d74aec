/*
 * Handles an XCMP single-data-unit broadcast: a function byte at offset 2, a session id at 3, a
 * 16-bit length at 4 read with NetworkBitConverter, and the payload from 6. Parsing checks the
 * fixed header and then the declared length against the buffer. The public constructor and the
 * Payload getter both clone the array, so outside changes never reach the stored bytes.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DataTransfer
{
    public class DataSessionBroadcast : XcmpMessage
    {

        private const int FUNCTION_OFFSET = 2;
        private const int SESSION_ID_OFFSET = 3;
        private const int DATA_LENGTH_OFFSET = 4;
        private const int DATA_PAYLOAD_OFFSET = 6;

        private byte _sessionId;
        private ushort _dataLength;
        private byte[] _payload;
        private const XcmpDataFunction FUNCTION = XcmpDataFunction.SingleDataUnitBroadcast;

        public byte SessionId { get { return _sessionId; } }
        public ushort DataLength { get { return _dataLength; } }
        public byte[] Payload { get { return (byte[])_payload.Clone(); } }

        internal DataSessionBroadcast(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        #region Parsing and Formatting
        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // The header must fit before the length field can be read.
            if (offset + DATA_PAYLOAD_OFFSET > buffer.Length)
                throw new XcmpException(XcmpError.Parsing, "Buffer too small");

            _sessionId = buffer[offset + SESSION_ID_OFFSET];
            _dataLength = NetworkBitConverter.ToUInt16(buffer, offset + DATA_LENGTH_OFFSET);
            // The declared length must fit as well; e.g. offset 0 with length 10 needs 16 bytes.
            if (offset + DATA_PAYLOAD_OFFSET + _dataLength > buffer.Length)
                throw new XcmpException(XcmpError.Parsing, "Buffer too small");

            _payload = new byte[_dataLength];
            System.Array.Copy(buffer, offset + DATA_PAYLOAD_OFFSET, _payload, 0, _dataLength);
        }

        protected override void FormatPayload(byte[] buffer)
        {
            // The function byte is always written from the constant; ParsePayload never reads it.
            buffer[FUNCTION_OFFSET] = (byte)XcmpDataFunction.SingleDataUnitBroadcast;
            buffer[SESSION_ID_OFFSET] = _sessionId;
            NetworkBitConverter.GetBytes(_dataLength).CopyTo(buffer, DATA_LENGTH_OFFSET);
            Array.Copy(_payload, 0, buffer, DATA_PAYLOAD_OFFSET, _dataLength);
        }
        #endregion

        public DataSessionBroadcast(byte sessionId, byte[] payload)
            : base(XcmpOpcode.DATABRDCST)
        {
            _sessionId = sessionId;
            _dataLength = (ushort)payload.Length;
            _payload = (byte[])payload.Clone();
            // The payload length counts from the function byte, as 6 − 2 + data length; e.g. a
            // 10-byte payload gives 14.
            PayloadLength = DATA_PAYLOAD_OFFSET - FUNCTION_OFFSET + _dataLength;
        }

    }
}
