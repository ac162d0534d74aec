/*
 * Builds a byte-array stack for a named-pipe client. It matches PacketPipeClientStack except that
 * a PacketLayerV2 sits above the pipe layer instead of a PacketLayer.
 */
using Nordafen.Common.Communications.Pipes;

namespace Nordafen.Common.Communications.Packets
{
    public class PacketPipeClientStackV2 : CommunicationStack<byte[]>
    {
        #region Properties

        public PipeClientLayer PipeClientLayer { get; private set; }
        public PacketLayerV2 PacketLayer { get; private set; }

        #endregion

        public PacketPipeClientStackV2(string pipeName)
        {
            PipeClientLayer = new PipeClientLayer(pipeName);
            PacketLayer = new PacketLayerV2();

            // The pipe layer is added first, since PacketLayerV2 is then placed above it.
            AddLayer(PipeClientLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeClientLayer);
        }
    }
}
