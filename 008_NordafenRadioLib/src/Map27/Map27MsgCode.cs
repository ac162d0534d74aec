/*
 * Message codes with explicit byte-sized values; none is zero, so default(Map27MsgCode) matches no
 * member.
 */
namespace Nordafen.RadioLib.Map27
{
    public enum Map27MsgCode
    {
        Status = 0x80,
        SST = 0x81,
        MST = 0x82,
        AckPositive = 0xc0,
        AckQueueing = 0xd0,
        AckNegative = 0xe0,
        RadioInterrogation = 0xB0,
        NumberingInformation = 0xB1,
        ProtocolInfo = 0xB4
    }

}
