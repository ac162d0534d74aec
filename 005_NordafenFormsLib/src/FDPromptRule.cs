/*
 * Prompt rule flags as byte bits that combine with OR; NONE is zero.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum FDPromptRule : byte
    {
        NONE = 0,
        ITEM_NR = 1,
        STR = 2,
        MENU = 4,
        TOGGLE = 8
    }

}
