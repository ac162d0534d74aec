/*
 * Formats a NEXEDGE status message under command code "gE", padding the status to three digits.
 */
using System;

using Nordafen.RadioLib.Addressing;


namespace Nordafen.RadioLib.Zalnodor
{
    public class NeStatusMessage : StatusMessage
    {
        public NeStatusMessage(int seq, NexedgeAddress address, int status)
            : base("gE", seq, address, status)
        {
        }

        protected override string FormatPayload()
        {
            // The address ToString gives a type letter and five digits, for example a unit with
            // status 5 and then "005".
            return String.Format("{0}{1:D3}", Address, Status);
        }
    }
}
