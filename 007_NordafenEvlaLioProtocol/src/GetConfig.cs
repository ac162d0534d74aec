/*
 * Builds or reads a request for one configuration parameter from a chosen configuration source.
 * The request is encoded after the common header as a 16-bit parameter id, a source byte and one
 * reserved byte.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Config retrieve message - Binary #0x06
    /// </summary>
    public class GetConfig : P1Message
    {
        public Parameter Parameter { get; set; }
        public ConfigurationSource Source { get; set; }

        public GetConfig() : base(MessageType.GetConfig) { }
        /// <summary>
        /// Convenience constructor for a parameter. Source stays at the enum's zero value unless it
        /// is set afterwards.
        /// </summary>
        public GetConfig(Parameter parameter) : this() { Parameter = parameter; }

        protected override string ChildDescription => $"Parameter={Parameter}, Source={Source}";

        protected override void ParsePayload(byte[] payloadBytes)
        {
            var ix = 0;
            Parameter = (Parameter)Prs.U16(payloadBytes, ref ix);
            Source = (ConfigurationSource)Prs.U8(payloadBytes, ref ix);
        }

        protected override void FormatPayload(byte[] buffer, ref int ix)
        {
            Fmt.U16(buffer, ref ix, (ushort)Parameter);
            Fmt.U8(buffer, ref ix, (byte)Source);
            // The reserved byte rounds the payload to four bytes. ParsePayload does not read it.
            Fmt.Reserved(buffer, ref ix, 1);
        }
    }
}
