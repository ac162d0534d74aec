/*
 * Byte-array stack holding a single TCP layer, which either connects out as a client to the
 * configured endpoint or wraps an already connected socket whose remote endpoint becomes its
 * configuration.
 */
using System.Net;
using System.Net.Sockets;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Tcp {
    public class SimpleTcpStack : CommunicationStack<byte[]> {
        private TcpLayer _tcpLayer = null;

        public TcpLayer TcpLayer { get { return _tcpLayer; } }

        public SimpleTcpStack(TcpConfiguration configuration) {
            _tcpLayer = new TcpLayer("Tcp Layer", configuration);
            AddLayer(_tcpLayer, Placement.Below, null);
        }

        public SimpleTcpStack(Socket socket, bool isAscii) {
            _tcpLayer = new TcpLayer("Tcp Layer", new TcpConfiguration(socket.RemoteEndPoint as IPEndPoint, isAscii), socket);
            AddLayer(_tcpLayer, Placement.Below, null);
        }

        /// <summary>
        /// Converts the string with the ToBytes extension and queues it like any other transmit.
        /// </summary>
        public void TransmitString(string message) {
            Transmit(message.ToBytes());
        }
    }
}
