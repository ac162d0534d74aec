/*
 * Carries a single 32-bit reset mask as the whole payload, read and written at payload offset 0.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Reset request - Binary 0x0F
    /// </summary>
    public class ResetRequest : P1Message
    {
        public uint ResetMask { get; set; }

        public ResetRequest() : base(MessageType.ResetRequest) { }

        protected override void ParsePayload(byte[] payloadBytes)
        {
            var ix = 0;
            ResetMask = Prs.U32(payloadBytes, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U32(buffer, ref ix, ResetMask);
        }
    }
}
