namespace Nordafen.Common.Controls
{
  partial class ParameterControlNexedgeId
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
      this._typeComboBox = new System.Windows.Forms.ComboBox();
      this.SuspendLayout();
      // 
      // _typeComboBox
      // 
      this._typeComboBox.FormattingEnabled = true;
      this._typeComboBox.Location = new System.Drawing.Point(490, 8);
      this._typeComboBox.Name = "_typeComboBox";
      this._typeComboBox.Size = new System.Drawing.Size(101, 21);
      this._typeComboBox.TabIndex = 9;
      // 
      // ParameterControlMototrboId
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._typeComboBox);
      this.Name = "ParameterControlMototrboId";
      this.Controls.SetChildIndex(this._typeComboBox, 0);
      this.Controls.SetChildIndex(this._valueTextBox, 0);
      this.Controls.SetChildIndex(this._nameLabel, 0);
      this.Controls.SetChildIndex(this._useCheckBox, 0);
      this.Controls.SetChildIndex(this._unitsLabel, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ComboBox _typeComboBox;
  }
}
