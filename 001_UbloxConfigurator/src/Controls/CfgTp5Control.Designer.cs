using Nordafen.Common.Controls;

namespace UbloxConfigurator.Controls
{
    partial class CfgTp5Control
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
            this._wActive = new CheckBoxWrapper();
            this._wPulsePeriod = new Nordafen.Common.Controls.UpDownWrapper();
            this._wPulseLen = new Nordafen.Common.Controls.UpDownWrapper();
            this._wPulsePeriodLocked = new Nordafen.Common.Controls.UpDownWrapper();
            this._wPulseLenLocked = new Nordafen.Common.Controls.UpDownWrapper();
            this._wUserDelay = new Nordafen.Common.Controls.UpDownWrapper();
            this._wCableDelay = new Nordafen.Common.Controls.UpDownWrapper();
            this._wLockGnssFreq = new CheckBoxWrapper();
            this._wLockedOtherSet = new CheckBoxWrapper();
            this._wAlignToTow = new CheckBoxWrapper();
            this._wSyncMode = new CheckBoxWrapper();
            this._wTimeGrid = new ComboBoxWrapper();
            this.separator1 = new Separator();
            this.separator2 = new Separator();
            this.separator3 = new Separator();
            this._wPolarityRising = new CheckBoxWrapper();
            this.SuspendLayout();
            // 
            // _wActive
            // 
            this._wActive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wActive.DisplayName = "Enable";
            this._wActive.Dock = System.Windows.Forms.DockStyle.Top;
            this._wActive.Location = new System.Drawing.Point(0, 52);
            this._wActive.Name = "_wActive";
            this._wActive.Size = new System.Drawing.Size(666, 30);
            this._wActive.TabIndex = 0;
            // 
            // _wPulsePeriod
            // 
            this._wPulsePeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wPulsePeriod.ControlWeight = 0.3F;
            this._wPulsePeriod.DisplayName = "Pulse Period (us)";
            this._wPulsePeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this._wPulsePeriod.Location = new System.Drawing.Point(0, 82);
            this._wPulsePeriod.Name = "_wPulsePeriod";
            this._wPulsePeriod.Size = new System.Drawing.Size(666, 26);
            this._wPulsePeriod.TabIndex = 1;
            // 
            // _wPulseLen
            // 
            this._wPulseLen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wPulseLen.ControlWeight = 0.3F;
            this._wPulseLen.DisplayName = "Pulse Length (us)";
            this._wPulseLen.Dock = System.Windows.Forms.DockStyle.Top;
            this._wPulseLen.Location = new System.Drawing.Point(0, 108);
            this._wPulseLen.Name = "_wPulseLen";
            this._wPulseLen.Size = new System.Drawing.Size(666, 26);
            this._wPulseLen.TabIndex = 2;
            // 
            // _wPulsePeriodLocked
            // 
            this._wPulsePeriodLocked.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wPulsePeriodLocked.ControlWeight = 0.3F;
            this._wPulsePeriodLocked.DisplayName = "Pulse Period While Locked (us)";
            this._wPulsePeriodLocked.Dock = System.Windows.Forms.DockStyle.Top;
            this._wPulsePeriodLocked.Location = new System.Drawing.Point(0, 211);
            this._wPulsePeriodLocked.Name = "_wPulsePeriodLocked";
            this._wPulsePeriodLocked.Size = new System.Drawing.Size(666, 26);
            this._wPulsePeriodLocked.TabIndex = 6;
            // 
            // _wPulseLenLocked
            // 
            this._wPulseLenLocked.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wPulseLenLocked.ControlWeight = 0.3F;
            this._wPulseLenLocked.DisplayName = "Pulse Length While Locked (us)";
            this._wPulseLenLocked.Dock = System.Windows.Forms.DockStyle.Top;
            this._wPulseLenLocked.Location = new System.Drawing.Point(0, 237);
            this._wPulseLenLocked.Name = "_wPulseLenLocked";
            this._wPulseLenLocked.Size = new System.Drawing.Size(666, 26);
            this._wPulseLenLocked.TabIndex = 7;
            // 
            // _wUserDelay
            // 
            this._wUserDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wUserDelay.ControlWeight = 0.3F;
            this._wUserDelay.DisplayName = "User Delay (ns)";
            this._wUserDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this._wUserDelay.Location = new System.Drawing.Point(0, 413);
            this._wUserDelay.Name = "_wUserDelay";
            this._wUserDelay.Size = new System.Drawing.Size(666, 26);
            this._wUserDelay.TabIndex = 14;
            // 
            // _wCableDelay
            // 
            this._wCableDelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wCableDelay.ControlWeight = 0.3F;
            this._wCableDelay.DisplayName = "Cable Delay (ns)";
            this._wCableDelay.Dock = System.Windows.Forms.DockStyle.Top;
            this._wCableDelay.Location = new System.Drawing.Point(0, 439);
            this._wCableDelay.Name = "_wCableDelay";
            this._wCableDelay.Size = new System.Drawing.Size(666, 26);
            this._wCableDelay.TabIndex = 15;
            // 
            // _wLockGnssFreq
            // 
            this._wLockGnssFreq.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wLockGnssFreq.DisplayName = "Lock to GNSS Frequency if Available";
            this._wLockGnssFreq.Dock = System.Windows.Forms.DockStyle.Top;
            this._wLockGnssFreq.Location = new System.Drawing.Point(0, 151);
            this._wLockGnssFreq.Name = "_wLockGnssFreq";
            this._wLockGnssFreq.Size = new System.Drawing.Size(666, 30);
            this._wLockGnssFreq.TabIndex = 4;
            // 
            // _wLockedOtherSet
            // 
            this._wLockedOtherSet.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wLockedOtherSet.DisplayName = "Other Settings in GNSS Time Locked Mode";
            this._wLockedOtherSet.Dock = System.Windows.Forms.DockStyle.Top;
            this._wLockedOtherSet.Location = new System.Drawing.Point(0, 181);
            this._wLockedOtherSet.Name = "_wLockedOtherSet";
            this._wLockedOtherSet.Size = new System.Drawing.Size(666, 30);
            this._wLockedOtherSet.TabIndex = 5;
            // 
            // _wAlignToTow
            // 
            this._wAlignToTow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wAlignToTow.DisplayName = "Align Pulse to TOW=0";
            this._wAlignToTow.Dock = System.Windows.Forms.DockStyle.Top;
            this._wAlignToTow.Location = new System.Drawing.Point(0, 280);
            this._wAlignToTow.Name = "_wAlignToTow";
            this._wAlignToTow.Size = new System.Drawing.Size(666, 30);
            this._wAlignToTow.TabIndex = 9;
            // 
            // _wSyncMode
            // 
            this._wSyncMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wSyncMode.DisplayName = "Sync Mode";
            this._wSyncMode.Dock = System.Windows.Forms.DockStyle.Top;
            this._wSyncMode.Location = new System.Drawing.Point(0, 353);
            this._wSyncMode.Name = "_wSyncMode";
            this._wSyncMode.Size = new System.Drawing.Size(666, 30);
            this._wSyncMode.TabIndex = 12;
            // 
            // _wTimeGrid
            // 
            this._wTimeGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wTimeGrid.ControlWeight = 0.3F;
            this._wTimeGrid.DisplayName = "Timegrid to Use";
            this._wTimeGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this._wTimeGrid.Location = new System.Drawing.Point(0, 310);
            this._wTimeGrid.Name = "_wTimeGrid";
            this._wTimeGrid.Size = new System.Drawing.Size(666, 26);
            this._wTimeGrid.TabIndex = 10;
            // 
            // separator1
            // 
            this.separator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.separator1.Location = new System.Drawing.Point(0, 134);
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(666, 17);
            this.separator1.TabIndex = 3;
            // 
            // separator2
            // 
            this.separator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.separator2.Location = new System.Drawing.Point(0, 263);
            this.separator2.Name = "separator2";
            this.separator2.Size = new System.Drawing.Size(666, 17);
            this.separator2.TabIndex = 8;
            // 
            // separator3
            // 
            this.separator3.Dock = System.Windows.Forms.DockStyle.Top;
            this.separator3.Location = new System.Drawing.Point(0, 336);
            this.separator3.Name = "separator3";
            this.separator3.Size = new System.Drawing.Size(666, 17);
            this.separator3.TabIndex = 11;
            // 
            // _wPolarityRising
            // 
            this._wPolarityRising.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._wPolarityRising.DisplayName = "Rising Edge on TOS";
            this._wPolarityRising.Dock = System.Windows.Forms.DockStyle.Top;
            this._wPolarityRising.Location = new System.Drawing.Point(0, 383);
            this._wPolarityRising.Name = "_wPolarityRising";
            this._wPolarityRising.Size = new System.Drawing.Size(666, 30);
            this._wPolarityRising.TabIndex = 13;
            // 
            // CfgTp5Control
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._wCableDelay);
            this.Controls.Add(this._wUserDelay);
            this.Controls.Add(this._wPolarityRising);
            this.Controls.Add(this._wSyncMode);
            this.Controls.Add(this.separator3);
            this.Controls.Add(this._wTimeGrid);
            this.Controls.Add(this._wAlignToTow);
            this.Controls.Add(this.separator2);
            this.Controls.Add(this._wPulseLenLocked);
            this.Controls.Add(this._wPulsePeriodLocked);
            this.Controls.Add(this._wLockedOtherSet);
            this.Controls.Add(this._wLockGnssFreq);
            this.Controls.Add(this.separator1);
            this.Controls.Add(this._wPulseLen);
            this.Controls.Add(this._wPulsePeriod);
            this.Controls.Add(this._wActive);
            this.Name = "CfgTp5Control";
            this.Size = new System.Drawing.Size(666, 595);
            this.Controls.SetChildIndex(this._wActive, 0);
            this.Controls.SetChildIndex(this._wPulsePeriod, 0);
            this.Controls.SetChildIndex(this._wPulseLen, 0);
            this.Controls.SetChildIndex(this.separator1, 0);
            this.Controls.SetChildIndex(this._wLockGnssFreq, 0);
            this.Controls.SetChildIndex(this._wLockedOtherSet, 0);
            this.Controls.SetChildIndex(this._wPulsePeriodLocked, 0);
            this.Controls.SetChildIndex(this._wPulseLenLocked, 0);
            this.Controls.SetChildIndex(this.separator2, 0);
            this.Controls.SetChildIndex(this._wAlignToTow, 0);
            this.Controls.SetChildIndex(this._wTimeGrid, 0);
            this.Controls.SetChildIndex(this.separator3, 0);
            this.Controls.SetChildIndex(this._wSyncMode, 0);
            this.Controls.SetChildIndex(this._wPolarityRising, 0);
            this.Controls.SetChildIndex(this._wUserDelay, 0);
            this.Controls.SetChildIndex(this._wCableDelay, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private Nordafen.Common.Controls.SmartComboBox<uint> _smartTimegrid;

        private CheckBoxWrapper _wActive;
        private Nordafen.Common.Controls.UpDownWrapper _wPulsePeriod;
        private Nordafen.Common.Controls.UpDownWrapper _wPulseLen;

        private Nordafen.Common.Controls.UpDownWrapper _wPulsePeriodLocked;
        private Nordafen.Common.Controls.UpDownWrapper _wPulseLenLocked;

        private Nordafen.Common.Controls.UpDownWrapper _wUserDelay;
        private Nordafen.Common.Controls.UpDownWrapper _wCableDelay;

        private CheckBoxWrapper _wLockGnssFreq;
        private CheckBoxWrapper _wLockedOtherSet;
        private CheckBoxWrapper _wAlignToTow;
        private CheckBoxWrapper _wSyncMode;
        private ComboBoxWrapper _wTimeGrid;
        private Separator separator1;
        private Separator separator2;
        private Separator separator3;
        private CheckBoxWrapper _wPolarityRising;
    }
}
