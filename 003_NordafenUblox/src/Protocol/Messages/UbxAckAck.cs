/*
 * Acknowledgement message with an empty payload: parsing reads no bytes, formatting writes none,
 * and its description ends in "Good".
 */
namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxAckAck : UbloxMessage
    {
        public UbxAckAck() : base(UBClassID.ACK_ACK) { }

        protected override string ChildDescription => "Good";
        protected override void ParsePayload(byte[] buffer, ref int ix) { }
        protected override void FormatPayload(byte[] buffer, ref int ix) { }
    }
}
