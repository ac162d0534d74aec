using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Serial;

namespace Nordafen.RadioLib.Zalnodor
{
	/// <summary>
	/// Stack of a Zalnodor layer over a serial layer; the Zalnodor layer does STX/ETX framing,
	/// sequence numbers and response waits.
	/// </summary>
	public class ZalnodorStack : CommunicationStack<ZalnodorMessage>
	{
		private ZalnodorLayer _zalnodorLayer;
		public ZalnodorLayer ZalnodorLayer { get { return _zalnodorLayer; } }

		private SerialLayer _serialLayer;
		public SerialLayer SerialLayer { get { return _serialLayer; } }


		/// <summary>
		/// The Zalnodor layer goes in first with no anchor, so the serial layer can then be placed
		/// relative to it.
		/// </summary>
		public ZalnodorStack(ZalnodorConfiguration zalnodorConfiguration, SerialConfiguration serialConfiguration)
		{
			// Configure the Zalnodor serial user layer.
			_zalnodorLayer = new ZalnodorLayer(zalnodorConfiguration);

			// Add the Zalnodor user layer to this stack.  It will be the top-most layer in this stack.
			AddLayer(_zalnodorLayer, Placement.Above, null);

			// Configure the serial layer.
			_serialLayer = new SerialLayer(serialConfiguration);

			// Add the serial layer below the Zalnodor user layer, i.e., the bottom-most layer in this stack.
			AddLayer(_serialLayer, Placement.Below, _zalnodorLayer);
		}
	}
}
