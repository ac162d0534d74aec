using System.Windows.Forms;
using Nordafen.Common.Controls;

namespace PointPerfectViewer.Analysis;

partial class AnalysisForm {
	private System.ComponentModel.IContainer components = null;

	private FileSelector _customFileSelector;
	private Button _cancelButton;
	private Button _okButton;
	private RadioButton _customRadioButton;
	private RadioButton _truprecisionRadioButton;
	private ComboBox _truprecisionCombobox;
	private ProgressBar _progressBar;
	private Label _helpLabel;

	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		_cancelButton = new System.Windows.Forms.Button();
		_okButton = new System.Windows.Forms.Button();
		_customRadioButton = new System.Windows.Forms.RadioButton();
		_truprecisionRadioButton = new System.Windows.Forms.RadioButton();
		_truprecisionCombobox = new System.Windows.Forms.ComboBox();
		_progressBar = new System.Windows.Forms.ProgressBar();
		_customFileSelector = new Nordafen.Common.Controls.FileSelector();
		_helpLabel = new System.Windows.Forms.Label();
		SuspendLayout();
		// 
		// _cancelButton
		// 
		_cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		_cancelButton.Location = new System.Drawing.Point(303, 148);
		_cancelButton.Name = "_cancelButton";
		_cancelButton.Size = new System.Drawing.Size(87, 23);
		_cancelButton.TabIndex = 1;
		_cancelButton.Text = "Cancel";
		_cancelButton.UseVisualStyleBackColor = true;
		_cancelButton.Click += OnCancel;
		// 
		// _okButton
		// 
		_okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		_okButton.Location = new System.Drawing.Point(396, 148);
		_okButton.Name = "_okButton";
		_okButton.Size = new System.Drawing.Size(87, 23);
		_okButton.TabIndex = 2;
		_okButton.Text = "OK";
		_okButton.UseVisualStyleBackColor = true;
		_okButton.Click += OnOk;
		// 
		// _customRadioButton
		// 
		_customRadioButton.AutoSize = true;
		_customRadioButton.Location = new System.Drawing.Point(159, 65);
		_customRadioButton.Name = "_customRadioButton";
		_customRadioButton.Size = new System.Drawing.Size(116, 17);
		_customRadioButton.TabIndex = 5;
		_customRadioButton.TabStop = true;
		_customRadioButton.Text = "Custom Log File";
		_customRadioButton.UseVisualStyleBackColor = true;
		// 
		// _truprecisionRadioButton
		// 
		_truprecisionRadioButton.AutoSize = true;
		_truprecisionRadioButton.Location = new System.Drawing.Point(12, 65);
		_truprecisionRadioButton.Name = "_truprecisionRadioButton";
		_truprecisionRadioButton.Size = new System.Drawing.Size(141, 17);
		_truprecisionRadioButton.TabIndex = 6;
		_truprecisionRadioButton.TabStop = true;
		_truprecisionRadioButton.Text = "TruPrecision Log File";
		_truprecisionRadioButton.UseVisualStyleBackColor = true;
		// 
		// _truprecisionCombobox
		// 
		_truprecisionCombobox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		_truprecisionCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		_truprecisionCombobox.FormattingEnabled = true;
		_truprecisionCombobox.Location = new System.Drawing.Point(12, 92);
		_truprecisionCombobox.Name = "_truprecisionCombobox";
		_truprecisionCombobox.Size = new System.Drawing.Size(468, 21);
		_truprecisionCombobox.TabIndex = 10;
		// 
		// _progressBar
		// 
		_progressBar.Location = new System.Drawing.Point(12, 120);
		_progressBar.Name = "_progressBar";
		_progressBar.Size = new System.Drawing.Size(468, 10);
		_progressBar.TabIndex = 11;
		// 
		// _customFileSelector
		// 
		_customFileSelector.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		_customFileSelector.DefaultFilename = null;
		_customFileSelector.Location = new System.Drawing.Point(9, 83);
		_customFileSelector.Margin = new System.Windows.Forms.Padding(0);
		_customFileSelector.Name = "_customFileSelector";
		_customFileSelector.Opening = true;
		_customFileSelector.OverridePrompt = true;
		_customFileSelector.SelectFolder = false;
		_customFileSelector.Size = new System.Drawing.Size(474, 40);
		_customFileSelector.TabIndex = 0;
		_customFileSelector.Wildcard = "All Files (*.*)|*.*";
		// 
		// _helpLabel
		// 
		_helpLabel.Location = new System.Drawing.Point(9, 11);
		_helpLabel.Name = "_helpLabel";
		_helpLabel.Size = new System.Drawing.Size(471, 55);
		_helpLabel.TabIndex = 12;
		_helpLabel.Text = "Select a log file. The location data and fix quality will be extracted and displ" +
			"ayed on a map. To generate logs with TruPrecision, enable \"Serial Data Logs" +
			"\" in the settings.";
		// 
		// AnalysisForm
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.Color.White;
		ClientSize = new System.Drawing.Size(494, 183);
		Controls.Add(_helpLabel);
		Controls.Add(_progressBar);
		Controls.Add(_truprecisionCombobox);
		Controls.Add(_truprecisionRadioButton);
		Controls.Add(_customRadioButton);
		Controls.Add(_okButton);
		Controls.Add(_cancelButton);
		Controls.Add(_customFileSelector);
		Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "AnalysisForm";
		StartPosition = FormStartPosition.CenterParent;
		Text = "Log Analysis";
		ResumeLayout(false);
		PerformLayout();
	}

}
