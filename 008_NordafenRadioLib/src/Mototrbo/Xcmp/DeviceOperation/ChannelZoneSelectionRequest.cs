/*
 * Builds a request that selects a zone and channel, laid out as a function byte followed by two
 * 16-bit ids. It can only be formatted; parsing throws.
 */
using System;
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
    public class ChannelZoneSelectionRequest : XcmpMessage
    {
        private const int FUNCTION_OFFSET = 2;
        private const int ZONE_OFFSET = 3;
        private const int CHANNEL_OFFSET = 5;

        /// <summary>
        /// Five payload bytes: the function at 2, the zone at 3 and 4, and the channel at 5 and 6.
        /// </summary>
        private const int PAYLOAD_LENGTH = 5;

        private ZoneChannelFunction _function;
        private ushort _zoneId;
        private ushort _channelId;


        public ZoneChannelFunction Function { get { return _function; } }

        public ushort ZoneId { get { return _zoneId; } }

        public ushort ChannelId { get { return _channelId; } }

        public ChannelZoneSelectionRequest(ZoneChannelFunction function, ushort zoneId, ushort channelId)
            : base(XcmpOpcode.CHZNSELREQ)
        {
            PayloadLength = PAYLOAD_LENGTH;

            _function = function;
            _zoneId = zoneId;
            _channelId = channelId;
        }

        protected override void ParsePayload(byte[] buffer, int offset) {
            throw new NotImplementedException();
        }

        protected override void FormatPayload(byte[] buffer) {
            buffer[FUNCTION_OFFSET] = (byte)_function;
            // Each id is written as the two bytes that NetworkBitConverter produces, so the zone
            // ends right where the channel begins.
            NetworkBitConverter.GetBytes(_zoneId).CopyTo(buffer, ZONE_OFFSET);
            NetworkBitConverter.GetBytes(_channelId).CopyTo(buffer, CHANNEL_OFFSET);
        }

        public override string Description()
        {
            return String.Format("Channel Zone Request ({0:X4}) Function={1}, Zone={2}, Channel={3}", (ushort)Opcode, _function, _zoneId, _channelId);
        }
    }
}
