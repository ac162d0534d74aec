/*
 * Passes "G" as the command code for a FleetSync opposite long data message, and the base class
 * does all the rest.
 */
using Nordafen.RadioLib.Addressing;


namespace Nordafen.RadioLib.Zalnodor
{
    public class FsOppositeLongDataMessage : OppositeLongDataMessage
    {
        public FsOppositeLongDataMessage(int seq, FleetSyncAddress callerAddress, FleetSyncAddress ownAddress, byte[] data)
            : base("G", seq, callerAddress, ownAddress, data)
        {
        }
    }
}
