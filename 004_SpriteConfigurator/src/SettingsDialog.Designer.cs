namespace SpriteConfigurator
{
  partial class SettingsDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this._platformWrapper = new Nordafen.Common.Controls.ComboBoxWrapper();
      this._comPortWrapper = new Nordafen.Common.Controls.TextBoxWrapper();
      this._ipAddressWrapper = new Nordafen.Common.Controls.TextBoxWrapper();
      this._okButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // _platformWrapper
      // 
      this._platformWrapper.AutoSize = true;
      this._platformWrapper.DisplayName = "Sprite Type";
      this._platformWrapper.Dock = System.Windows.Forms.DockStyle.Top;
      this._platformWrapper.Location = new System.Drawing.Point(5, 5);
      this._platformWrapper.Name = "_platformWrapper";
      this._platformWrapper.Size = new System.Drawing.Size(456, 27);
      this._platformWrapper.TabIndex = 0;
      // 
      // _comPortWrapper
      // 
      this._comPortWrapper.AutoSize = true;
      this._comPortWrapper.DisplayName = "COM Port";
      this._comPortWrapper.Dock = System.Windows.Forms.DockStyle.Top;
      this._comPortWrapper.Location = new System.Drawing.Point(5, 32);
      this._comPortWrapper.Name = "_comPortWrapper";
      this._comPortWrapper.Size = new System.Drawing.Size(456, 27);
      this._comPortWrapper.TabIndex = 1;
      // 
      // _ipAddressWrapper
      // 
      this._ipAddressWrapper.AutoSize = true;
      this._ipAddressWrapper.DisplayName = "Radio IP Address";
      this._ipAddressWrapper.Dock = System.Windows.Forms.DockStyle.Top;
      this._ipAddressWrapper.Location = new System.Drawing.Point(5, 59);
      this._ipAddressWrapper.Name = "_ipAddressWrapper";
      this._ipAddressWrapper.Size = new System.Drawing.Size(456, 27);
      this._ipAddressWrapper.TabIndex = 3;
      // 
      // _okButton
      // 
      this._okButton.Dock = System.Windows.Forms.DockStyle.Top;
      this._okButton.Location = new System.Drawing.Point(5, 86);
      this._okButton.Name = "_okButton";
      this._okButton.Size = new System.Drawing.Size(456, 23);
      this._okButton.TabIndex = 4;
      this._okButton.Text = "OK";
      this._okButton.UseVisualStyleBackColor = true;
      this._okButton.Click += new System.EventHandler(this.OnOkClicked);
      // 
      // SettingsDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.ClientSize = new System.Drawing.Size(466, 174);
      this.Controls.Add(this._okButton);
      this.Controls.Add(this._ipAddressWrapper);
      this.Controls.Add(this._comPortWrapper);
      this.Controls.Add(this._platformWrapper);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MinimumSize = new System.Drawing.Size(472, 24);
      this.Name = "SettingsDialog";
      this.Padding = new System.Windows.Forms.Padding(5);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Settings";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private Nordafen.Common.Controls.ComboBoxWrapper _platformWrapper;
    private Nordafen.Common.Controls.TextBoxWrapper _comPortWrapper;
    private Nordafen.Common.Controls.TextBoxWrapper _ipAddressWrapper;
    private System.Windows.Forms.Button _okButton;
  }
}
