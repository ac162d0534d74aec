/*
 * Asks the user how to resolve one parameter conflict during a write, offering Abort, Skip and
 * Overwrite. The caller passes the allowed actions as flags, and the buttons for the others are
 * disabled. Each button stores its choice in SelectedAction and closes the form, so the caller
 * reads SelectedAction once the form has closed.
 */
using Nordafen.Common.GUI;
using Nordafen.SpriteLib.Config;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpriteConfigurator
{
    public class WriteCheckForm : PopupForm
    {
        public WriteCheckActions SelectedAction
        {
            get { return _selectedAction; }
        }

        public WriteCheckForm()
        {
            InitializeComponent();
        }

        public WriteCheckForm( string name, string message, WriteCheckActions actions ) : this()
        {
            Text = "Parameter Conflict Warning: " + name;
            _messageLabel.Text = string.Format( "{0} Please select an action.\r\n\r\nAbort: The entire write procedure will be cancelled.\r\nSkip: The existing value in the unit will not be changed.\r\nOverwrite: The new value will be written to the unit."
                , message );
            // Each button is enabled only if its flag bit is set in actions; e.g. Abort | Skip
            // leaves Overwrite disabled.
            _abortButton.Enabled = ( actions & WriteCheckActions.Abort ) > 0;
            _skipButton.Enabled = ( actions & WriteCheckActions.Skip ) > 0;
            _overwriteButton.Enabled = ( actions & WriteCheckActions.Overwrite ) > 0;
            // Abort is the default, so closing the window without pressing a button reports Abort.
            _selectedAction = WriteCheckActions.Abort;
        }

        private void OnAbort( object sender, EventArgs e )
        {
            _selectedAction = WriteCheckActions.Abort;
            Close();
        }

        private void OnSkip( object sender, EventArgs e )
        {
            _selectedAction = WriteCheckActions.Skip;
            Close();
        }

        private void OnOverwrite( object sender, EventArgs e )
        {
            _selectedAction = WriteCheckActions.Overwrite;
            Close();
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this._messageLabel = new System.Windows.Forms.Label();
            this._buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._abortButton = new System.Windows.Forms.Button();
            this._skipButton = new System.Windows.Forms.Button();
            this._overwriteButton = new System.Windows.Forms.Button();
            this._buttonLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _messageLabel
            // 
            this._messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._messageLabel.Location = new System.Drawing.Point( 0, 0 );
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Size = new System.Drawing.Size( 481, 109 );
            this._messageLabel.TabIndex = 0;
            this._messageLabel.Text = "message";
            this._messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _buttonLayoutPanel
            // 
            this._buttonLayoutPanel.ColumnCount = 3;
            this._buttonLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this._buttonLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this._buttonLayoutPanel.ColumnStyles.Add( new System.Windows.Forms.ColumnStyle( System.Windows.Forms.SizeType.Percent, 33.33333F ) );
            this._buttonLayoutPanel.Controls.Add( this._abortButton, 0, 0 );
            this._buttonLayoutPanel.Controls.Add( this._skipButton, 1, 0 );
            this._buttonLayoutPanel.Controls.Add( this._overwriteButton, 2, 0 );
            this._buttonLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._buttonLayoutPanel.Location = new System.Drawing.Point( 0, 109 );
            this._buttonLayoutPanel.Name = "_buttonLayoutPanel";
            this._buttonLayoutPanel.RowCount = 1;
            this._buttonLayoutPanel.RowStyles.Add( new System.Windows.Forms.RowStyle( System.Windows.Forms.SizeType.Percent, 100F ) );
            this._buttonLayoutPanel.Size = new System.Drawing.Size( 481, 30 );
            this._buttonLayoutPanel.TabIndex = 1;
            // 
            // _abortButton
            // 
            this._abortButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._abortButton.Location = new System.Drawing.Point( 3, 3 );
            this._abortButton.Name = "_abortButton";
            this._abortButton.Size = new System.Drawing.Size( 154, 24 );
            this._abortButton.TabIndex = 0;
            this._abortButton.Text = "Abort";
            this._abortButton.UseVisualStyleBackColor = true;
            this._abortButton.Click += new System.EventHandler( this.OnAbort );
            // 
            // _skipButton
            // 
            this._skipButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._skipButton.Location = new System.Drawing.Point( 163, 3 );
            this._skipButton.Name = "_skipButton";
            this._skipButton.Size = new System.Drawing.Size( 154, 24 );
            this._skipButton.TabIndex = 1;
            this._skipButton.Text = "Skip";
            this._skipButton.UseVisualStyleBackColor = true;
            this._skipButton.Click += new System.EventHandler( this.OnSkip );
            // 
            // _overwriteButton
            // 
            this._overwriteButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this._overwriteButton.Location = new System.Drawing.Point( 323, 3 );
            this._overwriteButton.Name = "_overwriteButton";
            this._overwriteButton.Size = new System.Drawing.Size( 155, 24 );
            this._overwriteButton.TabIndex = 2;
            this._overwriteButton.Text = "Overwrite";
            this._overwriteButton.UseVisualStyleBackColor = true;
            this._overwriteButton.Click += new System.EventHandler( this.OnOverwrite );
            // 
            // WriteCheckForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 481, 139 );
            this.Controls.Add( this._messageLabel );
            this.Controls.Add( this._buttonLayoutPanel );
            this.Name = "WriteCheckForm";
            this.Text = "Parameter Conflict Warning";
            this._buttonLayoutPanel.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// Set only by the constructor and the button handlers; the parameterless constructor
        /// leaves it at the enum's default value.
        /// </summary>
        private WriteCheckActions _selectedAction;
        private IContainer components;
        private Label _messageLabel;
        private TableLayoutPanel _buttonLayoutPanel;
        private Button _abortButton;
        private Button _skipButton;
        private Button _overwriteButton;
    }
}
