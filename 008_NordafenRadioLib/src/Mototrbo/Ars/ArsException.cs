/*
 * ARS exception that carries an ArsError code with its message and can wrap the exception that
 * caused it.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Ars
{
	public class ArsException : Exception
	{
		private ArsError _error;
		public ArsError Error { get { return _error; } }

		public ArsException(ArsError error, string message) : base(message)
		{
			_error = error;
		}

		public ArsException(ArsError error, string message, Exception innerException) : base(message, innerException)
		{
			_error = error;
		}
	}
}
