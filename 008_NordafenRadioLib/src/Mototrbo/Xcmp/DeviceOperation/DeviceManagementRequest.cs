/*
 * Builds a device management request made of a function, a fixed device type and a device id. It
 * can only be formatted; parsing throws.
 */
using System;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
    public class DeviceManagementRequest : XcmpMessage
    {
        private const int FUNCTION_OFFSET = 2;
        private const int DEVICE_TYPE_OFFSET = 3;
        private const int DEVICE_ID_OFFSET = 4;

        private XcmpDevMgmtFunction _function;
        private byte _deviceId;


        public XcmpDevMgmtFunction Function
        {
            get { return _function; }
        }

        public byte DeviceId
        {
            get { return _deviceId; }
        }

        /// <summary>
        /// An instance field rather than a constant, but no code here changes it, so every request
        /// carries this type byte.
        /// </summary>
        private byte DEFAULT_DEVICE_TYPE = 0x07;

        public DeviceManagementRequest(XcmpDevMgmtFunction function, byte deviceId)
            : base(XcmpOpcode.DEVMGMTREQ)
        {
            // Three payload bytes at indexes 2, 3 and 4: the function, the device type and the
            // device id.
            PayloadLength = 3;

            _function = function;
            _deviceId = deviceId;
        }

        protected override void ParsePayload(byte[] buffer, int offset) {
            throw new NotImplementedException();
        }

        protected override void FormatPayload(byte[] buffer)
        {
            buffer[FUNCTION_OFFSET] = (byte)_function;
            buffer[DEVICE_TYPE_OFFSET] = DEFAULT_DEVICE_TYPE;
            buffer[DEVICE_ID_OFFSET] = _deviceId;
        }

        public override string Description()
        {
            return String.Format("Device Management Request ({0:X4}) Function={1}, DeviceId={2}", (ushort)Opcode, _function, _deviceId);
        }
    }
}
