/*
 * Response codes 0x30 to 0x37 without gaps; zero matches no member, so the default is undefined.
 */
namespace Nordafen.RadioLib.Zalnodor
{

    public enum ResponseCode
    {
        Ack = 0x30,
        Nack = 0x31,
        Busy = 0x32,
        Invalid = 0x33,
        Cancel = 0x34,
        Stun = 0x35,
        FunctionsOn = 0x36,
        FunctionsOff = 0x37
    }

}
