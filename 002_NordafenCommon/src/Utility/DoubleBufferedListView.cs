/*
 * A WinForms ListView that turns on double buffering at construction to reduce redraw flicker.
 */
using System.Windows.Forms;

namespace Nordafen.Common.Utility
{
    public class DoubleBufferedListView : ListView
    {
        public DoubleBufferedListView()
        {
            this.DoubleBuffered = true;
        }
    }
}
