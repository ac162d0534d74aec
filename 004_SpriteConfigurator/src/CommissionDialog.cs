#region Using Statements
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Nordafen.Common.GUI;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Protocol;
#endregion

namespace SpriteConfigurator
{
    /// <summary>
    /// Handles the commissioning sequence.
    /// </summary>
    public partial class CommissionDialog : CommBaseDialog
    {
        /// <summary>
        /// Creates a dialog for commissioning the Sprite.
        /// </summary>
        public CommissionDialog()
        {
            // The derived designer adds controls into groupBox1, which the base constructor has
            // already created.
            InitializeComponent();
            // Everything stays disabled until the base dialog reports the commissioning status.
            SetEnables(false, false);
            // Subscribed before Start so no Finished event can be missed.
            Finished += OnBaseFinished;
            Start();
        }

        /// <summary>
        /// Determines what is available for commissioning.
        /// </summary>
        /// <param name="sender">The dialog.</param>
        /// <param name="e">The arguments from the base dialog.</param>
        private void OnBaseFinished(object sender, EventArgs<CommissionError> e)
        {
            // Only a clean read lets the user import or write a key; the four branches cover every
            // pairing of pending System ID and commissioned state.
            if (e.Value == CommissionError.None)
            {
                // Without a pending System ID there is nothing for an authentication key to match,
                // so both actions stay disabled.
                if (_cs.SystemIdPending == null && !_cs.IsCommissioned)
                {
                    NewDisplayMessage("There is no System ID that needs to be commissioned. "
                        + "You must generate a System ID before commissioning.");

                    SetEnables(_isAuthKeyImportEnabled: false, _isAuthKeyEnabled: false);
                }
                else if (_cs.SystemIdPending == null && _cs.IsCommissioned)
                {
                    NewDisplayMessage("The Sprite is already commissioned. If you want to change "
                        + "the enabled feature set, you may repeat the commissioning process by "
                        + "requesting a new System ID.");

                    SetEnables(_isAuthKeyImportEnabled: false, _isAuthKeyEnabled: false);
                }
                else if (_cs.SystemIdPending != null && !_cs.IsCommissioned)
                {
                    NewDisplayMessage("To commission the Sprite import the authentication key "
                        + "from the AuthKey file and write it to the Sprite.");

                    SetEnables(_isAuthKeyImportEnabled: true, _isAuthKeyEnabled: true);
                }
                else if (_cs.SystemIdPending != null && _cs.IsCommissioned)
                {
                    NewDisplayMessage("To re-commission the Sprite import the authentication key "
                        + "from the AuthKey file and write it to the Sprite.");

                    SetEnables(_isAuthKeyImportEnabled: true, _isAuthKeyEnabled: true);
                }
            }
            else
            {
                // We got an error so don't let the user write any authkey with the info we have.
                NewDisplayMessage(GetErrorDescription(e.Value));
                SetEnables(false, false);
            }
        }

