/*
 * Represents the XNL device connection request. Parsing reads the preferred address, device type,
 * authentication index and two 32-bit data words from fixed positions after the 12-byte header.
 * The building constructor sets the header to XNL control with rollover counter and transaction id
 * 0. It sets a 12-byte payload, so the base Format allocates 24 bytes, which ends exactly at
 * DATA2_OFFSET plus 4.
 */
using System;

using Nordafen.Common.ParseFormat;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
	class XnlConnRequest : XnlMessage
	{
		/// <summary>
		/// Offsets count from the message start, including the 12-byte XNL header. FormatPayload
		/// writes at them directly, while ParsePayload adds the parse offset.
		/// </summary>
		private const int PREFERRED_ADDRESS_OFFSET = 12;
		private const int DEVICE_TYPE_OFFSET = 14;
		private const int AUTHENTICATION_INDEX_OFFSET = 15;
		private const int DATA1_OFFSET = 16;
		private const int DATA2_OFFSET = 20;
		
		private int _preferredAddress;
		private XnlDeviceType _deviceType;
		private XnlAuthenticationIndex _authenticationIndex;
		private uint _data1;
		private uint _data2;
		
		public int PreferredAddress	{ get { return _preferredAddress; } }
		public XnlDeviceType DeviceType { get { return _deviceType; } }
		public XnlAuthenticationIndex AuthenticationIndex { get { return _authenticationIndex; } }
		public uint Data1 { get { return _data1; } }
		public uint Data2 { get { return _data2; } }
		
		/// <summary>
		/// Every field is filled by ParsePayload, which the base constructor calls after reading
		/// the header.
		/// </summary>
		public XnlConnRequest(byte[] buffer, int offset) : base(buffer, offset)
		{
		}
		
		public XnlConnRequest(int destinationAddress, int sourceAddress, XnlDeviceType deviceType, uint data1, uint data2) : base(
			XnlOpcode.XNL_DEVICE_CONN_REQUEST,
			XnlProtocolId.XNL_CTRL,
			0,
			destinationAddress, 
			sourceAddress,
			0)
		{
			// This constructor always sends a preferred address of 0.
			_preferredAddress = 0;
			_deviceType = deviceType;
			// Option boards use authentication index OptionBoard, and every other device type uses
			// Peripheral.
			_authenticationIndex = (deviceType == XnlDeviceType.OptionBoard) ? XnlAuthenticationIndex.OptionBoard : XnlAuthenticationIndex.Peripheral;
			_data1 = data1;
			_data2 = data2;

			PayloadLength = 12;
		}

		protected override void ParsePayload(byte[] buffer, int offset)
		{
			_preferredAddress = NetworkBitConverter.ToUInt16(buffer, offset + PREFERRED_ADDRESS_OFFSET);
			_deviceType = (XnlDeviceType)buffer[offset + DEVICE_TYPE_OFFSET];
			_authenticationIndex = (XnlAuthenticationIndex)buffer[offset + AUTHENTICATION_INDEX_OFFSET];
			_data1 = NetworkBitConverter.ToUInt32(buffer, offset + DATA1_OFFSET);
			_data2 = NetworkBitConverter.ToUInt32(buffer, offset + DATA2_OFFSET);
		}
		
		protected override void FormatPayload(byte[] buffer)
		{
			NetworkBitConverter.GetBytes((ushort)_preferredAddress).CopyTo(buffer, PREFERRED_ADDRESS_OFFSET);
			buffer[DEVICE_TYPE_OFFSET] = (byte)_deviceType;
			buffer[AUTHENTICATION_INDEX_OFFSET] = (byte)_authenticationIndex;
			NetworkBitConverter.GetBytes(_data1).CopyTo(buffer, DATA1_OFFSET);
			NetworkBitConverter.GetBytes(_data2).CopyTo(buffer, DATA2_OFFSET);
		}
		
	}
}
