/*
 * INITIALIZED marks a field holding a value; ExpandedDataset requires it before writing a field.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum FieldItemStateFlags : byte
    {
        INITIALIZED = 1,
        SKIPPED = 2
    }

}
