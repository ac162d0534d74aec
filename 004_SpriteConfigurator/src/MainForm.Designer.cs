namespace SpriteConfigurator
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this._mainTabControl = new System.Windows.Forms.TabControl();
            this._mainTab = new System.Windows.Forms.TabPage();
            this._treeviewSplitContainer = new System.Windows.Forms.SplitContainer();
            this._treeview = new System.Windows.Forms.TreeView();
            this._helpSplitContainer = new System.Windows.Forms.SplitContainer();
            this._descriptionTextBox = new System.Windows.Forms.RichTextBox();
            this._helpTitleLabel = new System.Windows.Forms.Label();
            this._sectionTitlePanel = new System.Windows.Forms.Panel();
            this._groupTitleLabel = new System.Windows.Forms.Label();
            this._mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._writeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this._systemIdMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._commissionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.technicalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._importPolygonsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._openButton = new System.Windows.Forms.ToolStripButton();
            this._saveButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._readButton = new System.Windows.Forms.ToolStripButton();
            this._writeButton = new System.Windows.Forms.ToolStripButton();
            this._validateButton = new System.Windows.Forms.ToolStripButton();
            this._infoButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this._systemIdButton = new System.Windows.Forms.ToolStripButton();
            this._commissionButton = new System.Windows.Forms.ToolStripButton();
            this._orientationButton = new System.Windows.Forms.ToolStripButton();
            this._getChannelButton = new System.Windows.Forms.ToolStripButton();
            this._mainTabControl.SuspendLayout();
            this._mainTab.SuspendLayout();
            this._treeviewSplitContainer.Panel1.SuspendLayout();
            this._treeviewSplitContainer.Panel2.SuspendLayout();
            this._treeviewSplitContainer.SuspendLayout();
            this._helpSplitContainer.Panel2.SuspendLayout();
            this._helpSplitContainer.SuspendLayout();
            this._sectionTitlePanel.SuspendLayout();
            this._mainMenu.SuspendLayout();
            this._toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _mainTabControl
            // 
            this._mainTabControl.Controls.Add(this._mainTab);
            this._mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainTabControl.Location = new System.Drawing.Point(0, 78);
            this._mainTabControl.Margin = new System.Windows.Forms.Padding(0);
            this._mainTabControl.Name = "_mainTabControl";
            this._mainTabControl.SelectedIndex = 0;
            this._mainTabControl.Size = new System.Drawing.Size(984, 644);
            this._mainTabControl.TabIndex = 0;
            this._mainTabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabChanged);
            // 
            // _mainTab
            // 
            this._mainTab.AutoScroll = true;
            this._mainTab.Controls.Add(this._treeviewSplitContainer);
            this._mainTab.Location = new System.Drawing.Point(4, 22);
            this._mainTab.Name = "_mainTab";
            this._mainTab.Size = new System.Drawing.Size(976, 618);
            this._mainTab.TabIndex = 0;
            this._mainTab.Text = "Main";
            this._mainTab.UseVisualStyleBackColor = true;
            // 
            // _treeviewSplitContainer
            // 
            this._treeviewSplitContainer.BackColor = System.Drawing.Color.White;
            this._treeviewSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._treeviewSplitContainer.Location = new System.Drawing.Point(0, 0);
            this._treeviewSplitContainer.Name = "_treeviewSplitContainer";
            // 
            // _treeviewSplitContainer.Panel1
            // 
            this._treeviewSplitContainer.Panel1.Controls.Add(this._treeview);
            this._treeviewSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(3);
            // 
            // _treeviewSplitContainer.Panel2
            // 
            this._treeviewSplitContainer.Panel2.BackColor = System.Drawing.Color.Transparent;
            this._treeviewSplitContainer.Panel2.Controls.Add(this._helpSplitContainer);
            this._treeviewSplitContainer.Panel2.Controls.Add(this._sectionTitlePanel);
            this._treeviewSplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this._treeviewSplitContainer.Size = new System.Drawing.Size(976, 618);
            this._treeviewSplitContainer.SplitterDistance = 208;
            this._treeviewSplitContainer.SplitterIncrement = 5;
            this._treeviewSplitContainer.SplitterWidth = 5;
            this._treeviewSplitContainer.TabIndex = 0;
            // 
            // _treeview
            // 
            this._treeview.Dock = System.Windows.Forms.DockStyle.Fill;
            this._treeview.Location = new System.Drawing.Point(3, 3);
            this._treeview.Name = "_treeview";
            this._treeview.Size = new System.Drawing.Size(202, 612);
            this._treeview.TabIndex = 0;
            this._treeview.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnTreeviewSelect);
            // 
            // _helpSplitContainer
            // 
            this._helpSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._helpSplitContainer.Location = new System.Drawing.Point(3, 57);
            this._helpSplitContainer.Name = "_helpSplitContainer";
            this._helpSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _helpSplitContainer.Panel1
            // 
            this._helpSplitContainer.Panel1.AutoScroll = true;
            this._helpSplitContainer.Panel1.BackColor = System.Drawing.Color.Transparent;
            // 
            // _helpSplitContainer.Panel2
            // 
            this._helpSplitContainer.Panel2.AutoScroll = true;
            this._helpSplitContainer.Panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this._helpSplitContainer.Panel2.Controls.Add(this._descriptionTextBox);
            this._helpSplitContainer.Panel2.Controls.Add(this._helpTitleLabel);
            this._helpSplitContainer.Size = new System.Drawing.Size(757, 558);
            this._helpSplitContainer.SplitterDistance = 411;
            this._helpSplitContainer.TabIndex = 1;
            // 
            // _descriptionTextBox
            // 
            this._descriptionTextBox.BackColor = System.Drawing.Color.LightSteelBlue;
            this._descriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._descriptionTextBox.BulletIndent = 15;
            this._descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._descriptionTextBox.Location = new System.Drawing.Point(0, 25);
            this._descriptionTextBox.Name = "_descriptionTextBox";
            this._descriptionTextBox.ReadOnly = true;
            this._descriptionTextBox.Size = new System.Drawing.Size(757, 118);
            this._descriptionTextBox.TabIndex = 2;
            this._descriptionTextBox.Text = "";
            // 
            // _helpTitleLabel
            // 
            this._helpTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._helpTitleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._helpTitleLabel.Location = new System.Drawing.Point(0, 0);
            this._helpTitleLabel.Name = "_helpTitleLabel";
            this._helpTitleLabel.Padding = new System.Windows.Forms.Padding(12, 5, 5, 5);
            this._helpTitleLabel.Size = new System.Drawing.Size(757, 25);
            this._helpTitleLabel.TabIndex = 0;
            this._helpTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _sectionTitlePanel
            // 
            this._sectionTitlePanel.BackColor = System.Drawing.Color.SkyBlue;
            this._sectionTitlePanel.Controls.Add(this._groupTitleLabel);
            this._sectionTitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._sectionTitlePanel.Location = new System.Drawing.Point(3, 3);
            this._sectionTitlePanel.Name = "_sectionTitlePanel";
            this._sectionTitlePanel.Size = new System.Drawing.Size(757, 54);
            this._sectionTitlePanel.TabIndex = 0;
            // 
            // _groupTitleLabel
            // 
            this._groupTitleLabel.BackColor = System.Drawing.Color.LightSteelBlue;
            this._groupTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._groupTitleLabel.Font = new System.Drawing.Font("Verdana", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._groupTitleLabel.Location = new System.Drawing.Point(0, 0);
            this._groupTitleLabel.Name = "_groupTitleLabel";
            this._groupTitleLabel.Size = new System.Drawing.Size(757, 54);
            this._groupTitleLabel.TabIndex = 0;
            this._groupTitleLabel.Text = "Group Title";
            this._groupTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _mainMenu
            // 
            this._mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.programToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this._mainMenu.Location = new System.Drawing.Point(0, 0);
            this._mainMenu.Name = "_mainMenu";
            this._mainMenu.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this._mainMenu.Size = new System.Drawing.Size(984, 24);
            this._mainMenu.TabIndex = 2;
            this._mainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this._saveMenuItem,
            this.toolStripSeparator2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.OnOpenFile);
            // 
            // _saveMenuItem
            // 
            this._saveMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("_saveMenuItem.Image")));
            this._saveMenuItem.Name = "_saveMenuItem";
            this._saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this._saveMenuItem.Size = new System.Drawing.Size(155, 22);
            this._saveMenuItem.Text = "&Save...";
            this._saveMenuItem.Click += new System.EventHandler(this.OnSaveFile);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // programToolStripMenuItem
            // 
            this.programToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readToolStripMenuItem,
            this._writeMenuItem,
            this.toolStripSeparator4,
            this._systemIdMenuItem,
            this._commissionMenuItem});
            this.programToolStripMenuItem.Name = "programToolStripMenuItem";
            this.programToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.programToolStripMenuItem.Text = "&Program";
            // 
            // readToolStripMenuItem
            // 
            this.readToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("readToolStripMenuItem.Image")));
            this.readToolStripMenuItem.Name = "readToolStripMenuItem";
            this.readToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.readToolStripMenuItem.Text = "&Read...";
            this.readToolStripMenuItem.Click += new System.EventHandler(this.OnReadConfig);
            // 
            // _writeMenuItem
            // 
            this._writeMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("_writeMenuItem.Image")));
            this._writeMenuItem.Name = "_writeMenuItem";
            this._writeMenuItem.Size = new System.Drawing.Size(150, 22);
            this._writeMenuItem.Text = "&Write...";
            this._writeMenuItem.Click += new System.EventHandler(this.OnWriteConfig);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(147, 6);
            // 
            // _systemIdMenuItem
            // 
            this._systemIdMenuItem.Name = "_systemIdMenuItem";
            this._systemIdMenuItem.Size = new System.Drawing.Size(150, 22);
            this._systemIdMenuItem.Text = "&System ID...";
            this._systemIdMenuItem.Click += new System.EventHandler(this.OnSystemIdClicked);
            // 
            // _commissionMenuItem
            // 
            this._commissionMenuItem.Name = "_commissionMenuItem";
            this._commissionMenuItem.Size = new System.Drawing.Size(150, 22);
            this._commissionMenuItem.Text = "&Commission...";
            this._commissionMenuItem.Click += new System.EventHandler(this.OnCommissionClicked);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.technicalToolStripMenuItem,
            this._debugToolStripMenuItem,
            this._importPolygonsMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.optionsToolStripMenuItem.Text = "&Settings...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.OnOptionsClicked);
            // 
            // technicalToolStripMenuItem
            // 
            this.technicalToolStripMenuItem.Name = "technicalToolStripMenuItem";
            this.technicalToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.technicalToolStripMenuItem.Text = "&Expert Mode";
            this.technicalToolStripMenuItem.Click += new System.EventHandler(this.OnTechnicalClicked);
            // 
            // _debugToolStripMenuItem
            // 
            this._debugToolStripMenuItem.Enabled = false;
            this._debugToolStripMenuItem.Name = "_debugToolStripMenuItem";
            this._debugToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this._debugToolStripMenuItem.Text = "&Debug";
            this._debugToolStripMenuItem.Visible = false;
            this._debugToolStripMenuItem.Click += new System.EventHandler(this.OnDebugClicked);
            // 
            // _importPolygonsMenuItem
            // 
            this._importPolygonsMenuItem.Name = "_importPolygonsMenuItem";
            this._importPolygonsMenuItem.Size = new System.Drawing.Size(220, 22);
            this._importPolygonsMenuItem.Text = "&Import Sprite Polygon File...";
            this._importPolygonsMenuItem.Click += new System.EventHandler(this.OnImportPolygons);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.OnAboutClicked);
            // 
            // _toolStrip
            // 
            this._toolStrip.AllowItemReorder = true;
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._openButton,
            this._saveButton,
            this.toolStripSeparator1,
            this._readButton,
            this._writeButton,
            this._validateButton,
            this._infoButton,
            this.toolStripSeparator3,
            this._systemIdButton,
            this._commissionButton,
            this._orientationButton,
            this._getChannelButton});
            this._toolStrip.Location = new System.Drawing.Point(0, 24);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._toolStrip.Size = new System.Drawing.Size(984, 54);
            this._toolStrip.TabIndex = 1;
            this._toolStrip.Text = "_toolStrip";
            // 
            // _openButton
            // 
            this._openButton.Image = ((System.Drawing.Image)(resources.GetObject("_openButton.Image")));
            this._openButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._openButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._openButton.Name = "_openButton";
            this._openButton.Size = new System.Drawing.Size(40, 51);
            this._openButton.Text = "Open";
            this._openButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this._openButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._openButton.Click += new System.EventHandler(this.OnOpenFile);
            // 
            // _saveButton
            // 
            this._saveButton.Image = ((System.Drawing.Image)(resources.GetObject("_saveButton.Image")));
            this._saveButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._saveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._saveButton.Name = "_saveButton";
            this._saveButton.Size = new System.Drawing.Size(36, 51);
            this._saveButton.Text = "Save";
            this._saveButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._saveButton.Click += new System.EventHandler(this.OnSaveFile);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // _readButton
            // 
            this._readButton.Image = ((System.Drawing.Image)(resources.GetObject("_readButton.Image")));
            this._readButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._readButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._readButton.Name = "_readButton";
            this._readButton.Size = new System.Drawing.Size(37, 51);
            this._readButton.Text = "Read";
            this._readButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._readButton.Click += new System.EventHandler(this.OnReadConfig);
            // 
            // _writeButton
            // 
            this._writeButton.Image = ((System.Drawing.Image)(resources.GetObject("_writeButton.Image")));
            this._writeButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._writeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._writeButton.Name = "_writeButton";
            this._writeButton.Size = new System.Drawing.Size(39, 51);
            this._writeButton.Text = "Write";
            this._writeButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._writeButton.Click += new System.EventHandler(this.OnWriteConfig);
            // 
            // _validateButton
            // 
            this._validateButton.Image = ((System.Drawing.Image)(resources.GetObject("_validateButton.Image")));
            this._validateButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._validateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._validateButton.Name = "_validateButton";
            this._validateButton.Size = new System.Drawing.Size(53, 51);
            this._validateButton.Text = "Validate";
            this._validateButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._validateButton.Click += new System.EventHandler(this.OnValidateClicked);
            // 
            // _infoButton
            // 
            this._infoButton.Image = ((System.Drawing.Image)(resources.GetObject("_infoButton.Image")));
            this._infoButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._infoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._infoButton.Name = "_infoButton";
            this._infoButton.Size = new System.Drawing.Size(53, 51);
            this._infoButton.Text = "Get Info";
            this._infoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._infoButton.Click += new System.EventHandler(this.OnInfoClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // _systemIdButton
            // 
            this._systemIdButton.Image = ((System.Drawing.Image)(resources.GetObject("_systemIdButton.Image")));
            this._systemIdButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._systemIdButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._systemIdButton.Name = "_systemIdButton";
            this._systemIdButton.Size = new System.Drawing.Size(63, 51);
            this._systemIdButton.Text = "System ID";
            this._systemIdButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._systemIdButton.Click += new System.EventHandler(this.OnSystemIdClicked);
            // 
            // _commissionButton
            // 
            this._commissionButton.Image = ((System.Drawing.Image)(resources.GetObject("_commissionButton.Image")));
            this._commissionButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._commissionButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._commissionButton.Name = "_commissionButton";
            this._commissionButton.Size = new System.Drawing.Size(78, 51);
            this._commissionButton.Text = "Commission";
            this._commissionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._commissionButton.Click += new System.EventHandler(this.OnCommissionClicked);
            // 
            // _orientationButton
            // 
            this._orientationButton.Image = ((System.Drawing.Image)(resources.GetObject("_orientationButton.Image")));
            this._orientationButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._orientationButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._orientationButton.Name = "_orientationButton";
            this._orientationButton.Size = new System.Drawing.Size(71, 51);
            this._orientationButton.Text = "Orientation";
            this._orientationButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._orientationButton.Click += new System.EventHandler(this.OnOrientationClicked);
            // 
            // _getChannelButton
            // 
            this._getChannelButton.Image = ((System.Drawing.Image)(resources.GetObject("_getChannelButton.Image")));
            this._getChannelButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this._getChannelButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._getChannelButton.Name = "_getChannelButton";
            this._getChannelButton.Size = new System.Drawing.Size(84, 51);
            this._getChannelButton.Text = "Read Channel";
            this._getChannelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this._getChannelButton.Click += new System.EventHandler(this.OnChannelClicked);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 722);
            this.Controls.Add(this._mainTabControl);
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this._mainMenu);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Nordafen Configurator";
            this._mainTabControl.ResumeLayout(false);
            this._mainTab.ResumeLayout(false);
            this._treeviewSplitContainer.Panel1.ResumeLayout(false);
            this._treeviewSplitContainer.Panel2.ResumeLayout(false);
            this._treeviewSplitContainer.ResumeLayout(false);
            this._helpSplitContainer.Panel2.ResumeLayout(false);
            this._helpSplitContainer.ResumeLayout(false);
            this._sectionTitlePanel.ResumeLayout(false);
            this._mainMenu.ResumeLayout(false);
            this._mainMenu.PerformLayout();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TabControl _mainTabControl;
        private System.Windows.Forms.TabPage _mainTab;
        private System.Windows.Forms.MenuStrip _mainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _saveMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.SplitContainer _treeviewSplitContainer;
        private System.Windows.Forms.TreeView _treeview;
        private System.Windows.Forms.SplitContainer _helpSplitContainer;
        private System.Windows.Forms.Label _helpTitleLabel;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _writeMenuItem;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _openButton;
        private System.Windows.Forms.ToolStripButton _saveButton;
        private System.Windows.Forms.ToolStripButton _readButton;
        private System.Windows.Forms.ToolStripButton _writeButton;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem technicalToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem _debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton _validateButton;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton _systemIdButton;
        private System.Windows.Forms.ToolStripButton _commissionButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem _systemIdMenuItem;
        private System.Windows.Forms.ToolStripMenuItem _commissionMenuItem;
        private System.Windows.Forms.ToolStripButton _orientationButton;
        private System.Windows.Forms.ToolStripButton _getChannelButton;
        private System.Windows.Forms.Panel _sectionTitlePanel;
        private System.Windows.Forms.Label _groupTitleLabel;
        private System.Windows.Forms.RichTextBox _descriptionTextBox;
        private System.Windows.Forms.ToolStripButton _infoButton;
        private System.Windows.Forms.ToolStripMenuItem _importPolygonsMenuItem;
    }
}
