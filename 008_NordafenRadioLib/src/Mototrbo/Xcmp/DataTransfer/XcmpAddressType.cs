/*
 * Address kinds for data transfer; LOCAL_DEVICE, at 0, is the default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DataTransfer
{

    public enum XcmpAddressType
    {
        LOCAL_DEVICE = 0x00,
        IPV4_ADDRESS = 0x02
    }

}
