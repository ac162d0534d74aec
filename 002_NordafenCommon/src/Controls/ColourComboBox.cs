/*
 * Turns a plain ComboBox into a colour picker. The constructor switches the box to owner draw,
 * hooks its drawing and selection events, and fills a SmartComboBox<int> with the ARGB values of
 * the named colours, sorted from brightest to darkest. Each item is painted as a filled swatch,
 * and the box's background follows the current selection. SetColour and GetColour convert between
 * Color and the stored ARGB ints.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public class ColourComboBox
    {
        private readonly static Pen _blackPen = new Pen(new SolidBrush(Color.Black), 2.0f);
        private ComboBox _comboBox;
        private SmartComboBox<int> _smart;

        private static List<Color> GetAllColours()
        {
            var list = new List<Color>();
            // Only values after Transparent, up to and including YellowGreen, are kept; any other
            // enum value is skipped.
            foreach (KnownColor k in System.Enum.GetValues(typeof(KnownColor)))
            {
                // Filter out system colours and Transparent.
                if (k <= KnownColor.Transparent || k > KnownColor.YellowGreen) continue;

                list.Add(Color.FromName(k.ToString()));
            }

            list.Sort(CompareColour);

            return list;
        }

        /// <summary>
        /// Sorts by descending brightness, and treats values within 0.001 as equal. For example,
        /// 0.5 against 0.5004 gives 0, and 0.8 against 0.5 gives -1, so the brighter colour comes
        /// first.
        /// </summary>
        private static int CompareColour(Color x, Color y)
        {
            float xh = x.GetBrightness(),
                  yh = y.GetBrightness();

            if (System.Math.Abs(xh - yh) < 0.001) return 0;

            return xh > yh ? -1 : 1;
        }

        public ColourComboBox(ComboBox comboBox)
        {
            _comboBox = comboBox;
            _comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            _comboBox.DrawItem += OnDrawItem;
            _comboBox.SelectedIndexChanged += OnSelectedIndexChanged;

            // Every entry gets an empty name, because OnDrawItem paints the swatches rather than
            // showing text.
            _smart = new SmartComboBox<int>(_comboBox, color => "");

            var all = GetAllColours();
            foreach (var c in all)
                _smart.AddEntry(c.ToArgb());
        }

        void OnSelectedIndexChanged(object sender, System.EventArgs e)
        {
            _comboBox.BackColor = Color.FromArgb(_smart.GetSelection());
        }

        void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            var g = e.Graphics;
            var b = e.Bounds;

            // The swatch is inset 2 px on each side and 1 px top and bottom. Item bounds of 100x16
            // at (0,0) give a swatch of 96x14 at (2,1).
            var boxBounds = new Rectangle(b.X + 2, b.Y + 1, b.Width - 4, b.Height - 2);
            int i = e.Index;
            // A negative index means there is no item, so nothing is drawn, not even the focus
            // rectangle.
            if (i < 0) return;

            var c = Color.FromArgb(_smart.GetValueFromIndex(i));
            g.FillRectangle(new SolidBrush(Color.White), b);
            g.FillRectangle(new SolidBrush(c), boxBounds);

            // The black outline is skipped only when the state is exactly NoAccelerator plus
            // NoFocusRect. Any other state combination gets the outline.
            if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
            {
            }
            else
            {
                g.DrawRectangle(_blackPen, boxBounds);
            }

            e.DrawFocusRectangle();
        }

        public void SetColour(Color color)
        {
            _smart.SetSelection(color.ToArgb());
        }

        public Color GetColour()
        {
            var c = Color.FromArgb(_smart.GetSelection());
            if (c == default(Color)) c = Color.White;
            return c;
        }
    }
}
