/*
 * Transfer results; Success is 0, and the values 0x02 and 0x03 have no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DataTransfer
{

    public enum XcmpDataTransferResult
    {
        Success = 0x00,
        Failure = 0x01,
        InvalidParameter = 0x04
    }

}
