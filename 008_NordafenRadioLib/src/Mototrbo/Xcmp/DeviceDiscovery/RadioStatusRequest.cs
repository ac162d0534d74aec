/*
 * XCMP radio status request asking about one condition; it can only be sent, since ParsePayload
 * throws NotSupportedException.
 */
using System;

using Nordafen.Common;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceDiscovery
{
	public class RadioStatusRequest : XcmpMessage
	{
		private const int CONDITION_OFFSET = 2;

		private XcmpRStatusCondition _condition;
		public XcmpRStatusCondition Condition { get { return _condition; } }


		public RadioStatusRequest(XcmpRStatusCondition condition) : base(XcmpOpcode.RSTATUS)
		{
			_condition = condition;
			// A PayloadLength of 1 matches the single condition byte that FormatPayload writes at
			// CONDITION_OFFSET.
			PayloadLength = 1;
		}

		protected override void ParsePayload(byte[] buffer, int offset)
		{
			throw new NotSupportedException();
		}

		protected override void FormatPayload(byte[] buffer)
		{
			buffer[CONDITION_OFFSET] = (byte)_condition;
		}

		public override string Description()
		{
			// The opcode is printed as four hex digits, so an opcode of 0x00AB shows as 00AB.
			return string.Format("Radio Status Request ({0:X4}) Condition={1}", (UInt16)Opcode, _condition);
		}
	}
}
