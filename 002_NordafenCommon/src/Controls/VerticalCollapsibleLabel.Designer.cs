namespace Nordafen.Common.Controls
{
	partial class VerticalCollapsibleLabel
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._arrow = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this._arrow)).BeginInit();
			this.SuspendLayout();
			// 
			// _arrow
			// 
			this._arrow.Image = global::Nordafen.Common.Properties.Resources.expand1;
			this._arrow.Location = new System.Drawing.Point(3, 3);
			this._arrow.Name = "_arrow";
			this._arrow.Size = new System.Drawing.Size(16, 16);
			this._arrow.TabIndex = 0;
			this._arrow.TabStop = false;
			// 
			// VerticalCollapsibleLabel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.Controls.Add(this._arrow);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "VerticalCollapsibleLabel";
			this.Size = new System.Drawing.Size(57, 100);
			((System.ComponentModel.ISupportInitialize)(this._arrow)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
