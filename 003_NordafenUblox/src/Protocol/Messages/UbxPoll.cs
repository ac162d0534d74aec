/*
 * Stands for a request of any UBX class and id that carries no payload. Both payload methods leave
 * the buffer and the index untouched, and ChildDescription labels the message "Poll".
 */
namespace Nordafen.Ublox.Protocol.Messages
{
    public class UbxPoll : UbloxMessage
    {
        public UbxPoll(UBClassID classId)
            : base(classId)
        {
        }

        protected override string ChildDescription
        {
            get { return "Poll"; }
        }

        protected override void ParsePayload(byte[] buffer, ref int ix)
        {

        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {

        }
    }
}
