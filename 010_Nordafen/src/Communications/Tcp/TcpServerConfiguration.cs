/*
 * Holds the endpoint and address-reuse flag that TcpServer reads when constructed; only the
 * endpoint's port is used for binding.
 */
using System.Net;

namespace Nordafen.Communications.Tcp
{
	public class TcpServerConfiguration
	{
		public bool ReuseAddress
		{
			get;
			set;
		}

		public IPEndPoint BindEndpoint
		{
			get;
			private set;
		}

		public TcpServerConfiguration(IPEndPoint bindEndpoint, bool reuseAddress = true)
		{
			BindEndpoint = bindEndpoint;
			ReuseAddress = reuseAddress;
		}
	}
}
