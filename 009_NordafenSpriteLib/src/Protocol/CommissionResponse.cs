using System;

using Nordafen.Common.ParseFormat;

namespace Nordafen.SpriteLib.Protocol
{
	/// <summary>
	/// Overview
	/// The commission response message will simply be a pass or fail response.The
	/// response message will contain a HART header with the appropriate HART ID(UART
	/// responses will not include the header) overwriting the default HART ID
	/// 
	/// This is an internal implementation class. It is not expected that client code will ever
	/// directly interact with this message.
	/// </summary>
	public class CommissionResponse : SpriteMessage
	{
		private CommissionResult _result;

		/// <summary>
		/// Result of commissioning request.
		/// </summary>
		public CommissionResult Result { get { return this._result; } }

		public CommissionResponse(byte[] buf, uint max_len, ref uint ix_p)
			: base(buf, max_len, ref ix_p)
		{

		}

		protected override bool ParsePayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			uint ix = ix_p;
			byte result = 0;

			if (SpriteParse.U8(ref result, buf, max_len, ref ix) == false)
			{
				return false;
			}

			// The byte is cast without checking, so values outside CommissionResult still come
			// through as unnamed enum values.
			this._result = (CommissionResult)result;

			ix_p = ix;
			return true;
		}

		protected override bool FormatPayload(byte[] buf, uint max_len, ref uint ix_p)
		{
			throw new NotSupportedException();
		}
	}
}
