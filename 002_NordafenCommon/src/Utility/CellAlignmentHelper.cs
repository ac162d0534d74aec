/*
 * Extension methods that split a nine-position CellAlignment into a horizontal word ("Left",
 * "Center" or "Right") and a vertical word ("Top", "Middle" or "Bottom"). Each method falls back
 * to its centre word for any value its switch does not list.
 */
using System.Windows.Forms;

namespace Nordafen.Common.Utility
{
    public static class CellAlignmentHelper
    {
        public static string ToTextAlign(this CellAlignment alignment)
        {
            switch (alignment)
            {
                case CellAlignment.TopLeft:
                case CellAlignment.MiddleLeft:
                case CellAlignment.BottomLeft:
                    return "Left";
                case CellAlignment.TopCenter:
                case CellAlignment.MiddleCenter:
                case CellAlignment.BottomCenter:
                    return "Center";
                case CellAlignment.TopRight:
                case CellAlignment.MiddleRight:
                case CellAlignment.BottomRight:
                    return "Right";
            }
            // Any enum value outside the nine listed cases ends up here and is treated as centred.
            return "Center";
        }

        public static string ToVerticalAlign(this CellAlignment alignment)
        {
            switch (alignment)
            {
                case CellAlignment.BottomLeft:
                case CellAlignment.BottomCenter:
                case CellAlignment.BottomRight:
                    return "Bottom";
                case CellAlignment.TopLeft:
                case CellAlignment.TopCenter:
                case CellAlignment.TopRight:
                    return "Top";
            }
            // The Middle row is not listed, so those members and any unlisted value reach this
            // default.
            return "Middle";
        }
    }
}
