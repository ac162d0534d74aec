/*
 * Edits, validates and saves named receiver configuration profiles, each stored as a JSON file in
 * the configuration folder. A profile is loaded into the controls by UpdateConfigurationControls
 * and SetControlValues, and is read back into a fresh Configuration by GetControlValues when Save
 * is pressed. After any change of antenna model, RTK mode or augmentation source,
 * UpdateAllControls trims the correction source list and shows only the groups that the current
 * choices use. Saving while the device runs needs the user's confirmation and then restarts the
 * device after the new configuration is stored.
 */
using IO.Ably;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using Nordafen.Common.Controls;
using Nordafen.Common.Utility;
using PointPerfectLib;
using System.Linq;

namespace PointPerfectViewer
{
    public partial class ConfigurationForm : System.Windows.Forms.Form
	{
		private Nordafen.Common.Controls.SmartComboBox<int> _smartPort;
		private Nordafen.Common.Controls.SmartComboBox<string> _smartRegion;
		private Nordafen.Common.Controls.SmartComboBox<int> _smartBaudrate;
		/// <summary>
		/// Its entries are cleared and rebuilt from the subscription's supported corrections each
		/// time PointPerfect values are applied.
		/// </summary>
		private Nordafen.Common.Controls.SmartComboBox<string> _smartPointPerfectSource;
		private SmartComboBox<PointPerfectLib.RtkMode> _smartRtkMode;
		private SmartComboBox<PointPerfectLib.AntennaModel> _smartModel;
		/// <summary>
		/// UpdateCorrectionSources adds and removes the NTRIP and PointPerfect entries here to
		/// match the selected model and RTK mode.
		/// </summary>
		private SmartComboBox<PointPerfectLib.CorrectionSource> _smartCorrectionSource;
		/// <summary>
		/// Holds profile names without the .json extension; the selected name is joined to the
		/// configuration folder with .json appended to load or delete its file.
		/// </summary>
		private Nordafen.Common.Controls.SmartComboBox<string> _smartConfigurationProfiles;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel _fillerPanel;
		private RoundPanel _serialGroup;
		private RoundPanel _ppGroup;
		private System.Windows.Forms.Button _cancelButton;
		private System.Windows.Forms.Button _okButton;
		private Nordafen.Common.Controls.ComboBoxWrapper _region;
		private Nordafen.Common.Controls.TextBoxWrapper _clientCertificate;
		private Nordafen.Common.Controls.TextBoxWrapper _clientKey;
		private Nordafen.Common.Controls.TextBoxWrapper _clientID;
		private Nordafen.Common.Controls.TextBoxWrapper _hostname;
		private Nordafen.Common.Controls.TextBoxWrapper _deviceName;
		private System.Windows.Forms.Button _ucenterImportButton;
		private Nordafen.Common.Controls.ComboBoxWrapper _baudrate;
		private Nordafen.Common.Controls.ComboBoxWrapper _port;
		private RoundPanel _loggingGroup;
		private Nordafen.Common.Controls.CheckBoxWrapper _enableLogging;
		/// <summary>
		/// The spacers are shown and hidden together with the group beside them, so hidden groups
		/// leave no gap.
		/// </summary>
		private Panel _loggingSpacer;
		private Panel _serialSpacer;
		private Panel _ppSpacer;
		private Panel _buttonsPanel;
		private ComboBoxWrapper _source;
		/// <summary>
		/// The designer disables this box, yet GetControlValues reads it back, so the subscription
		/// string from a loaded or imported configuration survives a save.
		/// </summary>
		private TextBoxWrapper _supportedCorrectionSources;
		private RoundPanel _rtkGroup;
		private RoundPanel _modeSelector;
		private ComboBoxWrapper _rtkMode;
		private UpDownWrapper _surveyInAccLimit;
		private UpDownWrapper _surveyInMinDuration;
		private TextBoxWrapper _correctionsChannelName;
		private UpDownWrapper _surveyTimeOut;
		private CheckBoxWrapper _enableSerialLog;
		private CheckBoxWrapper _enableRinexLog;
		private CheckBoxWrapper _enableNmeaLog;
		private CheckBoxWrapper _enableUbxLog;
		private Panel _rtkSpacer;
		private ComboBoxWrapper _model;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton _createProfile;
		private System.Windows.Forms.ToolStripButton _deleteProfile;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripComboBox _configurationProfiles;
		private RoundPanel _ntripGroup;
		private Panel _ntripSpacer;
		private TextBoxWrapper _ntripPassword;
		private TextBoxWrapper _ntripUsername;
		private UpDownWrapper _ntripPort;
		private TextBoxWrapper _ntripAddress;
		private TextBoxWrapper _ntripMountPoint;
		private ComboBoxWrapper _correctionSource;

        public ConfigurationForm()
        {
            InitializeComponent();
            InitializeControls();
            // UpdateConfigurationControls reads the smart combo boxes, so it must run after both
            // initialisers.
            UpdateConfigurationControls();
        }

        private void UpdateConfigurationControls()
        {
            // While a new profile is being created the profile combo is disabled, and the delete
            // button then keeps the disabled state OnCreateProfile gave it.
            if (_smartConfigurationProfiles.ComboBox.Enabled)
            {
                _deleteProfile.Enabled = _smartConfigurationProfiles.GetSelection() != AC.DefaultConfigFilename;
            }

            try
            {
                // For a selection "field" this loads "field.json" from the configuration folder.
                var c = PointPerfectLib.Configuration.Load(Path.Combine(AC.ConfigurationFolder, _smartConfigurationProfiles.GetSelection() + ".json"));
                SetControlValues(c);
            }
            catch
            {
                // Load throwing for any reason, such as a profile that has no file yet, fills the
                // form with a new default Configuration.
                SetControlValues(new PointPerfectLib.Configuration());
            }
        }

        private void UpdateAllControls()
        {
            // Runs first so the correction source read below already reflects entries removed for
            // the current model and mode.
            UpdateCorrectionSources();

            var model = _smartModel.GetSelection();
            // A model without RTK support is treated as Disabled here even if the RTK combo holds
            // another mode, which hides the RTK group.
            var mode = model.SupportsRtk() ? _smartRtkMode.GetSelection() : RtkMode.Disabled;
            var pp = _smartCorrectionSource.GetSelection() is PointPerfectLib.CorrectionSource.PointPerfect;
            var ntrip = _smartCorrectionSource.GetSelection() is PointPerfectLib.CorrectionSource.NTRIP;

            _rtkMode.Visible = model.SupportsRtk();
            _ntripGroup.Visible = ntrip;
            _ntripSpacer.Visible = ntrip;
            _ppGroup.Visible = pp;
            _ppSpacer.Visible = pp;
            _rtkGroup.Visible = mode != RtkMode.Disabled;
            _rtkSpacer.Visible = mode != RtkMode.Disabled;

            var surveyInVisible = mode == RtkMode.Base;
            _surveyInAccLimit.Visible = surveyInVisible;
            _surveyTimeOut.Visible = surveyInVisible;
            // Example: RTK mode Base with PointPerfect as the source shows the accuracy limit and
            // timeout but hides the minimum duration.
            _surveyInMinDuration.Visible = surveyInVisible && !pp;

            _correctionsChannelName.Visible = mode.IsStandAlone();
        }

