namespace SpriteConfigurator
{
    partial class CommBaseDialog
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
            this.components = new System.ComponentModel.Container();
            this._timer = new System.Windows.Forms.Timer(this.components);
            this._statusLabel = new System.Windows.Forms.Label();
            this._statusGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._radioEsnLabels = new System.Windows.Forms.Label();
            this._commissionedLabel = new System.Windows.Forms.Label();
            this._featuresEnabledLabel = new System.Windows.Forms.Label();
            this._esnTextBox = new System.Windows.Forms.TextBox();
            this._commissionnedTextBox = new System.Windows.Forms.TextBox();
            this._featuresTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._statusGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _timer
            // 
            this._timer.Interval = 50;
            this._timer.Tick += new System.EventHandler(this.OnProcess);
            // 
            // _statusLabel
            // 
            this._statusLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._statusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._statusLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._statusLabel.Location = new System.Drawing.Point(5, 5);
            this._statusLabel.Margin = new System.Windows.Forms.Padding(5);
            this._statusLabel.Name = "_statusLabel";
            this._statusLabel.Padding = new System.Windows.Forms.Padding(6);
            this._statusLabel.Size = new System.Drawing.Size(490, 72);
            this._statusLabel.TabIndex = 3;
            this._statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _statusGroupBox
            // 
            this._statusGroupBox.Controls.Add(this.tableLayoutPanel1);
            this._statusGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this._statusGroupBox.Location = new System.Drawing.Point(5, 77);
            this._statusGroupBox.Name = "_statusGroupBox";
            this._statusGroupBox.Size = new System.Drawing.Size(490, 100);
            this._statusGroupBox.TabIndex = 5;
            this._statusGroupBox.TabStop = false;
            this._statusGroupBox.Text = "Commissioning Status";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.61157F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.38843F));
            this.tableLayoutPanel1.Controls.Add(this._radioEsnLabels, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._commissionedLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._featuresEnabledLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._esnTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._commissionnedTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._featuresTextBox, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 17);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(484, 80);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _radioEsnLabels
            // 
            this._radioEsnLabels.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._radioEsnLabels.AutoSize = true;
            this._radioEsnLabels.Location = new System.Drawing.Point(84, 7);
            this._radioEsnLabels.Name = "_radioEsnLabels";
            this._radioEsnLabels.Size = new System.Drawing.Size(66, 13);
            this._radioEsnLabels.TabIndex = 0;
            this._radioEsnLabels.Text = "Radio ESN";
            // 
            // _commissionedLabel
            // 
            this._commissionedLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._commissionedLabel.AutoSize = true;
            this._commissionedLabel.Location = new System.Drawing.Point(15, 33);
            this._commissionedLabel.Name = "_commissionedLabel";
            this._commissionedLabel.Size = new System.Drawing.Size(135, 13);
            this._commissionedLabel.TabIndex = 1;
            this._commissionedLabel.Text = "Sprite Commissioned?";
            // 
            // _featuresEnabledLabel
            // 
            this._featuresEnabledLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._featuresEnabledLabel.AutoSize = true;
            this._featuresEnabledLabel.Location = new System.Drawing.Point(45, 59);
            this._featuresEnabledLabel.Name = "_featuresEnabledLabel";
            this._featuresEnabledLabel.Size = new System.Drawing.Size(105, 13);
            this._featuresEnabledLabel.TabIndex = 2;
            this._featuresEnabledLabel.Text = "Features Enabled";
            // 
            // _esnTextBox
            // 
            this._esnTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._esnTextBox.Location = new System.Drawing.Point(156, 3);
            this._esnTextBox.Name = "_esnTextBox";
            this._esnTextBox.ReadOnly = true;
            this._esnTextBox.Size = new System.Drawing.Size(325, 21);
            this._esnTextBox.TabIndex = 4;
            // 
            // _commissionnedTextBox
            // 
            this._commissionnedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._commissionnedTextBox.Location = new System.Drawing.Point(156, 30);
            this._commissionnedTextBox.Name = "_commissionnedTextBox";
            this._commissionnedTextBox.ReadOnly = true;
            this._commissionnedTextBox.Size = new System.Drawing.Size(325, 21);
            this._commissionnedTextBox.TabIndex = 5;
            // 
            // _featuresTextBox
            // 
            this._featuresTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._featuresTextBox.Location = new System.Drawing.Point(156, 55);
            this._featuresTextBox.Name = "_featuresTextBox";
            this._featuresTextBox.ReadOnly = true;
            this._featuresTextBox.Size = new System.Drawing.Size(325, 21);
            this._featuresTextBox.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 177);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(490, 184);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // CommBaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 366);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._statusGroupBox);
            this.Controls.Add(this._statusLabel);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CommBaseDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CommBaseDialog";
            this._statusGroupBox.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Timer _timer;
        private System.Windows.Forms.Label _statusLabel;
        private System.Windows.Forms.GroupBox _statusGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label _radioEsnLabels;
        private System.Windows.Forms.Label _commissionedLabel;
        private System.Windows.Forms.Label _featuresEnabledLabel;
        private System.Windows.Forms.TextBox _esnTextBox;
        private System.Windows.Forms.TextBox _commissionnedTextBox;
        private System.Windows.Forms.TextBox _featuresTextBox;
        protected System.Windows.Forms.GroupBox groupBox1;
    }
}
