using System;
using System.Linq;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace Nordafen.Communications.Tcp
{
	/// <summary>
	/// A TCP 'server', which doesn't do any real communications itself.
	/// The server virtualizes 'accepting' incoming TCP connections, and hands
	/// the socket of the connection to other threads, when requested.
	/// </summary>
	public class TcpServer
	{
		private Thread _thread;
		private bool _shouldRun;

		private TcpListener _listener;

		private TcpServerConfiguration _configuration;

		public event Action<string> NewDebugMessage;
		public event Action<Socket> NewSocket;

		#region Queries Methods
		private bool ShouldRun
		{
			get
			{
				lock (this)
					return _shouldRun;
			}
			set
			{
				lock (this)
					_shouldRun = value;
			}
		}

		public bool IsRunning
		{
			get
			{
				lock (this)
					return _thread != null && _thread.IsAlive;
			}
		}
		#endregion
		#region Construction
		public TcpServer(TcpServerConfiguration configuration)
		{
			_configuration = configuration;
			// Always listens on all interfaces, whatever address is in BindEndpoint.
			_listener = new TcpListener(IPAddress.Any, configuration.BindEndpoint.Port);

			if (configuration.ReuseAddress)
			{
				// Allow the socket to be bound to an address that is already in use.
				_listener.Server.SetSocketOption(SocketOptionLevel.Socket,
					SocketOptionName.ReuseAddress, 1);
			}
		}

		/// <summary>
		/// The loopback address given here only supplies the port.
		/// </summary>
		public TcpServer(int port, bool reuseAddress = true) : this(new TcpServerConfiguration(
						new IPEndPoint(IPAddress.Parse("127.0.0.1"), port),
						reuseAddress))
		{ }
		#endregion

		private void DebugMessage(string message)
		{
			if (NewDebugMessage != null)
				NewDebugMessage(message);
		}

		/// <summary>
		/// Start advertising the serice. Will immediately connect with any tcp clients.
		/// </summary>
		public void Start()
		{
			if (IsRunning && ShouldRun)
			{
				return;
			}

			// A stop is in progress. The worker must finish calling _listener.Stop before the
			// listener is started again.
			if (IsRunning && !ShouldRun)
			{
				// We're still running, but in the process of shutting down. Wait for the thread to shut down before restarting
				_thread.Join();
			}
			_listener.Start();
			ShouldRun = true;
			_thread = new Thread(WorkerThreadEntry);
			_thread.Name = "TCP Server";
			_thread.IsBackground = true;
			_thread.Start();
		}

		/// <summary>
		/// Stop listening for new tcp connections
		/// </summary>
		/// <param name="waitForFinish">Wait for the listening thread to end before returning</param>
		public void Stop(bool waitForFinish)
		{
			if (!IsRunning)
			{
				return;
			}

			ShouldRun = false;
			if (waitForFinish)
			{
				_thread.Join();
			}
		}

		private void WorkerThreadEntry()
		{
			DebugMessage($"TCP Server has started listening to port {_configuration.BindEndpoint.Port}");

			IAsyncResult _acceptAsyncResult = null;
			AsyncCallback cb = new AsyncCallback(AcceptSocketCallback);

			// A new accept is started only once the previous one has completed, with polling every
			// 50 ms. A stop can therefore take up to about 50 ms to be noticed.
			while (ShouldRun)
			{
				if (_acceptAsyncResult == null || _acceptAsyncResult.IsCompleted)
				{
					_acceptAsyncResult = _listener.BeginAcceptSocket(cb, _listener);
				}

				Thread.Sleep(50);
			}

			// close and release TCP port
			_listener.Stop();

			DebugMessage("TCP Server has stopped");
		}

		private void AcceptSocketCallback(IAsyncResult ar)
		{
			TcpListener listener = ar.AsyncState as TcpListener;
			if (listener == null) return;

			Socket socket;
			try
			{
				// This throws once the listener has been stopped, which ends any accept still
				// pending.
				socket = listener.EndAcceptSocket(ar);
			}
			catch (Exception)
			{
				// Listener has been closed, we're shutting down. Break out of the listen loop.
				return;
			}
			
			// A connection accepted during shutdown is closed rather than handed out.
			if (!ShouldRun)
			{
				try
				{
					socket.Close();
				}
				catch
				{ }
				return;
			}

			if (socket.Connected)
			{
				DebugMessage($"New socket connected from {socket.RemoteEndPoint.ToString()}");
				// Ownership of the socket passes to the subscriber. If there is none, it is left
				// open.
				NewSocket?.Invoke(socket);
			}
		}
	}
}
