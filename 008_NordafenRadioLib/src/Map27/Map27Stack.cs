using Nordafen.Common.Communications;
using Nordafen.Common.Communications.Serial;

namespace Nordafen.RadioLib.Map27
{
	/// <summary>
	/// Stack of a MAP27 layer over a serial layer; framing, link credits and sequence numbers live
	/// in the MAP27 layer.
	/// </summary>
	public class Map27Stack : CommunicationStack<Map27Message>
	{
		private Map27Layer _map27Layer;
		public Map27Layer Map27Layer { get { return _map27Layer; } }

		private SerialLayer _serialLayer;
		public SerialLayer SerialLayer { get { return _serialLayer; } }


		/// <summary>
		/// The MAP27 layer goes in first with no anchor, so the serial layer can then be placed
		/// relative to it.
		/// </summary>
		public Map27Stack(SerialConfiguration serialConfiguration)
		{
			// Configure the MAP27 layer.
			_map27Layer = new Map27Layer();

			// Add the MAP27 layer to this stack.  It will be the top-most layer in this stack.
			AddLayer(_map27Layer, Placement.Above, null);

			// Configure the serial layer.
			_serialLayer = new SerialLayer(serialConfiguration);

			// Add the serial layer below the MAP27 layer, i.e., the bottom-most layer in this layer.
			AddLayer(_serialLayer, Placement.Below, _map27Layer);
		}
	}
}
