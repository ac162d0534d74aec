/*
 * Reads a zone/channel selection reply: the result at offset 2, the function at 3, and the zone
 * and channel ids as 16-bit values at 4–5 and 6–7 via NetworkBitConverter. Only parsing is
 * supported; FormatPayload throws NotSupportedException. Description does not include the result.
 */
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
    public class ChannelZoneSelectionReply : XcmpMessage
    {
        private const int RESULT_OFFSET = 2;
        private const int FUNCTION_OFFSET = 3;
        private const int ZONE_OFFSET = 4;
        private const int CHANNEL_OFFSET = 6;
        private ZoneChannelResult _result;
        private ZoneChannelFunction _function;
        private ushort _zoneId;
        private ushort _channelId;

        public ZoneChannelResult Result { get { return _result; } }
        public ZoneChannelFunction Function { get { return _function; } }
        public ushort ZoneId { get { return _zoneId; } }
        public ushort ChannelId { get { return _channelId; } }


        internal ChannelZoneSelectionReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }


        #region Parsing and Formatting
        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // The buffer must hold at least offset + 8 bytes to reach the end of the channel id.
            _result = (ZoneChannelResult)buffer[offset + RESULT_OFFSET];
            _function = (ZoneChannelFunction)buffer[offset + FUNCTION_OFFSET];
            _zoneId = NetworkBitConverter.ToUInt16(buffer, offset + ZONE_OFFSET);
            _channelId = NetworkBitConverter.ToUInt16(buffer, offset + CHANNEL_OFFSET);
        }

        protected override void FormatPayload(byte[] buffer)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        public override string Description()
        {
            return string.Format("Channel Zone Reply ({0:X4}), Function={1}, Zone={2}, Channel={3}", 
                (ushort)Opcode, _function, _zoneId, _channelId);
        }
    }
}
