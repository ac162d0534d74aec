/*
 * Builds a byte-array stack for a named-pipe server, with a PipeServerLayer on the given pipe name
 * at the bottom and a PacketLayer above it.
 */
using Nordafen.Common.Communications.Pipes;

namespace Nordafen.Common.Communications.Packets {
    public class PacketPipeServerStack : CommunicationStack<byte[]> {
        #region Properties

        public PipeServerLayer PipeServerLayer { get; private set; }
        public PacketLayer PacketLayer { get; private set; }

        #endregion

        public PacketPipeServerStack(string pipeName)
        {
            PipeServerLayer = new PipeServerLayer(pipeName);
            PacketLayer = new PacketLayer();

            // The pipe layer goes in first because the next call places PacketLayer relative to
            // it.
            AddLayer(PipeServerLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeServerLayer);
        }
    }
}
