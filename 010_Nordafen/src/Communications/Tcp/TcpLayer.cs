using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Nordafen.Utility;
using Nordafen.Extensions;

namespace Nordafen.Communications.Tcp
{
	/// <summary>
	/// This layer sits at the bottom of the stack and communicates to
	/// a server or client over TCP/IP sockets. It also handles the
	/// low level details of socket connecting and re-connecting during
	/// failure.
	/// </summary>
	public class TcpLayer : CommunicationLayer<byte[]>
	{
		const int SOCKET_READ_BUFFER_SIZE = 0x800; // 2048
		const int MAX_READS_PER_CYCLE = 10;

		Socket _socket;

		public TcpConfiguration Configuration
		{
			get;
			set;
		}

		public bool IsClientSide
		{
			get;
			private set;
		}

		public bool ResolveFailed
		{
			get;
			private set;
		}

		public event Action<bool> ConnectResult;

		public string RemoteIPAddress
		{ 
			get
			{
				try
				{
					// A host name configuration reports the name rather than the resolved address.
					if (!string.IsNullOrEmpty(Configuration.Unresolved))
						return Configuration.Unresolved;

					// Any failure here, such as a null or closed socket, falls through to the
					// empty string.
					return (_socket.RemoteEndPoint as IPEndPoint).Address.ToString();
				}
				catch
				{
					return "";
				}
			}
		}
		
		public TcpLayer(string name, TcpConfiguration configuration) : base(name)
		{
			Configuration = configuration;
			_socket = null;
			IsClientSide = true;
		}

		public TcpLayer(string name, TcpConfiguration configuration, Socket socket) : base(name)
		{
			Configuration = configuration;
			_socket = socket;
			// A blocking send on an accepted socket fails with TimedOut after 10 s, and
			// WriteToSocket reports that as Throttled.
			_socket.SendTimeout = 10000; // 10 seconds
			IsClientSide = false;
		}

		public override void LowerLayerConnectedHasChanged(bool isConnected)
		{
			// Cannot happen, not possible
			throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer must be lowest layer");
		}

		private bool _showConnectionFailMessage = true;
		private DateTime _nextConnectAttempt = DateTime.Now;
		
		public override void OnStart()
		{
			lock (this)
			{
				_showConnectionFailMessage = true;
				ResolveFailed = false;
				if (!IsClientSide)
				{
					// A server-side layer never reconnects, so its state comes only from the
					// socket it was given.
					IsConnected = _socket.Connected;
				}
			}
		}

		public override void OnPeriodic()
		{
			lock (this)
			{
				// Read messages from the socket
				if (IsConnected)
				{
					// Queued data is passed up on the periodic thread, not the socket callback
					// thread. The next receive is armed afterwards.
					HandleReceivedBytes();
					ReadFromSocket();
					return;
				}
				
				// Attempt to connect our socket (you can only connect client-side)
				if (IsClientSide)
				{
					// Starts a new attempt once the delay has passed. If a connect is still
					// pending, it is abandoned only after 60 s past the scheduled time.
					if (_connectAsyncResult == null && DateTime.Now > _nextConnectAttempt ||
						_connectAsyncResult != null && DateTime.Now > _nextConnectAttempt.AddSeconds(60))
					{
						AttemptSocketConnect();
						_nextConnectAttempt = DateTime.Now.AddMilliseconds(Configuration.ReconnectDelay);
					}
				}
			}
		}

		public override void OnFinish()
		{
			lock (this)
			{
				CloseSocket();
				_connectAsyncResult = null;
			}
			// This is set outside the lock, after the socket is closed.
			IsConnected = false;
		}

		/// <summary>
		/// This will close this instances socket and cause it to reconnect.
		/// </summary>
		public void ForceReconnect()
		{
			CloseSocket();
		}

