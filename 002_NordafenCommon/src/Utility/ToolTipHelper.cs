/*
 * Attaches hover text to WinForms controls. Each call makes a new ToolTip instance, and one
 * description can be given to several controls at once.
 */
using System.Windows.Forms;


namespace Nordafen.Common.Utility
{
    public static class ToolTipHelper
    {
        public static void Add(Control control, string description)
        {
            ToolTip tip = new ToolTip();
            tip.SetToolTip(control, description);
        }
        public static void Add(string description, params Control[] controls)
        {
            ToolTip tip = new ToolTip();
            foreach(Control c in controls)
                tip.SetToolTip(c, description);
        }
        public static void AddBalloon(Control control, string description)
        {
            ToolTip tip = new ToolTip();
            tip.SetToolTip(control, description);
            // The balloon style is set on the same ToolTip after the text is assigned.
            tip.IsBalloon = true;
        }
    }
}
