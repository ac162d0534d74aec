/*
 * XCMP scan control request carrying one function byte; it is send-only, since ParsePayload throws
 * NotSupportedException.
 */
using System;

using Nordafen.Common;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
	public class ScanControlRequest : XcmpMessage
	{
		private const int FUNCTION_OFFSET = 2;
		private const int PAYLOAD_LENGTH = 1;

		private ScanControlFunction _function;
		public ScanControlFunction Function { get { return _function; } }


		public ScanControlRequest(ScanControlFunction function) : base(XcmpOpcode.SCANREQ)
		{
			_function = function;
			// PAYLOAD_LENGTH of 1 covers just the function byte that FormatPayload writes at
			// FUNCTION_OFFSET.
			PayloadLength = PAYLOAD_LENGTH;
		}

		protected override void ParsePayload(byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		protected override void FormatPayload(byte[] buffer)
		{
			// The enum is narrowed to a byte, so only its low eight bits reach the buffer.
			buffer[FUNCTION_OFFSET] = (byte)_function;
		}

		public override string Description()
		{
			return string.Format("Scan Control Request ({0:X4}) Function={1}", (UInt16)Opcode, _function);
		}
	}
}
