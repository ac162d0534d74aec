using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
	/// <summary>
	/// 4.4. System ID Request
	/// Overview
	/// The System ID request message will contain the HART ID, the Customer's unique ID,
	/// the customer's desired system ID, bits indicating the desired persistence of the System ID,
	/// and a random timestamp.  The System ID write will return the same HART ID to complete
	/// the message pair.
	/// </summary>
	public class SystemIdRequestV2 : SpriteMessage
	{
		private byte _flags;
		private uint _timestamp;
		private uint _customerId;
		private ushort _features;

		public byte Flags { get { return this._flags; } }
		public uint Timestamp { get { return this._timestamp; } }
		public uint CustomerId { get { return this._customerId; } }
		public ushort Features { get { return this._features; } }

		/// <summary>
		/// Initializes V2 of the SystemIdRequest message.
		/// </summary>
		public SystemIdRequestV2(uint transId, byte flags, uint timestamp, uint customerId, ushort features)
			: base(SprMsgType.SYSTEM_ID_REQUEST, transId, false, false)
		{
			this._flags = flags;
			this._timestamp = timestamp;
			this._customerId = customerId;
			this._features = features;
		}

		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Layout: flags U8, timestamp U32, customer ID U32, features U16; 11 bytes in all.
		/// </summary>
		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			uint ix = ix_p;

			if (SpriteFormat.U8(ref _flags, buf, max_len, ref ix) == false)
			{
				return false;
			}
			if (SpriteFormat.U32(ref _timestamp, buf, max_len, ref ix) == false)
			{
				return false;
			}
			if (SpriteFormat.U32(ref _customerId, buf, max_len, ref ix) == false)
			{
				return false;
			}
			if (SpriteFormat.U16(ref _features, buf, max_len, ref ix) == false)
			{
				return false;
			}

			ix_p = ix;
			return true;
		}
	}
}
