/*
 * Dialog for giving a Sprite a new System ID and recording a key request for it. The constructor
 * starts the base dialog's communication. When the base raises Finished, OnBaseFinished reads the
 * status in _cs and enables fetching a new ID, saving a request, or both. OnGetSystemId sends a
 * SystemIdRequestV2 and stores the returned ID in _cs.SystemIdPending. SaveRequest then appends
 * the hardware ID and that pending ID as a CSV row and remembers the file in
 * AppSettings.KeyRequestFile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Protocol;
using Nordafen.Common.GUI;

namespace SpriteConfigurator {
    public partial class SystemIdDialog : CommBaseDialog {
        /// <summary>
        /// Pairs a feature set with its display text: the combo box shows Description, and
        /// OnGetSystemId reads Value back from the selected item.
        /// </summary>
        private class SFS {
            private SpriteFeature _value;
            private string _description;
            public SpriteFeature Value { get { return _value; } }
            public string Description { get { return _description; } }
            public SFS(SpriteFeature value, string description){
                _value = value;
                _description = description;
            }
        }

        #region Constructors
        public SystemIdDialog() {
            InitializeComponent();
            InitializeControls();
            // Every control stays disabled until the base reports Finished; the handler is
            // attached before Start() so that result reaches OnBaseFinished.
            SetEnables(false, false);
            this.Finished += OnBaseFinished;
            Start();
        }
        #endregion

        #region Private Methods
        private void InitializeControls() {
            _featuresComboBox.DisplayMember = "Description";
            // Items appear in the order of FEATURE_SETS.
            foreach (SpriteFeature sf in FEATURE_SETS) {
                _featuresComboBox.Items.Add(new SFS(sf, SpriteFeatureSet.Description(sf)));
            }
            // Replaces the designer's wildcard and Opening values, and prefills the path saved by
            // the last successful SaveRequest with the caret at its end.
            _keyRequestFileSelector.Wildcard = "CSV Files (*.csv)|*.csv";
            _keyRequestFileSelector.Opening = false;
            _keyRequestFileSelector.OverridePrompt = false;
            _keyRequestFileSelector.Text = AppSettings.KeyRequestFile;
            _keyRequestFileSelector.TextBox.SelectionStart = _keyRequestFileSelector.Text.Length;
            _keyRequestFileSelector.TextBox.SelectionLength = 0;
        }
        private void OnBaseFinished(object sender, Nordafen.Common.Utility.EventArgs<CommissionError> e) {
            // An error disables both control groups and leaves only the error text.
            if (e.Value != CommissionError.None) {
                NewDisplayMessage(GetErrorDescription(e.Value));
                SetEnables(false, false);
                return;
            }
            if (_cs.SystemIdPending != null) {
                _pendingSystemIdTextBox.Text = _cs.SystemIdPending.ToHexString();
            }
            // Three cases. A commissioned Sprite allows a new ID, plus saving if a pending ID
            // exists. An uncommissioned one with a pending ID allows both. Otherwise only a new ID
            // is allowed.
            if (_cs.IsCommissioned) {
                NewDisplayMessage("The Sprite is already commissioned. If you want to change the enabled features, you may request a new System ID for authentication.");
                SetEnables(true, _cs.SystemIdPending != null);
            } else if (_cs.SystemIdPending != null) {
                NewDisplayMessage("The Sprite already has a System ID. You may request an Authentication Key for the existing System ID or generate a new System ID.");
                SetEnables(true, true);
            } else {
                NewDisplayMessage("Generate a System ID for the Sprite by providing a customer ID and the features that are required.");
                SetEnables(true, false);
            }
        }
        private void OnGetSystemId(object sender, EventArgs e) {
            uint cr;
            uint spriteTime = DateTime.Now.ToTimestamp();
            // The customer ID must parse as a uint: "abc", "-1" and "5000000000" are rejected
            // before anything is sent.
            if(!uint.TryParse(_customerIdTextBox.Text, out cr)){
                MyMessageBox.Show("Invalid Customer ID", "The customer ID provided must be a number.");
                return;
            }
            SFS sfs = _featuresComboBox.SelectedItem as SFS;
            if(sfs == null){
                MyMessageBox.Show("Invalid Features", "The requested features must be selected.");
                return;
            }
            // The chosen feature set is sent as its 16-bit value.
            ushort features = (ushort)sfs.Value;

            SystemIdRequestV2 sidreq = new SystemIdRequestV2(NextTransId, (byte)0x81, spriteTime, cr, features);
            SendSpriteMessage(sidreq);
            NewDisplayMessage("Getting new System ID from the Sprite...");
            // Both groups stay disabled while waiting. GetSpriteMessage gets 2000 as its timeout;
            // a null reply fails, as do a non-SUCCESS result and a missing ID.
            SetEnables(false, false);
            SystemIdResponse response = GetSpriteMessage<SystemIdResponse>(2000);
            if(response != null && response.Result == CommissionResult.SUCCESS && response.SystemId != null) {
                // Replacing the pending ID here makes SaveRequest write the new ID; afterwards
                // only saving is enabled.
                _cs.SystemIdPending = response.SystemId;
                _pendingSystemIdTextBox.Text = response.SystemId.ToHexString();
                NewDisplayMessage("New System ID obtained from Sprite. Click Request Authentication Key to add the System ID to the key request file.");
                SetEnables(false, true);
            }else{
                NewDisplayMessage("Failed to get System ID from the Sprite.");
                SetEnables(true, false);
            }
        }
        /// <summary>
        /// The first flag drives the customer ID, features and Get New button; the second drives
        /// the save button and file selector.
        /// </summary>
        private void SetEnables(bool getNewSystemId, bool saveToFile) {
            _customerIdTextBox.Enabled = getNewSystemId;
            _featuresComboBox.Enabled = getNewSystemId;
            _getNewButton.Enabled = getNewSystemId;
            _requestAuthKeyButton.Enabled = saveToFile;
            _keyRequestFileSelector.Enabled = saveToFile;

            // Enabling the first group overwrites the customer ID text whenever a nonzero saved ID
            // exists.
            if (getNewSystemId && AppSettings.CustomerId != 0) {
                _customerIdTextBox.Text = AppSettings.CustomerId.ToString();
            }
        }
        private void OnRequestAuthKey(object sender, EventArgs e) {
            SaveRequest();
        }
        private void SaveRequest() {
            // Returns without any message when either ID is missing.
            if (_cs.HardwareId == null ||  _cs.SystemIdPending == null)
                return;
            StreamWriter writer;
            string filename = _keyRequestFileSelector.Text;
            try {
                // An existing file is appended to only if its first line starts with "Timestamp,";
                // a new file gets the header row first. Any failure other than a LocalException
                // shows the generic file-open message.
                if (string.IsNullOrEmpty(filename)) {
                    throw new LocalException("A Key Request file must be provided.");
                } else if (File.Exists(filename)) {
                    using (StreamReader reader = new StreamReader(filename)) {
                        string labels = reader.ReadLine();
                        if (!labels.StartsWith("Timestamp,"))
                            throw new LocalException("The selected Key Request file does not have the correct format, select a different file.");
                    } 
                    writer = new StreamWriter(filename, true);
                } else {
                    writer = new StreamWriter(filename, false);
                    writer.WriteLine("Timestamp,Radio ESN,System ID,Authentication Key");
                    writer.Flush();
                }
            } catch (Exception ex) {
                MyMessageBox.Show("Request Error", ex is LocalException ? ex.Message : "Could not open the Key Request file. Make sure that it is not open.");
                return;
            }
            // Row layout: local time, hardware ID in hex, pending System ID in hex, then empty
            // trailing fields.
            writer.WriteLine(string.Format("{0},{1},{2},,", DateTime.Now, _cs.HardwareId.ToHexString(), _cs.SystemIdPending.ToHexString()));
            writer.Flush();
            writer.Close();
            NewDisplayMessage(string.Format("A key request for the System ID has been saved to the file {0}.", Path.GetFileName(filename)));
            // After a save every control is disabled, and the path is stored for
            // InitializeControls to prefill next time.
            SetEnables(false, false);
            //save the current file as the last one
            AppSettings.KeyRequestFile = _keyRequestFileSelector.Text;
        }
        #endregion
        /// <summary>
        /// Fixed list of feature sets offered in the combo box, in display order.
        /// </summary>
        public static readonly List<SpriteFeature> FEATURE_SETS = new List<SpriteFeature>(new SpriteFeature[] { SpriteFeatureSet.None, SpriteFeatureSet.Telematics, SpriteFeatureSet.ManDown, SpriteFeatureSet.RemoteIO, SpriteFeatureSet.ManDownAndTelematics, SpriteFeatureSet.Forms, SpriteFeatureSet.FormsAndTelematics, SpriteFeatureSet.Developer, SpriteFeatureSet.FormsLite });
    }
}
