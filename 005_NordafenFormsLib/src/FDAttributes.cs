/*
 * Combinable byte flags: None is zero and Bold is the lowest bit.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum FDAttributes : byte
    {
        None = 0,
        Bold = 1,
    }
}
