/*
 * Byte stack over a serial port: a SerialLayer built from the given configuration sits at the
 * bottom, with PacketLayer framing above it.
 */
using Nordafen.Communications.Serial;

namespace Nordafen.Communications.Packets
{
    public class PacketStack : CommunicationStack<byte[]>
    {
        public SerialLayer SerialLayer { get; }
        public PacketLayer PacketLayer { get; }

        public PacketStack(SerialConfiguration configuration)
        {
            SerialLayer = new SerialLayer(configuration);
            PacketLayer = new PacketLayer();

            AddLayer(SerialLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, SerialLayer);
        }
    }
}
