/*
 * Parameter flags as single bits of a uint, so any set of them combines with OR; NONE is zero.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum FDParamMask : uint
    {
        NONE = 0,
        MIN_MAX = 0x00000001,
        SCALED = 0x00000002,
        LIST_UINTVAR = 0x00000004,
        LIST_STRING = 0x00000008,
        CLIST_STRING = 0x00000010,
        COND = 0x00000020,
        COND_MIN_MAX = 0x00000040,
        ITEM_ID = 0x00000080,
        ITEM_LIST = 0x00000100,
        PROMPT_STRING = 0x00000200
    }

}
