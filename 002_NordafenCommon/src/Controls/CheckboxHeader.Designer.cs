using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    public class CheckboxHeader : UserControl
    {
        private bool                    _checked = false;
        private Control                 _childControl;
        private String                  _headerName;
        private Color                   _headerColour;
        private bool                    _drawFullWidth;
        private int                     _padTop = 2;
        private int                     _padBot = 2;
        private int                     _padRight = 5;
        private CheckBox                _checkBox;

        [System.ComponentModel.DefaultValue(false)]
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; _checkBox.Checked = value; }
        }

        public Control ChildControl
        {
            get { return _childControl; }
            set
            {
                _childControl = value;
                if (ChildControl != null)
                    _childControl.Visible = Checked;
            }
        }

        [System.ComponentModel.DefaultValue("Header Name")]
        public String HeaderName
        {
            get { return _headerName; }
            set { _headerName = value; _checkBox.Text = value; }
        }

        public event EventHandler<EventArgs<bool>> CheckedChanged;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        public CheckboxHeader()
        {
            InitializeComponent();

            _checkBox.CheckedChanged += new EventHandler(OnCheckChanged);
        }

        private void OnCheckChanged(Object sender, EventArgs e)
        {
            _checked = _checkBox.Checked;

            if (_childControl != null)
                _childControl.Visible = Checked;

            if (CheckedChanged != null)
                CheckedChanged(this, new EventArgs<bool>(Checked));
        }

        public Color HeaderColour
        {
            get { return _headerColour; }
            set { _headerColour = value; this.Refresh(); }
        }

        public bool DrawFullWidth
        {
            get { return _drawFullWidth; }
            set { _drawFullWidth = value; this.Refresh(); }
        }

        public int PadTop
        {
            get { return _padTop; }
            set { _padTop = value; this.Refresh(); }
        }
        public int PadBot
        {
            get { return _padBot; }
            set { _padBot = value; this.Refresh(); }
        }
        public int PadRight
        {
            get { return _padRight; }
            set { _padRight = value; this.Refresh(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Int32 halfHeight = this.Height - PadTop - PadBot;
            Int32 radius = halfHeight / 2;
            Int32 rightExtent = _drawFullWidth ? this.Width - PadRight : _checkBox.Width + radius;
            
            Rectangle rect = new Rectangle(0, PadTop, rightExtent - radius, halfHeight);
            e.Graphics.FillRectangle(new SolidBrush(HeaderColour), rect);

            GraphicsPath    path = new GraphicsPath();
            path.AddLine(rect.Right, rect.Bottom, rect.Right, rect.Top);
            path.AddArc(rect.Right - radius, rect.Top - 1, radius * 2, radius * 2, 270, 90);
            path.AddLine(rect.Right + radius, rect.Top + radius, rect.Right + radius, rect.Bottom - radius);
            path.AddArc(rect.Right - radius, rect.Bottom - (2 * radius), radius * 2, radius * 2, 0, 90);
            path.CloseFigure();

            e.Graphics.FillPath(new SolidBrush(HeaderColour), path);
            path.Dispose();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _checkBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _checkBox
            // 
            _checkBox.AutoSize = true;
            _checkBox.BackColor = System.Drawing.Color.Transparent;
            _checkBox.Location = new System.Drawing.Point(3, 3);
            _checkBox.Name = "_checkBox";
            _checkBox.Size = new System.Drawing.Size(75, 17);
            _checkBox.TabIndex = 0;
            _checkBox.Text = "CheckBox";
            _checkBox.UseVisualStyleBackColor = false;
            // 
            // CheckboxHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(_checkBox);
            this.Name = "CheckboxHeader";
            this.Size = new System.Drawing.Size(81, 23);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
