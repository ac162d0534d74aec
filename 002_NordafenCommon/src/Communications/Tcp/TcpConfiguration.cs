/*
 * Holds the remote endpoint for a TCP layer, whether its logs show data as text or hex, and the
 * delay between connect attempts.
 */
using System.Net;

namespace Nordafen.Common.Communications.Tcp {
    public class TcpConfiguration {
        public IPEndPoint RemoteEndpoint { get; private set; }
        public bool IsAscii { get; private set; }
        public int ReconnectDelay { get; set; }

        public string Unresolved { get; private set; }

        public string RemoteIp { get { return RemoteEndpoint.Address.ToString(); } }
        public int RemotePort { get { return RemoteEndpoint.Port; } }

        public TcpConfiguration(string address, int remotePort, bool isAscii) {
            if(IPAddress.TryParse(address, out IPAddress ipAddress)) {
                RemoteEndpoint = new IPEndPoint(ipAddress, remotePort);
            } else {
                RemoteEndpoint = new IPEndPoint(IPAddress.Parse("0.0.0.0"), remotePort);
                Unresolved = address;
            }

            IsAscii = isAscii;
            // Milliseconds between connect attempts; 5000 unless it is changed after construction.
            ReconnectDelay = 5000;
        }

        public TcpConfiguration(IPAddress ip, int remotePort, bool isAscii) : this(new IPEndPoint(ip, remotePort), isAscii) { }

        public TcpConfiguration(IPEndPoint remoteEndpoint, bool isAscii) {
            RemoteEndpoint = remoteEndpoint;
            IsAscii = isAscii;
            ReconnectDelay = 5000;
        }
    }
}
