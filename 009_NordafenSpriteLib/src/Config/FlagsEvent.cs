/*
 * Defines two sets of bit-flag constants: a 16-bit set for events and a 32-bit set for log status.
 * Each value is a distinct single bit, so flags combine with OR and are tested with AND.
 */
#region Using

using System;

#endregion

namespace Nordafen.SpriteLib.Config
{
    //------------------------------------------------------------------------------------------------------------------
    // Event Flags
    //------------------------------------------------------------------------------------------------------------------
    internal static class FlagsEvent
    {
        /// <summary>
        /// Six flags on bits 0 through 5. For example, AckRequired | ResetGroup gives 0x0009, and
        /// (flags &amp; ResetGroup) != 0 tests for the second flag.
        /// </summary>
        public const ushort AckRequired         = 0x0001;
        public const ushort LogOnly             = 0x0002;
        public const ushort VoiceChannel        = 0x0004;
        public const ushort ResetGroup          = 0x0008;
        public const ushort DisableWhileTracking = 0x0010;
        public const ushort StartTracking       = 0x0020;
    };

    //------------------------------------------------------------------------------------------------------------------
    // Log Status Flags
    //------------------------------------------------------------------------------------------------------------------
    internal static class FlagsLogStatus
    {
        /// <summary>
        /// Five flags on bits 0 through 4, held as uint rather than the ushort used for event
        /// flags.
        /// </summary>
        public const uint LoggedOnly            = 0x01;
        public const uint NeverTransmitted      = 0x02;
        public const uint Unacknowledged        = 0x04;
        public const uint NoEmergency           = 0x08;
        public const uint NotAggregated         = 0x10;
    }
}
