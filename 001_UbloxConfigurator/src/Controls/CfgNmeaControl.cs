/*
 * Edits the NMEA output settings of a UbxCfgNmea message: the main talker ID, the NMEA protocol
 * version and the Mode bit mask. Two SmartComboBox instances map byte codes to the labels in their
 * dictionaries, and a bit-mask widget lists the members of UbxCfgNmea.Mode. An ItemCheck handler
 * stops GalGpLocked from being combined with GalLocked or GpLocked and corrects the mask while the
 * user edits it. SetControlValues and GetControlValues move the three values between the widgets
 * and a UbxCfgNmea object taken from a ParamSet.
 */
using System;
using Nordafen.Common.Utility;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using static Nordafen.Ublox.Protocol.UBClassID;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.GUI;
using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
    public class CfgNmeaControl : CfgGroupBase
    {
        public CfgNmeaControl() : base(CFG_NMEA, "NMEA")
        {
            InitializeComponent();

            _smartMainTalkerId = new SmartComboBox<byte>(_mainTalkerId.Control, (x) => _mainTalkerIdOptions[x]);
            _smartMainTalkerId.AddMAny(_mainTalkerIdOptions.Keys);

            _smartNmeaVersion = new SmartComboBox<byte>(_nmeaVersion.Control, (x) => _nmeaVersionOptions[x]);
            _smartNmeaVersion.AddMAny(_nmeaVersionOptions.Keys);

            _modeFlags.Control.SetItems(typeof(UbxCfgNmea.Mode));
            _modeFlags.Control.AdjustSize();

            _modeFlags.Control.ItemCheck += (s, e) =>
            {
                // The handler runs before the new value is reflected in the checkbox.
                // Since we want to use the new state of the checkbox, we delay it until
                // after the callback using BeginInvoke.
                if (IsHandleCreated == false)
                    return;

                BeginInvoke(new Action(() =>
                {
                    var mode = (UbxCfgNmea.Mode)_modeFlags.Control.Value;

                    // GalGpLocked cannot be combined with GalLocked or GpLocked.
                    // If they are set together, GalGpLocked is cleared.
                    if (mode.HasFlag(UbxCfgNmea.Mode.GalGpLocked))
                    {
                        // For example, if GalLocked is already set and the user ticks GalGpLocked,
                        // both bits are present here. The message box appears and GalGpLocked is
                        // removed, while GalLocked stays set.
                        if (mode.HasFlag(UbxCfgNmea.Mode.GalLocked) ||
                            mode.HasFlag(UbxCfgNmea.Mode.GpLocked))
                        {
                            MyMessageBox.Show("Invalid Setting", $"{UbxCfgNmea.Mode.GalGpLocked} cannot " +
                                $"be enabled if either {UbxCfgNmea.Mode.GalLocked} or {UbxCfgNmea.Mode.GpLocked} " +
                                $"are enabled.\n{UbxCfgNmea.Mode.GalGpLocked} will be disabled.");
                            mode &= ~(UbxCfgNmea.Mode.GalGpLocked);
                            // Writing the corrected mask back is what unticks the box in the
                            // widget.
                            _modeFlags.Control.Value = (uint)mode;
                        }
                    }
                }));
            };
        }

        private SmartComboBox<byte> _smartMainTalkerId;
        private Dictionary<byte, string> _mainTalkerIdOptions = new Dictionary<byte, string>()
        {
            { 0, "System dependent" },
            { 1, "GP (GPS)" },
            { 2, "GL (GLONASS)" },
            { 3, "GN (Combined receiver)" },
            { 4, "GA (Galileo)" },
            { 5, "GB (BeiDou)" },
        };

        private SmartComboBox<byte> _smartNmeaVersion;
        /// <summary>
        /// Each code holds the major version in its high hex digit and the minor version in its low
        /// one; for example, 0x4b gives 4 and 11, shown as 4.11.
        /// </summary>
        private Dictionary<byte, string> _nmeaVersionOptions = new Dictionary<byte, string>()
        {
            { 0x21, "2.1" },
            { 0x23, "2.3" },
            { 0x40, "4.0" },
            { 0x41, "4.1" },
            { 0x4b, "4.11" },
        };

        public override void GetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgNmea>();

            v.MainTalkerId = _smartMainTalkerId.GetSelection();
            v.NmeaVersion = _smartNmeaVersion.GetSelection();
            // The cast to byte drops any bits above the lowest eight before the value becomes a
            // Mode.
            v.Modes = (UbxCfgNmea.Mode)(byte)_modeFlags.Control.Value;
        }

        public override void SetControlValues(ParamSet ps)
        {
            var v = ps.GetValues<UbxCfgNmea>();

            _smartMainTalkerId.SetSelection(v.MainTalkerId);
            _smartNmeaVersion.SetSelection(v.NmeaVersion);
            _modeFlags.Control.Value = (uint)v.Modes;
        }

        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer components;
        private ComboBoxWrapper _mainTalkerId;
        private ComboBoxWrapper _nmeaVersion;
        private BitMaskWrapper _modeFlags;

        /// <summary>
        /// Each SetChildIndex(..., 0) call moves a control to the front, so the final order runs
        /// _modeFlags, _nmeaVersion, _mainTalkerId. WinForms docks Top controls from the back of
        /// that order, which stacks the talker ID above the version and the mode flags.
        /// </summary>
        private void InitializeComponent()
        {
            this._mainTalkerId = new Nordafen.Common.Controls.ComboBoxWrapper();
            this._nmeaVersion = new Nordafen.Common.Controls.ComboBoxWrapper();
            this._modeFlags = new Nordafen.Common.Controls.BitMaskWrapper();
            this.SuspendLayout();
            // 
            // _mainTalkerId
            // 
            this._mainTalkerId.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._mainTalkerId.ControlWeight = 0.5F;
            this._mainTalkerId.DisplayName = "Main Talker ID";
            this._mainTalkerId.Dock = System.Windows.Forms.DockStyle.Top;
            this._mainTalkerId.Location = new System.Drawing.Point(0, 40);
            this._mainTalkerId.Name = "_mainTalkerId";
            this._mainTalkerId.Size = new System.Drawing.Size(666, 26);
            this._mainTalkerId.TabIndex = 2;
            // 
            // _nmeaVersion
            // 
            this._nmeaVersion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._nmeaVersion.ControlWeight = 0.5F;
            this._nmeaVersion.DisplayName = "NMEA Version";
            this._nmeaVersion.Dock = System.Windows.Forms.DockStyle.Top;
            this._nmeaVersion.Location = new System.Drawing.Point(0, 66);
            this._nmeaVersion.Name = "_nmeaVersion";
            this._nmeaVersion.Size = new System.Drawing.Size(666, 26);
            this._nmeaVersion.TabIndex = 3;
            // 
            // _modeFlags
            // 
            this._modeFlags.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._modeFlags.ControlWeight = 0.5F;
            this._modeFlags.DisplayName = "Mode Flags";
            this._modeFlags.Dock = System.Windows.Forms.DockStyle.Top;
            this._modeFlags.Location = new System.Drawing.Point(0, 92);
            this._modeFlags.Name = "_modeFlags";
            this._modeFlags.Size = new System.Drawing.Size(666, 89);
            this._modeFlags.TabIndex = 4;
            // 
            // CfgNmeaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._modeFlags);
            this.Controls.Add(this._nmeaVersion);
            this.Controls.Add(this._mainTalkerId);
            this.Name = "CfgNmeaControl";
            this.Controls.SetChildIndex(this._mainTalkerId, 0);
            this.Controls.SetChildIndex(this._nmeaVersion, 0);
            this.Controls.SetChildIndex(this._modeFlags, 0);
            this.ResumeLayout(false);
        }
    }
}
