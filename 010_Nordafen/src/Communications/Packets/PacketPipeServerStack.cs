/*
 * Byte stack for the pipe server: the pipe server layer is added first at the bottom, then
 * PacketLayer above it, framing outgoing and deframing incoming bytes.
 */
using Nordafen.Communications.Pipes;

namespace Nordafen.Communications.Packets
{
    public class PacketPipeServerStack : CommunicationStack<byte[]>
    {
        public PipeServerLayer PipeServerLayer { get; private set; }
        public PacketLayer PacketLayer { get; private set; }

        public PacketPipeServerStack(string pipeName)
        {
            PipeServerLayer = new PipeServerLayer(pipeName);
            PacketLayer = new PacketLayer();

            AddLayer(PipeServerLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeServerLayer);
        }
    }
}
