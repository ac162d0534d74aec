/*
 * Cell alignment values in which each row gets its own hex digit: top uses 0x001–0x004, middle
 * 0x010–0x040 and bottom 0x100–0x400.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nordafen.Common.Utility {
    /// <summary>
    /// Alignment Options
    /// </summary>
    public enum CellAlignment {
        NotSet = 0x00,
        TopLeft = 0x01,
        TopCenter = 0x02,
        TopRight = 0x04,
        MiddleLeft = 0x10,
        MiddleCenter = 0x20,
        MiddleRight = 0x40,
        BottomLeft = 0x100,
        BottomCenter = 0x200,
        BottomRight = 0x400
    }
}
