/*
 * Edits the measurement period of a UbxCfgRate message, held in its NmeaRate field, with a single
 * numeric up-down widget.
 */
using Nordafen.Common.Utility;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static Nordafen.Ublox.Protocol.UBClassID;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.GUI;
using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
    public class CfgRateControl : CfgGroupBase
    {
        public CfgRateControl() : base(CFG_RATE, "Rate")
        {
            InitializeComponent();
            // The upper limit of 65535 is the largest ushort value, so the cast in
            // GetControlValues always fits.
            _wNmeaRate.Control.SetMinMax((decimal)51, (decimal)65535);
        }

        public override void SetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgRate>();

            // The stored period goes through SetClampedValue instead of a direct Value assignment,
            // because it may lie outside the 51 to 65535 limits set in the constructor.
            _wNmeaRate.Control.SetClampedValue((decimal)v.NmeaRate);
        }

        public override void GetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgRate>();

            v.NmeaRate = (ushort)_wNmeaRate.Control.Value;
        }

        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private UpDownWrapper _wNmeaRate;

        private void InitializeComponent()
        {
            this._wNmeaRate = new Nordafen.Common.Controls.UpDownWrapper();
            this.SuspendLayout();
            // 
            // _wNmeaRate
            // 
            this._wNmeaRate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wNmeaRate.ControlWeight = 0.3F;
            this._wNmeaRate.DisplayName = "Measurement Period (ms)";
            this._wNmeaRate.Dock = System.Windows.Forms.DockStyle.Top;
            this._wNmeaRate.Location = new System.Drawing.Point(0, 52);
            this._wNmeaRate.Name = "_wNmeaRate";
            this._wNmeaRate.Size = new System.Drawing.Size(666, 26);
            this._wNmeaRate.TabIndex = 2;
            // 
            // CfgRateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wNmeaRate);
            this.Name = "CfgRateControl";
            this.Controls.SetChildIndex(this._wNmeaRate, 0);
            this.ResumeLayout(false);
        }
    }
}
