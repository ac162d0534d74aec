namespace Nordafen.RadioLib.Addressing
{
	// Nexedge as a completely unique address type; it's not lke traditional IP.
	public enum NexedgeAddressType
	{
		/// <summary>
		/// Values are the characters that stand for each address type.
		/// </summary>
		Unit = 'U',
		Group = 'G',
		Broadcast = 'B',
	}
}
