using Nordafen.Common.Communications.Udp;
using Nordafen.Common.Communications;

namespace Nordafen.SpriteLib.Protocol
{
    public class SpriteStack : CommunicationStack<SpriteMessage>
    {
        private UdpLayer _udpLayer;
        private SpriteLayer _spriteLayer;
        /// <summary>
        /// Retrieves the current configuration of the Udp (lower) layer.
        /// </summary>
        public UdpConfiguration UdpConfiguration { get { return _udpLayer.Configuration; } }
        /// <summary>
        /// Retrieves the Udp layer used in this stack.
        /// </summary>
        public UdpLayer UdpLayer { get { return _udpLayer; } }
        /// <summary>
        /// Retrieves the Sprite layer used in this stack.
        /// </summary>
        public SpriteLayer SpriteLayer { get { return _spriteLayer; } }

        /// <summary>
        /// The Sprite layer is added first and the UDP layer is then placed below it, so that
        /// UDP carries the Sprite layer's raw data.
        /// </summary>
        public SpriteStack(UdpConfiguration udpConfiguration)
        {
            _spriteLayer = new SpriteLayer();
            this.AddLayer(_spriteLayer, Placement.Above, null);

            _udpLayer = new UdpLayer("Udp layer for sprite", udpConfiguration);
            this.AddLayer(_udpLayer, Placement.Below, _spriteLayer);
        }
    }
}
