/*
 * Data protocol codes; NONE is 0xff, while LRRP holds the default value 0.
 */
namespace Nordafen.RadioLib.Mototrbo.Xcmp.DataTransfer
{

    public enum XcmpDataProtocol
    {
        LRRP = 0x00,
        TEXT = 0x20,
        TELE = 0x30,
        RAW_DATA = 0x50,
        NONE = 0xff
    }

}
