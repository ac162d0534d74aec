namespace PointPerfectViewer {
    partial class MainForm {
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this._statusControl = new PointPerfectViewer.StatusControl();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._configurationButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._connectButton = new System.Windows.Forms.ToolStripButton();
            this._disconnectButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this._mapButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.AccessibleName = "New item selection";
            this.miniToolStrip.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonDropDown;
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.Location = new System.Drawing.Point(119, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Size = new System.Drawing.Size(747, 25);
            this.miniToolStrip.TabIndex = 2;
            // 
            // _statusControl
            // 
            this._statusControl.AutoSize = true;
            this._statusControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._statusControl.Dock = System.Windows.Forms.DockStyle.Top;
            this._statusControl.Location = new System.Drawing.Point(0, 31);
            this._statusControl.Name = "_statusControl";
            this._statusControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this._statusControl.Size = new System.Drawing.Size(634, 8);
            this._statusControl.TabIndex = 1;
            // 
            // _toolStrip
            // 
            this._toolStrip.Font = new System.Drawing.Font("Verdana", 9F);
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._configurationButton,
            this.toolStripSeparator1,
            this._connectButton,
            this._disconnectButton,
            this.toolStripSeparator2,
            this._mapButton,
            this.toolStripSeparator3});
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
            this._toolStrip.Size = new System.Drawing.Size(634, 31);
            this._toolStrip.TabIndex = 3;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _configurationButton
            // 
            this._configurationButton.Image = global::PointPerfectViewer.Properties.Resources.settings;
            this._configurationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._configurationButton.Name = "_configurationButton";
            this._configurationButton.Size = new System.Drawing.Size(87, 28);
            this._configurationButton.Text = "Settings";
            this._configurationButton.Click += new System.EventHandler(this.OnConfiguration);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // _connectButton
            // 
            this._connectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._connectButton.Image = global::PointPerfectViewer.Properties.Resources.connected_plug_icon;
            this._connectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._connectButton.Name = "_connectButton";
            this._connectButton.Size = new System.Drawing.Size(28, 28);
            this._connectButton.Text = "Connect";
            this._connectButton.Click += new System.EventHandler(this.OnStartClicked);
            // 
            // _disconnectButton
            // 
            this._disconnectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._disconnectButton.Image = global::PointPerfectViewer.Properties.Resources.disconnect_plug_icon;
            this._disconnectButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._disconnectButton.Name = "_disconnectButton";
            this._disconnectButton.Size = new System.Drawing.Size(28, 28);
            this._disconnectButton.Text = "Disconnect";
            this._disconnectButton.Click += new System.EventHandler(this.OnStopClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // _mapButton
            // 
            this._mapButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._mapButton.Image = ((System.Drawing.Image)(resources.GetObject("_mapButton.Image")));
            this._mapButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._mapButton.Name = "_mapButton";
            this._mapButton.Size = new System.Drawing.Size(89, 28);
            this._mapButton.Text = "Log Analysis";
            this._mapButton.Click += new System.EventHandler(this.OnMapButtonClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(634, 450);
            this.Controls.Add(this._statusControl);
            this.Controls.Add(this._toolStrip);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 39);
            this.Name = "MainForm";
            this.Text = "Form1";
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private StatusControl _statusControl;
        private System.Windows.Forms.ToolStrip miniToolStrip;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton _configurationButton;
        private System.Windows.Forms.ToolStripButton _connectButton;
        private System.Windows.Forms.ToolStripButton _disconnectButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton _mapButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
