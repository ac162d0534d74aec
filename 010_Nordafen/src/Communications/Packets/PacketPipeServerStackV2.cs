/*
 * Byte stack for the pipe server using PacketLayerV2 framing. The pipe server layer is added first
 * at the bottom, and the packet layer is added directly above it.
 */
using Nordafen.Communications.Pipes;

namespace Nordafen.Communications.Packets
{
    public class PacketPipeServerStackV2 : CommunicationStack<byte[]>
    {
        public PipeServerLayer PipeServerLayer { get; private set; }
        public PacketLayerV2 PacketLayer { get; private set; }

        public PacketPipeServerStackV2(string pipeName)
        {
            PipeServerLayer = new PipeServerLayer(pipeName);
            PacketLayer = new PacketLayerV2();

            AddLayer(PipeServerLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeServerLayer);
        }
    }
}
