/*
 * Text exception that carries a TextError code with its message and can wrap the underlying
 * exception that caused it.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Text
{
	public class TextException : Exception
	{
		private TextError _error;
		public TextError Error { get { return _error; } }

		public TextException(TextError error, string message) : base(message)
		{
			_error = error;
		}

		public TextException(TextError error, string message, Exception innerException) : base(message, innerException)
		{
			_error = error;
		}
	}
}
