/*
 * Holds the local endpoint a TCP server binds to and whether address reuse is requested, which
 * defaults to true.
 */
using System.Net;

namespace Nordafen.Common.Communications.Tcp {
    public class TcpServerConfiguration {
        public bool ReuseAddress { get; set; }
        public IPEndPoint BindEndpoint { get; private set; }

        public TcpServerConfiguration(IPEndPoint bindEndpoint, bool reuseAddress = true) {
            BindEndpoint = bindEndpoint;
            ReuseAddress = reuseAddress;
        }
    }
}
