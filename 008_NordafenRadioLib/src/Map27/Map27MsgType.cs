/*
 * Message types numbered 0 to 4; Data, at 0, is the default.
 */
namespace Nordafen.RadioLib.Map27
{
    public enum Map27MsgType
    {
        Data = 0,
        Text = 1,
        Status = 0x02,
        Result = 0x03,
        Error = 0x04
    }

}
