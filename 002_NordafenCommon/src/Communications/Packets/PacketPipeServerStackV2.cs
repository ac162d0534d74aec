/*
 * Builds a byte-array stack for a named-pipe server. It matches PacketPipeServerStack except that
 * a PacketLayerV2 sits above the pipe layer instead of a PacketLayer.
 */
using Nordafen.Common.Communications.Pipes;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Packets
{
    public class PacketPipeServerStackV2 : CommunicationStack<byte[]>
    {
        #region Properties

        public PipeServerLayer PipeServerLayer { get; private set; }
        public PacketLayerV2 PacketLayer { get; private set; }

        #endregion

        public PacketPipeServerStackV2(string pipeName)
        {
            PipeServerLayer = new PipeServerLayer(pipeName);
            PacketLayer = new PacketLayerV2();

            // The pipe layer is added first, since PacketLayerV2 is then placed above it.
            AddLayer(PipeServerLayer, Placement.Below, null);
            AddLayer(PacketLayer, Placement.Above, PipeServerLayer);
        }
    }
}
