using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nordafen.Common.Utility
{
    /// <summary>
    /// Tools to suspend drawing in one control and all of its child controls.
    /// </summary>
    public class DrawingControl
    {
        /// <summary>
        /// WM_SETREDRAW with false stops the window repainting until it is set back to true.
        /// </summary>
        const int WM_SETREDRAW = 0x000B;

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        /// <summary>
        /// Suspends redrawing for the specified control
        /// </summary>
        /// <param name="parent">The control to suspend drawing for</param>
        public static void SuspendDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, false, 0);
        }

        /// <summary>
        /// Resume drawing for the specified control
        /// </summary>
        /// <param name="parent">The control to resume drawing for</param>
        public static void ResumeDrawing(Control parent)
        {
            SendMessage(parent.Handle, WM_SETREDRAW, true, 0);
            // Refresh is needed because changes made while suspended are not painted on their own.
            parent.Refresh();
        }
    }
}
