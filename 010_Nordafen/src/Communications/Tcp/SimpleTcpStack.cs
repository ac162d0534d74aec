/*
 * Builds a one-layer stack whose TcpLayer is added as the bottom layer, either dialing out from a
 * configuration or wrapping an already accepted socket.
 */
using System.Net;
using Nordafen.Extensions;

namespace Nordafen.Communications.Tcp
{
	/// <summary>
	/// A simple communication stack for TCP, composed of a single layer.
	/// </summary>
	public class SimpleTcpStack : CommunicationStack<byte[]>
	{
		public TcpLayer TcpLayer
		{
			get;
			private set;
		}
		
		public SimpleTcpStack(TcpConfiguration configuration)
		{
			TcpLayer = new TcpLayer("Tcp Layer", configuration);
			AddLayer(TcpLayer, Placement.Below, null);
		}

		/// <summary>
		/// A layer built from a socket is server side, so it never reconnects; once that socket
		/// drops, the stack stays disconnected.
		/// </summary>
		public SimpleTcpStack(System.Net.Sockets.Socket socket, bool isAscii)
		{
			TcpLayer = new TcpLayer("Tcp Layer", new TcpConfiguration(socket.RemoteEndPoint as IPEndPoint, isAscii), socket);
			AddLayer(TcpLayer, Placement.Below, null);
		}

		public void TransmitString(string message)
		{
			Transmit(message.ToBytesDirect());
		}
	}
}
