/*
 * Builds a byte-array stack over a serial port, with a SerialLayer made from the given
 * configuration at the bottom and a PacketLayer framing data above it.
 */
using Nordafen.Common.Communications.Serial;

namespace Nordafen.Common.Communications.Packets {
    public class PacketStack : CommunicationStack<byte[]> {
        #region Properties

        public SerialLayer SerialLayer { get; }
        public PacketLayer PacketLayer { get; }

        #endregion

        public PacketStack(SerialConfiguration configuration)
        {
            SerialLayer = new SerialLayer(configuration);
            PacketLayer = new PacketLayer();

            // The serial layer is added first, since PacketLayer is placed above it.
            AddLayer(SerialLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, SerialLayer);
        }
    }
}
