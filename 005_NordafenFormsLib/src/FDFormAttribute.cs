/*
 * Form-level attributes as combinable ushort bits, with no members between AUTO_START 8 and
 * FORM_LITE 128.
 */
using System;

namespace Nordafen.FormsLib
{
    [Flags]
    public enum FDFormAttribute : ushort
    {
        NONE = 0,
        REMINDER_PIP = 1,
        ABANDON_ON_TIMEOUT = 2,
        AUDIBLE_FEEDBACK = 4,
        AUTO_START = 8,
        FORM_LITE = 128,
        SKIP_TITLE = 256
    }

}
