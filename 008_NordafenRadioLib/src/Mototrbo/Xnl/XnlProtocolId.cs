/*
 * Protocol identifiers: XNL_CTRL is 0, the default, and XCMP is 1.
 */
namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    public enum XnlProtocolId
    {
        XNL_CTRL = 0x00,
        XCMP = 0x01
    }

}
