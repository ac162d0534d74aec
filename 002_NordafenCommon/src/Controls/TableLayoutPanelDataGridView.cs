/*
 * Shared grid-control types: action flags, a pop state, time units, and callbacks for add
 * permission and warnings.
 */
using System;
using System.Windows.Forms;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    [Flags]
    public enum AddableDataActions { View = 1, Edit = 2, Delete = 4 };

    public delegate bool PermissionToAddDelegate();

    public enum PopState
    {
        Hidden, Selected, Popped
    }

    public enum TimeUnit : uint
    {
        /// <summary>
        /// Each value is the unit's length in milliseconds, for example Minutes = 60 × 1000 =
        /// 60000.
        /// </summary>
        Milliseconds = 1, Seconds = 1000, Minutes = 60000, Hours = 3600000, Days = 86400000
    }

    public delegate void UpdateWarningDelegate(string message);
}
