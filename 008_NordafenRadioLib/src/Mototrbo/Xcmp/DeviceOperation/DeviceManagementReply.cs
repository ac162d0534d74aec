/*
 * Reads a device management reply: the result at offset 2, the function at 3, the device id at 5
 * and the state at 6. Byte 4, named by DEVICE_TYPE_OFFSET, is not read. Formatting is unsupported,
 * so the message is receive-only.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
    public class DeviceManagementReply : XcmpMessage
    {
        private const int RESULT_OFFSET = 2;
        private const int FUNCTION_OFFSET = 3;
        private const int DEVICE_TYPE_OFFSET = 4;
        private const int DEVICE_ID_OFFSET = 5;
        private const int DEVICE_STATE_OFFSET = 6;
        private XcmpDevMgmtResult _result;
        private XcmpDevMgmtFunction _function;
        private byte _deviceId;
        private XcmpDevMgmtState _state;

        public XcmpDevMgmtResult Result { get { return _result; } }
        public XcmpDevMgmtFunction Function { get { return _function; } }
        public byte DeviceId { get { return _deviceId; } }
        public XcmpDevMgmtState State { get { return _state; } }

        internal DeviceManagementReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }

        #region Parsing and Formatting
        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // The literal offsets match the constants above; the buffer needs at least offset + 7
            // bytes.
            _result = (XcmpDevMgmtResult)buffer[offset + 2];
            _function = (XcmpDevMgmtFunction)buffer[offset + 3];
            _deviceId = buffer[offset + 5];
            _state = (XcmpDevMgmtState)buffer[offset + 6];
        }

        protected override void FormatPayload(byte[] buffer)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        public override string Description()
        {
            return string.Format("Device Management Reply ({0:X4}) Result={1}, Function={2}, DeviceId={3}, State={4}", 
                (ushort)Opcode, _result, _function, _deviceId, _state);
        }

    }
}
