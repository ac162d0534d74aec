namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// interface configuration - not all parts of the config are always filled out
    /// In particular, a bool config and a UART are very different structures
    /// The minimum will be thus: interface, index, type, and the required values
    /// </summary>
    public class InterfaceConfig : IConfigurationChunk
    {
        public InterfaceTransport Transport { get; set; }
        public byte Index { get; set; }
        public InterfaceConfigType ConfigType { get; set; }
        public byte[] ValuePayload { get; set; }

        /// <summary>
        /// Reads only the 8-byte fixed head: transport, index, two reserved bytes, type and three
        /// reserved bytes.
        /// </summary>
        public void Parse(byte[] buffer, ref int ix)
        {
            Transport = (InterfaceTransport)Prs.U8(buffer, ref ix);
            Index = Prs.U8(buffer, ref ix);
            Prs.Reserved(buffer, ref ix, 2);
            ConfigType = (InterfaceConfigType)Prs.U8(buffer, ref ix);
            Prs.Reserved(buffer, ref ix, 3);
        }

        /// <summary>
        /// Writes the same 8-byte head, followed by ValuePayload exactly as given.
        /// </summary>
        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Transport);
            Fmt.U8(buffer, ref ix, Index);
            Fmt.Reserved(buffer, ref ix, 2);
            Fmt.U8(buffer, ref ix, (byte)ConfigType);
            Fmt.Reserved(buffer, ref ix, 3);
            Fmt.Bytes(buffer, ref ix, ValuePayload);
        }
    }
}
