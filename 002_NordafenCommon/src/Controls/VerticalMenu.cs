/*
 * Builds a tree-shaped vertical menu out of flat WinForms controls. VerticalMenu holds every item,
 * at any depth, directly in its own Controls collection, each docked to the top, while each
 * VerticalMenuItem records its place in the tree through ParentItem and its child list. Nesting
 * shows only through left padding that grows with depth and through hiding the descendants of
 * collapsed items. AddMenuItem has to be used to place an item, because it sets Menu, links the
 * parent and picks the control index that keeps children directly under their parent. Selection is
 * exclusive across the whole menu, and command icons on an item run their own actions instead of
 * clicking the item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    public class VerticalMenuItem : UserControl
    {
        private static readonly Pen SeperatorPen1 = new Pen(new SolidBrush(Color.LightGray));
        private static readonly Pen SeperatorPen2 = new Pen(new SolidBrush(Color.Gray));

        private Panel _innerPanel;
        private PictureBox _arrowImage;

        public VerticalMenu Menu
        {
            get;
            set;
        }

        public override string Text
        {
            get;
            set;
        } = "";


        private bool _isSelected = false;

        /// <summary>
        /// Selecting needs Menu to be set, because every other item in the menu is deselected
        /// first; this makes at most one item selected at a time. Selected or Deselected is raised
        /// only after the state is stored and the item repainted.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    if (value)
                    {
                        // If we're trying to set this menu item to selected,
                        // then set every other menu item to deselected first.

                        foreach (var x in Menu.AllMenuItems.Where(x => x != this))
                            x.IsSelected = false;
                    }

                    _isSelected = value;
                    Refresh();

                    if (value && Selected != null)
                        Selected(this, EventArgs.Empty);
                    if (!value && Deselected != null)
                        Deselected(this, EventArgs.Empty);
                }
            }
        }

        private bool _isMouseOver = false;

        /// <summary>
        /// Driven by CheckHover; a change swaps the arrow between its plain and highlighted images
        /// and repaints, since the background colour also depends on hover.
        /// </summary>
        public bool IsMouseOver
        {
            get
            {
                return _isMouseOver;
            }
            set
            {
                if (_isMouseOver != value)
                {
                    _isMouseOver = value;
                    UpdateArrowImage();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// Commands is copied with ToList because it enumerates the inner panel's Controls lazily,
        /// and RemoveCommand changes that collection. Clearing the events drops every handler
        /// reference before the control is disposed.
        /// </summary>
        public void Kill()
        {
            _toolTip.Dispose();

            foreach (var x in Commands.ToList()) RemoveCommand(x);

            Menu = null;
            Action = null;
            Selected = null;
            Deselected = null;
            Expanded = null;

            Dispose();
        }
        
        private string _toolTipText = "";
        private ToolTip _toolTip = new ToolTip();

        public string ToolTipText
        {
            get
            {
                return _toolTipText;
            }
            set
            {
                // The tooltip is attached to the inner panel rather than the item, because that
                // panel fills the item and receives the mouse.
                if (_toolTipText != value)
                {
                    _toolTipText = value;
                    _toolTip.SetToolTip(_innerPanel, _toolTipText);
                }
            }
        }

        public bool Selectable { get; set; }
        public bool ShowChildCount { get; set; }

        public bool IsSeperator
        {
            get;
            private set;
        }

        
        private bool _isExpandable = false;

        /// <summary>
        /// Reads true when the flag is set or when the item has at least one child, but never for a
        /// separator, whatever the flag holds.
        /// </summary>
        public bool Expandable
        {
            get
            {
                return !IsSeperator && (_isExpandable || _children.Count > 0);
            }
            set
            {
                _isExpandable = value;
            }
        }

        public event EventHandler Action;
        public event EventHandler Selected;
        public event EventHandler Deselected;
        public event EventHandler<Utility.EventArgs<bool>> Expanded;


        private bool _isExpanded = false;

        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            // Needs Menu to be set, because drawing and layout of the whole menu are suspended
            // while many children change visibility at once. Collapsing hides every descendant.
            // Expanding shows a descendant only if every ancestor between it and this item is also
            // expanded. For example, with this > A (collapsed) > B, A becomes visible but B stays
            // hidden.
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    DrawingControl.SuspendDrawing(Menu);
                    Menu.SuspendLayout();

                    // The parent arrow image needs to be updated
                    UpdateArrowImage();

                    if (!_isExpanded)
                    {
                        // Set every child to be not visible
                        foreach (var x in ChildrenRecursive)
                            x.Visible = false;
                    }
                    else
                    {
                        // Set every child to be visible only if all its parents
                        // are expanded. We stop as soon as we find it's not
                        // visible (which then its children should stay not visible)
                        foreach (var x in ChildrenRecursive)
                        {
                            bool b = true;
                            for (var y = x.ParentItem; y != this && y != null; y = y.ParentItem)
                                if (!y.IsExpanded) b = false;

                            x.Visible = b;
                        }
                    }
                        
                    Menu.ResumeLayout();
                    DrawingControl.ResumeDrawing(Menu);

                    Expanded?.Invoke(this, new Utility.EventArgs<bool>(value));
                }
            }
        }

        /// <summary>
        /// The arrow is cleared when the item cannot expand; the image then being null is what
        /// OnArrowClicked uses to treat an arrow click as a click on the item.
        /// </summary>
        public void UpdateArrowImage()
        {
            Image image;
            if (!Expandable) image = null;
            else if (IsExpanded) image = IsMouseOver ? Properties.Resources.down_highlighted : Properties.Resources.down;
            else image = IsMouseOver ? Properties.Resources.right_highlighted : Properties.Resources.right;

            if (_arrowImage.Image != image)
                _arrowImage.Image = image;
        }

        private VerticalMenuItem _parent = null;

        // Parent & children items (must add it using the functions)

        public VerticalMenuItem ParentItem
        {
            get
            {
                return _parent;
            }
            set // don't call this directly, use AddChild/RemoveChild
            {
                _parent = value;
            }
        }

        private List<VerticalMenuItem> _children = new List<VerticalMenuItem>();

        public IEnumerable<VerticalMenuItem> Children
        {
            get
            {
                return _children;
            }
        }

        /// <summary>
        /// Depth-first, pre-order: each child is followed by all of its own descendants. This
        /// matches the on-screen order that AddMenuItem builds.
        /// </summary>
        public IEnumerable<VerticalMenuItem> ChildrenRecursive
        {
            get
            {
                foreach (var c in _children)
                {
                    yield return c;
                    foreach (var x in c.ChildrenRecursive)
                        yield return x;
                }
            }
        }

        /// <summary>
        /// Updates the indent depth to our parents.
        /// This can kill the scaling if Padding changes though
        /// </summary>
        private int _depth = 0;

        /// <summary>
        /// Counts the ancestors up to the root and indents 4 pixels plus 10 per level; depth 2
        /// gives 24. Padding.Left is compared too, because the designer sets it to 2. A root item
        /// built with depth 0 therefore still has its padding changed to 4 on construction.
        /// </summary>
        private void UpdateDepth()
        {
            int depth = 0;
            VerticalMenuItem p = this;
            while (p.ParentItem != null)
            {
                p = p.ParentItem;
                depth++;
            }

            // (equals comparison is faster as it doesn't check scaling,
            // though it could be better worded)
            int left = 4 + depth * 10;
            if (depth != _depth || left != Padding.Left)
            {
                _depth = depth;
                var p0 = Padding;
                p0.Left = left;
                Padding = p0;
            }
        }

        /// <summary>
        /// Adds a child item to this one.  Seperators can't have children.
        /// You may add more seperators to the end of this list, no harm will be done.
        /// <para/>
        /// This raises the Expandable property (if this is the first time
        /// to add a child).
        /// </summary>
        /// <param name="child"></param>
        public void AddChild(VerticalMenuItem child)
        {
            // The child's depth is recomputed once ParentItem is set, and it is hidden when this
            // item is collapsed. The arrow is refreshed because the first child makes this item
            // expandable.
            if (IsSeperator) throw new Exception("cannot add child to a seperator");

            _children.Add(child);
            child.ParentItem = this;
            
            // Update the depth of this child
            child.UpdateDepth();

            // Child is not visible if it's not expanded
            if (!IsExpanded) child.Visible = false;

            UpdateArrowImage();
            Invalidate();
        }

        /// <summary>
        /// Remove a child item from the list.  Won't do anything if it's not in the list.
        /// </summary>
        /// <param name="child"></param>
        public void RemoveChild(VerticalMenuItem child)
        {
            // Returns quietly when the item is not a child. The arrow is refreshed because
            // removing the last child can make this item no longer expandable.
            if (IsSeperator) throw new Exception("cannot remove child from a seperator");

            if (_children.Remove(child))
            {
                child.ParentItem = null;

                UpdateArrowImage();
                Invalidate();
            }
        }

        public void RemoveFromParent()
        {
            if (ParentItem != null)
                ParentItem.RemoveChild(this);
        }
        
        /// <summary>
        /// Selection takes priority over hover, and hover gives a highlight only for selectable
        /// items; without a menu nothing is filled.
        /// </summary>
        private Color GetBackgroundColour()
        {
            if (Menu == null) return Color.Transparent;

            if (IsSelected) return Menu.SelectedColour;
            else if (IsMouseOver && Selectable) return Menu.HighlightedColour;
            else return Color.Transparent;
        }

        /// <summary>
        /// The text area starts after the left padding and the arrow. Its width is the inner panel
        /// width minus every hosted control, which is the arrow plus any commands. When the text is
        /// too wide, characters are dropped from Text one at a time and an ellipsis is added. The
        /// rebuilt string comes from Text, so the child-count suffix is lost once trimming starts,
        /// and at zero characters only the ellipsis remains. The vertical position uses the height
        /// of the first, untrimmed measurement.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Check there's a successful parent at least (it's null when it's not in the menu)
            if (Menu == null) return;

            Font f = new Font(Menu.Font, IsSelected ? FontStyle.Bold : FontStyle.Regular);

            int remainingWidth = _innerPanel.Width;
            foreach (Control c in _innerPanel.Controls.Cast<Control>())
                remainingWidth -= c.Width;

            Rectangle textArea = new Rectangle(Padding.Left + _arrowImage.Width, Padding.Top, remainingWidth, Height - Padding.Bottom);

            string text = Text;
            if (ShowChildCount)
                text += $" [{Children.Count()}]";


            int chars = Text.Length;
            var size = e.Graphics.MeasureString(text, f);
            double height = size.Height;

            while (size.Width > textArea.Width && chars > 0)
            {
                chars--;
                text = Text.Substring(0, chars) + "…";
                size = e.Graphics.MeasureString(text, f);
            }

            var loc = new Point(textArea.Left, Padding.Top + (int)(textArea.Height - height) / 2);
            e.Graphics.DrawString(text, f, new SolidBrush(ForeColor), loc);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // A separator draws a single line at y = 1, from where the text would start to 5
            // pixels short of the right edge.
            if (IsSeperator)
            {
                e.Graphics.DrawLine(SeperatorPen1,
                    Padding.Left + _arrowImage.Width, 1, Width - 5, 1);
            }
            else
            {
                Color fillColour = GetBackgroundColour();

                if (fillColour == Color.Transparent)
                    return;

                // The fill covers the full width but only the inner panel's height, starting below
                // the top padding.
                Rectangle r = new Rectangle(0, Padding.Top, Width, _innerPanel.Height);
                e.Graphics.FillRectangle(new SolidBrush(fillColour), r);
            }
        }

        /// <summary>
        /// IsSeperator is set in the initializer, so it is already true when Expandable and the
        /// rest are applied. Hiding the inner panel removes the text area and its clicks, leaving a
        /// 3-pixel-high line.
        /// </summary>
        public static VerticalMenuItem CreateSeperator()
        {
            VerticalMenuItem seperator = new VerticalMenuItem { IsSeperator = true };
            seperator.Expandable = false;
            seperator._arrowImage.Visible = false;
            seperator._innerPanel.Visible = false;
            seperator.Height = 3;
            return seperator;
        }

        public override string ToString()
        {
            string str = "VerticalMenuItem: ";
            str += (IsSeperator ? "Seperator" : Text);
            return str;
        }


        /// <summary>
        /// The inner panel fills the item, so its enter, leave and click events are forwarded to
        /// the item's own handlers, which raise the item's Click, MouseEnter and MouseLeave. The
        /// arrow forwards only enter and leave, because its click expands or collapses the item
        /// instead.
        /// </summary>
        private void InitClickHandlers()
        {
            GetChildClicks(_innerPanel, true, true);
            GetChildClicks(_arrowImage, true, false);
            
            Click += (s, e) => { HandleClick(); };
            MouseEnter += (s, e) => { CheckHover(); };
            MouseLeave += (s, e) => { CheckHover(); };
            
            _arrowImage.Click += OnArrowClicked;
        }

        private void GetChildClicks(Control control, bool enterleave, bool click)
        {
            if (enterleave)
            {
                control.MouseEnter += (s, e) => OnMouseEnter(e);
                control.MouseLeave += (s, e) => OnMouseLeave(e);
            }
            
            if (click)
            {
                control.Click += (s, e) => OnClick(e);
            }
        }

        /// <summary>
        /// Action is raised on every click, including on items that cannot be selected or are
        /// already selected.
        /// </summary>
        private void HandleClick()
        {
            // click will select item
            if (Selectable && !IsSelected) IsSelected = true;

            // handle actual click
            Action?.Invoke(this, EventArgs.Empty);
        }

        public void Select()
        {
            if (Selectable)
                IsSelected = true;
        }

        /// <summary>
        /// Unlike Select, this ignores Selectable.
        /// </summary>
        public void Deselect()
        {
            IsSelected = false;
        }

        private void OnArrowClicked(object sender, EventArgs e)
        {
            if (_arrowImage.Image == null)
            {
                // the arrow is invisible, so pass on the click event
                OnClick(e);
                return;
            }

            IsExpanded = !IsExpanded;
        }

        /// <summary>
        /// Hover is decided from the cursor position rather than from which event fired. Moving
        /// from the item onto one of its inner controls raises a leave event while the cursor is
        /// still inside the item's bounds.
        /// </summary>
        private void CheckHover()
        {
            IsMouseOver = (ClientRectangle.Contains(PointToClient(Control.MousePosition)));
        }

        public void RemoveHighlight()
        {
            IsMouseOver = false;
        }

        /// <summary>
        /// Only VerticalMenuItemCommand instances are yielded, so the arrow PictureBox in the same
        /// panel is skipped.
        /// </summary>
        public IEnumerable<VerticalMenuItemCommand> Commands
        {
            get
            {
                foreach (var x in _innerPanel.Controls)
                {
                    if (x is VerticalMenuItemCommand vmic)
                        yield return vmic;
                }
            }
        }

        /// <summary>
        /// Only enter and leave are forwarded, so clicking a command runs its own action without
        /// selecting the item.
        /// </summary>
        public void AddCommand(VerticalMenuItemCommand command)
        {
            GetChildClicks(command, true, false);
            _innerPanel.Controls.Add(command);
        }
        /// <summary>
        /// The command is disposed through Kill, so it cannot be added again afterwards.
        /// </summary>
        public void RemoveCommand(VerticalMenuItemCommand command)
        {
            _innerPanel.Controls.Remove(command);
            command.Kill();
        }

        /// <summary>
        /// UpdateArrowImage clears the right arrow set by the designer, since a new item has no
        /// children and is not expandable.
        /// </summary>
        public VerticalMenuItem()
        {
            InitializeComponent();
            InitClickHandlers();

            UpdateArrowImage();
            UpdateDepth();
        }

        public VerticalMenuItem(string text) : this()
        {
            Text = text;
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._innerPanel = new System.Windows.Forms.Panel();
            this._arrowImage = new System.Windows.Forms.PictureBox();
            this._innerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._arrowImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _innerPanel
            // 
            this._innerPanel.BackColor = System.Drawing.Color.Transparent;
            this._innerPanel.Controls.Add(this._arrowImage);
            this._innerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._innerPanel.Location = new System.Drawing.Point(2, 1);
            this._innerPanel.Name = "_innerPanel";
            this._innerPanel.Size = new System.Drawing.Size(382, 23);
            this._innerPanel.TabIndex = 0;
            // 
            // _arrowImage
            // 
            this._arrowImage.Dock = System.Windows.Forms.DockStyle.Left;
            this._arrowImage.Image = global::Nordafen.Common.Properties.Resources.right;
            this._arrowImage.Location = new System.Drawing.Point(0, 0);
            this._arrowImage.Name = "_arrowImage";
            this._arrowImage.Size = new System.Drawing.Size(13, 23);
            this._arrowImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this._arrowImage.TabIndex = 0;
            this._arrowImage.TabStop = false;
            // 
            // VerticalMenuItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._innerPanel);
            this.Name = "VerticalMenuItem";
            this.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.Size = new System.Drawing.Size(386, 25);
            this._innerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._arrowImage)).EndInit();
            this.ResumeLayout(false);

        }
    }


    public class VerticalMenu : UserControl
    {
        /// <summary>
        /// The cast means every control placed in this menu must be a VerticalMenuItem, because
        /// selection iterates this sequence.
        /// </summary>
        public IEnumerable<VerticalMenuItem> AllMenuItems
        {
            get
            {
                return this.Controls.Cast<VerticalMenuItem>();
            }
        }



        /// <summary>
        /// Item colours read by each VerticalMenuItem when painting its background; FadeToColour is
        /// the bottom colour of the menu's gradient.
        /// </summary>
        public Color SelectedColour { get; set; } = Color.FromArgb(191, 228, 255);
        public Color HighlightedColour { get; set; } = Color.FromArgb(220, 240, 250);
        public Color FadeToColour { get; set; } = Color.FromArgb(230, 230, 230);

        /// <summary>
        /// Adds a Seperator to the menu at any location
        /// </summary>
        /// <param name="parentItem">Puts the seperator as a child of this item,
        /// or top-level (null)</param>
        public void AddSeperator(VerticalMenuItem parentItem = null)
        {
            AddMenuItem(VerticalMenuItem.CreateSeperator(), parentItem);
        }

        /// <summary>
        /// Add an item to the menu, specifying it's parent item and if it
        /// should be added to the start of that parent, to the end.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="parentItem"></param>
        /// <param name="addToStart"></param>
        public void AddMenuItem(VerticalMenuItem item, VerticalMenuItem parentItem = null, bool addToStart = false)
        {
            // Controls.Add puts the item at the end of the collection, and SetChildIndex then
            // moves it. Top-docked controls are laid out from the highest index down, so a lower
            // index sits further down the menu, and index 0 puts a top-level item at the bottom.
            // For a child, the parent must already be in Controls. If the parent is at 5 with two
            // descendants, the count including the new item is 3, so the index is 5 + 1 - 3 = 3.
            // The item ends up below the parent's last descendant, or at 5, directly under the
            // parent, when addToStart is set.
            DrawingControl.SuspendDrawing(this);

            // Set this menu item's Menu value and update it
            item.Menu = this;
            item.RemoveFromParent();
            item.UpdateArrowImage();
            item.Dock = DockStyle.Top;

            int index = 0;
            if (parentItem != null)
            {
                // Add as a child to that item
                parentItem.AddChild(item);

                // Calculate the index
                int pIndex = Controls.IndexOf(parentItem);
                if (pIndex < 0)
                    throw new Exception("parent menu item is not in the menu");

                if (addToStart)
                    index = pIndex;
                else
                    // Add it after the parent's entire expanded list (note: -1 because this item will be above it)
                    index = pIndex + 1 - parentItem.ChildrenRecursive.Count();
            }

            Controls.Add(item);
            Controls.SetChildIndex(item, index);
            DrawingControl.ResumeDrawing(this);
        }
        /// <summary>
        /// Descendants are removed first, depth-first. The child list is copied because each
        /// removal unlinks the child from the list being walked.
        /// </summary>
        public void RemoveMenuItem(VerticalMenuItem item)
        {
            foreach (var child in item.Children.ToList())
                RemoveMenuItem(child);
            item.Menu = null;
            item.RemoveFromParent();
            Controls.Remove(item);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // The gradient is skipped when it would be a single colour, and also at zero height,
            // because a LinearGradientBrush cannot be built from an empty rectangle.
            if (FadeToColour == BackColor)
                return;

            if (ClientRectangle.Height == 0)
                return;

            LinearGradientBrush b = new LinearGradientBrush(
                ClientRectangle,
                BackColor,
                FadeToColour,
                LinearGradientMode.Vertical);

            e.Graphics.FillRectangle(b, ClientRectangle);
        }

        public VerticalMenu()
        {
            InitializeComponent();
            // Redrawing on resize makes the gradient stretch to the new height.
            ResizeRedraw = true;
        }

        private System.ComponentModel.IContainer components = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VerticalMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Name = "VerticalMenu";
            this.ResumeLayout(false);

        }
    }



    /// <summary>
    /// A small icon docked to the right of an item's inner panel. Its Action runs on click only
    /// while it is Enabled.
    /// </summary>
    public class VerticalMenuItemCommand : PictureBox
    {
        public Action Action { get; set; }

        private ToolTip _toolTip = new ToolTip();

        public string ToolTipText
        {
            get
            {
                return _toolTip.GetToolTip(this);
            }
            set
            {
                _toolTip.SetToolTip(this, value);
            }
        }

        public VerticalMenuItemCommand (string tooltipText, Image image, Action action = null)
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            Dock = DockStyle.Right;
            Image = image;
            Width = 18;

            Action = action;

            _toolTip.SetToolTip(this, tooltipText);

            Click += (s, e) =>
            {
                if (Enabled) Action?.Invoke();
            };

        }

        public void Kill()
        {
            _toolTip.Dispose();
            Dispose();
        }
    }
}
