/*
 * A collapsible panel. A clickable header label sits at the top of an inner panel, and a body
 * control is stacked below it and shown only while Opened is true. Clicking the header toggles
 * Opened, which raises OpenChanged. OnPaint draws rounded borders inside the padding: one fully
 * rounded box when closed, or, when open, a header box with rounded top corners and a body box
 * with rounded bottom corners. The colour and radius setters repaint at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nordafen.Common.Utility;
using myEventArgs = Nordafen.Common.Utility.EventArgs<bool>;

namespace Nordafen.Common.Controls
{
    public partial class HeaderPanel : UserControl
    {
        bool _opened;
        Color _roundedColour = SystemColors.Control;
        Color _bodycolour = Color.White;
        int _radius = 7;
        public event EventHandler<myEventArgs> OpenChanged;

        public HeaderPanel()
        {
            InitializeComponent();
        }

        void OnHeaderClicked(object sender, EventArgs e)
        {
            Opened = !Opened;
        }

        public bool Opened
        {
            get
            {
                return _opened;
            }
            set
            {
                // Setting the current value again does nothing and raises no event.
                if (value != _opened)
                {
                    // Only opening suspends parent drawing. The resume below uses the same
                    // condition, so each suspend is paired with a resume after the event handlers
                    // have run.
                    if (value && this.Parent != null)
                    {
                        DrawingControl.SuspendDrawing(this.Parent);
                    }

                    _opened = value;
                    // Visibility is updated before the event fires, so handlers see the body in
                    // its new state.
                    if (BodyControl != null) BodyControl.Visible = _opened;

                    if (OpenChanged != null) OpenChanged(this, new myEventArgs(value));

                    if (value && this.Parent != null)
                    {
                        DrawingControl.ResumeDrawing(this.Parent);
                    }
                }
            }
        }

        public Control BodyControl
        {
            get
            {
                // The body is the first child of the inner panel that is not the header label. The
                // getter returns null when the label is the only child.
                foreach (var c in _innerPanel.Controls)
                    if (!ReferenceEquals(c, _label))
                        return (Control)c;

                return null;
            }
            set
            {
                // Any existing body is removed first. The new value must not be null, because it
                // is used after being added.
                if (BodyControl != null)
                    _innerPanel.Controls.Remove(BodyControl);

                _innerPanel.Controls.Add(value);

                value.Dock = DockStyle.Top;
                // With both children docked to the top, bringing the body to the front makes it
                // dock last, so it sits below the header label.
                value.BringToFront();
                // A newly set body follows the current open state instead of always being shown.
                value.Visible = _opened;
            }
        }

        public string HeaderText
        {
            get
            {
                return _label.Text;
            }
            set
            {
                _label.Text = value;
            }
        }

        public Color RoundedColour
        {
            get
            {
                return _roundedColour;
            }
            set
            {
                _roundedColour = value;
                Refresh();
            }
        }

        public Color BodyColour
        {
            get
            {
                return _bodycolour;
            }
            set
            {
                _bodycolour = value;
                Refresh();
            }
        }

        public int Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
                Refresh();
            }
        }

        int _n = 0;
        int _m = 0;
        DateTime _last = DateTime.Now.AddSeconds(-1);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            _n++;
            _m++;
            _last = DateTime.Now;

            var p = this.Padding;
            // The drawing area is the control size minus the padding. With the default padding of
            // 5 on a 250x43 control, it is 240x33 at (5,5).
            int height = this.Height - p.Bottom - p.Top;
            int width = this.Width - p.Left - p.Right;
            var drillBorder = new Rectangle(p.Left, p.Top, width, height);

            if (!Opened)
            {
                DrawHelper.DrawRoundedBorder(e.Graphics, drillBorder, 1, Radius,
                                             Color.Black, _roundedColour,
                                             DrawHelper.Corner.All);
            }
            else
            {
                // The header box is as tall as the label. The body starts one pixel higher and is
                // one pixel taller, so the two borders share a line. With label height 33, top 5
                // and height 100, the header covers y 5 to 38 and the body starts at 37 with
                // height 68.
                int h = _label.Height;
                var head = new Rectangle(drillBorder.Left, drillBorder.Top, drillBorder.Width, h);
                DrawHelper.DrawRoundedBorder(e.Graphics, head, 1, Radius,
                                             Color.Black, _roundedColour,
                                             DrawHelper.Corner.TopLeft | DrawHelper.Corner.TopRight);

                var body = new Rectangle(drillBorder.Left, drillBorder.Top + h - 1, drillBorder.Width, drillBorder.Height - h + 1);
                DrawHelper.DrawRoundedBorder(e.Graphics, body, 1, Radius,
                                             Color.Black, _bodycolour,
                                             DrawHelper.Corner.BottomLeft | DrawHelper.Corner.BottomRight);
            }
        }
    }
}
