/*
 * Combinable byte-sized dataset flags; MarkAsComplete may set CreatedTimeValid.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum DatasetFlags : byte
    {
        CreatedTimeValid = 1,
        ConditionalBitsPresent = 2,
        ServerTime = 4,
        Elevated = 128,
    }
}
