/*
 * Reply carrying a DisplayResult and a DisplayFunction byte, parsed entirely by XcmpFunctionReply.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.Ergonomic
{
    public class DisplayTextReply : XcmpFunctionReply<DisplayResult, DisplayFunction>
    {
        internal DisplayTextReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }
    }
}
