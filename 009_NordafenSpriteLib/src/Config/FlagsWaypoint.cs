/*
 * Declares four single-bit byte flags for waypoints on bits 0 through 3. Any mix of them fits in
 * one byte, combined with OR and tested with AND.
 */
#region Using

using System;

#endregion

namespace Nordafen.SpriteLib.Config
{
    //------------------------------------------------------------------------------------------------------------------
    // Waypoint Flags
    //------------------------------------------------------------------------------------------------------------------
    internal static class FlagsWaypoint
    {
        public const byte OnEnter       = 0x01;
        public const byte OnExit        = 0x02;
        public const byte OneTime       = 0x04;
        public const byte OneTimePending = 0x08;
    }
}
