/*
 * Internal enum of authentication index codes 1 and 2; zero has no member.
 */
namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    enum XnlAuthenticationIndex
    {
        Peripheral = 0x01,
        OptionBoard = 0x02
    }

}
