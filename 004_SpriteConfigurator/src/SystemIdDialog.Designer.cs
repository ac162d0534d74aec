namespace SpriteConfigurator {
    partial class SystemIdDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemIdDialog));
            this._pendingSystemIdTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._requestAuthKeyButton = new System.Windows.Forms.Button();
            this._getNewButton = new System.Windows.Forms.Button();
            this._customerIdLabel = new System.Windows.Forms.Label();
            this._customerIdTextBox = new System.Windows.Forms.TextBox();
            this._systemIdTextBox2 = new System.Windows.Forms.TextBox();
            this._systemIdLabel2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._featuresComboBox = new System.Windows.Forms.ComboBox();
            this._keyRequestFileSelector = new Nordafen.Common.Controls.FileSelector();
            this.label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox _currentGroupBox;
            _currentGroupBox = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            _currentGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._featuresComboBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._getNewButton);
            this.groupBox1.Controls.Add(this._customerIdTextBox);
            this.groupBox1.Controls.Add(this._customerIdLabel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Size = new System.Drawing.Size(490, 107);
            this.groupBox1.Text = "Get New System ID";
            // 
            // _currentGroupBox
            // 
            _currentGroupBox.Controls.Add(this.label3);
            _currentGroupBox.Controls.Add(this._keyRequestFileSelector);
            _currentGroupBox.Controls.Add(this._pendingSystemIdTextBox);
            _currentGroupBox.Controls.Add(this.label1);
            _currentGroupBox.Controls.Add(this._requestAuthKeyButton);
            _currentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            _currentGroupBox.Location = new System.Drawing.Point(5, 284);
            _currentGroupBox.Name = "_currentGroupBox";
            _currentGroupBox.Size = new System.Drawing.Size(490, 141);
            _currentGroupBox.TabIndex = 7;
            _currentGroupBox.TabStop = false;
            _currentGroupBox.Text = "Current System ID";
            // 
            // _pendingSystemIdTextBox
            // 
            this._pendingSystemIdTextBox.Location = new System.Drawing.Point(144, 20);
            this._pendingSystemIdTextBox.Multiline = true;
            this._pendingSystemIdTextBox.Name = "_pendingSystemIdTextBox";
            this._pendingSystemIdTextBox.ReadOnly = true;
            this._pendingSystemIdTextBox.Size = new System.Drawing.Size(337, 53);
            this._pendingSystemIdTextBox.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(69, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "System ID";
            // 
            // _requestAuthKeyButton
            // 
            this._requestAuthKeyButton.Location = new System.Drawing.Point(143, 109);
            this._requestAuthKeyButton.Name = "_requestAuthKeyButton";
            this._requestAuthKeyButton.Size = new System.Drawing.Size(204, 23);
            this._requestAuthKeyButton.TabIndex = 0;
            this._requestAuthKeyButton.Text = "Add to Key Request File";
            this._requestAuthKeyButton.UseVisualStyleBackColor = true;
            this._requestAuthKeyButton.Click += new System.EventHandler(this.OnRequestAuthKey);
            // 
            // _getNewButton
            // 
            this._getNewButton.Location = new System.Drawing.Point(144, 72);
            this._getNewButton.Name = "_getNewButton";
            this._getNewButton.Size = new System.Drawing.Size(204, 23);
            this._getNewButton.TabIndex = 2;
            this._getNewButton.Text = "Get New System ID";
            this._getNewButton.UseVisualStyleBackColor = true;
            this._getNewButton.Click += new System.EventHandler(this.OnGetSystemId);
            // 
            // _customerIdLabel
            // 
            this._customerIdLabel.AutoSize = true;
            this._customerIdLabel.Location = new System.Drawing.Point(56, 29);
            this._customerIdLabel.Name = "_customerIdLabel";
            this._customerIdLabel.Size = new System.Drawing.Size(81, 13);
            this._customerIdLabel.TabIndex = 1;
            this._customerIdLabel.Text = "Customer ID";
            // 
            // _customerIdTextBox
            // 
            this._customerIdTextBox.Location = new System.Drawing.Point(144, 21);
            this._customerIdTextBox.Name = "_customerIdTextBox";
            this._customerIdTextBox.Size = new System.Drawing.Size(337, 21);
            this._customerIdTextBox.TabIndex = 0;
            // 
            // _systemIdTextBox2
            // 
            this._systemIdTextBox2.Location = new System.Drawing.Point(0, 0);
            this._systemIdTextBox2.Name = "_systemIdTextBox2";
            this._systemIdTextBox2.Size = new System.Drawing.Size(100, 20);
            this._systemIdTextBox2.TabIndex = 0;
            // 
            // _systemIdLabel2
            // 
            this._systemIdLabel2.Location = new System.Drawing.Point(0, 0);
            this._systemIdLabel2.Name = "_systemIdLabel2";
            this._systemIdLabel2.Size = new System.Drawing.Size(100, 23);
            this._systemIdLabel2.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Requested Features";
            // 
            // _featuresComboBox
            // 
            this._featuresComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._featuresComboBox.FormattingEnabled = true;
            this._featuresComboBox.Location = new System.Drawing.Point(144, 45);
            this._featuresComboBox.Name = "_featuresComboBox";
            this._featuresComboBox.Size = new System.Drawing.Size(337, 21);
            this._featuresComboBox.TabIndex = 4;
            // 
            // _keyRequestFileSelector
            // 
            this._keyRequestFileSelector.DefaultFilename = null;
            this._keyRequestFileSelector.Location = new System.Drawing.Point(140, 77);
            this._keyRequestFileSelector.Margin = new System.Windows.Forms.Padding(0);
            this._keyRequestFileSelector.Name = "_keyRequestFileSelector";
            this._keyRequestFileSelector.Opening = true;
            this._keyRequestFileSelector.Size = new System.Drawing.Size(344, 29);
            this._keyRequestFileSelector.TabIndex = 5;
            this._keyRequestFileSelector.Wildcard = "All Files (*.*)|*.*";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(35, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Key Request File";
            // 
            // SystemIdDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 430);
            this.Controls.Add(_currentGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SystemIdDialog";
            this.Text = "System ID";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(_currentGroupBox, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            _currentGroupBox.ResumeLayout(false);
            _currentGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button _requestAuthKeyButton;
        private System.Windows.Forms.Label _systemIdLabel2;
        private System.Windows.Forms.TextBox _systemIdTextBox2;
        private System.Windows.Forms.Label _customerIdLabel;
        private System.Windows.Forms.TextBox _customerIdTextBox;
        private System.Windows.Forms.Button _getNewButton;
        private System.Windows.Forms.TextBox _pendingSystemIdTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox _featuresComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Nordafen.Common.Controls.FileSelector _keyRequestFileSelector;




    }
}
