/*
 * Connects the 1PPS settings panel to the UbxCfgTp5 message held in a ParamSet. SetControlValues
 * copies each message field into its check box, up-down or time-grid combo, and GetControlValues
 * writes the widgets back, casting each number to its field's type. UpdateVisibility enables or
 * disables widgets from the current check states. It runs after every load and whenever one of
 * four check boxes changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Common.Controls;
using Nordafen.Common.Utility;

namespace UbloxConfigurator.Controls
{
    public partial class CfgTp5Control : CfgGroupBase
    {
        public CfgTp5Control() : base(UBClassID.CFG_TP5, "1PPS")
        {
            InitializeComponent();

            // These four are the only check boxes UpdateVisibility reads; SyncMode and
            // PolarityRising gate nothing, so they are not hooked.
            _wActive.Control.CheckedChanged += (s, e) => { UpdateVisibility(); };
            _wLockedOtherSet.Control.CheckedChanged += (s, e) => { UpdateVisibility(); };
            _wLockGnssFreq.Control.CheckedChanged += (s, e) => { UpdateVisibility(); };
            _wAlignToTow.Control.CheckedChanged += (s, e) => { UpdateVisibility(); };

            // Period minimum is 1 while length minimum is 0; the delay ranges match the Int32 and
            // Int16 casts in GetControlValues.
            _wPulsePeriod.Control.SetMinMax(1, 90000000);
            _wPulseLen.Control.SetMinMax(0, 90000000);
            _wPulsePeriodLocked.Control.SetMinMax(1, 90000000);
            _wPulseLenLocked.Control.SetMinMax(0, 90000000);
            _wUserDelay.Control.SetMinMax(Int32.MinValue, Int32.MaxValue);
            _wCableDelay.Control.SetMinMax(Int16.MinValue, Int16.MaxValue);

            // The lambda turns a key into its display text, so every key added must exist in
            // TimegridOptions. Field initializers run before the constructor body, so the
            // dictionary is already filled here.
            _smartTimegrid = new SmartComboBox<UInt32>(_wTimeGrid.Control, x => TimegridOptions[x]);
            _smartTimegrid.AddMAny(TimegridOptions.Keys);

            UpdateVisibility();
        }

        /// <summary>
        /// Keys are the raw Timegrid values stored in the message; values are only the labels shown
        /// in the combo.
        /// </summary>
        Dictionary<UInt32, string> TimegridOptions = new Dictionary<UInt32, string>
        {
            { 0, "UTC" },
            { 1, "GPS" },
            { 2, "GLONASS" },
            { 3, "BeiDou" },
            { 4, "Galileo" },
        };

        #region Public Functions

        public override void SetControlValues(ParamSet ps)
        {
            UbxCfgTp5 cfgTp5 = ps.GetValues<UbxCfgTp5>();

            _wActive.Control.Checked = cfgTp5.Active;

            _wPulsePeriod.Control.SetClampedValue(cfgTp5.FreqPeriod);
            _wPulseLen.Control.SetClampedValue(cfgTp5.PulseLenRatio);
            _wLockGnssFreq.Control.Checked = cfgTp5.LockGnssFreq;
            _wLockedOtherSet.Control.Checked = cfgTp5.LockedOtherSet;
            _wPulsePeriodLocked.Control.SetClampedValue(cfgTp5.FreqPeriodLock);
            _wPulseLenLocked.Control.SetClampedValue(cfgTp5.PulseLenRatioLock);
            _wAlignToTow.Control.Checked = cfgTp5.AlignToTow;
            _smartTimegrid.SetSelection(cfgTp5.Timegrid);
            _wSyncMode.Control.Checked = cfgTp5.SyncMode;
            _wPolarityRising.Control.Checked = cfgTp5.PolarityRising;
            _wUserDelay.Control.SetClampedValue(cfgTp5.UserConfigDelay);
            _wCableDelay.Control.SetClampedValue(cfgTp5.AntennaCableDelay);

            // Setting Checked raises CheckedChanged only when the value changes, so this explicit
            // call keeps the enabled states right even when no box flipped.
            UpdateVisibility();
        }

        /// <summary>
        /// Disabled widgets are still read here, so their last values are written to the message
        /// even when their gating box is unchecked.
        /// </summary>
        public override void GetControlValues(ParamSet ps)
        {
            UbxCfgTp5 cfgTp5 = ps.GetValues<UbxCfgTp5>();

            cfgTp5.Active = _wActive.Control.Checked;

            cfgTp5.FreqPeriod = (UInt32)_wPulsePeriod.Control.Value;
            cfgTp5.PulseLenRatio = (UInt32)_wPulseLen.Control.Value;
            cfgTp5.LockGnssFreq = _wLockGnssFreq.Control.Checked;
            cfgTp5.LockedOtherSet = _wLockedOtherSet.Control.Checked;
            cfgTp5.FreqPeriodLock = (UInt32)_wPulsePeriodLocked.Control.Value;
            cfgTp5.PulseLenRatioLock = (UInt32)_wPulseLenLocked.Control.Value;
            cfgTp5.AlignToTow = _wAlignToTow.Control.Checked;
            cfgTp5.Timegrid = _smartTimegrid.GetSelection();
            cfgTp5.SyncMode = _wSyncMode.Control.Checked;
            cfgTp5.PolarityRising = _wPolarityRising.Control.Checked;
            cfgTp5.UserConfigDelay = (Int32)_wUserDelay.Control.Value;
            cfgTp5.AntennaCableDelay = (Int16)_wCableDelay.Control.Value;
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Enabling follows a chain. For example, Enable and Lock-to-GNSS on with Other Settings
        /// off enables Other Settings itself, but leaves both locked-period fields disabled. The
        /// time grid additionally needs Align to TOW.
        /// </summary>
        private void UpdateVisibility()
        {
            Boolean active = _wActive.Control.Checked;

            _wPulsePeriod.Enabled = active;
            _wPulseLen.Enabled = active;
            _wLockGnssFreq.Enabled = active;
            Boolean lockGnssFreq = _wLockGnssFreq.Control.Checked;
            _wLockedOtherSet.Enabled = active && lockGnssFreq;
            Boolean locked = _wLockedOtherSet.Control.Checked;
            _wPulsePeriodLocked.Enabled = active && lockGnssFreq && locked;
            _wPulseLenLocked.Enabled = active && lockGnssFreq && locked;
            _wAlignToTow.Enabled = active;
            _wTimeGrid.Enabled = active && _wAlignToTow.Control.Checked;
            _wUserDelay.Enabled = active;
            _wCableDelay.Enabled = active;
            _wSyncMode.Enabled = active;
            _wPolarityRising.Enabled = active;
        }

        #endregion
    }
}
