using Nordafen.Common;

namespace Nordafen.RadioLib.Zalnodor
{
	/// <summary>
	/// Holds the protocol choice for a Zalnodor layer; set only at construction.
	/// </summary>
	public class ZalnodorConfiguration
	{
		private ZalnodorProtocol _protocol;
		public ZalnodorProtocol Protocol { get { return _protocol; } }


		public ZalnodorConfiguration(ZalnodorProtocol protocol)
		{
			_protocol = protocol;
		}
	}
}
