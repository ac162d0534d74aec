/*
 * Byte stack for a pipe client using PacketLayerV2 framing. The pipe client layer is added first
 * at the bottom, and the packet layer is added directly above it.
 */
using Nordafen.Communications.Pipes;

namespace Nordafen.Communications.Packets
{
    public class PacketPipeClientStackV2 : CommunicationStack<byte[]>
    {
        public PipeClientLayer PipeClientLayer { get; private set; }
        public PacketLayerV2 PacketLayer { get; private set; }

        public PacketPipeClientStackV2(string pipeName)
        {
            PipeClientLayer = new PipeClientLayer(pipeName);
            PacketLayer = new PacketLayerV2();

            AddLayer(PipeClientLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeClientLayer);
        }
    }
}
