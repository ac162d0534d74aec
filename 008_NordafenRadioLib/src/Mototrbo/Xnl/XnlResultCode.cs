/*
 * Internal result codes where Failure is 0, so the default value means failure.
 */
namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    enum XnlResultCode
    {
        Failure = 0x00,
        Success = 0x01
    }

}
