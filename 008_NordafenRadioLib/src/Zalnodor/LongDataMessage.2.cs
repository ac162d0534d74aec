using System;

using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Zalnodor
{
	// A long-data message is used to send arbitrary data to a fleetsync or nexedge radio; it
	// results in over-the-air transmissions.
	public class LongDataMessage : ZalnodorMessage
	{
		// The address of the fleetsync or nexedge radio.
		private IRadioAddress _address;
		public IRadioAddress Address { get { return _address; } }

		// The fleetsync data to send.
		private byte[] _data;


		// Constructors needed to send a long data message from within the ZalnodorMessage class.
		// Send data to a specific fleetsync radio.
		public LongDataMessage(int seq, FleetSyncAddress address, byte[] data) : base("G", seq)
		{
			_address = address;
			_data = data;
		}

		// Send data to a specific nexedge radio.
		public LongDataMessage(int seq, NexedgeAddress address, byte[] data) : base("gG", seq)
		{
			_address = address;
			_data = data;
		}

		// Constructors needed to send a long data message from within the FsLongDataMessage and NeLongDataMessage classes.
		// Send data to a specific fleetsync radio.
		public LongDataMessage(String cmd, int seq, FleetSyncAddress address, byte[] data) : base(cmd, seq)
		{
			_address = address;
			_data = data;
		}

		// Send data to a specific nexedge radio.
		public LongDataMessage(String cmd, int seq, NexedgeAddress address, byte[] data) : base(cmd, seq)
		{
			_address = address;
			_data = data;
		}


		public override string Description()
		{
			return string.Format("Long Data Message to {0}", _address);
		}

		protected override string FormatPayload()
		{
			// Throws if constructed with a null address or data.
			return _address.Format() + Conversions.ToHexString(_data, 0, false);
		}
	}
}
