namespace Nordafen.Common.Controls
{
  partial class ParameterControlSimple
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    protected System.Windows.Forms.TextBox _valueTextBox;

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
      this._valueTextBox = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // _nameLabel
      // 
      this._nameLabel.Size = new System.Drawing.Size(321, 38);
      // 
      // _unitsLabel
      // 
      this._unitsLabel.Location = new System.Drawing.Point(493, 11);
      // 
      // _useCheckBox
      // 
      this._useCheckBox.Location = new System.Drawing.Point(652, 10);
      // 
      // _valueTextBox
      // 
      this._valueTextBox.Location = new System.Drawing.Point(345, 8);
      this._valueTextBox.Name = "_valueTextBox";
      this._valueTextBox.Size = new System.Drawing.Size(139, 21);
      this._valueTextBox.TabIndex = 8;
      this._valueTextBox.Validating += new System.ComponentModel.CancelEventHandler(this._valueTextBox_Validating);
      // 
      // ParameterControlSimple
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this._valueTextBox);
      this.Name = "ParameterControlSimple";
      this.Size = new System.Drawing.Size(743, 38);
      this.Controls.SetChildIndex(this._valueTextBox, 0);
      this.Controls.SetChildIndex(this._nameLabel, 0);
      this.Controls.SetChildIndex(this._useCheckBox, 0);
      this.Controls.SetChildIndex(this._unitsLabel, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
