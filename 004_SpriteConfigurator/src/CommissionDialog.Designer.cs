namespace SpriteConfigurator
{
    partial class CommissionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommissionDialog));
            this._importButton = new System.Windows.Forms.Button();
            this._importLabel = new System.Windows.Forms.Label();
            this._writeAuthKeyButton = new System.Windows.Forms.Button();
            this._authKeyTextBox = new System.Windows.Forms.TextBox();
            this._authKeyLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._writeAuthKeyButton);
            this.groupBox1.Controls.Add(this._importButton);
            this.groupBox1.Controls.Add(this._importLabel);
            this.groupBox1.Controls.Add(this._authKeyLabel);
            this.groupBox1.Controls.Add(this._authKeyTextBox);
            this.groupBox1.Size = new System.Drawing.Size(485, 119);
            this.groupBox1.Text = "Authentication";
            // 
            // _importButton
            // 
            this._importButton.Location = new System.Drawing.Point(152, 16);
            this._importButton.Name = "_importButton";
            this._importButton.Size = new System.Drawing.Size(36, 23);
            this._importButton.TabIndex = 6;
            this._importButton.Text = "...";
            this._importButton.UseVisualStyleBackColor = true;
            this._importButton.Click += new System.EventHandler(this.OnImport);
            // 
            // _importLabel
            // 
            this._importLabel.AutoSize = true;
            this._importLabel.Location = new System.Drawing.Point(46, 22);
            this._importLabel.Name = "_importLabel";
            this._importLabel.Size = new System.Drawing.Size(102, 13);
            this._importLabel.TabIndex = 5;
            this._importLabel.Text = "Import From File";
            // 
            // _writeAuthKeyButton
            // 
            this._writeAuthKeyButton.Location = new System.Drawing.Point(122, 89);
            this._writeAuthKeyButton.Name = "_writeAuthKeyButton";
            this._writeAuthKeyButton.Size = new System.Drawing.Size(238, 23);
            this._writeAuthKeyButton.TabIndex = 4;
            this._writeAuthKeyButton.Text = "Write Authentication Key";
            this._writeAuthKeyButton.UseVisualStyleBackColor = true;
            this._writeAuthKeyButton.Click += new System.EventHandler(this.OnWriteAuthKeyButton);
            // 
            // _authKeyTextBox
            // 
            this._authKeyTextBox.Location = new System.Drawing.Point(153, 44);
            this._authKeyTextBox.Multiline = true;
            this._authKeyTextBox.Name = "_authKeyTextBox";
            this._authKeyTextBox.Size = new System.Drawing.Size(326, 41);
            this._authKeyTextBox.TabIndex = 3;
            // 
            // _authKeyLabel
            // 
            this._authKeyLabel.AutoSize = true;
            this._authKeyLabel.Location = new System.Drawing.Point(35, 58);
            this._authKeyLabel.Name = "_authKeyLabel";
            this._authKeyLabel.Size = new System.Drawing.Size(114, 13);
            this._authKeyLabel.TabIndex = 2;
            this._authKeyLabel.Text = "Authentication Key";
            // 
            // CommissionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 301);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CommissionDialog";
            this.Text = "Commission";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox _authKeyTextBox;
        private System.Windows.Forms.Label _authKeyLabel;
        private System.Windows.Forms.Button _writeAuthKeyButton;
        private System.Windows.Forms.Button _importButton;
        private System.Windows.Forms.Label _importLabel;
    }
}
