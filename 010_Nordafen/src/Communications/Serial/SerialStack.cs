using Nordafen.Extensions;

namespace Nordafen.Communications.Serial
{
	/// <summary>
	/// A communication stack for serial port communications. This is probably the most basic stack, composed of a single layer.
	/// </summary>
	public class SerialStack : CommunicationStack<byte[]>
	{
		public SerialLayer SerialLayer
		{
			get;
			private set;
		}

		public SerialStack(SerialConfiguration configuration)
		{
			SerialLayer = new SerialLayer(configuration);
			// The only layer of this stack, so it is also the bottom layer, as SerialLayer
			// requires.
			AddLayer(SerialLayer, Placement.Below, null);
		}

		public void TransmitString(string message)
		{
			// The string's bytes are sent directly, with no line ending added.
			Transmit(message.ToBytesDirect());
		}
	}
}
