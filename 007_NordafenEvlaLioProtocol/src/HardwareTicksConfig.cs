/*
 * Holds a tick mode, a tick direction and a float scale factor as one eight-byte configuration
 * block. The block is two enum bytes, two reserved bytes, then a 32-bit float.
 */
namespace Nordafen.EvlaLio.Protocol
{
    /// <summary>
    /// hardware-based ticks configuration - just a mode and a meters value
    /// </summary>
    public class HardwareTicksConfig : IConfigurationChunk
    {
        public TickMode Mode { get; set; }
        public TickDirection Direction { get; set; }
        public float MetersTicksScaleFactor { get; set; }

        public void Parse(byte[] buffer, ref int ix)
        {
            Mode = (TickMode)Prs.U8(buffer, ref ix);
            Direction = (TickDirection)Prs.U8(buffer, ref ix);
            // The two reserved bytes place the float at offset 4 of the block. Format writes them
            // back, so a formatted block parses with the same layout.
            Prs.Reserved(buffer, ref ix, 2);
            MetersTicksScaleFactor = Prs.F32(buffer, ref ix);
        }

        public void Format(byte[] buffer, ref int ix)
        {
            Fmt.U8(buffer, ref ix, (byte)Mode);
            Fmt.U8(buffer, ref ix, (byte)Direction);
            Fmt.Reserved(buffer, ref ix, 2);
            Fmt.F32(buffer, ref ix, MetersTicksScaleFactor);
        }
    }
}
