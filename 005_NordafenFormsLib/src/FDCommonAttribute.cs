/*
 * Item attributes as single bits of a ushort, so several combine with OR. ConditionalItemDef tests
 * CONDITIONAL, value 4, with a bitwise AND.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum FDCommonAttribute : ushort
    {
        NONE = 0,
        OPTIONAL = 1,
        LOCAL_CFG = 2,
        CONDITIONAL = 4,
        FORCE = 8,
        MIN_MAX = 16,
        SCALED = 32,
        GOHOME_ON_FAIL = 64,
        REPEAT_ON_TIMEOUT = 128,
        DYNAMIC = 256,
        FORCE_ON_RESET = 512,
        RESET_ON_CHANGE = 1024,
        RESET_LIST_SELECTION = 2048,
        HIDE_ITEM = 4096
    }
}
