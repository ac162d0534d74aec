/*
 * Target kinds coded 0 to 3; Radio, at 0, is the default.
 */
namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    public enum XnlTarget
    {
        Radio = 0x00,
        OptionBoard = 0x01,
        IpPeripheral = 0x02,
        NonIpPeripheral = 0x03
    }

}
