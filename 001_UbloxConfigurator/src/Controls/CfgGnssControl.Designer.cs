namespace UbloxConfigurator.Controls
{
  partial class CfgGnssControl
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

    private void InitializeComponent()
    {
      this._wGpsQzss = new Nordafen.Common.Controls.CheckBoxWrapper();
      this._wSbas = new Nordafen.Common.Controls.CheckBoxWrapper();
      this._wGalileo = new Nordafen.Common.Controls.CheckBoxWrapper();
      this._wImes = new Nordafen.Common.Controls.CheckBoxWrapper();
      this._wGlonassBeidou = new Nordafen.Common.Controls.ComboBoxWrapper();
      this.SuspendLayout();
      // 
      // _wGpsQzss
      // 
      this._wGpsQzss.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._wGpsQzss.DisplayName = "GPS and QZSS";
      this._wGpsQzss.Dock = System.Windows.Forms.DockStyle.Top;
      this._wGpsQzss.Location = new System.Drawing.Point(0, 52);
      this._wGpsQzss.Name = "_wGpsQzss";
      this._wGpsQzss.Size = new System.Drawing.Size(666, 26);
      this._wGpsQzss.TabIndex = 2;
      // 
      // _wSbas
      // 
      this._wSbas.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._wSbas.DisplayName = "SBAS";
      this._wSbas.Dock = System.Windows.Forms.DockStyle.Top;
      this._wSbas.Location = new System.Drawing.Point(0, 78);
      this._wSbas.Name = "_wSbas";
      this._wSbas.Size = new System.Drawing.Size(666, 26);
      this._wSbas.TabIndex = 3;
      // 
      // _wGalileo
      // 
      this._wGalileo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._wGalileo.DisplayName = "Galileo";
      this._wGalileo.Dock = System.Windows.Forms.DockStyle.Top;
      this._wGalileo.Location = new System.Drawing.Point(0, 104);
      this._wGalileo.Name = "_wGalileo";
      this._wGalileo.Size = new System.Drawing.Size(666, 26);
      this._wGalileo.TabIndex = 4;
      // 
      // _wImes
      // 
      this._wImes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._wImes.DisplayName = "IMES";
      this._wImes.Dock = System.Windows.Forms.DockStyle.Top;
      this._wImes.Location = new System.Drawing.Point(0, 130);
      this._wImes.Name = "_wImes";
      this._wImes.Size = new System.Drawing.Size(666, 26);
      this._wImes.TabIndex = 5;
      // 
      // _wGlonassBeidou
      // 
      this._wGlonassBeidou.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this._wGlonassBeidou.ControlWeight = 0.5F;
      this._wGlonassBeidou.DisplayName = "GLONASS / Beidou";
      this._wGlonassBeidou.Dock = System.Windows.Forms.DockStyle.Top;
      this._wGlonassBeidou.Location = new System.Drawing.Point(0, 156);
      this._wGlonassBeidou.Name = "_wGlonassBeidou";
      this._wGlonassBeidou.Size = new System.Drawing.Size(666, 26);
      this._wGlonassBeidou.TabIndex = 7;
      // 
      // CfgGnssControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._wGlonassBeidou);
      this.Controls.Add(this._wImes);
      this.Controls.Add(this._wGalileo);
      this.Controls.Add(this._wSbas);
      this.Controls.Add(this._wGpsQzss);
      this.Name = "CfgGnssControl";
      this.Size = new System.Drawing.Size(666, 233);
      this.Controls.SetChildIndex(this._wGpsQzss, 0);
      this.Controls.SetChildIndex(this._wSbas, 0);
      this.Controls.SetChildIndex(this._wGalileo, 0);
      this.Controls.SetChildIndex(this._wImes, 0);
      this.Controls.SetChildIndex(this._wGlonassBeidou, 0);
      this.ResumeLayout(false);
    }

    private Nordafen.Common.Controls.CheckBoxWrapper _wGpsQzss;
    private Nordafen.Common.Controls.CheckBoxWrapper _wSbas;
    private Nordafen.Common.Controls.CheckBoxWrapper _wGalileo;
    private Nordafen.Common.Controls.CheckBoxWrapper _wImes;
    private Nordafen.Common.Controls.ComboBoxWrapper _wGlonassBeidou;
  }
}
