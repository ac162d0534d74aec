/*
 * Draws a rectangle outline with a chosen set of rounded corners and can fill it with a diagonal
 * gradient. It builds one closed GraphicsPath, fills it with fast smoothing and strokes it
 * anti-aliased. It then restores the caller's smoothing mode.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Nordafen.Common.Utility
{
    public static class DrawHelper
    {
        /// <summary>
        /// The values combine bitwise, so TopLeft | BottomRight rounds two corners and All equals
        /// 15.
        /// </summary>
        [Flags]
        public enum Corner { TopLeft = 1, TopRight = 2, BottomLeft = 4, BottomRight = 8, All = 1+2+4+8 }

        public static void DrawRoundedBorder(Graphics g, Rectangle rect, int borderWidth, int radius, Color borderColour, Color fillColour, Corner corners)
        {
            var smode = g.SmoothingMode;
            var path = new GraphicsPath();
            // Width and height shrink by the border width, so the stroke along the right and
            // bottom edges stays inside the given area.
            rect = new Rectangle(rect.X, rect.Y, rect.Width - borderWidth, rect.Height - borderWidth);
            int diameter = radius * 2;
            var rect2 = rect;
            // The outline is traced bottom edge left to right, up the right side, along the top
            // right to left, then down the left side. Each arc uses a negative sweep to keep that
            // direction; for example, the bottom-right arc starts at 90 degrees (bottom) and
            // sweeps to 0 (right).
            path.AddLine(rect2.Left + radius, rect2.Bottom, rect2.Right - radius, rect2.Bottom);
            if ((corners & Corner.BottomRight) > 0)
                path.AddArc(rect2.Right - diameter, rect2.Bottom - diameter, diameter, diameter, 90, -90);
            else
            {
                // A square corner is two straight segments meeting at the rectangle's corner. They
                // end where the arc would have ended, so the next edge joins up.
                path.AddLine(rect2.Right - radius, rect2.Bottom, rect2.Right, rect2.Bottom);
                path.AddLine(rect2.Right, rect2.Bottom, rect2.Right, rect2.Bottom - radius);
            }
            path.AddLine(rect2.Right, rect2.Bottom - radius, rect2.Right, rect2.Top + radius);
            if ((corners & Corner.TopRight) > 0)
                path.AddArc(rect2.Right - diameter, rect2.Top, diameter, diameter, 0, -90);
            else
            {
                path.AddLine(rect2.Right, rect2.Top + radius, rect2.Right, rect2.Top);
                path.AddLine(rect2.Right, rect2.Top, rect2.Right - radius, rect2.Top);
            }
            path.AddLine(rect2.Right - radius, rect2.Top, rect2.Left + radius, rect2.Top);
            if ((corners & Corner.TopLeft) > 0)
                path.AddArc(rect2.Left, rect2.Top, diameter, diameter, 270, -90);
            else
            {
                path.AddLine(rect2.Left + radius, rect2.Top, rect2.Left, rect2.Top);
                path.AddLine(rect2.Left, rect2.Top, rect2.Left, rect2.Top + radius);
            }
            path.AddLine(rect2.Left, rect2.Top + radius, rect2.Left, rect2.Bottom - radius);
            if ((corners & Corner.BottomLeft) > 0)
                path.AddArc(rect2.Left, rect2.Bottom - diameter, diameter, diameter, 180, -90);
            else
            {
                path.AddLine(rect2.Left, rect2.Bottom - radius, rect2.Left, rect2.Bottom);
                path.AddLine(rect2.Left, rect2.Bottom, rect2.Left + radius, rect2.Bottom);
            }
            path.CloseFigure();
            if (fillColour != Color.Transparent)
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                // The second colour is 15 darker per channel and clamped at 0, so (200, 100, 10)
                // becomes (185, 85, 0). The gradient runs from the top-left corner to the
                // bottom-right.
                var fillColour2 = Color.FromArgb(
                    fillColour.A,
                    Math.Max(0, fillColour.R - 15),
                    Math.Max(0, fillColour.G - 15),
                    Math.Max(0, fillColour.B - 15));
                var pb = new LinearGradientBrush(new Point(rect2.Left, rect2.Top), new Point(rect2.Right, rect2.Bottom), fillColour, fillColour2);
                g.FillPath(pb, path);
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawPath(new Pen(borderColour, borderWidth), path);

            //from http://stackoverflow.com/questions/13119187/graphicspath-closefigure
            path.Dispose();
            g.SmoothingMode = smode;
        }
    }
}
