/*
 * Builds a byte-array stack for a named-pipe client, with a PipeClientLayer on the given pipe name
 * at the bottom and a PacketLayer above it.
 */
using Nordafen.Common.Communications.Pipes;

namespace Nordafen.Common.Communications.Packets {
    public class PacketPipeClientStack : CommunicationStack<byte[]> {
        #region Properties

        public PipeClientLayer PipeClientLayer { get; private set; }
        public PacketLayer PacketLayer { get; private set; }

        #endregion

        public PacketPipeClientStack(string pipeName)
        {
            PipeClientLayer = new PipeClientLayer(pipeName);
            PacketLayer = new PacketLayer();

            // The pipe layer goes in first because the next call places PacketLayer relative to
            // it.
            AddLayer(PipeClientLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeClientLayer);
        }
    }
}
