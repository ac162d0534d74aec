using System.Linq;
using System.Net;

namespace Nordafen.Communications.Tcp
{
	public class TcpConfiguration
	{
		public IPEndPoint RemoteEndpoint
		{
			get;
			private set;
		}

		public string RemoteIp
		{
			get { return RemoteEndpoint.Address.ToString(); }
		}

		public int RemotePort
		{
			get { return RemoteEndpoint.Port; }
		}

		/// <summary>
		/// If this is set to true, then this layer will send and receive text buffers as
		/// ASCII strings, as opposed to binary data.
		/// </summary>
		public bool IsAscii
		{
			get;
			private set;
		}

		public int ReconnectDelay
		{
			get;
			set;
		}

		/// <summary>
		/// If the RemoteEndpoint address could not be parsed as an IP address, this will
		/// contain the address string.
		/// </summary>
		public string Unresolved
		{
			get;
			private set;
		}

		/// <summary>
		/// Creates a configuration from an address string. If the address is not an IP
		/// address, it is kept as a host name and resolved when connecting.
		/// </summary>
		public TcpConfiguration(string address, int remotePort, bool isAscii)
		{
			IPAddress realIPAddress = null;
			if (IPAddress.TryParse(address, out realIPAddress))
			{
				RemoteEndpoint = new IPEndPoint(realIPAddress, remotePort);
			}
			else
			{
				// Temporarily set this to zero until the address has been resolved.
				RemoteEndpoint = new IPEndPoint(IPAddress.Parse("0.0.0.0"), remotePort);
				Unresolved = address;
			}

			IsAscii = isAscii;
			// A reconnect attempt is made at most every 5000 ms unless this is changed.
			ReconnectDelay = 5000;
		}

		public TcpConfiguration(IPAddress ip, int remotePort, bool isAscii) : this(new IPEndPoint(ip, remotePort), isAscii)
		{ }

		public TcpConfiguration(IPEndPoint remoteEndpoint, bool isAscii)
		{
			RemoteEndpoint = remoteEndpoint;
			IsAscii = isAscii;
			ReconnectDelay = 5000;
		}
	}
}
