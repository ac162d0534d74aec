/*
 * XCMP emergency reply that is only read from received bytes and never formatted; it is built from
 * a buffer and offset through the base constructor, and ParsePayload pulls out the result, the
 * function and a 16-bit option.
 */
using System;

using Nordafen.Common;
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.SignalingControl
{
	public class EmergencyReply : XcmpMessage
	{
		private const int RESULT_OFFSET = 2;
		private const int FUNCTION_OFFSET = 3;
		private const int OPTION_OFFSET = 4;
		private const int PAYLOAD_LENGTH = 4;

		private EmergencyResult _result;
		public EmergencyResult Result { get { return _result; } }

		private EmergencyFunction _function;
		public EmergencyFunction Function { get { return _function; } }

		private UInt16 _option;
		public UInt16 Option { get { return _option; } }


		internal EmergencyReply(byte[] buffer, int offset) : base(buffer, offset)
		{
		}

		protected override void ParsePayload(byte[] buffer, int offset)
		{
			// PAYLOAD_LENGTH (4) bytes must follow RESULT_OFFSET: with offset 0 the buffer needs
			// at least 6 bytes, covering indexes 2 through 5, or parsing throws.
			if (offset + RESULT_OFFSET + PAYLOAD_LENGTH > buffer.Length)
			{
				throw new XcmpException(XcmpError.Parsing, "Buffer too small");
			}

			_result = (EmergencyResult)buffer[offset + RESULT_OFFSET];
			_function = (EmergencyFunction)buffer[offset + FUNCTION_OFFSET];
			// The option takes two bytes, at offset+4 and offset+5, so it ends the payload.
			_option = NetworkBitConverter.ToUInt16(buffer, offset + OPTION_OFFSET);
		}

		protected override void FormatPayload(byte[] buffer)
		{
			throw new NotSupportedException();
		}

		public override string Description()
		{
			return string.Format("Emergency Reply ({0:X4}) Result={1}, Function={2}, Option=0x{3:X4}", (UInt16)Opcode, _result, _function, _option);
		}
	}

}
