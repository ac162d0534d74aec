/*
 * Carries a single info-type byte in both directions: parsing reads one byte into the type, and
 * formatting writes the type back as one byte.
 */
using System;
using System.Linq;

using Nordafen.Common.Utility;
using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
	/// <summary>
	/// Payload used to request specific information from a HART unit.
	/// </summary>
	public class InfoGet : SpriteMessage
	{
		private SprInfoType _type;

		public SprInfoType Type { get { return this._type; } }

		public InfoGet(uint transId, SprInfoType type)
			: base(SprMsgType.INFO_GET, transId, false, false)
		{
			this._type = type;
		}

		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			// At least one byte must remain, so when ix_p equals max_len nothing is read and false
			// is returned.
			if (max_len > ix_p)
			{
				this._type = (SprInfoType)(buf[ix_p++]);
				return true;
			}
			return false;
		}

		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			uint ix = ix_p;
			if (ix + 1 > max_len)
			{
				return false;
			}

			buf[ix++] = (byte)this._type;

			ix_p = ix;
			return true;
		}
	}
}
