/*
 * Represents a request with a request id, a tag id and a one-byte action. The payload is read and
 * written as a variable-length request id, a 32-bit tag id and one action byte, in that order.
 */
using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
	public class AccessRequest : SpriteMessage
	{
		public uint RequestID { get; private set; }
		public uint TagID { get; private set; }
		public byte Action { get; private set; }

		public AccessRequest(uint transId, uint requestID, uint tagId, byte action)
			: base(SprMsgType.ACCESS_BEACON, transId, false, false)
		{
			this.RequestID = requestID;
			this.TagID = tagId;
			this.Action = action;
		}

		internal AccessRequest(byte[] buf, uint max_len, ref uint ix_p)
			: base(buf, max_len, ref ix_p)
		{
		}

		public string ActionName { get { return GetActionName(Action); } }

		/// <summary>
		/// Action 0 maps to "Close" and 1 to "Open"; any other value, such as 7, comes back as its
		/// decimal text "7".
		/// </summary>
		public static string GetActionName(byte action)
		{
			switch (action)
			{
				case 0:
					return "Close";
				case 1:
					return "Open";
				default:
					return action.ToString();
			}
		}

		public override string Description()
		{
			return string.Format("Node Request | Tag ID = {0} | Action = {1}", TagID, ActionName);
		}

		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			// Parsing works on a local copy of the index, so ix_p advances only after all three
			// fields are read; any exception returns false and leaves ix_p where it was.
			int ix = (int)ix_p;
			try
			{
				this.RequestID = SpriteParse.uintvar(buf, ref ix);
				this.TagID = SpriteParse.U32(buf, ref ix);
				this.Action = SpriteParse.U8(buf, ref ix);
			} catch
			{
				return false;
			}
			ix_p = (uint)ix;
			return true;
		}

		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			// Fields are written in the same order ParsePayload reads them, so a formatted request
			// parses back field for field.
			int ix = (int)ix_p;
			try
			{
				SpriteFormat.uintvar(this.RequestID, buf, ref ix);
				SpriteFormat.U32(this.TagID, buf, ref ix);
				SpriteFormat.U8(this.Action, buf, ref ix);
			}
			catch
			{
				return false;
			}
			ix_p = (uint)ix;
			return true;
		}
	}
}