		private void AttemptSocketConnect()
		{
			// Any previous socket is closed first. Its late ConnectCallback is then ignored
			// because it no longer matches _socket.
			CloseSocket();

			IPEndPoint endPoint = Configuration.RemoteEndpoint;
			if (!string.IsNullOrEmpty(Configuration.Unresolved))
			{
				string hostName = Configuration.Unresolved;
				try
				{
					// The host name is re-resolved on every attempt and only IPv4 addresses are
					// used. An empty list throws from First and is handled as a resolve failure.
					IPAddress ipaddress = System.Net.Dns.GetHostEntry(hostName).AddressList
						.Where(x => x.AddressFamily == AddressFamily.InterNetwork)
						.First();
					if (ipaddress == null)
					{
						throw new Exception();
					}
					endPoint = new IPEndPoint(ipaddress, Configuration.RemotePort);
				}
				catch
				{
					ResolveFailed = true;
					DebugMessage($"Failed to resolve address \"{hostName}\"");
					if (ConnectResult != null)
					{
						// Subscribers are told of the failure right away. The next attempt follows
						// after ReconnectDelay.
						ConnectResult(IsConnected);
					}
					return;
				}
			}
			ResolveFailed = false;
			_socket = new Socket(endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			DebugMessage($"Attempting to connect socket at {endPoint.Address}:{Configuration.RemotePort}...");
			_connectAsyncResult = _socket.BeginConnect(endPoint, ConnectCallback, _socket);
		}

		private void ConnectCallback(IAsyncResult ar)
		{
			Socket socket = ar.AsyncState as Socket;

			lock (this)
			{
				// The callback belongs to a socket that has since been closed or replaced, so its
				// result is dropped.
				if (socket == null || socket != _socket)
				{
					if (ar == _connectAsyncResult)
					{
						_connectAsyncResult = null;
					}
					return;
				}

				try
				{
					socket.EndConnect(ar);
					socket.Blocking = false;
					// Clearing the flag here means a failure after a successful connect is not
					// logged.
					_showConnectionFailMessage = false;
					IsConnected = true;
				}
				catch (SocketException ex)
				{
					if (_showConnectionFailMessage)
					{
						DebugMessage("Failed to connect: " + ex.Message);
						_showConnectionFailMessage = false;
					}
					IsConnected = false;
				}

				// If the layer that's listening for connection events, let it know
				// that the connection was made successfully, or not
				if(ConnectResult != null)
				{
					// The event is raised inside the lock on the callback thread.
					ConnectResult(IsConnected);
				}
				
				// Clearing this lets OnPeriodic schedule the next attempt without the 60 s wait.
				_connectAsyncResult = null;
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
		
		IAsyncResult _connectAsyncResult = null;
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
					_readAsyncResult = _socket.BeginReceive(_socketReadBuffer, 0, _socketReadBuffer.Length, SocketFlags.None, ReadCallback, _socket);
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
			lock (this)
			{
				try
				{
					// A return of zero means the peer closed the connection in an orderly way.
					bytesRead = socket.EndReceive(ar);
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
				
				if (bytesRead > 0)
				{
					byte[] localBuffer = new byte[bytesRead];
					Array.Copy(_socketReadBuffer, localBuffer, bytesRead);

					DebugMessage("<- " + (Configuration.IsAscii ? localBuffer.ToStringDirect() : localBuffer.ToHexString()));

					// Data is queued rather than sent up here, so upper layers only run on the
					// OnPeriodic thread.
					_receivedQueue.Enqueue(localBuffer);
				}
				else
				{
					DebugMessage("Socket has been closed on the other end.");
					IsConnected = false;
				}
				_readAsyncResult = null;
			}

			// loop to read again, our connection is still fine
			if (bytesRead > 0)
			{
				ReadFromSocket();
			}
		}

		private void HandleReceivedBytes()
		{
			List<byte[]> receivedBytes;
			
			lock (this)
			{
				// The queue is copied and cleared under the lock. Upper layers then run without
				// holding it.
				receivedBytes = _receivedQueue.ToList();
				_receivedQueue.Clear();
			}

			foreach (byte[] buffer in receivedBytes)
			{
				SendRawDataUp(buffer);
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

				try
				{
					// A short send leaves the stream in an unknown state, so the connection is dropped.
					if (_socket.Send(buffer) == buffer.Length)
					{
						DebugMessage("-> " + (Configuration.IsAscii ? buffer.ToStringDirect() : buffer.ToHexString()));
						return TransmitResult.Success;
					}
					else
					{
						DebugMessage("Partial send to socket, dropping connection");
						IsConnected = false;
						return TransmitResult.NotConnected;
					}
				}
				catch (SocketException ex)
				{
					SocketError error = ex.SocketErrorCode;

					// Assume that WouldBlock and TimedOut occur when comm is throttled
					if (error == SocketError.WouldBlock || error == SocketError.TimedOut)
					{
						DebugMessage("Communication throttled, cannot send message yet");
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
			throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer cannot receive messages");
		}

		protected override void HandleReceivedMessage(byte[] message)
		{
			// Cannot happen because HandleReceivedXXXX methods are only called by lower layers.
			throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer cannot receive messages");
		}
	}
}
