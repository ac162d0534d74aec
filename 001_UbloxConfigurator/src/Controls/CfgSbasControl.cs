/*
 * Shows the DiffCorr and Range bits of the Usages flags of a UbxCfgSbas message as two checkboxes.
 * SetControlValues reads the bits into the checkboxes and GetControlValues writes them back.
 */
using Nordafen.Common.Utility;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static Nordafen.Ublox.Protocol.UBClassID;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
    public class CfgSbasControl : CfgGroupBase
    {
        public CfgSbasControl() : base(CFG_SBAS, "SBAS")
        {
            InitializeComponent();
        }

        public SmartComboBox<uint> _smartComboBox;

        public override void SetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgSbas>();

            // Each checkbox reflects one flag; the other bits in Usages have no widget.
            _wApplyCorrections.Control.Checked = v.Usages.HasFlag(UbxCfgSbas.Usage.DiffCorr);
            _wRanging.Control.Checked = v.Usages.HasFlag(UbxCfgSbas.Usage.Range);
        }

        public override void GetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgSbas>();

            // Usages is updated from its current value one flag at a time rather than rebuilt from
            // zero, so only these two flags are driven by the form.
            v.Usages = v.Usages.SetFlag(UbxCfgSbas.Usage.DiffCorr, _wApplyCorrections.Control.Checked);
            v.Usages = v.Usages.SetFlag(UbxCfgSbas.Usage.Range, _wRanging.Control.Checked);
        }

        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private CheckBoxWrapper _wRanging;
        private CheckBoxWrapper _wApplyCorrections;

        private void InitializeComponent()
        {
            this._wRanging = new Nordafen.Common.Controls.CheckBoxWrapper();
            this._wApplyCorrections = new Nordafen.Common.Controls.CheckBoxWrapper();
            this.SuspendLayout();
            // 
            // _wRanging
            // 
            this._wRanging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wRanging.DisplayName = "Ranging (Use SBAS in NAV)";
            this._wRanging.Dock = System.Windows.Forms.DockStyle.Top;
            this._wRanging.Location = new System.Drawing.Point(0, 52);
            this._wRanging.Name = "_wRanging";
            this._wRanging.Size = new System.Drawing.Size(674, 30);
            this._wRanging.TabIndex = 2;
            // 
            // _wApplyCorrections
            // 
            this._wApplyCorrections.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wApplyCorrections.DisplayName = "Apply SBAS correction data";
            this._wApplyCorrections.Dock = System.Windows.Forms.DockStyle.Top;
            this._wApplyCorrections.Location = new System.Drawing.Point(0, 82);
            this._wApplyCorrections.Name = "_wApplyCorrections";
            this._wApplyCorrections.Size = new System.Drawing.Size(674, 30);
            this._wApplyCorrections.TabIndex = 3;
            // 
            // CfgSbasControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wApplyCorrections);
            this.Controls.Add(this._wRanging);
            this.Name = "CfgSbasControl";
            this.Controls.SetChildIndex(this._wRanging, 0);
            this.Controls.SetChildIndex(this._wApplyCorrections, 0);
            this.ResumeLayout(false);
        }
    }
}
