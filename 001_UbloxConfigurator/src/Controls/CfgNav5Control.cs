/*
 * Edits the navigation settings of a UbxCfgNav5 message: the dynamic model, the minimum satellite
 * elevation and the two C/N0 threshold values. The base constructor receives the CFG_NAV5 class ID
 * and a title. SetControlValues copies fields from the UbxCfgNav5 object taken from a ParamSet
 * into the widgets, and GetControlValues writes the widget state back. A SmartComboBox maps
 * between the model's byte codes and their display text.
 */
using Nordafen.Common.Utility;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static Nordafen.Ublox.Protocol.UBClassID;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
    public class CfgNav5Control : CfgGroupBase
    {
        public CfgNav5Control() : base(CFG_NAV5, "Nav5")
        {
            InitializeComponent();

            // The formatter indexes DynamicModelOptions directly, so only codes listed there can
            // be shown; AddMAny fills the list with exactly those keys.
            _smartDynamicModel = new SmartComboBox<byte>(_wDynamicModel.Control, (x) => DynamicModelOptions[x]);
            _smartDynamicModel.AddMAny(DynamicModelOptions.Keys);

            // The ranges follow the field widths: elevation runs from 0 to 90 degrees, and both
            // thresholds run from 0 to 255, so the byte casts in GetControlValues cannot overflow.
            _wMinElev.Control.SetMinMax((decimal)0, (decimal)90);
            _wCnoThreshNumSVs.Control.SetMinMax((decimal)0, (decimal)255);
            _wCnoThresh.Control.SetMinMax((decimal)0, (decimal)255);
        }

        /// <summary>
        /// Code 1 has no entry, so it is never offered in the list.
        /// </summary>
        Dictionary<byte, string> DynamicModelOptions = new Dictionary<byte, string>()
        {
            { 0, "Portable" },
            { 2, "Stationary" },
            { 3, "Pedestrian" },
            { 4, "Automotive" },
            { 5, "Sea" },
            { 6, "Airborne (<1g acceleration)" },
            { 7, "Airborne (<2g acceleration)" },
            { 8, "Airborne (<4g acceleration)" },
            { 9, "Wristworn watch" },
            { 10, "Bike" },
        };


        private SmartComboBox<byte> _smartDynamicModel;

        public override void SetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgNav5>();

            _smartDynamicModel.SetSelection(v.DynModel);
            _wMinElev.Control.Value = v.MinElev;
            _wCnoThreshNumSVs.Control.Value = v.CnoThreshNumSVs;
            _wCnoThresh.Control.Value = v.CnoThresh;
        }

        public override void GetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgNav5>();

            v.DynModel = _smartDynamicModel.GetSelection();
            v.MinElev = (char)_wMinElev.Control.Value;
            v.CnoThreshNumSVs = (byte)_wCnoThreshNumSVs.Control.Value;
            v.CnoThresh = (byte)_wCnoThresh.Control.Value;
        }

        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private ComboBoxWrapper _wDynamicModel;
        private UpDownWrapper _wMinElev;
        private UpDownWrapper _wCnoThreshNumSVs;
        private UpDownWrapper _wCnoThresh;

        private void InitializeComponent()
        {
            this._wDynamicModel = new Nordafen.Common.Controls.ComboBoxWrapper();
            this._wMinElev = new Nordafen.Common.Controls.UpDownWrapper();
            this._wCnoThreshNumSVs = new Nordafen.Common.Controls.UpDownWrapper();
            this._wCnoThresh = new Nordafen.Common.Controls.UpDownWrapper();
            this.SuspendLayout();
            // 
            // _wDynamicModel
            // 
            this._wDynamicModel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wDynamicModel.ControlWeight = 0.5F;
            this._wDynamicModel.DisplayName = "Dynamic Model";
            this._wDynamicModel.Dock = System.Windows.Forms.DockStyle.Top;
            this._wDynamicModel.Location = new System.Drawing.Point(0, 52);
            this._wDynamicModel.Name = "_wDynamicModel";
            this._wDynamicModel.Size = new System.Drawing.Size(666, 26);
            this._wDynamicModel.TabIndex = 2;
            // 
            // _wMinElev
            // 
            this._wMinElev.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wMinElev.ControlWeight = 0.3F;
            this._wMinElev.DisplayName = "Min SV Elevation (deg)";
            this._wMinElev.Dock = System.Windows.Forms.DockStyle.Top;
            this._wMinElev.Location = new System.Drawing.Point(0, 78);
            this._wMinElev.Name = "_wMinElev";
            this._wMinElev.Size = new System.Drawing.Size(666, 26);
            this._wMinElev.TabIndex = 3;
            // 
            // _wCnoThreshNumSVs
            // 
            this._wCnoThreshNumSVs.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wCnoThreshNumSVs.ControlWeight = 0.3F;
            this._wCnoThreshNumSVs.DisplayName = "C/N0 Threshold (#SVs)";
            this._wCnoThreshNumSVs.Dock = System.Windows.Forms.DockStyle.Top;
            this._wCnoThreshNumSVs.Location = new System.Drawing.Point(0, 104);
            this._wCnoThreshNumSVs.Name = "_wCnoThreshNumSVs";
            this._wCnoThreshNumSVs.Size = new System.Drawing.Size(666, 26);
            this._wCnoThreshNumSVs.TabIndex = 4;
            // 
            // _wCnoThresh
            // 
            this._wCnoThresh.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wCnoThresh.ControlWeight = 0.3F;
            this._wCnoThresh.DisplayName = "C/N0 Threshold (dbHz)";
            this._wCnoThresh.Dock = System.Windows.Forms.DockStyle.Top;
            this._wCnoThresh.Location = new System.Drawing.Point(0, 130);
            this._wCnoThresh.Name = "_wCnoThresh";
            this._wCnoThresh.Size = new System.Drawing.Size(666, 26);
            this._wCnoThresh.TabIndex = 5;
            // 
            // CfgNav5Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wCnoThresh);
            this.Controls.Add(this._wCnoThreshNumSVs);
            this.Controls.Add(this._wMinElev);
            this.Controls.Add(this._wDynamicModel);
            this.Name = "CfgNav5Control";
            this.Controls.SetChildIndex(this._wDynamicModel, 0);
            this.Controls.SetChildIndex(this._wMinElev, 0);
            this.Controls.SetChildIndex(this._wCnoThreshNumSVs, 0);
            this.Controls.SetChildIndex(this._wCnoThresh, 0);
            this.ResumeLayout(false);
        }
    }
}