        private void SetControlValues(PointPerfectLib.Configuration c)
        {
            // Every field is written before UpdateAllControls runs once at the end, so visibility
            // reflects the whole loaded configuration.
            SetPointPerfectValues(c.PointPerfect);

            _surveyInMinDuration.Control.SetClampedValue(c.Rtk.SurveyInMinDurationSeconds);
            _surveyInAccLimit.Control.SetClampedValue(c.Rtk.SurveyInAccLimitMillimeters);
            _correctionsChannelName.Control.Text = c.Rtk.ChannelName;
            _surveyTimeOut.Control.SetClampedValue(c.Rtk.SurveyTimeOutTimeSeconds);
            _smartModel.SetSelection(c.AntennaModel);
            _smartBaudrate.SetSelection(c.Serial.Baudrate);
            _smartRegion.SetSelection(c.Region);
            _smartPort.SetSelection(c.Serial.ComPort);
            _enableLogging.Control.Checked = c.EnableLogging;
            _enableSerialLog.Control.Checked = c.EnableSerialLog;
            _enableUbxLog.Control.Checked = c.EnableUbxLog;
            _enableNmeaLog.Control.Checked = c.EnableNmeaLog;
            _enableRinexLog.Control.Checked = c.EnableRinexLog;
            _smartRtkMode.SetSelection(c.Rtk.Mode);
            _smartCorrectionSource.SetSelection(c.CorrectionSource);
            _ntripAddress.Control.Text = c.Ntrip.Hostname;
            _ntripPort.Control.SetClampedValue(c.Ntrip.Port);
            _ntripUsername.Control.Text = c.Ntrip.Username;
            _ntripPassword.Control.Text = c.Ntrip.Password;
            _ntripMountPoint.Control.Text = c.Ntrip.MountPoint;

            UpdateAllControls();
        }

        private void SetPointPerfectValues(Nordafen.Ublox.PointPerfect.PointPerfectConfiguration ppc)
        {
            _deviceName.Control.Text = ppc.DeviceName;
            _hostname.Control.Text = ppc.Hostname;
            // Some Point Perfect configs will not support IP
            if (ppc.SupportedCorrections == "ip")
            {
                // "ip" and "lband" each allow just that one source; any other string, including
                // empty or null, offers both.
                _smartPointPerfectSource.ClearEntries();
                _smartPointPerfectSource.AddMAny("ip");
                // The subscription's chosen corrections source is selected only after the list is
                // rebuilt, so it must be one of the entries just added.
                _smartPointPerfectSource.SetSelection(ppc.CorrectionsSource);
            }
            else if (ppc.SupportedCorrections == "lband")
            {
                _smartPointPerfectSource.ClearEntries();
                _smartPointPerfectSource.AddMAny("lband");
                _smartPointPerfectSource.SetSelection(ppc.CorrectionsSource);
            }
            else
            {
                _smartPointPerfectSource.ClearEntries();
                _smartPointPerfectSource.AddMAny("ip", "lband");
                _smartPointPerfectSource.SetSelection(ppc.CorrectionsSource);
            }
            _clientID.Control.Text = ppc.ClientID;
            _clientKey.Control.Text = ppc.ClientKey;
            _clientCertificate.Control.Text = ppc.ClientCert;
            _supportedCorrectionSources.Control.Text = ppc.SupportedCorrections;
        }

        private PointPerfectLib.Configuration GetControlValues()
        {
            // Starts from a new Configuration, so any setting without a control here keeps that
            // object's default values.
            var c = new PointPerfectLib.Configuration();

            // Controls in hidden groups are read as well, so NTRIP settings are saved even when
            // PointPerfect is the source, and vice versa.
            c.PointPerfect.DeviceName = _deviceName.Control.Text;
            c.PointPerfect.Hostname = _hostname.Control.Text;
            c.PointPerfect.ClientID = _clientID.Control.Text;
            c.PointPerfect.ClientKey = _clientKey.Control.Text;
            c.PointPerfect.ClientCert = _clientCertificate.Control.Text;
            c.PointPerfect.CorrectionsSource = _smartPointPerfectSource.GetSelection();
            c.CorrectionSource = _smartCorrectionSource.GetSelection();
            c.AntennaModel = _smartModel.GetSelection();
            c.Serial.Baudrate = _smartBaudrate.GetSelection();
            c.Serial.ComPort = _smartPort.GetSelection();
            c.Region = _smartRegion.GetSelection();
            c.EnableLogging = _enableLogging.Control.Checked;
            c.EnableSerialLog = _enableSerialLog.Control.Checked;
            c.EnableUbxLog = _enableUbxLog.Control.Checked;
            c.EnableNmeaLog = _enableNmeaLog.Control.Checked;
            c.EnableRinexLog = _enableRinexLog.Control.Checked;
            c.PointPerfect.SupportedCorrections = this._supportedCorrectionSources.Control.Text;
            // The combo's selection is stored as is, even when a model without RTK makes the form
            // display the mode as Disabled.
            c.Rtk.Mode = this._smartRtkMode.GetSelection();
            // Up-down values are decimals; the int cast drops any fraction, so 12.7 is stored as
            // 12.
            c.Rtk.SurveyInAccLimitMillimeters = (int)_surveyInAccLimit.Control.Value;
            c.Rtk.SurveyInMinDurationSeconds = (int)_surveyInMinDuration.Control.Value;
            c.Rtk.ChannelName = _correctionsChannelName.Control.Text;
            c.Rtk.SurveyTimeOutTimeSeconds = (int)_surveyTimeOut.Control.Value;
            c.Ntrip.Hostname = _ntripAddress.Control.Text;
            c.Ntrip.Port = (int)_ntripPort.Control.Value;
            c.Ntrip.Username = _ntripUsername.Control.Text;
            c.Ntrip.Password = _ntripPassword.Control.Text;
            c.Ntrip.MountPoint = this._ntripMountPoint.Control.Text;

            return c;
        }