        /// <summary>
        /// Writes an authentication key to the Sprite.
        /// </summary>
        /// <param name="sender">The button.</param>
        /// <param name="e">Empty event data.</param>
        private void OnWriteAuthKeyButton(object sender, EventArgs e)
        {
            // Whitespace from the multi-line box or a pasted key is removed before hex conversion.
            string authKeyHex = _authKeyTextBox.Text.Trim();
            uint time = Conversions.ToTimestamp(DateTime.Now);
            // A null result means the text was not valid hex; the length check below rejects it
            // too.
            byte[] authKey = Conversions.ToBytesFromHex(authKeyHex);

            // Verify the authentication key.
            if (authKey == null || authKey.Length != 24)
            {
                MyMessageBox.Show("", "Invalid authentication key.");
                return;
            }

            // Create the request.
            CommissionRequest request = new CommissionRequest(NextTransId, 0, time, authKey);

            // Send the request to the Sprite.
            SendSpriteMessage(request);

            // Update the GUI.
            NewDisplayMessage("Writing authentication key to the Sprite...");
            // Disabled while waiting so the write cannot be sent twice.
            SetEnables(false, false);

            // Wait for the response.
            CommissionResponse response = GetSpriteMessage<CommissionResponse>(waitLimit: 2000);

            // Check for a result.
            if (response == null)
            {
                NewDisplayMessage("Failed commission the Sprite.");
                // No reply leaves the key in place so the user can try again.
                SetEnables(true, true);
            }
            else
            {
                // Convert the code into a message.
                switch (response.Result)
                {
                    case CommissionResult.SUCCESS:
                        NewDisplayMessage("The Sprite has been commissioned successfully.");
                        SetEnables(false, false);
                        break;
                    // Success, an already commissioned Sprite and a missing pending System ID keep
                    // the controls disabled, since repeating the write cannot help.
                    case CommissionResult.ALRDY_COMM:
                        NewDisplayMessage("The Sprite has already been commissioned.");
                        SetEnables(false, false);
                        break;
                    // Only a rejected key or an unknown result re-enables writing so a corrected
                    // key can be tried.
                    case CommissionResult.INV_AUTH_KEY:
                        NewDisplayMessage("Failed to commission the Sprite: The authentication key given is invalid.");
                        SetEnables(true, true);
                        break;
                    case CommissionResult.NO_SYSTEM_ID:
                        NewDisplayMessage("Failed to commission the Sprite: There is no pending System ID.");
                        SetEnables(false, false);
                        break;
                    default:
                        NewDisplayMessage("Failed commission the Sprite.");
                        SetEnables(true, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Attempts to import an authentication key from an AuthKey text file.
        /// </summary>
        private void AttemptImport()
        {
            // Ask the user what file to import from.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "CSV (*.csv)|*.csv|All file (*.*)|*.*";
            // Several files may be picked; they are searched in order and the first match wins.
            fileDialog.Multiselect = true;

            if (fileDialog.ShowDialog() != DialogResult.OK)
                return;

            byte[] authkey = null;

            // Attempt to find the authkey.
            foreach (string file in fileDialog.FileNames)
            {
                // Files that cannot be opened or hold no matching row give null, so the search
                // moves on.
                authkey = FindAuthKey(file);

                if (authkey != null)
                {
                    // Written as bare hex so the text round-trips through ToBytesFromHex in
                    // OnWriteAuthKeyButton.
                    _authKeyTextBox.Text = authkey.ToHexString(includePrefix: false);
                    return;
                }
            }

            // The authkey does not exist on the given file.
            MyMessageBox.Show("Import Error", "Could not find Authentication Key for the System ID read from the Sprite");
        }

        /// <summary>
        /// Attempts to find the corresponding authentication key to the Sprite's system ID from the text file.
        /// </summary>
        /// <param name="filename">Filename of the text file.</param>
        /// <returns>A null value or the authentication key.</returns>
        private byte[] FindAuthKey(string filename)
        {
            // Try to open the file.
            StreamReader reader = null;

            // Any failure to open the file is treated as no match rather than shown to the user.
            try
            {
                reader = new StreamReader(filename);
            }
            catch
            {
                return null;
            }

            using (reader)
            {
                // Read the header.
                reader.ReadLine();

                // Start through all the lines.
                string[] parts;

                while (!reader.EndOfStream)
                {
                    // Split on commas with no quote handling; a row needs at least five fields:
                    // hardware ID in 1, System ID in 2, key in 4.
                    parts = reader.ReadLine().Split(new char[] { ',' });

                    // Short rows are skipped silently.
                    if (parts.Length >= 5)
                    {
                        // Trim the line.
                        for (int i = 0; i < 5; i++)
                        {
                            parts[i] = parts[i].Trim();
                        }

                        // Convert the hardware ID.
                        byte[] hardwareId = Conversions.ToBytesFromHex(parts[1]);

                        // A row must match both the Sprite's hardware ID and its pending 48-byte
                        // System ID before its key is used.
                        if (hardwareId != null && MyHelper.SameBytes(hardwareId, _cs.HardwareId))
                        {
                            // Convert the system ID.
                            byte[] systemId = Conversions.ToBytesFromHex(parts[2]);

                            if (systemId != null && systemId.Length == 48 &&
                                MyHelper.SameBytes(systemId, _cs.SystemIdPending))
                            {
                                // Convert the authentication key.
                                byte[] authkey = Conversions.ToBytesFromHex(parts[4]);

                                // A key that is not exactly 24 bytes is skipped and the search
                                // carries on with later rows.
                                if (authkey != null && authkey.Length == 24)
                                {
                                    return authkey;
                                }
                            }
                        }
                    }
                }
            }

            return null; // Never found.
        }

        /// <summary>
        /// Sets the control enables.
        /// </summary>
        /// <param name="_isAuthKeyImportEnabled">The import button.</param>
        /// <param name="_isAuthKeyEnabled">The authentication key textbox and button.</param>
        private void SetEnables(bool _isAuthKeyImportEnabled, bool _isAuthKeyEnabled)
        {
            _importButton.Enabled = _isAuthKeyImportEnabled;
            _writeAuthKeyButton.Enabled = _isAuthKeyEnabled;
            _authKeyTextBox.ReadOnly = !_isAuthKeyEnabled;
        }

        private void OnImport(object sender, EventArgs e)
        {
            AttemptImport();
        }
    }
}
