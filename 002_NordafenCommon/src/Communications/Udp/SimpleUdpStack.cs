/*
 * Stack of a single UDP layer whose messages carry the remote endpoint as a byte prefix ahead of
 * the payload; these helpers build and strip that prefix.
 */
using System.Net;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Udp {
    public class SimpleUdpStack : CommunicationStack<byte[]> {
        private UdpLayer _udpLayer = null;

        public UdpLayer UdpLayer { get { return _udpLayer; } }

        public SimpleUdpStack(UdpConfiguration configuration) {
            _udpLayer = new UdpLayer("Udp Layer", configuration);
            AddLayer(_udpLayer, Placement.Below, null);
        }

        /// <summary>
        /// A null endpoint or message is ignored and nothing is queued. The prefix comes from the
        /// ToBytes extension, and the payload follows it.
        /// </summary>
        public void TransmitWithAddress(IPEndPoint remoteIpEndpoint, byte[] message) {
            if(message == null || remoteIpEndpoint == null) return;

            byte[] addressPrefix = remoteIpEndpoint.ToBytes();
            byte[] fullMessage = new byte[message.Length + addressPrefix.Length];

            addressPrefix.CopyTo(fullMessage, 0);
            message.CopyTo(fullMessage, addressPrefix.Length);

            Transmit(fullMessage);
        }

        public void TransmitWithAddress(IPAddress ipAddress, int port, byte[] message) {
            TransmitWithAddress(new IPEndPoint(ipAddress, port), message);
        }

        /// <summary>
        /// Returns null, with a null endpoint, when nothing is queued or when no payload follows
        /// the six prefix bytes. Example: a 10-byte message yields 4 payload bytes, copied from
        /// offset 6.
        /// </summary>
        public byte[] ReceiveWithAddress(out IPEndPoint remoteIpEndpoint) {
            remoteIpEndpoint = null;

            var rxMessage = ReceiveCasted();
            if(rxMessage == null || rxMessage.Length < 7) return null;

            remoteIpEndpoint = rxMessage.ToIPEndPoint(0);

            byte[] message = new byte[rxMessage.Length - 6];
            System.Array.Copy(rxMessage, 6, message, 0, message.Length);
            return message;
        }
    }
}
