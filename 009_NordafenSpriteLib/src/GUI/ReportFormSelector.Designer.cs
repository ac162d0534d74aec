namespace Nordafen.SpriteLib.GUI {
	partial class ReportFormSelector {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// ReportFormSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ReportFormSelector";
			this.Size = new System.Drawing.Size(500, 406);
			this.ResumeLayout(false);
		}
	}
}
