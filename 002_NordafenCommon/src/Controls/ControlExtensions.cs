/*
 * Extends TabControl so its tab headers are owner-drawn with a chosen font, text colour and
 * padding. The control takes the new font so tab sizes follow it. Each existing page gets the old
 * font back, so the page contents keep their look. Headers are then painted centred: the selected
 * tab white with the given colour (black by default), the others in the system control colour with
 * gray text.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public static class ControlExtensions
    {
        public static void ChangeTitleFont(this TabControl tabControl, Font font, Color? foreColor = null, Point? padding = null)
        {
            tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            Font oldFont = tabControl.Font;
            tabControl.Font = font;
            // Uses padding (6, 3) when none is given.
            tabControl.Padding = padding ?? new Point(6, 3);

            // resize existing tabs
            foreach (var tabPage in tabControl.TabPages.Cast<TabPage>())
                tabPage.Font = oldFont;

            var brush = new SolidBrush(foreColor ?? Color.Black);
            var stringFlags = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

            // Each call adds another DrawItem handler, so calling this twice paints every tab
            // twice.
            tabControl.DrawItem += (s, e) =>
            {
                TabPage page = tabControl.TabPages[e.Index];
                Rectangle bounds = tabControl.GetTabRect(e.Index);
                bool selected = tabControl.SelectedIndex == e.Index;
                e.Graphics.FillRectangle(new SolidBrush(selected ? Color.White : SystemColors.Control), bounds);
                e.Graphics.DrawString(page.Text, font, new SolidBrush(selected ? (foreColor ?? Color.Black) : Color.Gray), bounds, stringFlags);
            };
        }
    }
}
