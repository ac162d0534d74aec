/*
 * Negative acknowledgement with an empty payload: parsing and formatting touch no bytes, and its
 * description ends in "Bad".
 */
namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxAckNak : UbloxMessage
    {
        public UbxAckNak() : base(UBClassID.ACK_NAK) { }

        protected override string ChildDescription => "Bad";

        protected override void ParsePayload(byte[] buffer, ref int ix) { }

        protected override void FormatPayload(byte[] buffer, ref int ix) { }
    }
}
