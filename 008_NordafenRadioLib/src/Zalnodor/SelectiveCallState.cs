/*
 * Call states where End, 0x30, is lower than Start, 0x31; zero has no member.
 */
namespace Nordafen.RadioLib.Zalnodor
{

    public enum SelectiveCallState
    {
        Start = 0x31,
        End = 0x30
    }

}
