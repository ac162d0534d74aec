/*
 * Input state flags in a byte; only INITIALIZED, value 1, is defined.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum FieldInputStateFlags : byte
    {
        INITIALIZED = 1,
    }

}
