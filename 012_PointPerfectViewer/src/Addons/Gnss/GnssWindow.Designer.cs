namespace PointPerfectViewer.Addons.Gnss
{
    partial class GnssWindow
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GnssWindow));
            this._status = new SignalStatusItem();
            this._fillerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _fillerPanel
            // 
            this._fillerPanel.AutoSize = true;
            this._fillerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._fillerPanel.Controls.Add(this._status);
            this._fillerPanel.Size = new System.Drawing.Size(375, 362);
            // 
            // _status
            // 
            this._status.AutoSize = true;
            this._status.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._status.BackColor = System.Drawing.Color.Transparent;
            this._status.Dock = System.Windows.Forms.DockStyle.Fill;
            this._status.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._status.Location = new System.Drawing.Point(8, 8);
            this._status.Name = "_status";
            this._status.Size = new System.Drawing.Size(359, 346);
            this._status.TabIndex = 0;
            // 
            // GnssWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(375, 362);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GnssWindow";
            this.Text = "GNSS Signal Status";
            this._fillerPanel.ResumeLayout(false);
            this._fillerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SignalStatusItem _status;
    }
}
