/*
 * Represents the XNL data-message acknowledgement, which has no payload. One constructor decodes
 * it from a buffer through the base class. The other builds one for the XCMP protocol from a
 * rollover counter, addresses and transaction id, with a payload length of 0.
 */
using Nordafen.Common.ParseFormat;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    class XnlDataMsgAck : XnlMessage
    {
        public XnlDataMsgAck(byte[] buffer, int offset) : base(buffer, offset)
        {
        }

        public XnlDataMsgAck(byte rolloverCounter, int destinationAddress, int sourceAddress,
            int transactionId)
            : base(XnlOpcode.XNL_DATA_MSG_ACK, XnlProtocolId.XCMP,
                rolloverCounter, destinationAddress, sourceAddress, transactionId)
        {
            PayloadLength = 0;
        }

        protected override void ParsePayload(byte[] buffer, int offset)
        {
            // No payload for XNL_DATA_MSG_ACK
        }

        protected override void FormatPayload(byte[] buffer)
        {
            // No payload for XNL_DATA_MSG_ACK
        }
    }
}
