/*
 * Long data message to a FleetSync address, sent with command "G".
 */
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Zalnodor
{
	public class FsLongDataMessage : LongDataMessage
	{
		public FsLongDataMessage(int seq, FleetSyncAddress address, byte[] data) : base("G", seq, address, data)
		{
		}
	}
}
