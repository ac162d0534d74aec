namespace UbloxConfigurator
{
    partial class SettingsForm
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
        {
            this._comPortWrapper = new Nordafen.Common.Controls.TextBoxWrapper();
            this._okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _comPortWrapper
            // 
            this._comPortWrapper.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._comPortWrapper.DisplayName = "COM Port";
            this._comPortWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._comPortWrapper.Location = new System.Drawing.Point(0, 0);
            this._comPortWrapper.Name = "_comPortWrapper";
            this._comPortWrapper.Size = new System.Drawing.Size(340, 26);
            this._comPortWrapper.TabIndex = 0;
            // 
            // _okButton
            // 
            this._okButton.Dock = System.Windows.Forms.DockStyle.Top;
            this._okButton.Location = new System.Drawing.Point(0, 26);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(340, 23);
            this._okButton.TabIndex = 2;
            this._okButton.Text = "OK";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this.OnOkClicked);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            // GrowOnly: Mono shrinks an auto-sized form below its MinimumSize (to a few pixels).
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.ClientSize = new System.Drawing.Size(340, 119);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._comPortWrapper);
            this.MinimumSize = new System.Drawing.Size(350, 39);
            this.Name = "SettingsForm";
            this.Text = "COM Port Settings";
            this.ResumeLayout(false);

        }

		#endregion
		private Nordafen.Common.Controls.TextBoxWrapper _comPortWrapper;
		private System.Windows.Forms.Button _okButton;
	}
}
