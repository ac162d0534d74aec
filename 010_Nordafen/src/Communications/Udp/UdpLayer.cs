using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Nordafen.Utility;
using Nordafen.Extensions;

namespace Nordafen.Communications.Udp
{
	/// <summary>
	/// This layer sits at the bottom of the stack and communicates to
	/// remote endpoints over UDP sockets. It also handles the
	/// low level details of socket binding and re-binding during
	/// failure.
	/// </summary>
	public class UdpLayer : CommunicationLayer<byte[]>
	{
		const int SOCKET_READ_BUFFER_SIZE = 0x800; // 2048
		const int MAX_READS_PER_CYCLE = 10;

		Socket _socket;
		UdpConfiguration _configuration;

		public UdpConfiguration Configuration
		{
			get { return _configuration; }
			set { _configuration = value; }
		}

		public UdpLayer(string name, UdpConfiguration configuration) : base(name)
		{
			_configuration = configuration;
		}

		private bool _showConnectionFailMessage = true;
		private TTimer _reconnectTimer = new TTimer(5000, checkNow: false);

		private void AttemptSocketConnect()
		{
			lock (this)
			{
				CloseSocket();

				_socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

				// allow the address to be reused
				_socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

				try
				{
					// Binding is what counts as "connected" for UDP, since there is no remote peer
					// to connect to. The socket is switched to non-blocking only after a
					// successful bind.
					_socket.Bind(_configuration.BindIpEndPoint);
					_socket.Blocking = false;
					// Re-arm the failure message so that the next bind failure after a success is
					// logged once again.
					_showConnectionFailMessage = true;
					IsConnected = true;
				}
				catch (SocketException ex)
				{
					// The bind is retried on every reconnect tick, so only the first failure in a
					// row is logged.
					if (_showConnectionFailMessage)
					{
						DebugMessage($"Failed to bind to {_configuration.BindIpEndPoint}: {ex.Message}");
						_showConnectionFailMessage = false;
					}
					IsConnected = false;
				}
			}
		}

		private void CloseSocket()
		{
			lock (this)
			{
				// no one is waiting on the read anymore, let it die on it's own when it's ready
				_readAsyncResult = null;

				if (_socket != null)
				{
					_socket.Close();
					_socket = null;
				}
				IsConnected = false;
			}
		}

		private byte[] _socketReadBuffer = new byte[SOCKET_READ_BUFFER_SIZE];
		private Queue<byte[]> _receivedQueue = new Queue<byte[]>();

		IAsyncResult _readAsyncResult = null;

		private void ReadFromSocket()
		{
			lock (this)
			{
				// if we are not connected, skip this
				if (!IsConnected)
				{
					return;
				}

				// we have an async read pending already, skip this
				if (_readAsyncResult != null)
				{
					return;
				}

				try
				{
					// Placeholder that BeginReceiveFrom requires. The real sender is read back in
					// ReadCallback through EndReceiveFrom.
					EndPoint endPoint = new IPEndPoint(0, 0);
					// At most one receive is outstanding at a time. Each completed read starts the
					// next one from ReadCallback.
					_readAsyncResult = _socket.BeginReceiveFrom(
						_socketReadBuffer, 
						0, 
						_socketReadBuffer.Length, 
						SocketFlags.None, 
						ref endPoint, 
						ReadCallback, 
						_socket);
				}
				catch (Exception ex)
				{
					DebugMessage("Error on BeginReceive: " + ex.Message);
					_readAsyncResult = null;
					IsConnected = false;
				}
			}
		}

