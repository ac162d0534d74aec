/*
 * Main window of the Sprite configurator. It holds the loaded ParameterSet, builds a group tree
 * and parameter panels from it, and enables toolbar and menu items to match the set's platform and
 * parameters. A single static instance lets other code hand in a new set through SetParameterSet,
 * which is marshalled onto the UI thread before UseThisParameterSet tears down the old panels and
 * builds the new ones. Reads, writes, orientation and channel requests run through ProgressDialog
 * with IOManager entry points. File save and open, form import and polygon import fill parameter
 * values directly.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using Nordafen.Common.GUI;
using Nordafen.Common.Controls;
using Nordafen.Common.Debug;
using Nordafen.Common.Core;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Config;
using Nordafen.SpriteLib.Protocol;
using Nordafen.FormsLib;

namespace SpriteConfigurator
{
    public partial class MainForm : Form
    {
        #region Data members

        /// <summary>
        /// Exists only after InitializeDebugViews, which runs only when Core.Settings.DebugFlag is
        /// set. AddMessage checks the same flag before using it.
        /// </summary>
        private DebugView _debugView;
        private DebugView _rawLayerView;
        private List<DebugView> _debugViews = new List<DebugView>();
        /// <summary>
        /// Every I/O handler returns early while this thread is alive, and closing the form waits
        /// on it.
        /// </summary>
        private Thread _thread;
        private ParameterSet _parameterSet = null;
        private GroupPanel _currentGp = null;
        /// <summary>
        /// Assigned in the constructor. The static accessors below depend on it.
        /// </summary>
        private static MainForm _instance = null;

        #endregion

        #region Accessors

        public static MainForm Instance { get { return _instance; } }
        /// <summary>
        /// Reads through _instance, so it can only be used after the form has been constructed.
        /// </summary>
        public static ParameterSet ParameterSet { get { return _instance._parameterSet; } }

        /// <summary>
        /// Callable from any thread. Off the UI thread, BeginInvoke queues the swap and returns
        /// before it has run. With no form yet constructed, the call is ignored.
        /// </summary>
        public static void SetParameterSet(ParameterSet parameterSet)
        {
            if (_instance == null) return;
            if (_instance.InvokeRequired)
                _instance.BeginInvoke(new Action(() => { _instance.UseThisParameterSet(parameterSet); }));
            else
                _instance.UseThisParameterSet(parameterSet);
        }

        /// <summary>
        /// Rebuilds only the tree labels (version and platform model). It uses the same UI-thread
        /// marshalling as SetParameterSet.
        /// </summary>
        public static void CompatibleSpriteVersionChanged()
        {
            if (_instance == null) return;
            if (_instance.InvokeRequired)
                _instance.BeginInvoke(new Action(() => { _instance.PopulateTreeView(); }));
            else
                _instance.PopulateTreeView();
        }

        #endregion

        #region Initialization and Closing of Form

        public MainForm()
        {
            InitializeComponent();

            this.Text = AC.APP_NAME;
            this.Name = AC.APP_NAME;
            this.Icon = Opt.GetIcon();

            this.Load += new EventHandler(OnLoad);
            this.FormClosing += new FormClosingEventHandler(OnFormClosing);

            // Published last, so the static helpers only see a form whose components are already
            // built.
            _instance = this;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                AppSettings.LoadFromFile();
                // Passing null puts the window into its empty state: set-dependent buttons are
                // disabled and the tree and panels are hidden.
                UseThisParameterSet(null);
                // Only records the setting and the menu check. No parameters are loaded yet, so
                // there is nothing to filter.
                SetTechnicalFilter(AppSettings.TechnicalMode);

                if (Core.Settings.DebugFlag == true)
                {
                    this.InitializeDebugViews();
                    _debugToolStripMenuItem.Enabled = true;
                    _debugToolStripMenuItem.Visible = true;
                }

                // Moves the editor out of the tab page and hides the tabs, so the debug tabs stay
                // hidden until the Debug menu item is checked.
                SetDebugMode(false);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Any running I/O thread is joined before the settings are saved, so closing blocks until
        /// that work finishes.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Check for running thread and shut it down if required
            if (_thread != null)
            {
                if (_thread.IsAlive)
                    _thread.Join();
            }

            AppSettings.SaveToFile();
        }

        #endregion

        #region Debug Code

        private void InitializeDebugViews()
        {
            // Routes every DebugManager message into the Debug tab.
            DebugManager.DebugMessageReceived += ((sender, e) => { _debugView.AddMessage(e.Value.Message); });
            _debugView = new DebugView(_mainTabControl, "Debug", true, Core.UserDataFolder, false, 5000);
            _rawLayerView = new DebugView(_mainTabControl, "Comm Layer", true, Core.UserDataFolder, false, 5000);

            _debugViews.Add(_debugView);
            _debugViews.Add(_rawLayerView);

            // The Debug tab receives general IOManager messages, and the Comm Layer tab receives
            // raw I/O traffic.
            IOManager.GetDebugMessages(new DebugMessageEventHandler(_debugView.DebugMessageDelegate));
            IOManager.GetIOMessages(new DebugMessageEventHandler(_rawLayerView.DebugMessageDelegate));
        }

        #endregion

        #region Core Functionality

        /// <summary>
        /// Order matters. ApplyTechnicalFilter and the steps after it read the _parameterSet field,
        /// so the field must be assigned first. Panels must exist before the tree can point at
        /// them. DisplayAppropriateElements runs for both null and non-null sets.
        /// </summary>
        private void UseThisParameterSet(ParameterSet parameterSet)
        {
            this.DisposeOfCurrentParameterSet();
            _parameterSet = parameterSet;

            if (parameterSet != null)
            {
                this.ApplyTechnicalFilter();
                this.CreateParameterAndPanels();
                this.RegisterForms();
                this.PopulateTreeView();

                parameterSet.IsLoaded = true;

                // Opens the first group so the right pane is never blank after a load.
                if (parameterSet.GroupPanels.Count > 0)
                    this.ShowGroupPanel(parameterSet.GroupPanels[0]);
            }

            this.DisplayAppropriateElements();
        }

        private void DisposeOfCurrentParameterSet()
        {
            // Group panels are hosted in Panel1, so clearing it detaches them before they are
            // disposed.
            _helpSplitContainer.Panel1.Controls.Clear();

            if (_parameterSet != null)
            {
                foreach (GroupPanel gp in _parameterSet.GroupPanels)
                    gp.Dispose();

                foreach (Parameter p in _parameterSet.Parameters)
                    p.Control.Dispose();
            }
        }

        private void CreateParameterAndPanels()
        {
            // Hooks each parameter control so that focusing it shows its help, and a failed
            // validation jumps to its group.
            foreach (Parameter p in Enumerable.Reverse(_parameterSet.Parameters))
            {
                p.Control.ShowHelp += new EventHandler(OnShowHelp);
                p.Control.ValidationError += new EventHandler(OnValidationError);
            }

            // Each group builds its own panel inside the upper help-split pane.
            foreach (GroupPanel gp in _parameterSet.GroupPanels)
                gp.CreatePanel(_helpSplitContainer.Panel1);
        }

        /// <summary>
        /// A group is nested under its Parent only when that parent was already added earlier in
        /// GroupPanels. For example, with the order A, B(parent A), C(parent D), D, node B goes
        /// under A, but C goes under the root because D has not been seen yet.
        /// </summary>
        private void PopulateTreeView()
        {
            _treeview.Nodes.Clear();

            TreeNode root = new TreeNode();
            root.Text = string.Format("Sprite {0} {1}", _parameterSet.Version, SpriteEnumerations.PlatformModel(_parameterSet.Platform));
            _treeview.Nodes.Add(root);

            Dictionary<GroupPanel, TreeNode> tnDict = new Dictionary<GroupPanel, TreeNode>();

            // The panel order determines nesting.
            foreach (GroupPanel gp in _parameterSet.GroupPanels)
            {
                TreeNode tn = new TreeNode();

                // Node Name holds the group name, and OnTreeviewSelect matches on it.
                tn.Name = gp.Name;
                tn.Text = gp.Name;

                if ((gp.Parent != null) && tnDict.ContainsKey(gp.Parent))
                    tnDict[gp.Parent].Nodes.Add(tn);
                else
                    root.Nodes.Add(tn);

                tnDict[gp] = tn;
            }

            root.Expand();
        }

        private void DisplayAppropriateElements()
        {
            // Determine if buttons should be enabled or not.
            bool enable = (_parameterSet != null);
            _writeButton.Enabled = enable;
            _saveButton.Enabled = enable;
            _saveMenuItem.Enabled = enable;
            _writeMenuItem.Enabled = enable;
            _validateButton.Enabled = enable;
            _treeviewSplitContainer.Visible = enable;

            // Determine if various programming buttons should be shown.
            bool showComProgramming = (enable && (_parameterSet.Platform == SpritePlatform.Gob)) || (AppSettings.ReadPlatform == SpritePlatform.Gob);

            _commissionButton.Visible = showComProgramming;
            _systemIdButton.Visible = showComProgramming;
            _commissionMenuItem.Visible = showComProgramming;
            _systemIdMenuItem.Visible = showComProgramming;
            toolStripSeparator3.Visible = showComProgramming;
            toolStripSeparator4.Visible = showComProgramming;

            // Channel read applies only to a loaded Gob or NonIp set.
            bool showRadioChannelGet = enable && ((_parameterSet.Platform == SpritePlatform.Gob) || (_parameterSet.Platform == SpritePlatform.NonIp));

            _getChannelButton.Visible = showRadioChannelGet;

            // Determine if orientation get is supported.
            ParameterId id = new ParameterId((uint)PType.MD_TILT_REF, 0);
            // Orientation is offered only if the set defines the MD_TILT_REF parameter at index 0.
            _orientationButton.Visible = enable && (_parameterSet.Get(id) != null);

            // Determine if polygon import is supported.
            id = new ParameterId((uint) PType.POLY_SIGNATURE, 0);
            _importPolygonsMenuItem.Visible = enable && (_parameterSet.Get(id) != null);
            _infoButton.Visible = true;
        }

        /// <summary>
        /// Selecting the group that is already shown does nothing. Otherwise the previous group is
        /// hidden before the new one is shown, and the help pane is reset to the group's text.
        /// </summary>
        private void ShowGroupPanel(GroupPanel groupPanel)
        {
            if (_currentGp == groupPanel)
                return;

            if (_currentGp != null)
                _currentGp.Hide();

            _groupTitleLabel.Text = groupPanel.Name;
            SetHelp(groupPanel.Name, groupPanel.Description);
            groupPanel.Show();
            _currentGp = groupPanel;
        }

        /// <summary>
        /// Each '\n'-separated line is appended with bullet formatting when it contains ": ". For
        /// example, "Mode: sets range" is bulleted and "General notes" is not. Both margins are
        /// indented by 15.
        /// </summary>
        private void SetHelp(string name, string description)
        {
            _helpTitleLabel.Text = name;
            _descriptionTextBox.Clear();
            _descriptionTextBox.SelectionIndent = 15;
            _descriptionTextBox.SelectionRightIndent = 15;

            foreach (string line in description.Split(new char[] { '\n' }))
            {
                _descriptionTextBox.SelectionBullet = line.Contains(": ");
                _descriptionTextBox.SelectedText = line + "\n";
            }

            // Turned off so the next text written to the box does not inherit the last line's
            // bullet.
            _descriptionTextBox.SelectionBullet = false;
        }

        /// <summary>
        /// Changes only the menu check and the stored setting. Call ApplyTechnicalFilter afterwards
        /// to change what is visible.
        /// </summary>
        private void SetTechnicalFilter(bool on)
        {
            this.technicalToolStripMenuItem.Checked = on;
            AppSettings.TechnicalMode = on;
        }

        /// <summary>
        /// Only parameters marked technical are shown or hidden. Non-technical controls keep their
        /// visibility.
        /// </summary>
        private void ApplyTechnicalFilter()
        {
            if (_parameterSet == null)
                return;

            foreach (Parameter p in _parameterSet.Parameters)
            {
                if (p.Def.IsTechnical)
                {
                    p.Control.Visible = AppSettings.TechnicalMode;
                }
            }
        }

        /// <summary>
        /// Reparents the single editor container. In debug mode it goes inside the Main tab next to
        /// the debug tabs. Otherwise it sits directly on the form.
        /// </summary>
        private void SetDebugMode(bool on)
        {
            if (on)
            {
                _mainTab.Controls.Add(_treeviewSplitContainer);
                _mainTabControl.Visible = true;
            }
            else
            {
                this.Controls.Add(_treeviewSplitContainer);
                // Bringing it to the front makes its Fill dock take only the space left below the
                // menu and toolbar.
                _treeviewSplitContainer.BringToFront();
                _mainTabControl.Visible = false;
            }

            _debugToolStripMenuItem.Checked = on;
        }

        /// <summary>
        /// The parameter is typed object, and any non-string argument makes the call return without
        /// doing anything. It runs on the calling thread. Log lines appear only in debug mode, and
        /// a failure also shows a message box with IOManager's error text.
        /// </summary>
        private void ReadFromFileEntry(object filename)
        {
            if (!(filename is string))
                return;

            this.AddMessage("*** Read from file process STARTED ***");

            string error;
            bool passed = IOManager.ReadFromFile(filename as string, out error);

            this.AddMessage(string.Format("Result: {0}", passed ? "PASSED" : "FAILED"));
            this.AddMessage("*** Read from file process FINISHED ***");

            if (passed == false)
                MyMessageBox.Show("File Open Failed", string.Format("Failed to read parameters from file.\n\n{0}.", error));
        }

        private void WriteToFileEntry(object filename)
        {
            if (!(filename is string))
                return;

            this.AddMessage("*** Write to file process STARTED ***");

            string error;
            bool passed = IOManager.WriteToFile(filename as string, out error);

            this.AddMessage(string.Format("Result: {0}", passed ? "PASSED" : "FAILED"));
            this.AddMessage("*** Write to file process FINISHED ***");

            if (passed == false)
                MyMessageBox.Show("File Write Failed", string.Format("Failed to write parameters to file.\n\n{0}", error));
        }

        private void AddMessage(string message)
        {
            if (Core.Settings.DebugFlag)
                _debugView.AddMessage(message);
        }

        /// <summary>
        /// Returns true when nothing is loaded. Otherwise it stops at the first control whose
        /// ValidateAndGet fails. The value read back into the scratch union is discarded.
        /// </summary>
        bool ValidateAllControls()
        {
            if (_parameterSet == null)
                return true;

            DataUnion none = new DataUnion();

            foreach (Parameter p in _parameterSet.Parameters)
            {
                if (!p.Control.ValidateAndGet(ref none))
                    return false;
            }

            return true;
        }

        #endregion

        #region Common Code

        /// <summary>
        /// Builds Personal/ROOT_FOLDER/folderName, creating each missing level, and returns the
        /// full path.
        /// </summary>
        public static string GetDocumentsFolder(string folderName)
        {
            string docsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            docsFolder = Path.Combine(docsFolder, AC.ROOT_FOLDER);

            if (!Directory.Exists(docsFolder))
                Directory.CreateDirectory(docsFolder);

            docsFolder = Path.Combine(docsFolder, folderName);

            if (!Directory.Exists(docsFolder))
                Directory.CreateDirectory(docsFolder);

            return docsFolder;
        }

        /// <summary>
        /// Only the first parameter of each form segment group carries the import button, so only
        /// that control is hooked.
        /// </summary>
        private void RegisterForms()
        {
            foreach (var kvp in _parameterSet.GetFormSegments())
            {
                Parameter p = kvp.Value[0];

                if (p.Control is ParameterControlForm)
                    (p.Control as ParameterControlForm).ImportClicked += new EventHandler(this.OnFormImportClicked);
            }
        }

        /// <summary>
        /// Finds the segment group whose first control raised the click. If several match, the last
        /// one found is used. With no match, the handler returns before any dialog is shown.
        /// </summary>
        private void OnFormImportClicked(object sender, EventArgs e)
        {
            Parameter[] parameters = null;

            foreach (var kvp in _parameterSet.GetFormSegments())
            {
                Parameter p = kvp.Value[0];

                if (p.Control == sender)
                    parameters = kvp.Value;
            }

            if (parameters == null)
                return;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Sprite forms (*.sprform)|*.sprform";

            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            // Read in the file and fill the appropriate parameters
            byte[] fileBytes, other;
            FormDef form;

            try
            {
                form = FormFileInterface.Open(ofd.FileName, out fileBytes, out other);
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("Failed to Open Form", "The form could not be opened, unexpected error: " + ex.Message);
                return;
            }

            // Files over 2000 bytes are rejected. Eight 256-byte segments hold 2048 bytes, so the
            // 2000-byte limit always fits.
            if (fileBytes.Length > 2000)
            {
                MyMessageBox.Show("Failed to Open Form", string.Format("The form is too long, the maximum supported length is {0} bytes.", 2000));
                return;
            }

            // Splits the file into eight 256-byte chunks, and each parameter receives one. For
            // example, a 600-byte file fills segment 0 with bytes 0–255, segment 1 with 256–511
            // and segment 2 with 88 bytes. Segments 3–7 keep empty buffers but still carry the
            // form ID, revision and total length. The target group needs at least eight
            // parameters.
            for (int i = 0; i < 8; i++)
            {
                FormSegment segment = FormSegment.Empty();
                segment.FormID = form.ID;
                segment.Revision = form.Revision;
                segment.TotalLength = (ushort)fileBytes.Length;
                segment.ValidSegmentMask = segment.MinimumValidSegmentMask;

                int start = i * 256;
                int end = Math.Min(start + 256, fileBytes.Length);

                if ((end - start) > 0)
                    Array.Copy(fileBytes, start, segment.Buffer, 0, end - start);

                DataUnion du = new DataUnion();
                du.FormSegment = segment;
                parameters[i].Value = du;
            }
        }

        /// <summary>
        /// Validates the whole file before touching any parameter, so a rejected file leaves the
        /// current values unchanged. It then writes one segment per polygon and resets every slot
        /// the file does not use.
        /// </summary>
        private void ImportPolygons()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = SpritePolygon.FileFilter;

            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            // Read in the file and fill the appropriate parameters
            List<SpritePolygon> polygons;

            // Verify polygon data
            try
            {
                polygons = SpritePolygon.Parse(ofd.FileName).ToList();

                // Each polygon needs a slot from 0 to 19 and 3 to 20 points. IDs and slots must be
                // unique across the file.
                if (polygons.Count == 0)
                    throw new Exception("No polygons were found in the file.");

                foreach (SpritePolygon p in polygons)
                {
                    if (p.Slot < 0)
                        throw new Exception("Invalid polygon slot, cannot be negative.");

                    if (p.Slot >= 20)
                        throw new Exception(string.Format("Invalid polygon slot, cannot handle more than {0} polygons.", 20));

                    if (p.Points.Count > 20)
                        throw new Exception(string.Format("Invalid polygon, cannot have more than {0} points.", 20));

                    if (p.Points.Count < 3)
                        throw new Exception(string.Format("Invalid polygon, cannot have less than {0} points.", 3));
                }

                if (polygons.Select(x => x.ID).Distinct().Count() != polygons.Count)
                    throw new Exception("Duplicate polygon IDs were read from the file.");

                if (polygons.Select(x => x.Slot).Distinct().Count() != polygons.Count)
                    throw new Exception("Duplicate polygon slots were read from the file.");
            }
            catch (Exception ex)
            {
                MyMessageBox.Show("Import Failed", ex.Message);
                return;
            }

            Parameter[,] parameters = new Parameter[20, 1];

            // Obtain the segment parameters
            foreach (var kvp in _parameterSet.GetPolygonSegments())
            {
                // Segment keys are offset by 1000, so key 1003 fills row 3. The column is the
                // parameter's own Index.
                int index = (int) kvp.Key - 1000;

                foreach (Parameter p in kvp.Value)
                {
                    parameters[index, p.Index] = p;
                }
            }

            // Pack the data into the parameters
            foreach (SpritePolygon p in polygons)
            {
                byte[] polygonBytes;

                try
                {
                    polygonBytes = p.ToBytes();
                }
                catch
                {
                    // If conversion throws, packing stops, and this polygon and the ones after it
                    // are not written.
                    break;
                }

                for (int i = 0; i < 1; i++)
                {
                    PolygonSegment segment = PolygonSegment.Empty();
                    segment.PolygonID = p.ID;
                    segment.Signature = p.Signature;
                    segment.TotalLength = (ushort)polygonBytes.Length;
                    segment.ValidSegmentMask = segment.MinimumValidSegmentMask;

                    // Each polygon gets one 168-byte segment. A longer byte stream has only its
                    // first 168 bytes copied, while TotalLength still records the full length.
                    int start = i * 168;
                    int end = Math.Min(start + 168, polygonBytes.Length);

                    if ((end - start) > 0)
                    {
                        segment.SegmentLength = end - start;
                        Array.Copy(polygonBytes, start, segment.Buffer, 0, end - start);
                    }

                    DataUnion du = new DataUnion();
                    du.PolygonSegment = segment;
                    parameters[p.Slot, i].Value = du;
                }
            }

            // De-init the rest of the parameters
            for (int slot = 0; slot < 20; slot++)
            {
                DataUnion du = new DataUnion();
                du.PolygonSegment = PolygonSegment.Empty();

                if (!polygons.Exists(x => x.Slot == slot))
                {
                    for (int s = 0; s < 1; s++)
                    {
                        parameters[slot, s].Value = du;
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Reads target the platform chosen in settings, because a set may not be loaded yet. The
        /// progress dialog runs IOManager.ReadFromSprite and blocks this window until it closes.
        /// </summary>
        private void OnReadConfig(object sender, EventArgs e)
        {
            if ((_thread != null) && _thread.IsAlive)
                return;

            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(IOManager.ReadFromSprite);

            string description = string.Format("Read the parameters from the {0}", DeviceCommDescription(AppSettings.ReadPlatform));
            ProgressDialog pd = new ProgressDialog("Read Parameters", description, threadStart);

            pd.StartPosition = FormStartPosition.CenterParent;
            pd.ShowDialog();
        }

        private void OnWriteConfig(object sender, EventArgs e)
        {
            if ((_thread != null) && _thread.IsAlive)
                return;

            // Writing is refused if any control fails validation. It uses the loaded set's
            // platform, and the toolbar only enables Write when a set exists.
            if (!this.ValidateAllControls())
                return;

            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(IOManager.WriteToSprite);

            string description = string.Format("Write the parameters to the {0}", DeviceCommDescription(_parameterSet.Platform));
            ProgressDialog pd = new ProgressDialog("Write Parameters", description, threadStart);

            pd.StartPosition = FormStartPosition.CenterParent;
            pd.ShowDialog();
        }

        /// <summary>
        /// COM-port platforms are described by port number, for example "Sprite X on COM3". All
        /// other platforms are described by the radio's IP address.
        /// </summary>
        private string DeviceCommDescription(SpritePlatform platform)
        {
            string model = SpriteEnumerations.PlatformModel(platform);

            if (IOManager.UsesComPort(platform))
                return string.Format("Sprite {0} on COM{1}", model, AppSettings.ComPort);

            return string.Format("Sprite {0} in the radio at {1}", model, AppSettings.RadioIpAddress);
        }

        private void OnImportPolygons(object sender, EventArgs e)
        {
            this.ImportPolygons();
        }

        private void OnSaveFile(object sender, EventArgs e)
        {
            if ((_thread != null) && _thread.IsAlive)
                return;

            // Saving runs synchronously on the UI thread once every control validates.
            if (!this.ValidateAllControls())
                return;

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = AC.FILE_FILTER;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                this.WriteToFileEntry(saveFileDialog.FileName);
        }

        private void OnOpenFile(object sender, EventArgs e)
        {
            if ((_thread != null) && _thread.IsAlive)
                return;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = AC.FILE_FILTER;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
                this.ReadFromFileEntry(openFileDialog.FileName);
        }

        /// <summary>
        /// Opening a debug tab resets that view's unread message count.
        /// </summary>
        private void OnTabChanged(object sender, EventArgs e)
        {
            foreach (DebugView dv in _debugViews)
            {
                if (_mainTabControl.SelectedTab == dv.TabPage)
                    dv.ResetMsgCount();
            }
        }

        /// <summary>
        /// Shows the name and description of the parameter owning the control that raised the
        /// event.
        /// </summary>
        private void OnShowHelp(object sender, EventArgs e)
        {
            if (!(sender is ParameterControl))
                return;

            if (_parameterSet == null)
                return;

            Parameter p = _parameterSet.Get(sender as ParameterControl);

            if (p == null)
                return;

            SetHelp(p.Def.Name, p.Def.Description);
        }

        /// <summary>
        /// Switches to the group containing the control that failed validation, so the user can see
        /// it. The search stops at the first match.
        /// </summary>
        private void OnValidationError(object sender, EventArgs e)
        {
            if (!(sender is ParameterControl))
                return;

            if (_parameterSet == null)
                return;

            foreach (GroupPanel gp in _parameterSet.GroupPanels)
            {
                foreach (Parameter p in gp.Parameters)
                {
                    if (p.Control == sender)
                    {
                        this.ShowGroupPanel(gp);
                        return;
                    }
                }
            }
        }

        private void OnTechnicalClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;

            if (menu == null)
                return;

            // The new state is the inverse of the current check mark, and the filter is reapplied
            // at once to the loaded controls.
            this.SetTechnicalFilter(!menu.Checked);
            this.ApplyTechnicalFilter();
        }

        /// <summary>
        /// Ignored unless the debug flag is set, matching the item being hidden otherwise.
        /// </summary>
        private void OnDebugClicked(object sender, EventArgs e)
        {
            if (Core.Settings.DebugFlag)
            {
                ToolStripMenuItem menu = sender as ToolStripMenuItem;

                if (menu == null)
                    return;

                this.SetDebugMode(!menu.Checked);
            }
        }

        /// <summary>
        /// Runs before the selection changes. The root node's Name is never set, so selecting the
        /// root matches no group and the current panel stays. If group names repeat, the first
        /// group with that name wins.
        /// </summary>
        private void OnTreeviewSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (_parameterSet == null)
                return;

            foreach (GroupPanel gp in _parameterSet.GroupPanels)
            {
                if (string.Compare(gp.Name, e.Node.Name) == 0)
                {
                    this.ShowGroupPanel(gp);
                    break;
                }
            }
        }

        private void OnAboutClicked(object sender, EventArgs e)
        {
            NordafenAboutBox aboutBox = new NordafenAboutBox(AC.APP_NAME, AC.APP_VERSION, AC.APP_YEAR);
            aboutBox.ShowDialog();
        }

        private void OnValidateClicked(object sender, EventArgs e)
        {
            if (this.ValidateAllControls())
                MyMessageBox.Show("Result", "All parameters are valid.");
        }

        private void OnInfoClicked(object sender, EventArgs e)
        {
            InfoDialog info = new InfoDialog();
            info.ShowDialog();
        }

        /// <summary>
        /// Settings can change the read platform, so element visibility is recomputed before the
        /// settings are saved.
        /// </summary>
        private void OnOptionsClicked(object sender, EventArgs e)
        {
            SettingsDialog settings = new SettingsDialog();

            if (settings.ShowDialog() == DialogResult.OK)
            {
                this.DisplayAppropriateElements();
                AppSettings.SaveToFile();
            }
        }

        private void OnSystemIdClicked(object sender, EventArgs e)
        {
            SystemIdDialog systemIdDialog = new SystemIdDialog();
            systemIdDialog.ShowDialog();
        }

        private void OnCommissionClicked(object sender, EventArgs e)
        {
            CommissionDialog commissionDialog = new CommissionDialog();
            commissionDialog.ShowDialog();
        }

        /// <summary>
        /// Runs IOManager.GetOrientation under a progress dialog. The dialog keeps its default
        /// start position rather than centring on this window.
        /// </summary>
        private void OnOrientationClicked(object sender, EventArgs e)
        {
            if ((_thread != null) && _thread.IsAlive)
                return;

            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(IOManager.GetOrientation);

            string text = "Please stand the radio in its regular mode of operation; this will be used as a reference for tilt detection";
            ProgressDialog pd = new ProgressDialog("Get Orientation", text, threadStart);
            pd.ShowDialog();
        }

        /// <summary>
        /// Runs IOManager.GetZoneChannel under a progress dialog, with the same busy-thread guard
        /// as the other I/O handlers.
        /// </summary>
        private void OnChannelClicked(object sender, EventArgs e)
        {
            if ((_thread != null) && _thread.IsAlive)
                return;

            ParameterizedThreadStart threadStart = new ParameterizedThreadStart(IOManager.GetZoneChannel);

            ProgressDialog pd = new ProgressDialog("Get Zone and Channel ID", "Please put the radio on the desired channel.", threadStart);
            pd.ShowDialog();
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which waits for any I/O thread and saves settings.
            this.Close();
        }

        #endregion
    }
}