        private void OnSave(object sender, EventArgs e)
        {
            bool AskForRestart()
            {
                return Nordafen.Common.GUI.MyMessageBox.Show("Device Running!",
                                                              "Device must be reconfigured in order to save the configuration.",
                                                              true,
                                                              "Confirm",
                                                              "Cancel",
                                                              false);
            }

            string GetConfigFilename()
            {
                return _smartConfigurationProfiles.GetSelection();
            }

            // Get the displayed configuration
            var c = GetControlValues();

            // Verify the configuration is valid
            try
            {
                // Validation runs before any prompt, so an invalid configuration never triggers a
                // device restart.
                c.AssertValid();
            }
            catch (Exception ex)
            {
                // The form stays open with the user's edits intact.
                CPU.DisplayError(ex.Message);
                return;
            }

            // Save the configuration and setup the device
            try
            {
                if (CPU.M<DeviceManager>().IsStarted)
                {
                    // Declining the prompt saves nothing and leaves the form open.
                    if (AskForRestart())
                    {
                        CPU.ConfigFileName = GetConfigFilename();
                        c.Save(CPU.ConfigFileName);
                        // The file name is set and the file saved before CPU.C is replaced and the
                        // device restarted.
                        CPU.C = c;
                        CPU.M<DeviceManager>().Restart();
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
                else
                {
                    CPU.ConfigFileName = GetConfigFilename();
                    c.Save(CPU.ConfigFileName);
                    CPU.C = c;
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception e2)
            {
                // Failures from saving or from the restart are both reported here, and the form
                // stays open.
                CPU.DisplayError("The configuration file could not be saved: " + e2.Message);
            }
        }

        private void OnCancel(object sender, System.EventArgs e)
        {
            // Discards all edits; no file is written and CPU.C is unchanged.
            Close();
        }

        private void OnImportUcenterConfig(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog fileDialog = new System.Windows.Forms.OpenFileDialog();
            fileDialog.Filter = "json files (*.json)|*.json|All files (*.*)|*.*";

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    var ppc = Nordafen.Ublox.PointPerfect.PointPerfectConfiguration.FromUCenterConfig(fileDialog.FileName);
                    // Only the PointPerfect fields are replaced; nothing is written to disk until
                    // Save.
                    SetPointPerfectValues(ppc);
                }
                catch (Exception ex)
                {
                    // On failure the PointPerfect fields keep their previous values.
                    CPU.DisplayError("Failed to import U-Center configuration: " + ex.Message);
                }
            }
        }

        private void UpdateCorrectionSources()
        {
            var model = _smartModel.GetSelection();
            var currentCorrectionSource = _smartCorrectionSource.GetSelection();

            var shouldContain = new List<PointPerfectLib.CorrectionSource>();

            // PointPerfect is offered only when both the model supports it and the RTK mode allows
            // it; the mode comes straight from the combo, not forced to Disabled as in
            // UpdateAllControls.
            if (model.SupportsPointPerfect() && _smartRtkMode.GetSelection().CanUsePointPerfect())
            {
                shouldContain.Add(PointPerfectLib.CorrectionSource.PointPerfect);
            }
            if (model.SupportsNtrip())
            {
                shouldContain.Add(PointPerfectLib.CorrectionSource.NTRIP);
            }

            // Only these two entries are reconciled; the None entry is never added or removed
            // here.
            var checkOrder = new PointPerfectLib.CorrectionSource[] { PointPerfectLib.CorrectionSource.NTRIP, PointPerfectLib.CorrectionSource.PointPerfect };

            foreach (var o in checkOrder)
            {
                if (_smartCorrectionSource.Entries.Contains(o) && !shouldContain.Contains(o))
                {
                    _smartCorrectionSource.RemoveEntry(o);
                    if (o == currentCorrectionSource)
                    {
                        // Example: with PointPerfect selected and a mode that cannot use it,
                        // PointPerfect is removed and the selection falls back to None.
                        _smartCorrectionSource.SetSelection(PointPerfectLib.CorrectionSource.None);
                    }
                }
                else if (!_smartCorrectionSource.Entries.Contains(o) && shouldContain.Contains(o))
                {
                    _smartCorrectionSource.AddEntry(o);
                }
            }
        }

        private void OnCreateProfile(object sender, EventArgs e)
        {
            // The dialog calls CheckProfileName to validate the entered name.
            var textMessageBox = new Nordafen.Common.GUI.TextMessageBox("Create Profile", "Please enter a profile name ('" + AC.DefaultConfigFilename + "' is not accepted).", "", -1, CheckProfileName);

            if (textMessageBox.ShowDialog() == DialogResult.OK)
            {
                _smartConfigurationProfiles.AddEntry(textMessageBox.Result);
                _smartConfigurationProfiles.SetSelection(textMessageBox.Result);
                // Profile switching, creating and deleting stay disabled for the rest of this
                // form's life, so the new profile is only written by Save.
                _smartConfigurationProfiles.ComboBox.Enabled = false;
                _deleteProfile.Enabled = false;
                _createProfile.Enabled = false;
                // The new name usually has no file yet, so the form shows default values.
                UpdateConfigurationControls();
            }
        }
        
        internal static bool CheckProfileName(string name, out string hint)
        {
            // The string == comparison is ordinal and case sensitive, so only an exact match with
            // the default name is rejected.
            if (name == AC.DefaultConfigFilename)
            {
                hint = "Cannot use " + AC.DefaultConfigFilename;
                return false;
            }

            hint = "";
            return true;
        }

        private void OnDeleteProfile(object sender, EventArgs e)
        {
            var profile = _smartConfigurationProfiles.GetSelection();
            if (Nordafen.Common.GUI.MyMessageBox.Show("Confirm Delete", "Do you want to delete " + profile + " profile?", true, "Delete", "Cancel", false))
            {
                try
                {
                    // File.Delete does not throw when the file is already gone, so the profile
                    // entry is still removed in that case.
                    File.Delete(Path.Combine(AC.ConfigurationFolder, profile + ".json"));
                    _smartConfigurationProfiles.RemoveEntry(profile);
                    // The default profile is selected next, and its delete button is kept disabled
                    // by UpdateConfigurationControls.
                    _smartConfigurationProfiles.SetSelection(AC.DefaultConfigFilename);
                }
                catch (Exception ex)
                {
                    // If deletion throws, the profile stays in the list and selected.
                    CPU.DisplayError("Error while deleting profile." + ex.Message);
                }
            }
        }

        /// <summary>
        /// Mono sizes an AutoSize form without its MinimumSize and centres it on its parent without
        /// keeping it on the screen; both are held here, as Windows does itself.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Only the top edge is held on screen; example: a centred position of y = -120 with a
            // working area starting at 0 becomes 0.
            y = Math.Max(y, Screen.GetWorkingArea(this).Top);
            // Example: a requested width of 500 is raised to the 600 minimum width.
            base.SetBoundsCore(x, y, Math.Max(width, MinimumSize.Width), Math.Max(height, MinimumSize.Height), specified);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only during an explicit dispose, not
            // from a finaliser.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{   
			this._fillerPanel = new System.Windows.Forms.Panel();
			this._buttonsPanel = new System.Windows.Forms.Panel();
			this._cancelButton = new System.Windows.Forms.Button();
			this._okButton = new System.Windows.Forms.Button();
			this._loggingGroup = new PointPerfectViewer.RoundPanel();
			this._enableRinexLog = new Nordafen.Common.Controls.CheckBoxWrapper();
			this._enableNmeaLog = new Nordafen.Common.Controls.CheckBoxWrapper();
			this._enableUbxLog = new Nordafen.Common.Controls.CheckBoxWrapper();
			this._enableSerialLog = new Nordafen.Common.Controls.CheckBoxWrapper();
			this._enableLogging = new Nordafen.Common.Controls.CheckBoxWrapper();
			this._loggingSpacer = new System.Windows.Forms.Panel();
			this._serialGroup = new PointPerfectViewer.RoundPanel();
			this._baudrate = new Nordafen.Common.Controls.ComboBoxWrapper();
			this._port = new Nordafen.Common.Controls.ComboBoxWrapper();
			this._serialSpacer = new System.Windows.Forms.Panel();
			this._rtkSpacer = new System.Windows.Forms.Panel();
			this._rtkGroup = new PointPerfectViewer.RoundPanel();
			this._surveyTimeOut = new Nordafen.Common.Controls.UpDownWrapper();
			this._correctionsChannelName = new Nordafen.Common.Controls.TextBoxWrapper();
			this._surveyInAccLimit = new Nordafen.Common.Controls.UpDownWrapper();
			this._surveyInMinDuration = new Nordafen.Common.Controls.UpDownWrapper();
			this._ppGroup = new PointPerfectViewer.RoundPanel();
			this._supportedCorrectionSources = new Nordafen.Common.Controls.TextBoxWrapper();
			this._region = new Nordafen.Common.Controls.ComboBoxWrapper();
			this._source = new Nordafen.Common.Controls.ComboBoxWrapper();
			this._ucenterImportButton = new System.Windows.Forms.Button();
			this._clientCertificate = new Nordafen.Common.Controls.TextBoxWrapper();
			this._clientKey = new Nordafen.Common.Controls.TextBoxWrapper();
			this._clientID = new Nordafen.Common.Controls.TextBoxWrapper();
			this._hostname = new Nordafen.Common.Controls.TextBoxWrapper();
			this._deviceName = new Nordafen.Common.Controls.TextBoxWrapper();
			this._ppSpacer = new System.Windows.Forms.Panel();
			this._ntripGroup = new PointPerfectViewer.RoundPanel();
			this._ntripMountPoint = new Nordafen.Common.Controls.TextBoxWrapper();
			this._ntripPassword = new Nordafen.Common.Controls.TextBoxWrapper();
			this._ntripUsername = new Nordafen.Common.Controls.TextBoxWrapper();
			this._ntripPort = new Nordafen.Common.Controls.UpDownWrapper();
			this._ntripAddress = new Nordafen.Common.Controls.TextBoxWrapper();
			this._ntripSpacer = new System.Windows.Forms.Panel();
			this._modeSelector = new PointPerfectViewer.RoundPanel();
			this._rtkMode = new Nordafen.Common.Controls.ComboBoxWrapper();
			this._model = new Nordafen.Common.Controls.ComboBoxWrapper();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this._configurationProfiles = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this._createProfile = new System.Windows.Forms.ToolStripButton();
			this._deleteProfile = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this._correctionSource = new Nordafen.Common.Controls.ComboBoxWrapper();
			this._fillerPanel.SuspendLayout();
			this._buttonsPanel.SuspendLayout();
			this._loggingGroup.SuspendLayout();
			this._serialGroup.SuspendLayout();
			this._rtkGroup.SuspendLayout();
			this._ppGroup.SuspendLayout();
			this._ntripGroup.SuspendLayout();
			this._modeSelector.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _fillerPanel
			// 
			this._fillerPanel.AutoSize = true;
			this._fillerPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._fillerPanel.Controls.Add(this._buttonsPanel);
			this._fillerPanel.Controls.Add(this._loggingGroup);
			this._fillerPanel.Controls.Add(this._loggingSpacer);
			this._fillerPanel.Controls.Add(this._serialGroup);
			this._fillerPanel.Controls.Add(this._serialSpacer);
			this._fillerPanel.Controls.Add(this._rtkSpacer);
			this._fillerPanel.Controls.Add(this._rtkGroup);
			this._fillerPanel.Controls.Add(this._ppGroup);
			this._fillerPanel.Controls.Add(this._ppSpacer);
			this._fillerPanel.Controls.Add(this._ntripGroup);
			this._fillerPanel.Controls.Add(this._ntripSpacer);
			this._fillerPanel.Controls.Add(this._modeSelector);
			this._fillerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._fillerPanel.Location = new System.Drawing.Point(0, 31);
			this._fillerPanel.Name = "_fillerPanel";
			this._fillerPanel.Padding = new System.Windows.Forms.Padding(8);
			this._fillerPanel.Size = new System.Drawing.Size(808, 1118);
			this._fillerPanel.TabIndex = 0;
			// 
			// _buttonsPanel
			// 
			this._buttonsPanel.Controls.Add(this._cancelButton);
			this._buttonsPanel.Controls.Add(this._okButton);
			this._buttonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this._buttonsPanel.Location = new System.Drawing.Point(8, 1064);
			this._buttonsPanel.Name = "_buttonsPanel";
			this._buttonsPanel.Size = new System.Drawing.Size(792, 46);
			this._buttonsPanel.TabIndex = 6;
			// 
			// _cancelButton
			// 
			this._cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this._cancelButton.Location = new System.Drawing.Point(632, 15);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.Size = new System.Drawing.Size(75, 23);
			this._cancelButton.TabIndex = 2;
			this._cancelButton.Text = "Cancel";
			this._cancelButton.UseVisualStyleBackColor = true;
			this._cancelButton.Click += new System.EventHandler(this.OnCancel);
			// 
			// _okButton
			// 
			this._okButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this._okButton.Location = new System.Drawing.Point(713, 15);
			this._okButton.Name = "_okButton";
			this._okButton.Size = new System.Drawing.Size(75, 23);
			this._okButton.TabIndex = 3;
			this._okButton.Text = "Save";
			this._okButton.UseVisualStyleBackColor = true;
			this._okButton.Click += new System.EventHandler(this.OnSave);
			// 
			// _loggingGroup
			// 
			this._loggingGroup.AutoSize = true;
			this._loggingGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._loggingGroup.BackColor = System.Drawing.Color.Transparent;
			this._loggingGroup.Controls.Add(this._enableRinexLog);
			this._loggingGroup.Controls.Add(this._enableNmeaLog);
			this._loggingGroup.Controls.Add(this._enableUbxLog);
			this._loggingGroup.Controls.Add(this._enableSerialLog);
			this._loggingGroup.Controls.Add(this._enableLogging);
			this._loggingGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this._loggingGroup.Location = new System.Drawing.Point(8, 893);
			this._loggingGroup.Name = "_loggingGroup";
			this._loggingGroup.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
			this._loggingGroup.Radius = 15;
			this._loggingGroup.Size = new System.Drawing.Size(792, 171);
			this._loggingGroup.TabIndex = 4;
			this._loggingGroup.TabStop = false;
			this._loggingGroup.Text = "Logging";
			this._loggingGroup.TitleBackColor = System.Drawing.Color.SteelBlue;
			this._loggingGroup.TitleFont = new System.Drawing.Font("Open Sans", 14F, System.Drawing.FontStyle.Bold);
			this._loggingGroup.TitleForeColor = System.Drawing.Color.White;
			this._loggingGroup.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
			this._loggingGroup.TitlePadding = 3;
			// 
			// _enableRinexLog
			// 
			this._enableRinexLog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._enableRinexLog.DisplayName = "RINEX Logs";
			this._enableRinexLog.Dock = System.Windows.Forms.DockStyle.Top;
			this._enableRinexLog.Location = new System.Drawing.Point(3, 136);
			this._enableRinexLog.Name = "_enableRinexLog";
			this._enableRinexLog.Size = new System.Drawing.Size(786, 25);
			this._enableRinexLog.TabIndex = 5;
			// 
			// _enableNmeaLog
			// 
			this._enableNmeaLog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._enableNmeaLog.DisplayName = "NMEA Logs";
			this._enableNmeaLog.Dock = System.Windows.Forms.DockStyle.Top;
			this._enableNmeaLog.Location = new System.Drawing.Point(3, 111);
			this._enableNmeaLog.Name = "_enableNmeaLog";
			this._enableNmeaLog.Size = new System.Drawing.Size(786, 25);
			this._enableNmeaLog.TabIndex = 3;
			// 
			// _enableUbxLog
			// 
			this._enableUbxLog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._enableUbxLog.DisplayName = "Protocol Logs";
			this._enableUbxLog.Dock = System.Windows.Forms.DockStyle.Top;
			this._enableUbxLog.Location = new System.Drawing.Point(3, 86);
			this._enableUbxLog.Name = "_enableUbxLog";
			this._enableUbxLog.Size = new System.Drawing.Size(786, 25);
			this._enableUbxLog.TabIndex = 2;
			// 
			// _enableSerialLog
			// 
			this._enableSerialLog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._enableSerialLog.DisplayName = "Serial Data Logs";
			this._enableSerialLog.Dock = System.Windows.Forms.DockStyle.Top;
			this._enableSerialLog.Location = new System.Drawing.Point(3, 61);
			this._enableSerialLog.Name = "_enableSerialLog";
			this._enableSerialLog.Size = new System.Drawing.Size(786, 25);
			this._enableSerialLog.TabIndex = 1;
			// 
			// _enableLogging
			// 
			this._enableLogging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._enableLogging.DisplayName = "Troubleshooting Logs";
			this._enableLogging.Dock = System.Windows.Forms.DockStyle.Top;
			this._enableLogging.Location = new System.Drawing.Point(3, 36);
			this._enableLogging.Name = "_enableLogging";
			this._enableLogging.Size = new System.Drawing.Size(786, 25);
			this._enableLogging.TabIndex = 0;
			// 
			// _loggingSpacer
			// 
			this._loggingSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this._loggingSpacer.Location = new System.Drawing.Point(8, 885);
			this._loggingSpacer.Name = "_loggingSpacer";
			this._loggingSpacer.Size = new System.Drawing.Size(792, 8);
			this._loggingSpacer.TabIndex = 5;
			// 
			// _serialGroup
			// 
			this._serialGroup.AutoSize = true;
			this._serialGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._serialGroup.BackColor = System.Drawing.Color.Transparent;
			this._serialGroup.Controls.Add(this._baudrate);
			this._serialGroup.Controls.Add(this._port);
			this._serialGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this._serialGroup.Location = new System.Drawing.Point(8, 787);
			this._serialGroup.Name = "_serialGroup";
			this._serialGroup.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
			this._serialGroup.Radius = 15;
			this._serialGroup.Size = new System.Drawing.Size(792, 98);
			this._serialGroup.TabIndex = 1;
			this._serialGroup.TabStop = false;
			this._serialGroup.Text = "Antenna Serial Connection";
			this._serialGroup.TitleBackColor = System.Drawing.Color.SteelBlue;
			this._serialGroup.TitleFont = new System.Drawing.Font("Open Sans", 14F, System.Drawing.FontStyle.Bold);
			this._serialGroup.TitleForeColor = System.Drawing.Color.White;
			this._serialGroup.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
			this._serialGroup.TitlePadding = 3;
			// 
			// _baudrate
			// 
			this._baudrate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._baudrate.ControlWeight = 0.5F;
			this._baudrate.DisplayName = "Baudrate";
			this._baudrate.Dock = System.Windows.Forms.DockStyle.Top;
			this._baudrate.Location = new System.Drawing.Point(3, 62);
			this._baudrate.Name = "_baudrate";
			this._baudrate.Size = new System.Drawing.Size(786, 26);
			this._baudrate.TabIndex = 2;
			// 
			// _port
			// 
			this._port.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._port.ControlWeight = 0.5F;
			this._port.DisplayName = "COM Port";
			this._port.Dock = System.Windows.Forms.DockStyle.Top;
			this._port.Location = new System.Drawing.Point(3, 36);
			this._port.Name = "_port";
			this._port.Size = new System.Drawing.Size(786, 26);
			this._port.TabIndex = 1;
			// 
			// _serialSpacer
			// 
			this._serialSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this._serialSpacer.Location = new System.Drawing.Point(8, 779);
			this._serialSpacer.Name = "_serialSpacer";
			this._serialSpacer.Size = new System.Drawing.Size(792, 8);
			this._serialSpacer.TabIndex = 5;
			// 
			// _rtkSpacer
			// 
			this._rtkSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this._rtkSpacer.Location = new System.Drawing.Point(8, 771);
			this._rtkSpacer.Name = "_rtkSpacer";
			this._rtkSpacer.Size = new System.Drawing.Size(792, 8);
			this._rtkSpacer.TabIndex = 11;
			// 
			// _rtkGroup
			// 
			this._rtkGroup.AutoSize = true;
			this._rtkGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._rtkGroup.BackColor = System.Drawing.Color.Transparent;
			this._rtkGroup.Controls.Add(this._surveyTimeOut);
			this._rtkGroup.Controls.Add(this._correctionsChannelName);
			this._rtkGroup.Controls.Add(this._surveyInAccLimit);
			this._rtkGroup.Controls.Add(this._surveyInMinDuration);
			this._rtkGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this._rtkGroup.ImeMode = System.Windows.Forms.ImeMode.Off;
			this._rtkGroup.Location = new System.Drawing.Point(8, 621);
			this._rtkGroup.Name = "_rtkGroup";
			this._rtkGroup.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
			this._rtkGroup.Radius = 15;
			this._rtkGroup.Size = new System.Drawing.Size(792, 150);
			this._rtkGroup.TabIndex = 9;
			this._rtkGroup.TabStop = false;
			this._rtkGroup.Text = "RTK Connection";
			this._rtkGroup.TitleBackColor = System.Drawing.Color.SteelBlue;
			this._rtkGroup.TitleFont = new System.Drawing.Font("Open Sans", 14F, System.Drawing.FontStyle.Bold);
			this._rtkGroup.TitleForeColor = System.Drawing.Color.White;
			this._rtkGroup.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
			this._rtkGroup.TitlePadding = 3;
			// 
			// _surveyTimeOut
			// 
			this._surveyTimeOut.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._surveyTimeOut.ControlWeight = 0.5F;
			this._surveyTimeOut.DisplayName = "Survey-In Timeout Time (s)";
			this._surveyTimeOut.Dock = System.Windows.Forms.DockStyle.Top;
			this._surveyTimeOut.Location = new System.Drawing.Point(3, 114);
			this._surveyTimeOut.Name = "_surveyTimeOut";
			this._surveyTimeOut.Size = new System.Drawing.Size(786, 26);
			this._surveyTimeOut.TabIndex = 4;
			// 
			// _correctionsChannelName
			// 
			this._correctionsChannelName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._correctionsChannelName.ControlWeight = 0.5F;
			this._correctionsChannelName.DisplayName = "Corrections Channel Name";
			this._correctionsChannelName.Dock = System.Windows.Forms.DockStyle.Top;
			this._correctionsChannelName.Location = new System.Drawing.Point(3, 88);
			this._correctionsChannelName.Name = "_correctionsChannelName";
			this._correctionsChannelName.Size = new System.Drawing.Size(786, 26);
			this._correctionsChannelName.TabIndex = 2;
			// 
			// _surveyInAccLimit
			// 
			this._surveyInAccLimit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._surveyInAccLimit.ControlWeight = 0.5F;
			this._surveyInAccLimit.DisplayName = "Survey-In Accuracy Limit (mm)";
			this._surveyInAccLimit.Dock = System.Windows.Forms.DockStyle.Top;
			this._surveyInAccLimit.Location = new System.Drawing.Point(3, 62);
			this._surveyInAccLimit.Name = "_surveyInAccLimit";
			this._surveyInAccLimit.Size = new System.Drawing.Size(786, 26);
			this._surveyInAccLimit.TabIndex = 1;
			// 
			// _surveyInMinDuration
			// 
			this._surveyInMinDuration.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._surveyInMinDuration.ControlWeight = 0.5F;
			this._surveyInMinDuration.DisplayName = "Survey-In Minimum Duration (s)";
			this._surveyInMinDuration.Dock = System.Windows.Forms.DockStyle.Top;
			this._surveyInMinDuration.Location = new System.Drawing.Point(3, 36);
			this._surveyInMinDuration.Name = "_surveyInMinDuration";
			this._surveyInMinDuration.Size = new System.Drawing.Size(786, 26);
			this._surveyInMinDuration.TabIndex = 0;
			// 
			// _ppGroup
			// 
			this._ppGroup.AutoSize = true;
			this._ppGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._ppGroup.BackColor = System.Drawing.Color.Transparent;
			this._ppGroup.Controls.Add(this._supportedCorrectionSources);
			this._ppGroup.Controls.Add(this._region);
			this._ppGroup.Controls.Add(this._source);
			this._ppGroup.Controls.Add(this._ucenterImportButton);
			this._ppGroup.Controls.Add(this._clientCertificate);
			this._ppGroup.Controls.Add(this._clientKey);
			this._ppGroup.Controls.Add(this._clientID);
			this._ppGroup.Controls.Add(this._hostname);
			this._ppGroup.Controls.Add(this._deviceName);
			this._ppGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this._ppGroup.Location = new System.Drawing.Point(8, 324);
			this._ppGroup.Name = "_ppGroup";
			this._ppGroup.Padding = new System.Windows.Forms.Padding(3, 22, 3, 0);
			this._ppGroup.Radius = 15;
			this._ppGroup.Size = new System.Drawing.Size(792, 297);
			this._ppGroup.TabIndex = 0;
			this._ppGroup.TabStop = false;
			this._ppGroup.Text = "PointPerfect";
			this._ppGroup.TitleBackColor = System.Drawing.Color.SteelBlue;
			this._ppGroup.TitleFont = new System.Drawing.Font("Open Sans", 14F, System.Drawing.FontStyle.Bold);
			this._ppGroup.TitleForeColor = System.Drawing.Color.White;
			this._ppGroup.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
			this._ppGroup.TitlePadding = 3;
			// 
			// _supportedCorrectionSources
			// 
			this._supportedCorrectionSources.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._supportedCorrectionSources.ControlWeight = 0.5F;
			this._supportedCorrectionSources.DisplayName = "Supported Subscription Augmentation Sources";
			this._supportedCorrectionSources.Dock = System.Windows.Forms.DockStyle.Top;
			this._supportedCorrectionSources.Enabled = false;
			this._supportedCorrectionSources.ImeMode = System.Windows.Forms.ImeMode.Off;
			this._supportedCorrectionSources.Location = new System.Drawing.Point(3, 218);
			this._supportedCorrectionSources.Name = "_supportedCorrectionSources";
			this._supportedCorrectionSources.Size = new System.Drawing.Size(786, 26);
			this._supportedCorrectionSources.TabIndex = 8;
			// 
			// _region
			// 
			this._region.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._region.ControlWeight = 0.5F;
			this._region.DisplayName = "Region";
			this._region.Dock = System.Windows.Forms.DockStyle.Top;
			this._region.Location = new System.Drawing.Point(3, 192);
			this._region.Name = "_region";
			this._region.Size = new System.Drawing.Size(786, 26);
			this._region.TabIndex = 7;
			// 
			// _source
			// 
			this._source.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._source.ControlWeight = 0.5F;
			this._source.DisplayName = "Augmentations Source";
			this._source.Dock = System.Windows.Forms.DockStyle.Top;
			this._source.Location = new System.Drawing.Point(3, 166);
			this._source.Name = "_source";
			this._source.Size = new System.Drawing.Size(786, 26);
			this._source.TabIndex = 6;
			// 
			// _ucenterImportButton
			// 
			this._ucenterImportButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this._ucenterImportButton.Location = new System.Drawing.Point(236, 250);
			this._ucenterImportButton.Name = "_ucenterImportButton";
			this._ucenterImportButton.Size = new System.Drawing.Size(320, 30);
			this._ucenterImportButton.TabIndex = 8;
			this._ucenterImportButton.Text = "Import u-center configuration file";
			this._ucenterImportButton.UseMnemonic = false;
			this._ucenterImportButton.UseVisualStyleBackColor = true;
			this._ucenterImportButton.Click += new System.EventHandler(this.OnImportUcenterConfig);
			// 
			// _clientCertificate
			// 
			this._clientCertificate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._clientCertificate.DisplayName = "Client Certificate";
			this._clientCertificate.Dock = System.Windows.Forms.DockStyle.Top;
			this._clientCertificate.Location = new System.Drawing.Point(3, 140);
			this._clientCertificate.Name = "_clientCertificate";
			this._clientCertificate.Size = new System.Drawing.Size(786, 26);
			this._clientCertificate.TabIndex = 5;
			// 
			// _clientKey
			// 
			this._clientKey.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._clientKey.DisplayName = "Client Key";
			this._clientKey.Dock = System.Windows.Forms.DockStyle.Top;
			this._clientKey.Location = new System.Drawing.Point(3, 114);
			this._clientKey.Name = "_clientKey";
			this._clientKey.Size = new System.Drawing.Size(786, 26);
			this._clientKey.TabIndex = 4;
			// 
			// _clientID
			// 
			this._clientID.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._clientID.DisplayName = "Client ID";
			this._clientID.Dock = System.Windows.Forms.DockStyle.Top;
			this._clientID.Location = new System.Drawing.Point(3, 88);
			this._clientID.Name = "_clientID";
			this._clientID.Size = new System.Drawing.Size(786, 26);
			this._clientID.TabIndex = 3;
			// 
			// _hostname
			// 
			this._hostname.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._hostname.DisplayName = "Hostname";
			this._hostname.Dock = System.Windows.Forms.DockStyle.Top;
			this._hostname.Location = new System.Drawing.Point(3, 62);
			this._hostname.Name = "_hostname";
			this._hostname.Size = new System.Drawing.Size(786, 26);
			this._hostname.TabIndex = 2;
			// 
			// _deviceName
			// 
			this._deviceName.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._deviceName.DisplayName = "Device Name";
			this._deviceName.Dock = System.Windows.Forms.DockStyle.Top;
			this._deviceName.Location = new System.Drawing.Point(3, 36);
			this._deviceName.Name = "_deviceName";
			this._deviceName.Size = new System.Drawing.Size(786, 26);
			this._deviceName.TabIndex = 1;
			// 
			// _ppSpacer
			// 
			this._ppSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this._ppSpacer.Location = new System.Drawing.Point(8, 316);
			this._ppSpacer.Name = "_ppSpacer";
			this._ppSpacer.Size = new System.Drawing.Size(792, 8);
			this._ppSpacer.TabIndex = 2;
			// 
			// _ntripGroup
			// 
			this._ntripGroup.AutoSize = true;
			this._ntripGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._ntripGroup.BackColor = System.Drawing.Color.Transparent;
			this._ntripGroup.Controls.Add(this._ntripMountPoint);
			this._ntripGroup.Controls.Add(this._ntripPassword);
			this._ntripGroup.Controls.Add(this._ntripUsername);
			this._ntripGroup.Controls.Add(this._ntripPort);
			this._ntripGroup.Controls.Add(this._ntripAddress);
			this._ntripGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this._ntripGroup.ImeMode = System.Windows.Forms.ImeMode.Off;
			this._ntripGroup.Location = new System.Drawing.Point(8, 140);
			this._ntripGroup.Name = "_ntripGroup";
			this._ntripGroup.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
			this._ntripGroup.Radius = 15;
			this._ntripGroup.Size = new System.Drawing.Size(792, 176);
			this._ntripGroup.TabIndex = 12;
			this._ntripGroup.TabStop = false;
			this._ntripGroup.Text = "NTRIP";
			this._ntripGroup.TitleBackColor = System.Drawing.Color.SteelBlue;
			this._ntripGroup.TitleFont = new System.Drawing.Font("Open Sans", 14F, System.Drawing.FontStyle.Bold);
			this._ntripGroup.TitleForeColor = System.Drawing.Color.White;
			this._ntripGroup.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
			this._ntripGroup.TitlePadding = 3;
			// 
			// _ntripMountPoint
			// 
			this._ntripMountPoint.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._ntripMountPoint.DisplayName = "NTRIP Mount Point";
			this._ntripMountPoint.Dock = System.Windows.Forms.DockStyle.Top;
			this._ntripMountPoint.Location = new System.Drawing.Point(3, 140);
			this._ntripMountPoint.Name = "_ntripMountPoint";
			this._ntripMountPoint.Size = new System.Drawing.Size(786, 26);
			this._ntripMountPoint.TabIndex = 4;
			// 
			// _ntripPassword
			// 
			this._ntripPassword.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._ntripPassword.DisplayName = "Password";
			this._ntripPassword.Dock = System.Windows.Forms.DockStyle.Top;
			this._ntripPassword.Location = new System.Drawing.Point(3, 114);
			this._ntripPassword.Name = "_ntripPassword";
			this._ntripPassword.Size = new System.Drawing.Size(786, 26);
			this._ntripPassword.TabIndex = 3;
			// 
			// _ntripUsername
			// 
			this._ntripUsername.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._ntripUsername.DisplayName = "Username";
			this._ntripUsername.Dock = System.Windows.Forms.DockStyle.Top;
			this._ntripUsername.Location = new System.Drawing.Point(3, 88);
			this._ntripUsername.Name = "_ntripUsername";
			this._ntripUsername.Size = new System.Drawing.Size(786, 26);
			this._ntripUsername.TabIndex = 2;
			// 
			// _ntripPort
			// 
			this._ntripPort.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._ntripPort.DisplayName = "Port";
			this._ntripPort.Dock = System.Windows.Forms.DockStyle.Top;
			this._ntripPort.Location = new System.Drawing.Point(3, 62);
			this._ntripPort.Name = "_ntripPort";
			this._ntripPort.Size = new System.Drawing.Size(786, 26);
			this._ntripPort.TabIndex = 1;
			// 
			// _ntripAddress
			// 
			this._ntripAddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._ntripAddress.DisplayName = "Hostname";
			this._ntripAddress.Dock = System.Windows.Forms.DockStyle.Top;
			this._ntripAddress.Location = new System.Drawing.Point(3, 36);
			this._ntripAddress.Name = "_ntripAddress";
			this._ntripAddress.Size = new System.Drawing.Size(786, 26);
			this._ntripAddress.TabIndex = 0;
			// 
			// _ntripSpacer
			// 
			this._ntripSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this._ntripSpacer.Location = new System.Drawing.Point(8, 132);
			this._ntripSpacer.Name = "_skylarkSpacer";
			this._ntripSpacer.Size = new System.Drawing.Size(792, 8);
			this._ntripSpacer.TabIndex = 13;
			// 
			// _modeSelector
			// 
			this._modeSelector.AutoSize = true;
			this._modeSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._modeSelector.BackColor = System.Drawing.Color.Transparent;
			this._modeSelector.Controls.Add(this._correctionSource);
			this._modeSelector.Controls.Add(this._rtkMode);
			this._modeSelector.Controls.Add(this._model);
			this._modeSelector.Dock = System.Windows.Forms.DockStyle.Top;
			this._modeSelector.Location = new System.Drawing.Point(8, 8);
			this._modeSelector.Name = "_modeSelector";
			this._modeSelector.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
			this._modeSelector.Radius = 15;
			this._modeSelector.Size = new System.Drawing.Size(792, 124);
			this._modeSelector.TabIndex = 10;
			this._modeSelector.TabStop = false;
			this._modeSelector.Text = "Mode";
			this._modeSelector.TitleBackColor = System.Drawing.Color.SteelBlue;
			this._modeSelector.TitleFont = new System.Drawing.Font("Open Sans", 14F, System.Drawing.FontStyle.Bold);
			this._modeSelector.TitleForeColor = System.Drawing.Color.White;
			this._modeSelector.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
			this._modeSelector.TitlePadding = 3;
			// 
			// _rtkMode
			// 
			this._rtkMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._rtkMode.ControlWeight = 0.5F;
			this._rtkMode.DisplayName = "RTK Mode";
			this._rtkMode.Dock = System.Windows.Forms.DockStyle.Top;
			this._rtkMode.Location = new System.Drawing.Point(3, 62);
			this._rtkMode.Name = "_rtkMode";
			this._rtkMode.Size = new System.Drawing.Size(786, 26);
			this._rtkMode.TabIndex = 0;
			// 
			// _model
			// 
			this._model.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._model.ControlWeight = 0.5F;
			this._model.DisplayName = "Antenna Model";
			this._model.Dock = System.Windows.Forms.DockStyle.Top;
			this._model.Location = new System.Drawing.Point(3, 36);
			this._model.Name = "_model";
			this._model.Size = new System.Drawing.Size(786, 26);
			this._model.TabIndex = 5;
			// 
			// toolStrip1
			// 
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._configurationProfiles,
            this.toolStripSeparator1,
            this._createProfile,
            this._deleteProfile,
            this.toolStripSeparator2});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Padding = new System.Windows.Forms.Padding(8, 0, 1, 0);
			this.toolStrip1.Size = new System.Drawing.Size(808, 31);
			this.toolStrip1.TabIndex = 13;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// _configurationProfiles
			// 
			this._configurationProfiles.Margin = new System.Windows.Forms.Padding(1, -5, 1, -5);
			this._configurationProfiles.Name = "_configurationProfiles";
			this._configurationProfiles.Size = new System.Drawing.Size(121, 41);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
			// 
			// _createProfile
			// 
			this._createProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._createProfile.Font = new System.Drawing.Font("Segoe UI", 9F);
			this._createProfile.Image = global::PointPerfectViewer.Properties.Resources.create_icon;
			this._createProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._createProfile.Name = "_createProfile";
			this._createProfile.Size = new System.Drawing.Size(28, 28);
			this._createProfile.Text = "Create Profile";
			this._createProfile.Click += new System.EventHandler(this.OnCreateProfile);
			// 
			// _deleteProfile
			// 
			this._deleteProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._deleteProfile.Image = global::PointPerfectViewer.Properties.Resources.delete_icon;
			this._deleteProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
			this._deleteProfile.Name = "_deleteProfile";
			this._deleteProfile.Size = new System.Drawing.Size(28, 28);
			this._deleteProfile.Text = "Delete Profile";
			this._deleteProfile.Click += new System.EventHandler(this.OnDeleteProfile);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 31);
			// 
			// _correctionSource
			// 
			this._correctionSource.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._correctionSource.ControlWeight = 0.5F;
			this._correctionSource.DisplayName = "Augmentation Source";
			this._correctionSource.Dock = System.Windows.Forms.DockStyle.Top;
			this._correctionSource.Location = new System.Drawing.Point(3, 88);
			this._correctionSource.Name = "_correctionSource";
			this._correctionSource.Size = new System.Drawing.Size(786, 26);
			this._correctionSource.TabIndex = 6;
			// 
			// ConfigurationForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(825, 560);
			this.Controls.Add(this._fillerPanel);
			this.Controls.Add(this.toolStrip1);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(600, 39);
			this.Name = "ConfigurationForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "TruPrecision Configuration";
			this._fillerPanel.ResumeLayout(false);
			this._fillerPanel.PerformLayout();
			this._buttonsPanel.ResumeLayout(false);
			this._loggingGroup.ResumeLayout(false);
			this._serialGroup.ResumeLayout(false);
			this._rtkGroup.ResumeLayout(false);
			this._ppGroup.ResumeLayout(false);
			this._ntripGroup.ResumeLayout(false);
			this._modeSelector.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        #endregion

        private void OnToggleEnableNtrip(object s, EventArgs e)
        {
            // Recomputes the correction source list and group visibility from the current
            // selections.
            UpdateAllControls();
        }

        private void OnToggleSatelliteServiceMode(object s, EventArgs e)
        {
            UpdateAllControls();
        }

        private void OnToggleModelSelectionMode(object s, EventArgs e)
        {
            UpdateAllControls();
        }

        private void OnConfigurationIndexChanged(object s, EventArgs e)
        {
            // Reloads the selected profile from its file, replacing any unsaved edits in the
            // controls.
            UpdateConfigurationControls();
        }
    }
}