		private void ReadCallback(IAsyncResult ar)
		{
			Socket socket = ar.AsyncState as Socket;

			int bytesRead = 0;
			EndPoint remoteEndPoint = new IPEndPoint(0, 0);
			lock (this)
			{
				try
				{
					// A fresh endpoint is filled here with the sender of this datagram.
					bytesRead = socket.EndReceiveFrom(ar, ref remoteEndPoint);
				}
				catch (SocketException ex)
				{
					if (ex.SocketErrorCode != SocketError.WouldBlock)
					{
						// Any other SocketException means we should close the soccket
						DebugMessage("Error while reading socket: " + ex.Message + " [" + ex.ErrorCode.ToString() + "]");
						IsConnected = false;
					}
				}
				catch (ObjectDisposedException)
				{
					// Stack is shutting down and socket was closed by user code
				}
				catch (Exception ex)
				{
					// Surprised by anything else that got through
					DebugMessage("Error while reading socket: " + ex.Message);
				}

				// Only IPv4 senders are passed up, because the endpoint prefix is built from an
				// IPEndPoint of that family.
				if (bytesRead > 0 && remoteEndPoint != null && remoteEndPoint.AddressFamily == AddressFamily.InterNetwork)
				{
					// Each upward buffer is the sender's endpoint bytes followed by the payload. A
					// reply is sent by handing the same layout to WriteToSocket.
					byte[] endpointBytes = EndpointConvert.ToBytes((remoteEndPoint as IPEndPoint));
					byte[] localBuffer = new byte[bytesRead + endpointBytes.Length];
					endpointBytes.CopyTo(localBuffer, 0);
					Array.Copy(_socketReadBuffer, 0, localBuffer, endpointBytes.Length, bytesRead);

					DebugMessage("<- [" + (remoteEndPoint as IPEndPoint).ToString() + "] " + (_configuration.IsAscii ? _socketReadBuffer.ToStringDirect(0, bytesRead) : _socketReadBuffer.ToHexString(0, bytesRead)));

					// Pass all the message received up the communication stack
					SendRawDataUp(localBuffer);
				}

				// Cleared under the lock so that the next ReadFromSocket call may start a new
				// receive.
				_readAsyncResult = null;
			}

			// loop to read again, our connection is still fine
			if (bytesRead > 0)
			{
				// This call is outside the lock. A zero-byte result or an error leaves re-arming
				// to the next OnPeriodic.
				ReadFromSocket();
			}
		}

		private TransmitResult WriteToSocket(byte[] buffer)
		{
			lock (this)
			{
				if (!IsConnected)
				{
					return TransmitResult.NotConnected;
				}

				// The first 6 bytes are read as the destination endpoint, so at least one payload
				// byte is required. For example, a 10-byte buffer sends 4 bytes.
				if (buffer.Length < 7)
				{
					return TransmitResult.InvalidMessage;
				}

				try
				{
					IPEndPoint endPoint = EndpointConvert.ToIPEndPoint(buffer, 0);
					byte[] data = buffer.SubArray(6, buffer.Length - 6);

					// A short datagram send is reported as NotConnected rather than as partial
					// success.
					if (_socket.SendTo(data, SocketFlags.None, endPoint) == data.Length)
					{
						DebugMessage("-> [" + endPoint.ToString() + "] " + (_configuration.IsAscii ? data.ToStringDirect() : data.ToHexString()));
						return TransmitResult.Success;
					}
					else
					{
						return TransmitResult.NotConnected;
					}
				}
				catch (SocketException ex)
				{
					if (ex.SocketErrorCode == SocketError.WouldBlock)
					{
						// Communications has been throttled.
						return TransmitResult.Throttled;
					}
					else
					{
						DebugMessage("Error while sending to socket: " + ex.Message + " [" + ex.ErrorCode.ToString() + "]");
						IsConnected = false;
						return TransmitResult.NotConnected;
					}
				}
			}
		}

		public override void OnStart()
		{
			_showConnectionFailMessage = true;
			// Makes the first OnPeriodic attempt the bind immediately instead of waiting for the 5
			// second timer.
			_reconnectTimer.ForceFire();
		}

		public override void OnPeriodic()
		{
			if (!IsConnected)
			{
				if (_reconnectTimer.HasFired())
				{
					AttemptSocketConnect();
					// Rearms the 5 second timer whether the bind worked or not, which limits
					// retries to one every 5 seconds.
					_reconnectTimer.ForceFire();
				}
			}
			else
			{
				// Only starts a receive when none is pending. Data arrives through ReadCallback,
				// not on this thread.
				ReadFromSocket();
			}
		}

		public override void OnFinish()
		{
			CloseSocket();
		}

		public override void LowerLayerConnectedHasChanged(bool isConnected)
		{
			// Cannot happen, not possible
			throw new CommunicationException(CommunicationError.InvalidStack, "Udp layer must be lowest layer");
		}

		public override TransmitResult TransmitMessage(byte[] message)
		{
			return TransmitRawData(message);
		}

		public override TransmitResult TransmitRawData(byte[] buffer)
		{
			return WriteToSocket(buffer);
		}

		public override void HandleReceivedRawData(byte[] buffer)
		{
			// Cannot happen because HandleReceivedXXXX methods are only called by lower layers.
			throw new CommunicationException(CommunicationError.InvalidStack, "Udp layer cannot receive messages");
		}

		protected override void HandleReceivedMessage(byte[] message)
		{
			// Cannot happen because HandleReceivedXXXX methods are only called by lower layers.
			throw new CommunicationException(CommunicationError.InvalidStack, "Udp layer cannot receive messages");
		}
	}
}
