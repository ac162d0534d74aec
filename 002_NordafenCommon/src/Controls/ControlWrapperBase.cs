/*
 * A UserControl that lays out one row of a three-column table: a text label, a control of type
 * TControl, and an empty filler column. The constructor first builds the designer layout, then
 * creates the control and a tooltip. The HelpDescription, NameWeight and ControlWeight setters
 * later change that tooltip and the column widths, so they depend on both already existing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    /// <summary>
    /// Attempts to wrap the given control with an additional DisplayName to the left
    /// to make it a little easier to arrange controls in the PropertyEditor
    /// 
    /// Also adds support for tooltips for the cooresponding control/displat name
    /// 
    /// </summary>
    
    [DefaultProperty("DisplayName")]
    public partial class ControlWrapperBase<TControl> : UserControl where TControl : Control, new()
    {
        /// <summary>
        /// The wrapped control, placed in column 1, row 0 of the table.
        /// </summary>
        private TControl _control = null;
        private ToolTip _toolTip = null;
        private string _helpDescription = "";

        private const float DefaultNameWeight = 0.5f;
        private float _nameWeight = DefaultNameWeight;

        private const float DefaultControlWeight = 1.0f;
        private float _controlWeight = DefaultControlWeight;

        [DefaultValue("(Name)")]
        public string DisplayName
        {
            get
            {
                return _nameLabel.Text;
            }
            set
            {
                _nameLabel.Text = value;
            }
        }
        [DefaultValue("")]
        public string HelpDescription
        {
            get
            {
                return _helpDescription;
            }
            set
            {
                Control controlToUse = _control;
                // The same text is attached to both the control and the label, so hovering over
                // either one shows it.
                _toolTip.SetToolTip(controlToUse, value);
                _toolTip.SetToolTip(_nameLabel, value);
                _helpDescription = value;
            }
        }

        /// <summary>
        /// NameWeight is the label's share of the row. ControlWeight is the share of the remaining
        /// space given to the control, and whatever is left goes to the empty third column.
        /// </summary>
        [DefaultValue(DefaultNameWeight)]
        public float NameWeight
        {
            get
            {
                return _nameWeight;
            }
            set
            {
                // A value outside 0 to 1 throws ArgumentException and leaves both the stored
                // weight and the column widths unchanged.
                if (value > 1.0f || value< 0.0f)
                    throw new ArgumentException("illegal weight, must be between 0-1");

                _nameWeight = value;
                UpdateColumnWeights();
            }
        }

        [DefaultValue(DefaultControlWeight)]
        public float ControlWeight
        {
            get
            {
                return _controlWeight;
            }
            set
            {
                if (value > 1.0f || value < 0.0f)
                    throw new ArgumentException("illegal weight, must be between 0-1");

                _controlWeight = value;
                UpdateColumnWeights();
            }
        }
        public TControl Control
        {
            get
            {
                return _control;
            }
            set
            {
                // The old control is removed from the table before the field is replaced, and a
                // null value leaves column 1 empty. A control set here does not receive the
                // left-and-right anchor that InitializeControl applies.
                _tableLayoutPanel.Controls.Remove(_control);
                _control = value;
                if (_control != null)
                    _tableLayoutPanel.Controls.Add(_control, 1, 0);
            }
        }

        public ControlWrapperBase()
        {
            // InitializeComponent must run first because InitializeControl adds the new control to
            // the table it creates.
            InitializeComponent();
            InitializeControl();
        }
        private void InitializeControl()
        {
            _control = new TControl();

            // Anchoring to both left and right stretches the control across the width of its cell
            // while it keeps its own height.
            _control.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));

            _tableLayoutPanel.Controls.Add(_control, 1, 0);

            // A balloon tooltip that appears after half a second, stays up for at most 30 seconds,
            // and shows even when the form is not active.
            _toolTip = new ToolTip();
            _toolTip.IsBalloon = true;
            _toolTip.InitialDelay = 500;
            _toolTip.ReshowDelay = 500;
            _toolTip.AutoPopDelay = 30000;
            _toolTip.ShowAlways = true;
        }

        void UpdateColumnWeights()
        {
            // Percent columns share the space by their relative values, and the three widths
            // always add up to 1. For example, NameWeight 0.3 and ControlWeight 0.5 give 0.3, 0.35
            // and 0.35, while the defaults 0.5 and 1.0 give 0.5, 0.5 and 0.
            _tableLayoutPanel.ColumnStyles[0].Width = _nameWeight;
            _tableLayoutPanel.ColumnStyles[1].Width = (1.0f - _nameWeight) * _controlWeight;
            _tableLayoutPanel.ColumnStyles[2].Width = (1.0f - _nameWeight) * (1.0f - _controlWeight);
        }

        /// <summary>
        /// Lists of wrappers therefore show each wrapper's label text.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Turns off auto-size, docks the table to the top at a fixed height, sizes the wrapper to
        /// the given height and paints the table green so its edges stand out.
        /// </summary>
        public void DebugSetHeight(int height)
        {
            _tableLayoutPanel.AutoSize = false;
            _tableLayoutPanel.Dock = DockStyle.Top;
            _tableLayoutPanel.Height = 50;
            this.Height = height;
            _tableLayoutPanel.BackColor = Color.Green;
        }
     }
}
