/*
 * Base for XNL messages with a 12-byte header: opcode, protocol id, rollover counter, destination,
 * source, transaction id and payload length. Parse checks that the buffer holds the header and the
 * declared payload, then builds the subclass for the opcode; its constructor reads the header and
 * then the payload, and failures surface as XnlException. Outgoing messages are built from header
 * values, and the subclass sets PayloadLength. Format then sizes the buffer and writes the header
 * followed by the payload. A static counter shared by all instances supplies rollover values from
 * 0 to 7.
 */
using System;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
	public abstract class XnlMessage
	{
		public const int HEADER_LENGTH = 12;
		
		private const int OPCODE_OFFSET = 0;
		private const int PROTOCOL_ID_OFFSET = 2;
		private const int ROLLOVER_COUNTER_OFFSET = 3;
		private const int DESTINATION_ADDRESS_OFFSET = 4;
		private const int SOURCE_ADDRESS_OFFSET = 6;
		private const int TRANSACTION_ID_OFFSET = 8;
		private const int PAYLOAD_LENGTH_OFFSET = 10;

		private XnlOpcode _opcode;
		private XnlProtocolId _protocolId;
		private byte _rolloverCounter;
		private int _destinationAddress;
		private int _sourceAddress;
		private int _transactionId;
		private int _payloadLength;

		/// <summary>
		/// Shared by every XnlMessage and changed only by GetNewRolloverCounter.
		/// </summary>
		private static byte _lastRolloverCounter = 0;
		
		static public XnlMessage Parse(byte[] buffer, int offset)
		{
			if (buffer.Length < offset + XnlMessage.HEADER_LENGTH) {
				throw new XnlException(XnlError.Parsing, "Buffer too small to parse header");
			}
			
			XnlOpcode opcode = (XnlOpcode)NetworkBitConverter.ToUInt16(buffer, offset);
			// The payload length is the two bytes at offset 10. For example, a value of 12
			// requires at least offset + 24 bytes in the buffer.
			int payload_length = NetworkBitConverter.ToUInt16(buffer, offset + PAYLOAD_LENGTH_OFFSET);
			
			if (buffer.Length < offset + XnlMessage.HEADER_LENGTH + payload_length) {
				throw new XnlException(XnlError.Parsing, "Buffer too small for expected payload");
			}
			
			XnlMessage message;
			
			try
			{
				switch (opcode)
				{
					case XnlOpcode.XNL_MASTER_STATUS_BRDCST:
						message = new XnlMasterStatusBrdcst(buffer, offset);
						break;

					case XnlOpcode.XNL_DEVICE_AUTH_KEY_REPLY:
						message = new XnlAuthKeyReply(buffer, offset);
						break;

					case XnlOpcode.XNL_DEVICE_AUTH_KEY_REQUEST:
						message = new XnlAuthKeyRequest(buffer, offset);
						break;

					case XnlOpcode.XNL_DEVICE_CONN_REQUEST:
						message = new XnlConnRequest(buffer, offset);
						break;

					case XnlOpcode.XNL_DEVICE_CONN_REPLY:
						message = new XnlConnReply(buffer, offset);
						break;

					case XnlOpcode.XNL_DEVICE_MASTER_QUERY:
						message = new XnlDeviceMasterQuery(buffer, offset);
						break;

					case XnlOpcode.XNL_DEVICE_SYSMAP_BRDCST:
						message = new XnlSysmapBrdcst(buffer, offset);
						break;

					case XnlOpcode.XNL_DEVICE_SYSMAP_REQUEST:
						message = new XnlSysMapRequest(buffer, offset);
						break;

					case XnlOpcode.XNL_DATA_MSG:
						message = new XnlDataMsg(buffer, offset);
						break;

					case XnlOpcode.XNL_DATA_MSG_ACK:
						message = new XnlDataMsgAck(buffer, offset);
						break;

					default:
						throw new XnlException(XnlError.Parsing, string.Format("Unrecognized opcode: {0:X2}", (ushort)opcode));
				}
			}
			catch (Exception ex) {
				// XnlExceptions from the constructors pass through unchanged. Any other exception
				// is wrapped in a parsing XnlException carrying its message, so callers see a
				// single exception type.
				if (ex is XnlException) throw ex;	// just rethrow XnlExceptions
				
				// wrap any other exceptions in XnlException and rethrow
				throw new XnlException(XnlError.Parsing, string.Format("Parsing failed ({0})", ex.Message));
			}
			
			return message;
		}

		public XnlOpcode Opcode 		{ get { return _opcode; } }
		public XnlProtocolId ProtocolId { get { return _protocolId; } }
		public byte RolloverCounter		{ get { return _rolloverCounter; } }
		public int DestinationAddress	{ get { return _destinationAddress; } }
		public int SourceAddress		{ get { return _sourceAddress; } }
		public int TransactionId		{ get { return _transactionId; } }
		public int PayloadLength		{ 
			get { return _payloadLength; }
			protected set { _payloadLength = value; }
		}

		/// <summary>
		/// Increments before returning and wraps past 7 to 0, so successive calls from a fresh
		/// start return 1, 2, ... 7, 0, 1. Every returned value fits the three bits that
		/// ParseHeader keeps.
		/// </summary>
		static protected byte GetNewRolloverCounter()
		{
			_lastRolloverCounter++;
			
			if (_lastRolloverCounter > 7) {
				_lastRolloverCounter = 0;
			}
			
			return _lastRolloverCounter;
		}
		
		protected abstract void ParsePayload(byte[] buffer, int offset);
		
		/// <summary>
		/// ParsePayload runs from this constructor, before any derived constructor body.
		/// </summary>
		protected XnlMessage(byte[] buffer, int offset)
		{
			ParseHeader(buffer, offset);
			ParsePayload(buffer, offset);
		}

		protected XnlMessage(XnlOpcode opcode, XnlProtocolId protocolId, byte rolloverCounter, int destinationAddress, int sourceAddress, int transactionId)
		{
			_opcode = opcode;
			_protocolId = protocolId;
			_rolloverCounter = rolloverCounter;
			_destinationAddress = destinationAddress;
			_sourceAddress = sourceAddress;
			_transactionId = transactionId;
			// Starts at 0; subclasses with a payload set PayloadLength afterwards.
			_payloadLength = 0;
		}
		
		public virtual string Description()
		{
			// Builds the full byte form only to show the payload bytes after HEADER_LENGTH as hex.
			byte[] buffer = Format();
			
			string hex_out = Conversions.ToHexString(buffer, HEADER_LENGTH, true);
			
			return String.Format("[{1} -> {2}] {0} | ID #{3}:{4} | payload({5})={6}", _opcode, _sourceAddress, _destinationAddress, _transactionId, _rolloverCounter, _payloadLength, hex_out);
		}

		private void ParseHeader(byte[] buffer, int offset)
		{
			_opcode = (XnlOpcode)NetworkBitConverter.ToUInt16(buffer, offset + OPCODE_OFFSET);
			_protocolId = (XnlProtocolId)buffer[offset + PROTOCOL_ID_OFFSET];
			// For example, a counter byte of 0x0D is read as 5.
			_rolloverCounter = (byte)(buffer[offset + ROLLOVER_COUNTER_OFFSET] & 0x07);		// only least significant 3 bits used
			_destinationAddress = NetworkBitConverter.ToUInt16(buffer, offset + DESTINATION_ADDRESS_OFFSET);
			_sourceAddress = NetworkBitConverter.ToUInt16(buffer, offset + SOURCE_ADDRESS_OFFSET);
			_transactionId = NetworkBitConverter.ToUInt16(buffer, offset + TRANSACTION_ID_OFFSET);
			// Taken from the header field, whereas XcmpMessage derives its payload length from the
			// buffer size.
			_payloadLength = NetworkBitConverter.ToUInt16(buffer, offset + PAYLOAD_LENGTH_OFFSET);
		}
		
		public byte[] Format()
		{
			// FormatHeader writes the payload length from _payloadLength as well, so the header
			// field always agrees with the buffer size.
			byte[] buffer = new byte[HEADER_LENGTH + _payloadLength];
			
			FormatHeader(buffer);
			FormatPayload(buffer);
			
			return buffer;
		}
		
		protected abstract void FormatPayload(byte[] buffer);
		
		protected void FormatHeader(byte[] buffer)
		{
			NetworkBitConverter.GetBytes((ushort)_opcode).CopyTo(buffer, OPCODE_OFFSET);
			buffer[PROTOCOL_ID_OFFSET] = (byte)_protocolId;
			buffer[ROLLOVER_COUNTER_OFFSET] = _rolloverCounter;
			NetworkBitConverter.GetBytes((ushort)_destinationAddress).CopyTo(buffer, DESTINATION_ADDRESS_OFFSET);
			NetworkBitConverter.GetBytes((ushort)_sourceAddress).CopyTo(buffer, SOURCE_ADDRESS_OFFSET);
			NetworkBitConverter.GetBytes((ushort)_transactionId).CopyTo(buffer, TRANSACTION_ID_OFFSET);
			NetworkBitConverter.GetBytes((ushort)_payloadLength).CopyTo(buffer, PAYLOAD_LENGTH_OFFSET);
		}		
	}
}
