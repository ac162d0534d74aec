/*
 * Reply carrying an XcmpDataTransferResult and an XcmpDataFunction byte, parsed entirely by
 * XcmpFunctionReply.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DataTransfer
{
    public class DataSessionReply : XcmpFunctionReply<XcmpDataTransferResult, XcmpDataFunction>
    {
        internal DataSessionReply(byte[] buffer, int offset)
            : base(buffer, offset)
        {
        }
    }
}
