/*
 * Builds one editor group per configuration block of a fresh ParamSet and keeps the set last shown
 * in _paramSet. Opening a file hands a new set to SetConfiguration, which pushes its values into
 * every group and enables the save and write actions. Save and Write pull the edited values back
 * through ValidateConfiguration before writing them to a file or, via a serial exchange run in a
 * progress dialog, to the device on the configured COM port. Window placement and log filter
 * choices are stored in settings when the form closes.
 */
namespace UbloxConfigurator
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Windows.Forms;
    using Nordafen.Common;
    using Nordafen.Common.Core;
    using Nordafen.Common.GUI;
    using Nordafen.Common.Utility;
    using Nordafen.Ublox.Communication;
    using Nordafen.Ublox.Protocol;
    using Nordafen.Ublox.Protocol.Messages;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Tracks window state and bounds so that the FormClosing handler can store them back into
        /// settings.
        /// </summary>
        private FormRestorer _restorer;
        /// <summary>
        /// Holds the groups in the order their blocks were first met; SetConfiguration,
        /// GetConfiguration and ValidateConfiguration all walk them in this order.
        /// </summary>
        private List<Controls.CfgGroupBase> _groupControls = new List<Controls.CfgGroupBase>();
        /// <summary>
        /// Holds the set most recently passed to SetConfiguration; GetConfiguration and
        /// ValidateConfiguration write the groups' values into it.
        /// </summary>
        private ParamSet _paramSet;

        /// <summary>
        /// Exposes the Debug tab's log display to code outside the form.
        /// </summary>
        public Nordafen.Common.Controls.MessageDisplayControl Messages
        {
            get { return _messages; }
        }

        public MainForm()
        {
            // The designer controls must exist before the steps below add filters, groups and
            // links to them.
            InitializeComponent();

            InitializeMessages();

            InitializeUbloxControls();

            // Writes stay disabled until a configuration is opened; the startup call to
            // SetConfiguration passes initial=true so that they stay off.
            EnableWrites(false);

            // Outside debug mode the config panel is moved from its tab onto the form and brought
            // to the front, where it covers the tab control and with it the Debug tab.
            if (!Nordafen.Common.Core.Core.Settings.DebugFlag)
            {
                _configPanel.Parent.Controls.Remove(_configPanel);
                Controls.Add(_configPanel);
                _configPanel.BringToFront();
            }

            // Replaces the title that InitializeComponent set.
            Text = "TW5X5X Configurator v0.9";

            _restorer = new FormRestorer(this);
            // Restores the saved placement; the handler below writes the current placement back on
            // close.
            _restorer.RestoreTo(CPU.S.MainFormState, CPU.S.MainFormBounds);
            FormClosing += (s, e) =>
            {
                CPU.S.MainFormState = _restorer.State;
                CPU.S.MainFormBounds = _restorer.Bounds;
            };
        }

        private void InitializeMessages()
        {
            // Adds one filter for each UCLog value, labelled with its name.
            _messages.AddFilters(Enum.GetValues(typeof(UCLog)).Cast<UCLog>().Cast<object>(), x => x.ToString());

            // On first run, or when no filter list is stored, every category is enabled; the list
            // is kept as ints so it can be saved in settings.
            if (!CPU.S.HasRunOnce || CPU.S.MessageFilter == null)
                CPU.S.MessageFilter = Enum.GetValues(typeof(UCLog)).Cast<int>().ToArray();

            _messages.EnabledFilters = CPU.S.MessageFilter.Select(x => (UCLog)x).Cast<object>();

            FormClosed += (s, e) =>
            {
                // The enabled filters are saved as ints on FormClosed, so the next start restores
                // the same selection.
                CPU.S.MessageFilter = _messages.EnabledFilters.Select(x => (int)(UCLog)x).ToArray();
            };
        }

        private void OnComPortSettings(object sender, EventArgs e)
        {
            new SettingsForm().ShowDialog();
        }

        private void OnAbout(object sender, EventArgs e)
        {
            new NordafenAboutBox(AC.AppName, AC.AppVersion, AC.AppYear).ShowDialog();
        }

        private void OnExit(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Blocks whose class has no control are skipped. Every CFG_MSG block shares one
        /// CfgMsgControl: the first such block creates it, and later ones add their message to it
        /// and skip the layout steps. Example: three message blocks produce one group listing three
        /// messages.
        /// </summary>
        private void InitializeUbloxControls()
        {
            var ps = ParamSet.Create();

            foreach (var e in ps.Blocks)
            {
                var cc = CreateCfgControl(e.ClassID);
                if (cc == null) continue;

                // This cast assumes that a block whose defaults are UbxCfgMsg maps to a
                // CfgMsgControl in CreateCfgControl.
                if (e.Defaults is UbxCfgMsg m)
                {
                    var g = _groupControls.FirstOrDefault(x => x is Controls.CfgMsgControl) as Controls.CfgMsgControl;
                    if (g != null)
                    {
                        g.AddNmeaMessage(m.MsgClassID);
                        continue;
                    }

                    // First NMEA message
                    (cc as Controls.CfgMsgControl).AddNmeaMessage(m.MsgClassID);
                }

                cc.Name = cc.Title;
                cc.Dock = DockStyle.Top;
                _scrollPanel.Controls.Add(cc);
                // With Top docking, the control at the front of the z-order is docked last, so
                // each new group lands below the earlier ones and groups appear top to bottom in
                // block order.
                cc.BringToFront();
                _groupControls.Add(cc);

                var linkLabel = new LinkLabel()
                {
                    Name = cc.Title + " anchor",
                    Text = cc.Title,
                    TextAlign = ContentAlignment.MiddleCenter,
                    Anchor = AnchorStyles.None,
                };
                // The handler captures this iteration's cc, so each link scrolls to its own group.
                linkLabel.LinkClicked += (o, f) =>
                {
                    _scrollPanel.ScrollControlIntoView(cc);
                };

                // The designer gives the link panel one column, which the first label uses; each
                // later label adds a 100 percent column, so the columns share the width equally.
                // Example: four groups give four columns, each a quarter of the width.
                if (_linkPanel.Controls.Count > 0)
                {
                    _linkPanel.ColumnCount += 1;
                    _linkPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0f));
                }
                _linkPanel.Controls.Add(linkLabel);
            }

            // Fills the groups with defaults while _openLabel, which sits in front of the scroll
            // panel, still covers them.
            SetConfiguration(ps, true);
        }

        /// <summary>
        /// Maps a block's class ID to its editor group; any other class returns null, and its block
        /// gets no group.
        /// </summary>
        private static Controls.CfgGroupBase CreateCfgControl(UBClassID classID)
        {
            switch (classID)
            {
                case UBClassID.CFG_PRT:
                    return new Controls.CfgPrtControl();

                case UBClassID.CFG_SBAS:
                    return new Controls.CfgSbasControl();

                case UBClassID.CFG_GNSS:
                    return new Controls.CfgGnssControl();

                case UBClassID.CFG_RATE:
                    return new Controls.CfgRateControl();

                case UBClassID.CFG_NAV5:
                    return new Controls.CfgNav5Control();

                case UBClassID.CFG_TP5:
                    return new Controls.CfgTp5Control();

                case UBClassID.CFG_MSG:
                    return new Controls.CfgMsgControl();

                case UBClassID.CFG_NMEA:
                    return new Controls.CfgNmeaControl();

                default:
                    return null;
            }
        }

        /// <summary>
        /// Every group reads its values from the same set. Only a call with initial=false enables
        /// the writes, which also hides _openLabel.
        /// </summary>
        public void SetConfiguration(ParamSet ps, bool initial = false)
        {
            _paramSet = ps;
            _scrollPanel.Visible = true;
            foreach (var gc in _groupControls)
            {
                gc.SetControlValues(ps);
            }

            if (!initial)
                EnableWrites(true);
        }

        /// <summary>
        /// _openLabel is visible only while writes are disabled, so the prompt and the write
        /// actions never show together.
        /// </summary>
        private void EnableWrites(bool enabled)
        {
            _openLabel.Visible = !enabled;
            _saveButton.Enabled = enabled;
            _writeButton.Enabled = enabled;
            _writePermanentButton.Enabled = enabled;
            _writePermanentMenuItem.Enabled = enabled;
            _writeMenuItem.Enabled = enabled;
            _saveMenutItem.Enabled = enabled;
        }

        /// <summary>
        /// Collects values from every group into the ParamSet last loaded or read, so values no
        /// group shows keep what the device or file gave. A group that rejects its input throws,
        /// and the exception reaches the caller, unlike in ValidateConfiguration.
        /// </summary>
        public ParamSet GetConfiguration()
        {
            var ps = _paramSet;

            foreach (var gc in _groupControls)
            {
                gc.GetControlValues(ps);
            }

            return ps;
        }

        /// <summary>
        /// Stops at the first group that throws, shows that group's title and error, and returns
        /// false. Groups before the failing one have already written their values into ps, and ps
        /// is assigned even on failure.
        /// </summary>
        public bool ValidateConfiguration(out ParamSet ps)
        {
            ps = _paramSet;

            foreach (var gc in _groupControls)
            {
                try
                {
                    gc.GetControlValues(ps);
                }
                catch (Exception e)
                {
                    MyMessageBox.Show("Invalid Values", gc.Title + "\n\n" + e.Message, false, "OK", "Cancel", false, null, MyMessageBox.Image.ExclamationTriangle, false);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The file is parsed into a new set before SetConfiguration runs, so a read that throws
        /// leaves _paramSet and the groups as they were.
        /// </summary>
        private void OnOpen(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog();
            ofd.Filter = AC.ConfigFileFilter;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    var ps = ParamSet.Create();
                    FileInterface.Read(ofd.FileName, ps);
                    SetConfiguration(ps);
                    MyMessageBox.Show("Configuration Loaded", "The configuration has been loaded from the file successfully.");
                }
                catch (Exception e1)
                {
                    MyMessageBox.Show("Configuration Error", "The configuration failed to load from the file: " + e1.Message, false, "OK", "Cancel", false, null, MyMessageBox.Image.ExclamationTriangle, false);
                }
            }
        }

        private void OnSave(object sender, EventArgs e)
        {
            ParamSet ps;
            // Validation happens before the file dialog, so invalid input ends the save without
            // prompting for a path.
            if (!ValidateConfiguration(out ps))
                return;

            var sfd = new SaveFileDialog();
            sfd.Filter = AC.ConfigFileFilter;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInterface.Write(sfd.FileName, ps);
                    MyMessageBox.Show("Configuration Saved", "The configuration has been saved to the file successfully.");
                }
                catch (Exception e1)
                {
                    MyMessageBox.Show("Configuration Error", "The configuration could not be saved: " + e1.Message, false, "OK", "Cancel", false, null, MyMessageBox.Image.ExclamationTriangle, false);
                }
            }
        }

        private void OnRead(object sender, EventArgs e)
        {
            // The device is read into a new set; the exchange runs inside the modal progress
            // dialog.
            var exchange = new Exchanges.ConfigurationRead(ParamSet.Create(), CreateUbloxSerial());
            var pd = new ProgressDialog("Read Configuration", string.Format("Read the device's configuration using COM{0}.", CPU.S.ComPort), exchange.Run);
            pd.ShowDialog();
        }

        private void OnWrite(object sender, EventArgs e)
        {
            Write(save: false);
        }

        private void OnWriteAndSave(object sender, EventArgs e)
        {
            Write(save: true);
        }

        /// <summary>
        /// OnWrite passes save=false and OnWriteAndSave passes save=true. The flag goes unchanged
        /// to the exchange, and an invalid form ends the write before any port is opened.
        /// </summary>
        private void Write(bool save)
        {
            ParamSet ps;
            if (!ValidateConfiguration(out ps))
                return;

            var exchange = new Exchanges.ConfigurationWrite(ps, CreateUbloxSerial(), save);
            var pd = new ProgressDialog("Write Configuration", string.Format("Write configuration to the device using COM{0}.", CPU.S.ComPort), exchange.Run);
            pd.ShowDialog();
        }

        private void OnCheckCommunications(object sender, EventArgs e)
        {
            var exchange = new Exchanges.CommunicationCheck(CreateUbloxSerial());
            var pd = new ProgressDialog("Check Device Communication", string.Format("Attempt to communicate with the device using COM{0} baud.", CPU.S.ComPort), exchange.Run);
            pd.ShowDialog();
        }

        private Nordafen.Ublox.Communication.UbloxSerial CreateUbloxSerial()
        {
            // The baud rate is fixed at 57600, whatever is chosen in SettingsForm. The three
            // callbacks send raw serial traffic, UBX and NMEA messages to separate log categories,
            // which the Debug tab's filters can show or hide.
            return new Nordafen.Ublox.Communication.UbloxSerial(CPU.S.ComPort, 57600,
                m => { CPU.Log(UCLog.SerialRaw, m); },
                m => { CPU.Log(UCLog.UbxMessages, m); },
                m => { CPU.Log(UCLog.NmeaMessages, m); },
                null
            );
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._saveMenutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cOMPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkCommunicationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.readConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._writeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._writePermanentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._debugTab = new System.Windows.Forms.TabPage();
            this._messages = new Nordafen.Common.Controls.MessageDisplayControl();
            this._configTab = new System.Windows.Forms.TabPage();
            this._configPanel = new System.Windows.Forms.Panel();
            this._openLabel = new System.Windows.Forms.Label();
            this._scrollPanel = new System.Windows.Forms.Panel();
            this._linkPanel = new System.Windows.Forms.TableLayoutPanel();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._openButton = new System.Windows.Forms.ToolStripButton();
            this._saveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._settingsButton = new System.Windows.Forms.ToolStripButton();
            this._checkButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._readButton = new System.Windows.Forms.ToolStripButton();
            this._writeButton = new System.Windows.Forms.ToolStripButton();
            this._writePermanentButton = new System.Windows.Forms.ToolStripButton();
            this._menuStrip.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._debugTab.SuspendLayout();
            this._configTab.SuspendLayout();
            this._configPanel.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _menuStrip
            // 
            this._menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.programToolStripMenuItem,
            this.helpToolStripMenuItem});
            this._menuStrip.Location = new System.Drawing.Point(0, 0);
            this._menuStrip.Name = "_menuStrip";
            this._menuStrip.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this._menuStrip.Size = new System.Drawing.Size(978, 24);
            this._menuStrip.TabIndex = 0;
            this._menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this._saveMenutItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OnOpen);
            // 
            // _saveMenutItem
            // 
            this._saveMenutItem.Name = "_saveMenutItem";
            this._saveMenutItem.Size = new System.Drawing.Size(112, 22);
            this._saveMenutItem.Text = "&Save...";
            this._saveMenutItem.Click += new System.EventHandler(this.OnSave);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(109, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExit);
            // 
            // programToolStripMenuItem
            // 
            this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cOMPortToolStripMenuItem,
            this.checkCommunicationsToolStripMenuItem,
            this.toolStripSeparator1,
            this.readConfigurationToolStripMenuItem,
            this._writeMenuItem,
            this._writePermanentMenuItem});
            this.programToolStripMenuItem.Name = "programToolStripMenuItem";
            this.programToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.programToolStripMenuItem.Text = "Program";
            // 
            // cOMPortToolStripMenuItem
            // 
            this.cOMPortToolStripMenuItem.Name = "cOMPortToolStripMenuItem";
            this.cOMPortToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.cOMPortToolStripMenuItem.Text = "&COM Port...";
            this.cOMPortToolStripMenuItem.Click += new System.EventHandler(this.OnComPortSettings);
            // 
            // checkCommunicationsToolStripMenuItem
            // 
            this.checkCommunicationsToolStripMenuItem.Name = "checkCommunicationsToolStripMenuItem";
            this.checkCommunicationsToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.checkCommunicationsToolStripMenuItem.Text = "&Check Communications...";
            this.checkCommunicationsToolStripMenuItem.Click += new System.EventHandler(this.OnCheckCommunications);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(254, 6);
            // 
            // readConfigurationToolStripMenuItem
            // 
            this.readConfigurationToolStripMenuItem.Name = "readConfigurationToolStripMenuItem";
            this.readConfigurationToolStripMenuItem.Size = new System.Drawing.Size(257, 22);
            this.readConfigurationToolStripMenuItem.Text = "&Read Configuration...";
            this.readConfigurationToolStripMenuItem.Click += new System.EventHandler(this.OnRead);
            // 
            // _writeMenuItem
            // 
            this._writeMenuItem.Name = "_writeMenuItem";
            this._writeMenuItem.Size = new System.Drawing.Size(257, 22);
            this._writeMenuItem.Text = "&Write Configuration...";
            this._writeMenuItem.Click += new System.EventHandler(this.OnWrite);
            // 
            // _writePermanentMenuItem
            // 
            this._writePermanentMenuItem.Name = "_writePermanentMenuItem";
            this._writePermanentMenuItem.Size = new System.Drawing.Size(257, 22);
            this._writePermanentMenuItem.Text = "Write Configuration (permanent)...";
            this._writePermanentMenuItem.Click += new System.EventHandler(this.OnWriteAndSave);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.OnAbout);
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._configTab);
            this._tabControl.Controls.Add(this._debugTab);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.Location = new System.Drawing.Point(0, 78);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(978, 637);
            this._tabControl.TabIndex = 1;
            // 
            // _debugTab
            // 
            this._debugTab.Controls.Add(this._messages);
            this._debugTab.Location = new System.Drawing.Point(4, 22);
            this._debugTab.Name = "_debugTab";
            this._debugTab.Padding = new System.Windows.Forms.Padding(3);
            this._debugTab.Size = new System.Drawing.Size(970, 611);
            this._debugTab.TabIndex = 0;
            this._debugTab.Text = "Debug";
            this._debugTab.UseVisualStyleBackColor = true;
            // 
            // _messages
            // 
            this._messages.Dock = System.Windows.Forms.DockStyle.Fill;
            this._messages.DontUseInvokes = false;
            this._messages.EnabledFilters = ((System.Collections.Generic.IEnumerable<object>)(resources.GetObject("_messages.EnabledFilters")));
            this._messages.Location = new System.Drawing.Point(3, 3);
            this._messages.MaxRowCount = 5000;
            this._messages.Name = "_messages";
            this._messages.NewMessagesOnTop = false;
            this._messages.SendEnabled = false;
            this._messages.Size = new System.Drawing.Size(964, 605);
            this._messages.TabIndex = 0;
            // 
            // _configTab
            // 
            this._configTab.Controls.Add(this._configPanel);
            this._configTab.Location = new System.Drawing.Point(4, 22);
            this._configTab.Name = "_configTab";
            this._configTab.Padding = new System.Windows.Forms.Padding(3);
            this._configTab.Size = new System.Drawing.Size(970, 611);
            this._configTab.TabIndex = 1;
            this._configTab.Text = "Config";
            this._configTab.UseVisualStyleBackColor = true;
            // 
            // _configPanel
            // 
            this._configPanel.Controls.Add(this._openLabel);
            this._configPanel.Controls.Add(this._scrollPanel);
            this._configPanel.Controls.Add(this._linkPanel);
            this._configPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._configPanel.Location = new System.Drawing.Point(3, 3);
            this._configPanel.Name = "_configPanel";
            this._configPanel.Size = new System.Drawing.Size(964, 605);
            this._configPanel.TabIndex = 5;
            // 
            // _openLabel
            // 
            this._openLabel.BackColor = System.Drawing.Color.Transparent;
            this._openLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._openLabel.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._openLabel.Location = new System.Drawing.Point(0, 24);
            this._openLabel.Name = "_openLabel";
            this._openLabel.Size = new System.Drawing.Size(964, 581);
            this._openLabel.TabIndex = 5;
            this._openLabel.Text = "Open a configuration file or read the configuration from a device.";
            this._openLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _scrollPanel
            // 
            this._scrollPanel.AutoScroll = true;
            this._scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._scrollPanel.Location = new System.Drawing.Point(0, 24);
            this._scrollPanel.Name = "_scrollPanel";
            this._scrollPanel.Size = new System.Drawing.Size(964, 581);
            this._scrollPanel.TabIndex = 4;
            // 
            // _linkPanel
            // 
            this._linkPanel.ColumnCount = 1;
            this._linkPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._linkPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._linkPanel.Location = new System.Drawing.Point(0, 0);
            this._linkPanel.Name = "_linkPanel";
            this._linkPanel.Size = new System.Drawing.Size(964, 24);
            this._linkPanel.TabIndex = 3;
            // 
            // _toolStrip
            // 
            this._toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._openButton,
            this._saveButton,
            this.toolStripSeparator3,
            this._settingsButton,
            this._checkButton,
            this.toolStripSeparator4,
            this._readButton,
            this._writeButton,
            this._writePermanentButton});
            this._toolStrip.Location = new System.Drawing.Point(0, 24);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(978, 54);
            this._toolStrip.TabIndex = 2;
            this._toolStrip.Text = "toolStrip1";
            // 
            // _openButton
            // 
            this._openButton.Image = global::UbloxConfigurator.Properties.Resources.open;
            this._openButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._openButton.Name = "_openButton";
            this._openButton.Size = new System.Drawing.Size(40, 51);
            this._openButton.Text = "Open";
            this._openButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._openButton.Click += new System.EventHandler(this.OnOpen);
            // 
            // _saveButton
            // 
            this._saveButton.Image = global::UbloxConfigurator.Properties.Resources.save;
            this._saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new System.Drawing.Size(36, 51);
            this._saveButton.Text = "Save";
            this._saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._saveButton.Click += new System.EventHandler(this.OnSave);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // _settingsButton
            // 
            this._settingsButton.Image = global::UbloxConfigurator.Properties.Resources.settings;
            this._settingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._settingsButton.Name = "_settingsButton";
            this._settingsButton.Size = new System.Drawing.Size(36, 51);
            this._settingsButton.Text = "Port";
            this._settingsButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._settingsButton.ToolTipText = "COM Port";
            this._settingsButton.Click += new System.EventHandler(this.OnComPortSettings);
            // 
            // _checkButton
            // 
            this._checkButton.Image = global::UbloxConfigurator.Properties.Resources.check;
            this._checkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._checkButton.Name = "_checkButton";
            this._checkButton.Size = new System.Drawing.Size(53, 51);
            this._checkButton.Text = "Comms";
            this._checkButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._checkButton.ToolTipText = "Check Communications";
            this._checkButton.Click += new System.EventHandler(this.OnCheckCommunications);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
            // 
            // _readButton
            // 
            this._readButton.Image = global::UbloxConfigurator.Properties.Resources.read;
            this._readButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._readButton.Name = "_readButton";
            this._readButton.Size = new System.Drawing.Size(37, 51);
            this._readButton.Text = "Read";
            this._readButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._readButton.ToolTipText = "Read Configuration...";
            this._readButton.Click += new System.EventHandler(this.OnRead);
            // 
            // _writeButton
            // 
            this._writeButton.Image = global::UbloxConfigurator.Properties.Resources.write;
            this._writeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._writeButton.Name = "_writeButton";
            this._writeButton.Size = new System.Drawing.Size(39, 51);
            this._writeButton.Text = "Write";
            this._writeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._writeButton.ToolTipText = "Write Configuration...";
            this._writeButton.Click += new System.EventHandler(this.OnWrite);
            // 
            // _writePermanentButton
            // 
            this._writePermanentButton.Image = global::UbloxConfigurator.Properties.Resources.writep;
            this._writePermanentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._writePermanentButton.Name = "_writePermanentButton";
            this._writePermanentButton.Size = new System.Drawing.Size(39, 51);
            this._writePermanentButton.Text = "Write";
            this._writePermanentButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._writePermanentButton.ToolTipText = "Write Configuration (permanent)...";
            this._writePermanentButton.Click += new System.EventHandler(this.OnWriteAndSave);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(978, 715);
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this._menuStrip);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MainMenuStrip = this._menuStrip;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Text = "Ublox Configurator";
            this._menuStrip.ResumeLayout(false);
            this._menuStrip.PerformLayout();
            this._tabControl.ResumeLayout(false);
            this._debugTab.ResumeLayout(false);
            this._configTab.ResumeLayout(false);
            this._configPanel.ResumeLayout(false);
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose's null check skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip _menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _debugTab;
        private Nordafen.Common.Controls.MessageDisplayControl _messages;
        private System.Windows.Forms.ToolStripMenuItem programToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cOMPortToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _saveMenutItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readConfigurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _writeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkCommunicationsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TabPage _configTab;
        private System.Windows.Forms.TableLayoutPanel _linkPanel;
        private System.Windows.Forms.Panel _scrollPanel;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _saveButton;
        private System.Windows.Forms.ToolStripButton _openButton;
        private System.Windows.Forms.ToolStripButton _readButton;
        private System.Windows.Forms.ToolStripButton _writeButton;
        private System.Windows.Forms.ToolStripButton _writePermanentButton;
        private System.Windows.Forms.ToolStripButton _settingsButton;
        private System.Windows.Forms.ToolStripButton _checkButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem _writePermanentMenuItem;
        /// <summary>
        /// Holds _openLabel, _scrollPanel and _linkPanel; outside debug mode the constructor moves
        /// it onto the form itself.
        /// </summary>
        private System.Windows.Forms.Panel _configPanel;
        /// <summary>
        /// Shown while writes are disabled. Being added to the panel first puts it in front of the
        /// scroll panel, which hides the groups until a configuration is opened.
        /// </summary>
        private System.Windows.Forms.Label _openLabel;
    }
}
