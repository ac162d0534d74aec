/*
 * Hosts an AddableControl editor above an OK/Cancel panel as a popup window and reports whether
 * and what the user saved. The title constructor places the control on the form and sizes the form
 * from it. OK runs an optional confirmation prompt, then asks the control to validate and build a
 * TData. Only on success does it store Data, set Saved and close. Callers read Saved and Data once
 * the form has closed; Escape and Cancel close it and leave Saved false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nordafen.Common.GUI;

namespace Nordafen.Common.Controls
{
    // TControl = The User Control used
    // TData = The data you want edittable in the user control
    
	internal class AddablePopup<TControl, TData> : Form
		where TControl : AddableControl<TData>, new()
		where TData : class, ICloneable
	{
        private Button _cancelButton;
        private Button _saveButton;
        private Panel _buttonPanel;
        private IContainer components = null;

        private readonly TControl _control = default(TControl);

		public AddablePopup()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The control is added and stored before RefreshSize, because RefreshSize reads the
        /// control's AutosizeMe, MinimumSize and PreferredSize.
        /// </summary>
        public AddablePopup(String title, TControl control)
        {
            InitializeComponent();
            
            Text = title;
            Controls.Add( control );

            _control = control;

            RefreshSize();
        }

        /// <summary>
        /// With AutosizeMe, the form grows and shrinks to its content and is kept at least the
        /// control's minimum width plus 15. Otherwise it gets a fixed size, e.g. a preferred size
        /// of 300x200 gives a form of 315x280.
        /// </summary>
        public void RefreshSize()
        {
            if (_control.AutosizeMe)
            {
                _control.Dock = DockStyle.Top;
                _control.AutoSize = true;
                _control.AutoSizeMode = AutoSizeMode.GrowAndShrink;

                // The panel is moved from Bottom to Top docking so it stacks with the top-docked
                // control while the form auto-sizes.
                _buttonPanel.Dock = DockStyle.Top;

                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                MinimumSize = new Size( _control.MinimumSize.Width + 15, 0 );
            }
            else
            {
                Size = _control.PreferredSize + new Size(15, 80);
            }
        }

        public bool Saved { get; private set; }

        public TData Data { get; private set; }

        /// <summary>
        /// Only the save button's enabled state; Cancel and Escape still close the form.
        /// </summary>
        public bool ViewOnly
        {
            get { return !_saveButton.Enabled; }
            set { _saveButton.Enabled = !value; }
        }

        /// <summary>
        /// Declining the prompt returns before validation. When ValidateCurrentAndPopulate returns
        /// false, the form stays open and Saved and Data keep their values.
        /// </summary>
        private void OnSaveClicked(Object sender, EventArgs e)
        {
            if (_control.ConfirmSave)
            {
                if (!MyMessageBox.Show("Confirm Save", "ARE YOU SURE YOU WANT TO SAVE THE CHANGES?",
                    true, "Save", "Cancel", false, this ))
                    return;
            }

            TData value;

            if( _control.ValidateCurrentAndPopulate( out value) )
			{
				Data = value;
				Saved = true;
				Close();
			}
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape reaches here and closes without
        /// saving; the key is still passed to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape) 
                Close();
            
            return base.ProcessCmdKey(ref msg, keyData);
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
            _cancelButton = new Button();
            _saveButton = new Button();
            _buttonPanel = new Panel();
            _buttonPanel.SuspendLayout();
            SuspendLayout();
            //
            // _cancelButton
            //
            _cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _cancelButton.DialogResult = DialogResult.Cancel;
            _cancelButton.Location = new Point(170, 6);
            _cancelButton.Name = "_cancelButton";
            _cancelButton.Size = new Size(100, 22);
            _cancelButton.TabIndex = 2;
            _cancelButton.Text = "Cancel";
            _cancelButton.UseVisualStyleBackColor = true;
            //
            // _saveButton
            //
            _saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _saveButton.Location = new Point(276, 6);
            _saveButton.Name = "_saveButton";
            _saveButton.Size = new Size(100, 22);
            _saveButton.TabIndex = 3;
            _saveButton.Text = "OK";
            _saveButton.UseVisualStyleBackColor = true;
            _saveButton.Click += new EventHandler(OnSaveClicked);
            //
            // _buttonPanel
            //
            _buttonPanel.Controls.Add(_saveButton);
            _buttonPanel.Controls.Add(_cancelButton);
            _buttonPanel.Dock = DockStyle.Bottom;
            _buttonPanel.Location = new Point(0, 249);
            _buttonPanel.Name = "_buttonPanel";
            _buttonPanel.Size = new Size(384, 35);
            _buttonPanel.TabIndex = 4;
            //
            // AddablePopup
            //
            AutoScaleDimensions = new SizeF(7F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 284);
            Controls.Add(_buttonPanel);
            Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            Name = "AddablePopup";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "(Title)";
            _buttonPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
