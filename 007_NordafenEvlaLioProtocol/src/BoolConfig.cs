/*
 * Reads and writes a single on/off configuration value as one byte through the shared Prs and Fmt
 * helpers.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// Bool singular boolean on or off
    /// </summary>
    public class BoolConfig : IConfigurationChunk
    {
        public bool Value { get; set; }

        public void Parse(byte[] buffer, ref int ix)
        {
            // Any nonzero byte counts as true, not only 1.
            Value = Prs.U8(buffer, ref ix) > 0;
        }

        public void Format(byte[] buffer, ref int ix)
        {
            // Writes only 1 or 0, so a parsed byte of 5 formats back as 1.
            Fmt.U8(buffer, ref ix, Value ? (byte)1 : (byte)0);
        }
    }
}
