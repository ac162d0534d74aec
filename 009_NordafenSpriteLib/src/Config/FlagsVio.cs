/*
 * Declares two single-bit byte flags, OnSet on bit 0 and OnClear on bit 1. OR-ing them gives 0x03,
 * which selects both.
 */
#region Using

using System;

#endregion

namespace Nordafen.SpriteLib.Config
{
    //------------------------------------------------------------------------------------------------------------------
    // Voice Activated Override Flags
    //------------------------------------------------------------------------------------------------------------------
    internal static class FlagsVio
    {
        public const byte OnSet               = 0x01;
        public const byte OnClear              = 0x02;
    }
}
