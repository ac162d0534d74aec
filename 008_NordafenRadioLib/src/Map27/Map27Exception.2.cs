using System;

namespace Nordafen.RadioLib.Map27
{
	// An exception class for MAP27 exceptions.  Generally reserved for exceptions due to errors 
	// parsing serial data.
	public class Map27Exception : Exception
	{
		/// <summary>
		/// Carries only a message; callers catch it to drop a frame that cannot be parsed or
		/// formatted.
		/// </summary>
		public Map27Exception(string message) : base(message)
		{
		}
	}
}
