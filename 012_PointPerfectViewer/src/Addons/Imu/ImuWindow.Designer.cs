namespace PointPerfectViewer.Addons.Imu
{
    partial class ImuWindow
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImuWindow));
            this._configurationPanel = new RoundPanel();
            this._dynamicModelWrapper = new Nordafen.Common.Controls.TextBoxWrapper();
            this._alignmentWrapper = new Nordafen.Common.Controls.TextBoxWrapper();
            this._enabledWrapper = new Nordafen.Common.Controls.TextBoxWrapper();
            this._statusPanel = new RoundPanel();
            this._statusGrid = new SimpleGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._fusionFilterModeWrapper = new Nordafen.Common.Controls.TextBoxWrapper();
            this._spacer2 = new System.Windows.Forms.Panel();
            this._fillerPanel.SuspendLayout();
            this._configurationPanel.SuspendLayout();
            this._statusPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._statusGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // _fillerPanel
            // 
            this._fillerPanel.AutoSize = true;
            this._fillerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._fillerPanel.Controls.Add(this._statusPanel);
            this._fillerPanel.Controls.Add(this._spacer2);
            this._fillerPanel.Controls.Add(this._configurationPanel);
            this._fillerPanel.Size = new System.Drawing.Size(448, 424);
            // 
            // _configurationPanel
            // 
            this._configurationPanel.BackColor = System.Drawing.Color.Transparent;
            this._configurationPanel.Controls.Add(this._dynamicModelWrapper);
            this._configurationPanel.Controls.Add(this._alignmentWrapper);
            this._configurationPanel.Controls.Add(this._enabledWrapper);
            this._configurationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._configurationPanel.Location = new System.Drawing.Point(8, 8);
            this._configurationPanel.Name = "_configurationPanel";
            this._configurationPanel.Padding = new System.Windows.Forms.Padding(3, 22, 13, 10);
            this._configurationPanel.Radius = 15;
            this._configurationPanel.Size = new System.Drawing.Size(432, 124);
            this._configurationPanel.TabIndex = 0;
            this._configurationPanel.TabStop = false;
            this._configurationPanel.Text = "IMU Configuration";
            this._configurationPanel.TitleBackColor = System.Drawing.Color.SteelBlue;
            this._configurationPanel.TitleFont = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Bold);
            this._configurationPanel.TitleForeColor = System.Drawing.Color.White;
            this._configurationPanel.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
            this._configurationPanel.TitlePadding = 3;
            // 
            // _dynamicModelWrapper
            // 
            this._dynamicModelWrapper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._dynamicModelWrapper.DisplayName = "Dynamic Model";
            this._dynamicModelWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._dynamicModelWrapper.Enabled = false;
            this._dynamicModelWrapper.Location = new System.Drawing.Point(3, 88);
            this._dynamicModelWrapper.Name = "_dynamicModelWrapper";
            this._dynamicModelWrapper.Size = new System.Drawing.Size(416, 26);
            this._dynamicModelWrapper.TabIndex = 3;
            // 
            // _alignmentWrapper
            // 
            this._alignmentWrapper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._alignmentWrapper.DisplayName = "Automatic Sensor Alignment";
            this._alignmentWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._alignmentWrapper.Enabled = false;
            this._alignmentWrapper.Location = new System.Drawing.Point(3, 62);
            this._alignmentWrapper.Name = "_alignmentWrapper";
            this._alignmentWrapper.Size = new System.Drawing.Size(416, 26);
            this._alignmentWrapper.TabIndex = 2;
            // 
            // _enabledWrapper
            // 
            this._enabledWrapper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._enabledWrapper.DisplayName = "Sensor Configuration";
            this._enabledWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._enabledWrapper.Enabled = false;
            this._enabledWrapper.Location = new System.Drawing.Point(3, 36);
            this._enabledWrapper.Name = "_enabledWrapper";
            this._enabledWrapper.Size = new System.Drawing.Size(416, 26);
            this._enabledWrapper.TabIndex = 1;
            // 
            // _statusPanel
            // 
            this._statusPanel.BackColor = System.Drawing.Color.Transparent;
            this._statusPanel.Controls.Add(this._statusGrid);
            this._statusPanel.Controls.Add(this._fusionFilterModeWrapper);
            this._statusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._statusPanel.Location = new System.Drawing.Point(8, 140);
            this._statusPanel.Name = "_statusPanel";
            this._statusPanel.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
            this._statusPanel.Radius = 15;
            this._statusPanel.Size = new System.Drawing.Size(432, 272);
            this._statusPanel.TabIndex = 1;
            this._statusPanel.TabStop = false;
            this._statusPanel.Text = "IMU Status";
            this._statusPanel.TitleBackColor = System.Drawing.Color.SteelBlue;
            this._statusPanel.TitleFont = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Bold);
            this._statusPanel.TitleForeColor = System.Drawing.Color.White;
            this._statusPanel.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
            this._statusPanel.TitlePadding = 3;
            // 
            // _statusGrid
            // 
            this._statusGrid.AllowUserToAddRows = false;
            this._statusGrid.AllowUserToDeleteRows = false;
            this._statusGrid.BackgroundColor = System.Drawing.Color.White;
            this._statusGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._statusGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this._statusGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._statusGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this._statusGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this._statusGrid.Location = new System.Drawing.Point(3, 62);
            this._statusGrid.Name = "_statusGrid";
            this._statusGrid.ReadOnly = true;
            this._statusGrid.RowHeadersVisible = false;
            this._statusGrid.ShowEditingIcon = false;
            this._statusGrid.Size = new System.Drawing.Size(426, 198);
            this._statusGrid.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Sensor";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Status";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.FillWeight = 50F;
            this.Column3.HeaderText = "Freq";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "Faults";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // _fusionFilterModeWrapper
            // 
            this._fusionFilterModeWrapper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._fusionFilterModeWrapper.DisplayName = "Fusion Filter Mode";
            this._fusionFilterModeWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._fusionFilterModeWrapper.Enabled = false;
            this._fusionFilterModeWrapper.Location = new System.Drawing.Point(3, 36);
            this._fusionFilterModeWrapper.Name = "_fusionFilterModeWrapper";
            this._fusionFilterModeWrapper.Size = new System.Drawing.Size(426, 26);
            this._fusionFilterModeWrapper.TabIndex = 3;
            // 
            // _spacer2
            // 
            this._spacer2.Dock = System.Windows.Forms.DockStyle.Top;
            this._spacer2.Location = new System.Drawing.Point(8, 132);
            this._spacer2.Name = "_spacer2";
            this._spacer2.Size = new System.Drawing.Size(432, 8);
            this._spacer2.TabIndex = 6;
            // 
            // ImuWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 424);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImuWindow";
            this.Text = "IMU Calibration";
            this._fillerPanel.ResumeLayout(false);
            this._configurationPanel.ResumeLayout(false);
            this._statusPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._statusGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RoundPanel _configurationPanel;
        private RoundPanel _statusPanel;
        private System.Windows.Forms.Panel _spacer2;
        private Nordafen.Common.Controls.TextBoxWrapper _dynamicModelWrapper;
        private Nordafen.Common.Controls.TextBoxWrapper _alignmentWrapper;
        private Nordafen.Common.Controls.TextBoxWrapper _enabledWrapper;
        private SimpleGridView _statusGrid;
        private Nordafen.Common.Controls.TextBoxWrapper _fusionFilterModeWrapper;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
    }
}
