/*
 * Carries the device's answer to an earlier command: a 32-bit sequence number and a one-byte
 * response code, placed after the common header that P1Message reads and writes.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Command response - result of a previously sent command
    /// </summary>
    public class CommandResponse : P1Message
    {
        public uint SourceSequence { get; set; }
        public ResponseCode ResponseCode { get; set; }

        public CommandResponse() : base(MessageType.CommandResponse) { }

        protected override string ChildDescription => $"Response={ResponseCode}, SourceSequence={SourceSequence}";

        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            SourceSequence = Prs.U32(buffer, ref ix);
            ResponseCode = (ResponseCode)Prs.U8(buffer, ref ix);
        }
        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U32(buffer, ref ix, SourceSequence);
            Fmt.U8(buffer, ref ix, (byte)ResponseCode);
            // Three reserved bytes pad the payload to eight bytes (4 + 1 + 3). ParsePayload reads
            // only the first five and ignores the padding.
            Fmt.Reserved(buffer, ref ix, 3);
        }
    }
}
