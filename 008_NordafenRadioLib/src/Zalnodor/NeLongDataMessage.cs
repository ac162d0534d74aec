/*
 * Long data message to a Nexedge address, sent with command "gG".
 */
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Zalnodor
{
	public class NeLongDataMessage : LongDataMessage
	{
		public NeLongDataMessage(int seq, NexedgeAddress address, byte[] data) : base("gG", seq, address, data)
		{
		}
	}
}
