/*
 * Describes a WinForms control paired with a display name, help text, a checked flag and two float
 * weights, and exposes the control both as a plain Control and cast to a chosen subtype.
 */
using System;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public interface IEnableControl
    {
        string DisplayName { get; set; }
        string HelpDescription { get; set; }

        bool Checked { get; set; }
        bool AllowUserEnable { get; set; }
        float NameWeight { get; set; }
        float ControlWeight { get; set; }

        Control AsControl { get; }
        Type ControlType { get; }

        TControl ControlCasted<TControl>() where TControl : Control;
    }
}
