/*
 * ARS registration acknowledgement for a MOTOTRBO address, formatted as a fixed four-byte array
 * that ends with the refresh time.
 */
using System;

using Nordafen.Common;
using Nordafen.Common.Utility;
using Nordafen.RadioLib.Addressing;

namespace Nordafen.RadioLib.Mototrbo.Ars
{
	// The _Description() and Format() functions are overridden in this class.
	public class RegistrationAck : ArsMessage
	{
		private Byte _refreshTime;
		public Byte RefreshTime { get { return _refreshTime; } }

		public RegistrationAck(MototrboAddress address, Byte refreshTime) : base(address)
		{
			_refreshTime = refreshTime;
		}

		protected override string _Description()
		{
			return "Registration Acknowledgement";
		}

		public override byte[] Format()
		{
			// The refresh time is already a single byte, so it is copied unchanged into the last
			// position.
			return new byte[] { 0x00, 0x02, 0xBF, _refreshTime };
		}
	}
}
