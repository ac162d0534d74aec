/*
 * Lists the reasons a call closed, numbered without gaps from 0 to 12, with Unknown as the last
 * code.
 */
namespace Nordafen.RadioLib.Dip
{
    public enum CloseReason
    {
        TerminalBusy = 0,
        SystemBusy = 1,
        NoAnswer = 2,
        NotFound = 3,
        Complete = 4,
        Preempted = 5,
        Timeout = 6,
        Inactive = 7,
        Callback = 8,
        Unsupported = 9,
        InvalidCall = 10,
        Amalgamated = 11,
        Unknown = 12
    }


}
