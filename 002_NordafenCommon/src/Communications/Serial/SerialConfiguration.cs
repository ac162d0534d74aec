using System.IO.Ports;

namespace Nordafen.Common.Communications.Serial
{
	public class SerialConfiguration
	{
		public int PortNumber
		{
			get;
			private set;
		}

		public int Baudrate
		{
			get;
			private set;
		}

		public bool IsAscii
		{
			get;
			private set;
		}

		/// <summary>
		/// How long to wait before trying to connect again. Measured in millisecond delay.
		/// Default is 5 seconds.
		/// </summary>
		public int ConnectRetryInterval
		{
			get;
			// Used by SerialLayer between failed open attempts.
			private set;
		} = 5000;

		/// <summary>
		/// Sets the number of stop bits used when communicating via this port. Defaults to 1.
		/// </summary>
		public int StopBits
		{
			get;
			private set;
		}

		/// <summary>
		/// Determines if the request to send pin is set on port open. This defaults to false, and should be left that way unless
		/// the communications protocol on the port need to be modified.
		/// </summary>
		public bool InitialRtsEnable
		{
			get;
			set;
		}
		/// <summary>
		/// Determines if the data terminal ready pin is set on port open. This defaults to false, and should be left that way unless
		/// the communications protocol on the port need to be modified.
		/// </summary>
		public bool InitialDtrEnable
		{
			get;
			set;
		}

		/// <summary>
		/// Defaults to one stop bit.
		/// </summary>
		public SerialConfiguration(int portNumber, int baudrate, bool isAscii) : this(portNumber, baudrate, isAscii, 1)
		{ }

		public SerialConfiguration(int portNumber, int baudrate, bool isAscii, int stopBits)
		{
			PortNumber = portNumber;
			Baudrate = baudrate;
			IsAscii = isAscii;
			StopBits = stopBits;
			// Both control lines start off unless set before the port is opened.
			InitialDtrEnable = false;
			InitialRtsEnable = false;
		}
	}
}
