/*
 * Byte stack for a pipe client: the pipe client layer is added first at the bottom, then
 * PacketLayer above it, so outgoing messages are framed before reaching the pipe.
 */
using Nordafen.Communications.Pipes;

namespace Nordafen.Communications.Packets
{
    public class PacketPipeClientStack : CommunicationStack<byte[]>
    {
        public PipeClientLayer PipeClientLayer { get; private set; }
        public PacketLayer PacketLayer { get; private set; }

        public PacketPipeClientStack(string pipeName)
        {
            PipeClientLayer = new PipeClientLayer(pipeName);
            PacketLayer = new PacketLayer();

            AddLayer(PipeClientLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeClientLayer);
        }
    }
}
