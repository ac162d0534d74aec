/*
 * Decodes and encodes the device's reply to a configuration query. The reply holds the source that
 * was read, whether the active value differs from the saved one, the parameter id, a response
 * code, and a length-prefixed value. The value is kept as raw bytes rather than decoded into a
 * typed setting here. Both directions walk the same order: five single-byte or 16-bit fields,
 * three reserved bytes, a 32-bit length, then the value.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// configured response - Binary #0x07
    /// </summary>
    public class ConfigResponse : P1Message
    {
        public ConfigurationSource Source { get; set; }
        public bool ActiveDiffersFromSaved { get; set; }
        public Parameter Parameter { get; set; }
        public ResponseCode ResponseCode { get; set; }
        public byte[] Value { get; set; }

        public ConfigResponse() : base(MessageType.ConfigResponse) { }

        protected override string ChildDescription => $"Parameter={Parameter}, Source={Source}, Differs={ActiveDiffersFromSaved}, Reponse={ResponseCode}, Value={Fmt.ToHexString(Value)}";

        protected override void ParsePayload(byte[] buffer)
        {
            var ix = 0;
            Source = (ConfigurationSource)Prs.U8(buffer, ref ix);
            // Any nonzero byte means the active value differs from the saved one. Format writes
            // back 1 or 0.
            ActiveDiffersFromSaved = Prs.U8(buffer, ref ix) > 0;
            Parameter = (Parameter)Prs.U16(buffer, ref ix);
            ResponseCode = (ResponseCode)Prs.U8(buffer, ref ix);
            Prs.Reserved(buffer, ref ix, 3);
            // The value length comes from the wire, so it is checked against the bytes left after
            // the 12 fixed bytes before copying. For example, a 14-byte payload accepts a length
            // of 2 and throws on 3.
            var buflen = Prs.U32(buffer, ref ix);
            if (buflen > buffer.Length - ix)
            {
                throw new System.Exception("Invalid message, value length exceeds payload size");
            }
            Value = Prs.Bytes(buffer, ref ix, (int)buflen);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Source);
            Fmt.U8(buffer, ref ix, ActiveDiffersFromSaved ? (byte)1 : (byte)0);
            Fmt.U16(buffer, ref ix, (ushort)Parameter);
            Fmt.U8(buffer, ref ix, (byte)ResponseCode);
            Fmt.Reserved(buffer, ref ix, 3);
            // Value must be set before formatting. Its length is written first so the parser can
            // find where it ends.
            Fmt.U32(buffer, ref ix, (uint)Value.Length);
            Fmt.Bytes(buffer, ref ix, Value);
        }
    }
}
