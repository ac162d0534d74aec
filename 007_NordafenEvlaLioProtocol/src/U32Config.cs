/*
 * Reads and writes one unsigned 32-bit configuration value with no padding.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Unsigned 32-bit
    /// </summary>
    public class U32Config : IConfigurationChunk
    {
        public uint Value { get; set; }

        public void Parse(byte[] buffer, ref int ix)
        {
            Value = Prs.U32(buffer, ref ix);
        }

        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.U32(buffer, ref ix, Value);
        }
    }
}
