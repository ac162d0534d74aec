namespace PointPerfectViewer.Addons;

partial class AddonWindow {

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing) {
		if(disposing && (components != null)) {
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
		_fillerPanel = new System.Windows.Forms.Panel();
		SuspendLayout();
		// 
		// _fillerPanel
		// 
		_fillerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		_fillerPanel.Location = new Point(0, 0);
		_fillerPanel.Name = "_fillerPanel";
		_fillerPanel.Padding = new System.Windows.Forms.Padding(8);
		_fillerPanel.Size = new Size(591, 433);
		_fillerPanel.TabIndex = 0;
		// 
		// AddonWindow
		// 
		AutoScaleDimensions = new SizeF(7F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = Color.White;
		ClientSize = new Size(591, 433);
		Controls.Add(_fillerPanel);
		Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
		FormBorderStyle = FormBorderStyle.FixedSingle;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "AddonWindow";
		ShowInTaskbar = false;
		Text = "AddonWindow";
		ResumeLayout(false);
	}

	#endregion

	public System.Windows.Forms.Panel _fillerPanel;
}
