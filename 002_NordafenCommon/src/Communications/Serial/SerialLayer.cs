using System;
using System.Linq;
using System.IO.Ports;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Serial
{
	/// <summary>
	/// This communication layer handles managing the serial port.
	/// It must be the bottom-most layer in the stack.
	/// </summary>
	public class SerialLayer : CommunicationLayer<byte[]>
	{
		private const int READ_BUFFER_SIZE = 2048;

		private SerialPort _port;

		public SerialConfiguration Configuration
		{
			get;
			set;
		}

		public SerialPort Port
		{
			get { return _port; }
		}

		public string PortName
		{
			// Forms names such as COM3 from PortNumber 3. A null configuration gives "COM".
			get { return $"COM{Configuration?.PortNumber}"; }
		}

		private byte[] _readBuffer = new byte[READ_BUFFER_SIZE];
		/// <summary>
		/// Starts at construction time so that the first OnPeriodic tries to open immediately.
		/// </summary>
		private DateTime _nextConnectRetry = DateTime.Now;

		public SerialLayer(SerialConfiguration configuration) : base("Serial Port")
		{
			Configuration = configuration;
		}

		public override void LowerLayerConnectedHasChanged(bool isConnected)
		{
			// Cannot happen, not possible
			throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer must be lowest layer");
		}

		public override void OnStart()
		{
			DebugMessage($"Attempting to connect to COM{Configuration.PortNumber} at {Configuration.Baudrate} baud");
		}

		public override void OnPeriodic()
		{
			// Attempt to connect, if not already connected
			if (!IsConnected)
			{
				TryPortConnect();
			}
			// Function as normal if connected
			else
			{
				ReadFromPort();
			}
		}

		public override void OnFinish()
		{
			ClosePort();
			IsConnected = false;
		}

		/// <summary>
		/// Attempts to open the serial port. After a failure, a new attempt is only made
		/// once the configured retry interval has passed.
		/// </summary>
		private void TryPortConnect()
		{
			// Only retry after the retry interval, otherwise simply return
			if (DateTime.Now > _nextConnectRetry)
			{
				ClosePort();

				try
				{
					if (_port != null)
					{
						_port.Dispose();
					}

					// Create the serial port
					_port = new SerialPort(PortName, Configuration.Baudrate);

					// Configure options
					_port.ReadTimeout = 1;
					// A write that blocks for more than 1 s returns Timeout but keeps the port
					// open.
					_port.WriteTimeout = 1000;
					switch (Configuration.StopBits)
					{
						case 0:
							_port.StopBits = StopBits.None;
							break;

						case 1:
							_port.StopBits = StopBits.One;
							break;

						case 2:
						default:
							_port.StopBits = StopBits.Two;
							break;
					}
					_port.RtsEnable = Configuration.InitialRtsEnable;
					_port.DtrEnable = Configuration.InitialDtrEnable;

					// Open the port
					_port.Open();
					IsConnected = true;
				}
				catch (Exception ex)
				{
					DebugMessage($"Failed to connect: {ex.Message}");
					IsConnected = false;
					// A retry is scheduled only after a failure. A later disconnect retries on the
					// next tick.
					_nextConnectRetry = DateTime.Now.AddMilliseconds(Configuration.ConnectRetryInterval);
				}
			}
		}

		private void ClosePort()
		{
			if (_port != null)
			{
				try
				{
					_port.Close();
				}
				catch
				{ }
			}
			IsConnected = false;
		}

		private void ReadFromPort()
		{
			int bytesRead = 0;
			try
			{
				int bytesAvailable = _port.BytesToRead;
				if (bytesAvailable > 0)
				{
					// Reads at most 2048 bytes per tick. Any remainder is read on later ticks.
					bytesRead = _port.Read(_readBuffer, 0, Math.Min(bytesAvailable, _readBuffer.Length));
				}
			}
			catch (TimeoutException)
			{
				// do nothing for timeout on read -- it's normal
				return;
			}
			catch (Exception)
			{
				// Any other read error marks the port disconnected, so the next tick reopens it.
				IsConnected = false;
			}
			
			if (bytesRead > 0)
			{
				byte[] localBuffer = new byte[bytesRead];
				Array.Copy(_readBuffer, localBuffer, bytesRead);

				DebugMessage("<- " + (Configuration.IsAscii ? Conversions.ToString(localBuffer) : localBuffer.ToHexString()));

				SendRawDataUp(localBuffer);
			}
		}

		private TransmitResult WriteToPort(byte[] buffer)
		{
			if (!IsConnected)
			{
				return TransmitResult.NotConnected;
			}

			try
			{
				_port.Write(buffer, 0, buffer.Length);
				DebugMessage("-> " + (Configuration.IsAscii ? Conversions.ToString(buffer) : buffer.ToHexString()));
				return TransmitResult.Success;
			}
			catch (TimeoutException)
			{
				return TransmitResult.Timeout;
			}
			catch (Exception)
			{
				IsConnected = false;
				return TransmitResult.NotConnected;
			}
		}
		
		public override TransmitResult TransmitMessage(byte[] message)
		{
			return TransmitRawData(message);
		}

		public override TransmitResult TransmitRawData(byte[] buffer)
		{
			return WriteToPort(buffer);
		}

		public override void HandleReceivedRawData(byte[] buffer)
		{
			// Cannot happen because HandleReceivedXXXX methods are only called by lower layers.
			throw new CommunicationException(CommunicationError.InvalidStack, "Serial layer cannot receive messages");
		}

		protected override void HandleReceivedMessage(byte[] message)
		{
			// Cannot happen because HandleReceivedXXXX methods are only called by lower layers.
			throw new CommunicationException(CommunicationError.InvalidStack, "Serial layer cannot receive messages");
		}
	}
}
