/*
 * Shared base for single-value prompt dialogs: a description label, one input control of type
 * TControl and Cancel/OK buttons. The constructor creates the control and places it under the
 * description. Subclasses expose its value through Value and add their own checks in
 * GenericValidation. OK or Return runs GenericValidation and then the optional callback, and
 * closes with OK only if neither throws; Escape or Cancel closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Nordafen.Common.GUI
{
    public abstract class QuestionBoxBase<TControl, TValue> : Form
        where TControl : Control, new()
    {
        public abstract TValue Value { get; set; }

        private TControl _control;
        private ValidationDelegate<TControl> _validationCallback;
        /// <summary>
        /// Kept apart from the label text so each failed validation can rebuild the label from it.
        /// </summary>
        private string _description = "(Description)";
        private Label _descriptionLabel;
        private Button _cancelButton;
        private Button _okButton;
        private TableLayoutPanel _table1;
        private TableLayoutPanel _table2;
        private IContainer components = null;

        protected abstract void GenericValidation();

        public TControl Control 
        { 
            get { return _control; }
        }

        public QuestionBoxBase(string title, string description, ValidationDelegate<TControl> validationCallback)
        {
            InitializeComponent();

            Text = title;
            _description = description;
            _descriptionLabel.Text = description;

            _validationCallback = validationCallback;

            _control = new TControl();

            _control.KeyDown += OnKeyDown;
            _control.KeyUp += OnKeyUp;

            _control.Dock = DockStyle.Top;

            // Row 1 is the fixed 20-pixel row between the description and the button row.
            _table1.Controls.Add(_control, 0, 1);
        }

        private void OnShown(object sender, EventArgs e)
        {
            _control.Focus();

            if (_control is TextBox)
                (_control as TextBox).SelectAll();
        }

        /// <summary>
        /// Any exception message becomes the user-facing error. With description "Enter a name" and
        /// error "A value must be entered.", the label shows both on two lines. The next failure
        /// replaces that second line instead of adding another.
        /// </summary>
        private void AttemptValidation()
        {
            try
            {
                GenericValidation();
                if (_validationCallback != null)
                    _validationCallback(_control);

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception error)
            {
                _descriptionLabel.Text = _description + "\n" + error.Message;
                _control.Focus();
            }
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            AttemptValidation();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            UserCancelled();
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                UserCancelled();
            else if (e.KeyCode == Keys.Return)
                AttemptValidation();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                UserCancelled();
        }

        private void UserCancelled()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._descriptionLabel = new Label();
            this._cancelButton = new Button();
            this._okButton = new Button();
            this._table1 = new TableLayoutPanel();
            this._table2 = new TableLayoutPanel();
            this._table1.SuspendLayout();
            this._table2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _descriptionLabel
            // 
            this._descriptionLabel.Dock = DockStyle.Fill;
            this._descriptionLabel.Location = new Point(3, 0);
            this._descriptionLabel.MinimumSize = new Size(100, 30);
            this._descriptionLabel.Name = "_descriptionLabel";
            this._descriptionLabel.Padding = new Padding(2, 10, 2, 10);
            this._descriptionLabel.Size = new Size(357, 88);
            this._descriptionLabel.TabIndex = 0;
            this._descriptionLabel.Text = "Description";
            this._descriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = DialogResult.Cancel;
            this._cancelButton.Dock = DockStyle.Fill;
            this._cancelButton.Location = new Point(5, 5);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new Size(173, 23);
            this._cancelButton.TabIndex = 1;
            this._cancelButton.Text = "Cancel";
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new EventHandler(this.OnCancelClicked);
            // 
            // _okButton
            // 
            this._okButton.Dock = DockStyle.Fill;
            this._okButton.Location = new Point(184, 5);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new Size(174, 23);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new EventHandler(this.OnOkClicked);
            // 
            // _table1
            // 
            this._table1.ColumnCount = 1;
            this._table1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._table1.Controls.Add(this._descriptionLabel, 0, 0);
            this._table1.Controls.Add(this._table2, 0, 2);
            this._table1.Dock = DockStyle.Fill;
            this._table1.Location = new Point(0, 0);
            this._table1.Name = "_table1";
            this._table1.RowCount = 3;
            this._table1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._table1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this._table1.RowStyles.Add(new RowStyle(SizeType.Absolute, 33F));
            this._table1.Size = new Size(363, 141);
            this._table1.TabIndex = 4;
            // 
            // _table2
            // 
            this._table2.ColumnCount = 2;
            this._table2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._table2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this._table2.Controls.Add(this._cancelButton, 0, 0);
            this._table2.Controls.Add(this._okButton, 1, 0);
            this._table2.Dock = DockStyle.Fill;
            this._table2.Location = new Point(0, 108);
            this._table2.Margin = new Padding(0);
            this._table2.Name = "_table2";
            this._table2.Padding = new Padding(2);
            this._table2.RowCount = 1;
            this._table2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this._table2.Size = new Size(363, 33);
            this._table2.TabIndex = 4;
            // 
            // QuestionBoxBase
            // 
            this.AutoScaleDimensions = new SizeF(7F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(363, 141);
            this.Controls.Add(this._table1);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "QuestionBoxBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Title";
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this._table1.ResumeLayout(false);
            this._table2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
