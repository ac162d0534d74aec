/*
 * Wraps a prepared ConfigControl in a dialog with a warning line and Cancel/Save buttons. The
 * control must already have had Edit or Create called, since its FormTitle is read in the
 * constructor. The control fills the form, its warning callback is pointed at the label, and it
 * gets focus once the form is shown. Save closes the form only when SaveChanges returns true;
 * otherwise the reported message stays visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    public class ConfigPopup<TItem, TControl> : Form
        where TItem : class
        where TControl : ConfigControl<TItem>, new()
    {
        private TableLayoutPanel _buttonTable;
        private Button _cancelButton;
        private Button _saveButton;
        private Label _warningLabel;
        private IContainer components = null;

        public ConfigPopup()
        {
            InitializeComponent();
        }

        TControl _control = null;

        public ConfigPopup(TControl control)
        {
            InitializeComponent();

            // Hides the designer's placeholder warning text until a real message arrives.
            UpdateWarning(null);

            Text = control.FormTitle;
            Controls.Add( control );

            //
            // Config Layout
            //  Matching up the Dock settings here.
            //
            control.Dock = DockStyle.Fill;
            // WinForms docks from the back of the z-order forward, so the bottom-docked table and
            // label claim their space first and the Fill control takes what remains.
            control.BringToFront();
            _buttonTable.SendToBack();

            control.Margin = new Padding(8);
            control.Padding = new Padding(8);

            control.UpdateWarningCallback = UpdateWarning;

            _control = control;

            // PutInFocus runs each time the Shown event fires, after the form first appears.
            Shown += OnShown;
        }

        private void OnShown(Object sender, EventArgs e)
        {
            _control.PutInFocus();
        }

        private void OnSaveClicked(Object sender, EventArgs e)
        {
            if (_control.SaveChanges())
                Close();
        }

        private void OnCancelClicked(Object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A null or empty message hides the label; ResizeLabelHeight runs after every text change.
        /// </summary>
        private void UpdateWarning(String message)
        {
            _warningLabel.Text = message; 
            _warningLabel.Visible = !String.IsNullOrEmpty(message);
            _warningLabel.ResizeLabelHeight();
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
            _buttonTable = new TableLayoutPanel();
            _cancelButton = new Button();
            _saveButton = new Button();
            _warningLabel = new Label();
            _buttonTable.SuspendLayout();
            SuspendLayout();
            //
            // _buttonTable
            //
            _buttonTable.AutoSize = true;
            _buttonTable.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            _buttonTable.BackColor = Color.White;
            _buttonTable.ColumnCount = 3;
            _buttonTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            _buttonTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            _buttonTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            _buttonTable.Controls.Add(_cancelButton, 1, 0);
            _buttonTable.Controls.Add(_saveButton, 2, 0);
            _buttonTable.Dock = DockStyle.Bottom;
            _buttonTable.Location = new Point(0, 244);
            _buttonTable.Name = "_buttonTable";
            _buttonTable.RowCount = 1;
            _buttonTable.RowStyles.Add(new RowStyle());
            _buttonTable.Size = new Size(421, 34);
            _buttonTable.TabIndex = 0;
            //
            // _cancelButton
            //
            _cancelButton.Dock = DockStyle.Fill;
            _cancelButton.Location = new Point(226, 5);
            _cancelButton.Margin = new Padding(5);
            _cancelButton.Name = "_cancelButton";
            _cancelButton.Size = new Size(90, 24);
            _cancelButton.TabIndex = 0;
            _cancelButton.Text = "Cancel";
            _cancelButton.UseVisualStyleBackColor = true;
            _cancelButton.Click += new EventHandler(OnCancelClicked);
            //
            // _saveButton
            //
            _saveButton.Dock = DockStyle.Fill;
            _saveButton.Location = new Point(326, 5);
            _saveButton.Margin = new Padding(5);
            _saveButton.Name = "_saveButton";
            _saveButton.Size = new Size(90, 24);
            _saveButton.TabIndex = 1;
            _saveButton.Text = "Save";
            _saveButton.UseVisualStyleBackColor = true;
            _saveButton.Click += new EventHandler(OnSaveClicked);
            //
            // _warningLabel
            //
            _warningLabel.BackColor = Color.White;
            _warningLabel.Dock = DockStyle.Bottom;
            _warningLabel.ForeColor = Color.Red;
            _warningLabel.Location = new Point(0, 219);
            _warningLabel.Name = "_warningLabel";
            _warningLabel.Padding = new Padding(5);
            _warningLabel.Size = new Size(421, 25);
            _warningLabel.TabIndex = 2;
            _warningLabel.Text = "(Warning)";
            _warningLabel.Visible = false;
            //
            // ConfigPopup
            //
            AutoScaleDimensions = new SizeF(7F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new Size(421, 278);
            Controls.Add(_warningLabel);
            Controls.Add(_buttonTable);
            Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfigPopup";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ConfigPopup";
            _buttonTable.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
