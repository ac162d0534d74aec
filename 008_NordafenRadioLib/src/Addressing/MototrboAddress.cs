using System;
using System.Net;

namespace Nordafen.RadioLib.Addressing
{
	// Class used to represent radio addresses through-out the stack.
	public class MototrboAddress : IRadioAddress
	{
		// The group bit in the 3rd byte.
		public bool IsGroup { get; private set; }

		// The radio ID, stored in the least significant 3 bytes.
		public UInt32 RadioId { get; private set; }

		// Property derived from IsGroup and RadioID.
		public IPAddress IPAddress
		{
			get
			{
				// The first octet gives group (0xE1) or unit (0x0C); the next three carry the ID.
				// ID 0x012345 as a unit gives 12.1.35.69.
				return new IPAddress(new byte[] { (byte)(IsGroup ? 0xE1 : 0x0C), (byte)(RadioId >> 16), (byte)(RadioId >> 8), (byte)(RadioId >> 0) });
			}
		}

		// Optional member used to specify the destination port number.
		public int Port { get; set; }


		public MototrboAddress(UInt32 radioId)
		{
			IsGroup = false;
			RadioId = radioId;
			Port = 0;
		}
		
		public MototrboAddress(UInt32 radioId, bool isGroup, int port)
		{
			RadioId = radioId;
			IsGroup = isGroup;
			Port = port;
		}

		/// <summary>
		/// Any first octet other than 0xE1 is read as a unit address, and only the last three
		/// octets form the ID.
		/// </summary>
		public MototrboAddress(IPAddress ipAddress, int port)
		{
			byte[] bytes = ipAddress.GetAddressBytes();
			IsGroup = (bytes[0] == 0xE1);
			RadioId = ((UInt32)bytes[1] << 16) | ((UInt32)bytes[2] << 8) | (bytes[3]);
			Port = port;
		}

		public MototrboAddress(IPAddress ipAddress) : this(ipAddress, 0)
		{
		}

		public MototrboAddress(IPEndPoint ipEndpoint) : this(ipEndpoint.Address, ipEndpoint.Port)
		{
		}

		public override string ToString() {

			if (IsGroup)
			{
				return "G" + RadioId.ToString();
			}
			else
			{
				return "M" + RadioId.ToString();
			}
		}

		public string Format()
		{
			return RadioId.ToString();
		}

		/// <summary>
		/// Accepts "M123" or "123" and returns null if the rest does not parse. Only the low 24
		/// bits are kept, so 16777217 becomes 1. A "G" prefix is not accepted.
		/// </summary>
		public static MototrboAddress Parse(string s)
		{
			// Remove the leading 'm' or 'M' if present.
			if (s.StartsWith("M", StringComparison.OrdinalIgnoreCase))
			{
				s = s.Substring(1);
			}

			// Parse the remaining string, returning null if we have an invalid string.
			UInt32 radioId;
			if (UInt32.TryParse(s, out radioId))
			{
				return new MototrboAddress(radioId & 0xFFFFFF);
			}
			
			return null;
		}
	}
}
