namespace Nordafen.Common.Controls
{
    partial class HeaderPanel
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
            this._label = new System.Windows.Forms.Label();
            this._innerPanel = new System.Windows.Forms.Panel();
            this._innerPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // _label
            //
            this._label.Cursor = System.Windows.Forms.Cursors.Hand;
            this._label.Dock = System.Windows.Forms.DockStyle.Top;
            this._label.Location = new System.Drawing.Point(0, 0);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(240, 33);
            this._label.TabIndex = 0;
            this._label.Text = "Header";
            this._label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._label.Click += new System.EventHandler(this.OnHeaderClicked);
            //
            // _innerPanel
            //
            this._innerPanel.AutoSize = true;
            this._innerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._innerPanel.BackColor = System.Drawing.Color.Transparent;
            this._innerPanel.Controls.Add(this._label);
            this._innerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._innerPanel.Location = new System.Drawing.Point(5, 5);
            this._innerPanel.Name = "_innerPanel";
            this._innerPanel.Size = new System.Drawing.Size(240, 33);
            this._innerPanel.TabIndex = 1;
            //
            // HeaderPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this._innerPanel);
            this.MinimumSize = new System.Drawing.Size(250, 2);
            this.Name = "HeaderPanel";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(250, 43);
            this._innerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected System.Windows.Forms.Label _label;
        private System.Windows.Forms.Panel _innerPanel;
    }
}
