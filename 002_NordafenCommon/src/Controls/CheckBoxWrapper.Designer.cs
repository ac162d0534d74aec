namespace Nordafen.Common.Controls
{
    partial class CheckBoxWrapper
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
            this.SuspendLayout();
            // 
            // CheckBoxWrapper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CheckBoxWrapper";
            this.Size = new System.Drawing.Size(366, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
