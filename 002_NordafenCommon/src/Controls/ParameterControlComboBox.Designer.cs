namespace Nordafen.Common.Controls
{
  partial class ParameterControlComboBox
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
      this._comboBox = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // _nameLabel
      // 
      this._nameLabel.Location = new System.Drawing.Point(0, 5);
      this._nameLabel.Size = new System.Drawing.Size(321, 28);
      // 
      // _unitsLabel
      // 
      this._unitsLabel.Location = new System.Drawing.Point(490, 13);
      // 
      // _useCheckBox
      // 
      this._useCheckBox.Location = new System.Drawing.Point(656, 13);
      // 
      // _comboBox
      // 
      this._comboBox.FormattingEnabled = true;
      this._comboBox.Location = new System.Drawing.Point(345, 8);
      this._comboBox.Name = "_comboBox";
      this._comboBox.Size = new System.Drawing.Size(139, 21);
      this._comboBox.TabIndex = 6;
      // 
      // ParameterControlBitmask
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this._comboBox);
      this.Name = "ParameterControlBitmask";
      this.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
      this.Size = new System.Drawing.Size(753, 38);
      this.Controls.SetChildIndex(this._unitsLabel, 0);
      this.Controls.SetChildIndex(this._comboBox, 0);
      this.Controls.SetChildIndex(this._nameLabel, 0);
      this.Controls.SetChildIndex(this._useCheckBox, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ComboBox _comboBox;
  }
}
