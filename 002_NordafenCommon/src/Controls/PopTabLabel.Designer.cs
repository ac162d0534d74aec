namespace Nordafen.Common.Controls
{
	partial class PopTabLabel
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
			this._label = new System.Windows.Forms.Label();
			this._popButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _label
			// 
			this._label.AutoSize = true;
			this._label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._label.Cursor = System.Windows.Forms.Cursors.Hand;
			this._label.Location = new System.Drawing.Point(0, 0);
			this._label.Margin = new System.Windows.Forms.Padding(0);
			this._label.Name = "_label";
			this._label.Padding = new System.Windows.Forms.Padding(15, 6, 40, 6);
			this._label.Size = new System.Drawing.Size(71, 27);
			this._label.TabIndex = 2;
			this._label.Text = "A";
			// 
			// _popButton
			// 
			this._popButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this._popButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._popButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this._popButton.Image = global::Nordafen.Common.Properties.Resources.Expand;
			this._popButton.Location = new System.Drawing.Point(42, 2);
			this._popButton.Name = "_popButton";
			this._popButton.Size = new System.Drawing.Size(23, 23);
			this._popButton.TabIndex = 1;
			this._popButton.UseVisualStyleBackColor = true;
			// 
			// PopTabLabel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this._popButton);
			this.Controls.Add(this._label);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PopTabLabel";
			this.Size = new System.Drawing.Size(71, 28);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.Button _popButton;
		private System.Windows.Forms.Label _label;
	}
}
