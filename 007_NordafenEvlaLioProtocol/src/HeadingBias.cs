/*
 * Reads and writes two 32-bit float heading offsets, horizontal first and then vertical, with no
 * reserved bytes between them.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// HeadingBias - configure a heading offset to the onboard heading
    /// </summary>
    public class HeadingBias : IConfigurationChunk
    {
        public float HorizontalBias { get; set; }
        public float VerticalBias { get; set; }

        public void Parse(byte[] buffer, ref int ix)
        {
            // Parse and Format must keep the same order, because only position tells the two
            // floats apart.
            HorizontalBias = Prs.F32(buffer, ref ix);
            VerticalBias = Prs.F32(buffer, ref ix);
        }

        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.F32(buffer, ref ix, HorizontalBias);
            Fmt.F32(buffer, ref ix, VerticalBias);
        }
    }
}
