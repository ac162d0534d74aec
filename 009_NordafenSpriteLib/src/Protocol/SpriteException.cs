/*
 * Exception that carries a SpriteError code alongside its message, with an optional inner
 * exception for wrapping a lower-level failure.
 */
using System;

namespace Nordafen.SpriteLib.Protocol
{
	public class SpriteException : Exception
	{
		private SpriteError _error;

		public SpriteError Error { get { return this._error; } }

		public SpriteException(SpriteError error, String message)
			: base(message)
		{
			this._error = error;
		}

		public SpriteException(SpriteError error, String message, Exception innerException)
			: base(message, innerException)
		{
			this._error = error;
		}
	}
}
