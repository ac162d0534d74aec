/*
 * Holds the local endpoint a UDP layer binds to and whether its logs show payloads as text or hex.
 */
using System.Net;

namespace Nordafen.Common.Communications.Udp {
    public class UdpConfiguration {
        private IPEndPoint _bindIpEndpoint = null;
        private bool _isAscii;

        public string BindIp { get { return _bindIpEndpoint.Address.ToString(); } }
        public int BindPort { get { return _bindIpEndpoint.Port; } }
        public IPEndPoint BindIpEndPoint { get { return _bindIpEndpoint; } }
        public bool IsAscii { get { return _isAscii; } }

        /// <summary>
        /// IPAddress.Parse throws FormatException for text that is not an IP address, so host names
        /// are not accepted here.
        /// </summary>
        public UdpConfiguration(string bindIp, int bindPort, bool isAscii) : this(new IPEndPoint(IPAddress.Parse(bindIp), bindPort), isAscii) { }

        public UdpConfiguration(IPEndPoint bindIpEndpoint, bool isAscii) {
            _bindIpEndpoint = bindIpEndpoint;
            _isAscii = isAscii;
        }

        public UdpConfiguration(IPAddress ip, int bindPort, bool isAscii) {
            _bindIpEndpoint = new IPEndPoint(ip, bindPort);
            _isAscii = isAscii;
        }
    }
}
