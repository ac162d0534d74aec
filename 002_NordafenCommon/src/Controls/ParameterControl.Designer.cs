namespace Nordafen.Common.Controls
{
  partial class ParameterControl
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
      this._nameLabel = new System.Windows.Forms.Label();
      this._useCheckBox = new System.Windows.Forms.CheckBox();
      this._unitsLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // _nameLabel
      // 
      this._nameLabel.BackColor = System.Drawing.Color.Transparent;
      this._nameLabel.Dock = System.Windows.Forms.DockStyle.Left;
      this._nameLabel.Location = new System.Drawing.Point(0, 0);
      this._nameLabel.Name = "_nameLabel";
      this._nameLabel.Size = new System.Drawing.Size(321, 34);
      this._nameLabel.TabIndex = 0;
      this._nameLabel.Text = "NAME";
      this._nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // _useCheckBox
      // 
      this._useCheckBox.AutoSize = true;
      this._useCheckBox.Location = new System.Drawing.Point(656, 11);
      this._useCheckBox.Name = "_useCheckBox";
      this._useCheckBox.Size = new System.Drawing.Size(15, 14);
      this._useCheckBox.TabIndex = 4;
      this._useCheckBox.UseVisualStyleBackColor = true;
      // 
      // _unitsLabel
      // 
      this._unitsLabel.AutoSize = true;
      this._unitsLabel.Location = new System.Drawing.Point(490, 11);
      this._unitsLabel.Name = "_unitsLabel";
      this._unitsLabel.Size = new System.Drawing.Size(43, 13);
      this._unitsLabel.TabIndex = 5;
      this._unitsLabel.Text = "UNITS";
      // 
      // ParameterControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._unitsLabel);
      this.Controls.Add(this._useCheckBox);
      this.Controls.Add(this._nameLabel);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "ParameterControl";
      this.Size = new System.Drawing.Size(742, 34);
      this.Enter += new System.EventHandler(this.ParameterControl_Enter);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    protected System.Windows.Forms.Label _nameLabel;
    protected System.Windows.Forms.Label _unitsLabel;
    protected System.Windows.Forms.CheckBox _useCheckBox;
  }
}
