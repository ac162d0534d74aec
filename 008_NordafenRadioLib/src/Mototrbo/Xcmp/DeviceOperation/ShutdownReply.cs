/*
 * Reply carrying a ShutdownResult and a ShutdownOperation byte, parsed entirely by
 * XcmpFunctionReply.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DeviceOperation
{
    public class ShutdownReply : XcmpFunctionReply<ShutdownResult, ShutdownOperation>
    {
        internal ShutdownReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }
    }
}
