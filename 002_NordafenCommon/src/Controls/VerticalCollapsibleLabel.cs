/*
 * A narrow side tab that shows its name as rotated text, with an arrow, and toggles ChildControl's
 * visibility when clicked. The text is rendered into a bitmap that is rotated 90 or 270 degrees
 * and used as the background, and the control sizes itself to that bitmap. Its position follows
 * the child: beside the child when the child is shown, at the parent's right edge when it is
 * hidden. Parent resizes and child moves or visibility changes trigger a new position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
	public partial class VerticalCollapsibleLabel : UserControl
	{
		private Color _labelColor;
		private string _labelName;
		private Control _childControl;

		private const int Padding1 = 10;
		private const int Padding2 = 10;
		private const int Padding3 = 10;
		private const int VerticalPadding = 4;

		public int TopPadding
		{
			get
			{
				return _topPadding;
			}
			set
			{
				_topPadding = value;
				UpdatePosition();
			}
		}

		public bool LeftSide
		{
			get
			{
				return _leftSide;
			}
			set
			{
				_leftSide = value;
				GenerateText();
			}
		}

		/// <summary>
		/// ChildControl must already be set, because this setter writes its BackColor. The text
		/// bitmap keeps the colour it was drawn with until GenerateText runs again.
		/// </summary>
		public Color LabelColor
		{
			get
			{
				return _labelColor;
			}
			set
			{
				_labelColor = value;
				BackColor = _labelColor;
				_childControl.BackColor = _labelColor;
			}
		}

		public string LabelName
		{
			get
			{
				return _labelName;
			}
			set
			{
				if (_labelName == value)
					return;

				_labelName = value;
				GenerateText();
			}
		}

		public Control ChildControl
		{
			get
			{
				return _childControl;
			}
			// Syncs the child's visibility to Expanded and its colour to LabelColor. Each
			// assignment adds handlers to the child.
			set
			{
				_childControl = value;
				_childControl.Visible = _expanded;
				_childControl.BackColor = _labelColor;
				_childControl.LocationChanged += OnChildLocationChanged;
				_childControl.Paint += OnChildPaint;
				_childControl.VisibleChanged += (s, e) => UpdatePosition();
				UpdatePosition();
			}
		}

		private void OnChildLocationChanged(object sender, EventArgs e)
		{
			UpdatePosition();
		}

		private bool _expanded = false;

		public bool Expanded
		{
			get
			{
				return _expanded;
			}
			set
			{
				if (_expanded == value)
					return;

				// Expanded reaches the child directly, so ChildControl must be set first.
				_expanded = value;
				ChildControl.Visible = value;
				UpdateImage();
			}
		}

		public VerticalCollapsibleLabel()
		{
			InitializeComponent();

			ParentChanged += OnParentChanged;
			MouseEnter += OnMouseEnter;
			MouseLeave += OnMouseLeave;
			Click += OnClicked;
			_arrow.Click += OnClicked;
		}

		private Control _resizeParent;

		/// <summary>
		/// Moves the Resize subscription from the old parent to the new one, so only the current
		/// parent's size drives the position.
		/// </summary>
		private void OnParentChanged(object sender, EventArgs e)
		{
			GenerateText();
			UpdatePosition();

			if (_resizeParent != null)
				_resizeParent.Resize -= OnParentResize;
			_resizeParent = Parent;

			if (_resizeParent != null)
				_resizeParent.Resize += OnParentResize;
		}

		private void OnParentResize(object sender, EventArgs e)
		{
			UpdatePosition();
		}

		private void OnClicked(object sender, EventArgs e)
		{
			Expanded = !Expanded;
		}

		private bool _isMouseOver = false;

		/// <summary>
		/// MouseLeave also fires when the pointer moves onto the arrow picture box. The bounds test
		/// keeps the hover image while the cursor is still inside, less a two-pixel margin.
		/// </summary>
		private void OnMouseLeave(object sender, EventArgs e)
		{
			Point p = this.PointToClient(Cursor.Position);

			_isMouseOver = p.X >= 0 && p.Y >= 0 && p.X <= Width-2 && p.Y <= Height-2;

			UpdateImage();
		}

		private void OnMouseEnter(object sender, EventArgs e)
		{
			_isMouseOver = true;
			UpdateImage();
		}

		private int _topPadding = 10;
		private bool _leftSide = true;
		private PictureBox _arrow;

		/// <summary>
		/// Needs a parent. Example for the left side: text measured at 60x14 with a 16-pixel arrow
		/// gives a 106x22 bitmap (10+60+10+16+10 by 14+4*2). Text is drawn in the first 80 columns.
		/// After rotation the control becomes 22x106, and the arrow sits at (4, 80).
		/// </summary>
		private void GenerateText()
		{
			if (Parent == null)
				return;

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;

			SizeF sizeF = CreateGraphics().MeasureString(LabelName, Font, 1000, format);
			Bitmap theBitmap = new Bitmap(Padding1 + (int)sizeF.Width + Padding2 + _arrow.Width + Padding3, (int)sizeF.Height + VerticalPadding * 2);

			Graphics graph = Graphics.FromImage(theBitmap);
			graph.Clear(_labelColor);

			SolidBrush forebrush = new SolidBrush(ForeColor);
			graph.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			// On the right side, the text is shifted past the arrow space, because the 270-degree
			// turn puts the bitmap's left end at the bottom, where the arrow goes.
			int leftShift = _leftSide ? 0 : Padding1 + _arrow.Width;
			graph.DrawString(LabelName, Font, forebrush, new Rectangle(leftShift, 0, theBitmap.Width - Padding3 - _arrow.Width, theBitmap.Height), format);
			forebrush.Dispose();

			if (_leftSide)
				theBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
			else
				theBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);

			BackgroundImage = theBitmap;

			Height = theBitmap.Height;
			Width = theBitmap.Width;

			_arrow.Location = new Point((Width - _arrow.Width)/2 + 1, theBitmap.Height - Padding3 - _arrow.Height);
		}

		private void UpdateImage()
		{
			Bitmap image = _isMouseOver ? Properties.Resources.collapse_hightlight : Properties.Resources.collapse;

			// The arrow is rotated 270 degrees when Expanded equals LeftSide and 90 degrees
			// otherwise, so its direction flips with both state and side.
			if (_expanded == _leftSide)
				image.RotateFlip(RotateFlipType.Rotate270FlipNone);
			else
				image.RotateFlip(RotateFlipType.Rotate90FlipNone);

			_arrow.Image = image;
		}

		/// <summary>
		/// Example: a shown child at (200, 0), a label 22 wide and TopPadding 10 give (178, 10).
		/// With the child hidden and a parent 500 wide, it gives (478, 10).
		/// </summary>
		private void UpdatePosition()
		{
			if (_childControl == null || Parent == null)
				return;

			if (ChildControl.Visible)
				Location = new Point(ChildControl.Location.X - Width, ChildControl.Location.Y + _topPadding);
			else
				Location = new Point(Parent.Width - Width, _topPadding);
		}

		/// <summary>
		/// Draws top and bottom borders and one side border, at the right edge on the left side and
		/// at the left edge otherwise.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			Pen pen = Pens.Black;
			
			graphics.DrawLine(pen, 0, 0, Width, 0);
			graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);

			if (_leftSide)
				graphics.DrawLine(pen, Width - 1, 0, Width - 1, Height);
			else
				graphics.DrawLine(pen, 0, 0, 0, Height);
		}

		/// <summary>
		/// Draws a vertical line on the child with a gap where the label sits. With TopPadding 10
		/// and a label 106 high, the segments run from 0 to 10 and from 116 to the child's height.
		/// </summary>
		private void OnChildPaint(object sender, PaintEventArgs e)
		{
			Control child = sender as Control;
			int x = _leftSide ? child.Width - 1 : 0;
			e.Graphics.DrawLine(Pens.Black, x, 0, x, TopPadding);
			e.Graphics.DrawLine(Pens.Black, x, TopPadding + Height, x, child.Height);
		}

	}
}
