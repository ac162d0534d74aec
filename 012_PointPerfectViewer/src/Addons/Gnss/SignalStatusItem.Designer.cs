using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PointPerfectViewer.Addons.Gnss
{
    public class SignalStatusItem : UserControl
    {
        public const string NoValue = "---";
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.SplitContainer _splitContainer;

        private RoundPanel _locationPanel;
        private TableLayoutPanel _locationTable;
        private Label _fixStatus;
        private Label statusLabel;
        private Label _time;
        private Label timeLabel;
        private Label _longitude;
        private Label longitudeLabel;
        private Label _latitude;
        private Label latitudeLabel;

        private RoundPanel _accuracyPanel;
        private TableLayoutPanel _accuracyTable;
        private Label threeDAccuracyLabel;
        private Label _threeDimentionalAccuracy;
        private Label qualityLabel;
        private Label _quality;
        private Label twoDAccuracyLabel;
        private Label _twoDimentionalAccuracy;
        private Label _augmentations;
        private Label augmentationsLabel;
        private Label _lengthLabel;
        private Label _headingLabel;
        private Label _length;
        private Label _heading;

        public string FixStatus
        {
            set { _fixStatus.Text = value; }
        }

        public Color StatusColor
        {
            set { _fixStatus.ForeColor = value; }
        }

        public string Longitude
        {
            set { _longitude.Text = !String.IsNullOrEmpty(value) ? value : NoValue; }
        }

        public string Latitude
        {
            set { _latitude.Text = !String.IsNullOrEmpty(value) ? value : NoValue; }
        }

        public DateTime? Time
        {
            set { _time.Text = value?.ToLocalTime().ToString() ?? NoValue; }
        }

        public string CorrectionsUsed
        {
            set { _augmentations.Text = !String.IsNullOrEmpty(value) ? value : NoValue; }
        }

        public string Quality
        {
            set { _quality.Text = !String.IsNullOrEmpty(value) ? Nordafen.Common.Utility.PascalCase.AddSpaces(value) : NoValue; }

        }

        public double? TwoDimentionalAccuracy
        {
            set { _twoDimentionalAccuracy.Text = value.HasValue ? $"{value}m" : NoValue; }
        }

        public double? ThreeDimentionalAccuracy
        {
            set { _threeDimentionalAccuracy.Text = value.HasValue ? $"{value}m" : NoValue; }
        }

        public double? Heading
        {
            set { _heading.Text = value.HasValue ? $"{value}°" : NoValue; }
        }

        public double? Length
        {
            set { _length.Text = value.HasValue ? $"{value}m" : NoValue; }
        }

        public SignalStatusItem()
        {
            this.InitializeComponent();

            this._locationPanel.BackColor = AC.SecondaryColor;
            this._accuracyPanel.BackColor = AC.SecondaryColor;
            this.UpdateStatusControls();
        }


        void UpdateStatusControls()
        {
            if(CPU.C.Rtk.Mode != PointPerfectLib.RtkMode.Disabled)
            {
                this._accuracyTable.RowCount = 6;
                this._accuracyTable.SetCellPosition(this._augmentations, new TableLayoutPanelCellPosition(1,5));
                this._accuracyTable.SetCellPosition(this.augmentationsLabel, new TableLayoutPanelCellPosition(0,5));

                this._accuracyTable.SetCellPosition(this._heading, new TableLayoutPanelCellPosition(1,3));
                this._accuracyTable.SetCellPosition(this._headingLabel, new TableLayoutPanelCellPosition(0,3));
                this._accuracyTable.SetCellPosition(this._length, new TableLayoutPanelCellPosition(1,4));
                this._accuracyTable.SetCellPosition(this._lengthLabel, new TableLayoutPanelCellPosition(0,4));

                this._heading.Visible = true;
                this._headingLabel.Visible = true;
                this._length.Visible = true;
                this._lengthLabel.Visible = true;
            }
            else
            {
                this._accuracyTable.RowCount = 4;
                this._accuracyTable.SetCellPosition(this._augmentations, new TableLayoutPanelCellPosition(1,3));
                this._accuracyTable.SetCellPosition(this.augmentationsLabel, new TableLayoutPanelCellPosition(0,3));
                this._heading.Visible = false;
                this._headingLabel.Visible = false;
                this._length.Visible = false;
                this._lengthLabel.Visible = false;
            }
        }


        public void ClearValues()
        {
            CorrectionsUsed = Latitude = Longitude = null;
            Time = null;
            Quality = null;
            TwoDimentionalAccuracy = ThreeDimentionalAccuracy = null;
            Heading = Length = null;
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._locationPanel = new RoundPanel();
            this._locationTable = new System.Windows.Forms.TableLayoutPanel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.timeLabel = new System.Windows.Forms.Label();
            this.longitudeLabel = new System.Windows.Forms.Label();
            this.latitudeLabel = new System.Windows.Forms.Label();
            this._fixStatus = new System.Windows.Forms.Label();
            this._time = new System.Windows.Forms.Label();
            this._longitude = new System.Windows.Forms.Label();
            this._latitude = new System.Windows.Forms.Label();
            this._accuracyPanel = new RoundPanel();
            this._accuracyTable = new System.Windows.Forms.TableLayoutPanel();
            this._length = new System.Windows.Forms.Label();
            this._heading = new System.Windows.Forms.Label();
            this.augmentationsLabel = new System.Windows.Forms.Label();
            this._augmentations = new System.Windows.Forms.Label();
            this.threeDAccuracyLabel = new System.Windows.Forms.Label();
            this.qualityLabel = new System.Windows.Forms.Label();
            this._quality = new System.Windows.Forms.Label();
            this.twoDAccuracyLabel = new System.Windows.Forms.Label();
            this._lengthLabel = new System.Windows.Forms.Label();
            this._headingLabel = new System.Windows.Forms.Label();
            this._threeDimentionalAccuracy = new System.Windows.Forms.Label();
            this._twoDimentionalAccuracy = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this._locationPanel.SuspendLayout();
            this._locationTable.SuspendLayout();
            this._accuracyPanel.SuspendLayout();
            this._accuracyTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.BackColor = System.Drawing.Color.Transparent;
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._locationPanel);
            this._splitContainer.Panel1MinSize = 0;
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this._accuracyPanel);
            this._splitContainer.Panel2MinSize = 0;
            this._splitContainer.Size = new System.Drawing.Size(351, 372);
            this._splitContainer.SplitterDistance = 159;
            this._splitContainer.SplitterWidth = 8;
            this._splitContainer.TabIndex = 1;
            this._splitContainer.IsSplitterFixed = true;
            // 
            // _locationPanel
            // 
            this._locationPanel.AutoSize = true;
            this._locationPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._locationPanel.BackColor = System.Drawing.Color.Transparent;
            this._locationPanel.Controls.Add(this._locationTable);
            this._locationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._locationPanel.Location = new System.Drawing.Point(0, 0);
            this._locationPanel.Name = "_locationPanel";
            this._locationPanel.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
            this._locationPanel.Radius = 15;
            this._locationPanel.Size = new System.Drawing.Size(351, 159);
            this._locationPanel.TabIndex = 0;
            this._locationPanel.TabStop = false;
            this._locationPanel.Text = "Location";
            this._locationPanel.TitleBackColor = System.Drawing.Color.SteelBlue;
            this._locationPanel.TitleFont = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Bold);
            this._locationPanel.TitleForeColor = System.Drawing.Color.White;
            this._locationPanel.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
            this._locationPanel.TitlePadding = 3;
            // 
            // _locationTable
            // 
            this._locationTable.ColumnCount = 2;
            this._locationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this._locationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this._locationTable.Controls.Add(this.statusLabel, 0, 0);
            this._locationTable.Controls.Add(this.timeLabel, 0, 1);
            this._locationTable.Controls.Add(this.longitudeLabel, 0, 3);
            this._locationTable.Controls.Add(this.latitudeLabel, 0, 2);
            this._locationTable.Controls.Add(this._fixStatus, 1, 0);
            this._locationTable.Controls.Add(this._time, 1, 1);
            this._locationTable.Controls.Add(this._longitude, 1, 3);
            this._locationTable.Controls.Add(this._latitude, 1, 2);
            this._locationTable.Dock = System.Windows.Forms.DockStyle.Top;
            this._locationTable.Location = new System.Drawing.Point(3, 36);
            this._locationTable.Name = "_locationTable";
            this._locationTable.RowCount = 4;
            this._locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._locationTable.Size = new System.Drawing.Size(345, 108);
            this._locationTable.TabIndex = 1;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.Location = new System.Drawing.Point(3, 0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(132, 25);
            this.statusLabel.TabIndex = 6;
            this.statusLabel.Text = "Status";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timeLabel
            // 
            this.timeLabel.AutoSize = true;
            this.timeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.timeLabel.Location = new System.Drawing.Point(3, 25);
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(132, 25);
            this.timeLabel.TabIndex = 4;
            this.timeLabel.Text = "Time";
            this.timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // longitudeLabel
            // 
            this.longitudeLabel.AutoSize = true;
            this.longitudeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.longitudeLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.longitudeLabel.Location = new System.Drawing.Point(3, 75);
            this.longitudeLabel.Name = "longitudeLabel";
            this.longitudeLabel.Size = new System.Drawing.Size(132, 33);
            this.longitudeLabel.TabIndex = 2;
            this.longitudeLabel.Text = "Longitude";
            this.longitudeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // latitudeLabel
            // 
            this.latitudeLabel.AutoSize = true;
            this.latitudeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.latitudeLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.latitudeLabel.Location = new System.Drawing.Point(3, 50);
            this.latitudeLabel.Name = "latitudeLabel";
            this.latitudeLabel.Size = new System.Drawing.Size(132, 25);
            this.latitudeLabel.TabIndex = 0;
            this.latitudeLabel.Text = "Latitude";
            this.latitudeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _fixStatus
            // 
            this._fixStatus.AutoSize = true;
            this._fixStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this._fixStatus.Location = new System.Drawing.Point(141, 0);
            this._fixStatus.Name = "_fixStatus";
            this._fixStatus.Size = new System.Drawing.Size(201, 25);
            this._fixStatus.TabIndex = 7;
            this._fixStatus.Text = "----";
            this._fixStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _time
            // 
            this._time.AutoSize = true;
            this._time.Dock = System.Windows.Forms.DockStyle.Fill;
            this._time.Location = new System.Drawing.Point(141, 25);
            this._time.Name = "_time";
            this._time.Size = new System.Drawing.Size(201, 25);
            this._time.TabIndex = 5;
            this._time.Text = "----";
            this._time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _longitude
            // 
            this._longitude.AutoSize = true;
            this._longitude.Dock = System.Windows.Forms.DockStyle.Fill;
            this._longitude.Location = new System.Drawing.Point(141, 75);
            this._longitude.Name = "_longitude";
            this._longitude.Size = new System.Drawing.Size(201, 33);
            this._longitude.TabIndex = 3;
            this._longitude.Text = "----";
            this._longitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _latitude
            // 
            this._latitude.AutoSize = true;
            this._latitude.Dock = System.Windows.Forms.DockStyle.Fill;
            this._latitude.Location = new System.Drawing.Point(141, 50);
            this._latitude.Name = "_latitude";
            this._latitude.Size = new System.Drawing.Size(201, 25);
            this._latitude.TabIndex = 1;
            this._latitude.Text = "----";
            this._latitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _accuracyPanel
            // 
            this._accuracyPanel.AutoSize = true;
            this._accuracyPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._accuracyPanel.BackColor = System.Drawing.Color.Transparent;
            this._accuracyPanel.Controls.Add(this._accuracyTable);
            this._accuracyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._accuracyPanel.Location = new System.Drawing.Point(0, 0);
            this._accuracyPanel.Name = "_accuracyPanel";
            this._accuracyPanel.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
            this._accuracyPanel.Radius = 15;
            this._accuracyPanel.Size = new System.Drawing.Size(351, 205);
            this._accuracyPanel.TabIndex = 0;
            this._accuracyPanel.TabStop = false;
            this._accuracyPanel.Text = "Accuracy";
            this._accuracyPanel.TitleBackColor = System.Drawing.Color.SteelBlue;
            this._accuracyPanel.TitleFont = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Bold);
            this._accuracyPanel.TitleForeColor = System.Drawing.Color.White;
            this._accuracyPanel.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
            this._accuracyPanel.TitlePadding = 3;
            // 
            // _accuracyTable
            // 
            this._accuracyTable.ColumnCount = 2;
            this._accuracyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this._accuracyTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this._accuracyTable.Controls.Add(this._length, 1, 4);
            this._accuracyTable.Controls.Add(this._heading, 1, 3);
            this._accuracyTable.Controls.Add(this.augmentationsLabel, 0, 5);
            this._accuracyTable.Controls.Add(this._augmentations, 1, 5);
            this._accuracyTable.Controls.Add(this.threeDAccuracyLabel, 0, 2);
            this._accuracyTable.Controls.Add(this.qualityLabel, 0, 0);
            this._accuracyTable.Controls.Add(this._quality, 1, 0);
            this._accuracyTable.Controls.Add(this.twoDAccuracyLabel, 0, 1);
            this._accuracyTable.Controls.Add(this._lengthLabel, 0, 4);
            this._accuracyTable.Controls.Add(this._headingLabel, 0, 3);
            this._accuracyTable.Controls.Add(this._threeDimentionalAccuracy, 1, 2);
            this._accuracyTable.Controls.Add(this._twoDimentionalAccuracy, 1, 1);
            this._accuracyTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this._accuracyTable.Location = new System.Drawing.Point(3, 36);
            this._accuracyTable.Name = "_accuracyTable";
            this._accuracyTable.RowCount = 6;
            this._accuracyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._accuracyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._accuracyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._accuracyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._accuracyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._accuracyTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this._accuracyTable.Size = new System.Drawing.Size(345, 159);
            this._accuracyTable.TabIndex = 1;
            // 
            // _length
            // 
            this._length.AutoSize = true;
            this._length.Dock = System.Windows.Forms.DockStyle.Fill;
            this._length.Location = new System.Drawing.Point(141, 104);
            this._length.Name = "_length";
            this._length.Size = new System.Drawing.Size(201, 26);
            this._length.TabIndex = 14;
            this._length.Text = "----";
            this._length.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _heading
            // 
            this._heading.AutoSize = true;
            this._heading.Dock = System.Windows.Forms.DockStyle.Fill;
            this._heading.Location = new System.Drawing.Point(141, 78);
            this._heading.Name = "_heading";
            this._heading.Size = new System.Drawing.Size(201, 26);
            this._heading.TabIndex = 13;
            this._heading.Text = "----";
            this._heading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // augmentationsLabel
            // 
            this.augmentationsLabel.AutoSize = true;
            this.augmentationsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.augmentationsLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.augmentationsLabel.Location = new System.Drawing.Point(3, 130);
            this.augmentationsLabel.Name = "augmentationsLabel";
            this.augmentationsLabel.Size = new System.Drawing.Size(132, 29);
            this.augmentationsLabel.TabIndex = 9;
            this.augmentationsLabel.Text = "Augmentations";
            this.augmentationsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _augmentations
            // 
            this._augmentations.AutoSize = true;
            this._augmentations.Dock = System.Windows.Forms.DockStyle.Fill;
            this._augmentations.Location = new System.Drawing.Point(141, 130);
            this._augmentations.Name = "_augmentations";
            this._augmentations.Size = new System.Drawing.Size(201, 29);
            this._augmentations.TabIndex = 10;
            this._augmentations.Text = "----";
            this._augmentations.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // threeDAccuracyLabel
            // 
            this.threeDAccuracyLabel.AutoSize = true;
            this.threeDAccuracyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.threeDAccuracyLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.threeDAccuracyLabel.Location = new System.Drawing.Point(3, 52);
            this.threeDAccuracyLabel.Name = "threeDAccuracyLabel";
            this.threeDAccuracyLabel.Size = new System.Drawing.Size(132, 26);
            this.threeDAccuracyLabel.TabIndex = 6;
            this.threeDAccuracyLabel.Text = "3D Accuracy";
            this.threeDAccuracyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // qualityLabel
            // 
            this.qualityLabel.AutoSize = true;
            this.qualityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualityLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.qualityLabel.Location = new System.Drawing.Point(3, 0);
            this.qualityLabel.Name = "qualityLabel";
            this.qualityLabel.Size = new System.Drawing.Size(132, 26);
            this.qualityLabel.TabIndex = 1;
            this.qualityLabel.Text = "Quality";
            this.qualityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _quality
            // 
            this._quality.AutoSize = true;
            this._quality.Dock = System.Windows.Forms.DockStyle.Fill;
            this._quality.Location = new System.Drawing.Point(141, 0);
            this._quality.Name = "_quality";
            this._quality.Size = new System.Drawing.Size(201, 26);
            this._quality.TabIndex = 2;
            this._quality.Text = "----";
            this._quality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // twoDAccuracyLabel
            // 
            this.twoDAccuracyLabel.AutoSize = true;
            this.twoDAccuracyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.twoDAccuracyLabel.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.twoDAccuracyLabel.Location = new System.Drawing.Point(3, 26);
            this.twoDAccuracyLabel.Name = "twoDAccuracyLabel";
            this.twoDAccuracyLabel.Size = new System.Drawing.Size(132, 26);
            this.twoDAccuracyLabel.TabIndex = 3;
            this.twoDAccuracyLabel.Text = "2D Accuracy";
            this.twoDAccuracyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lengthLabel
            // 
            this._lengthLabel.AutoSize = true;
            this._lengthLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lengthLabel.Font = new System.Drawing.Font("Verdana", 9.75F);
            this._lengthLabel.Location = new System.Drawing.Point(3, 104);
            this._lengthLabel.Name = "_lengthLabel";
            this._lengthLabel.Size = new System.Drawing.Size(132, 26);
            this._lengthLabel.TabIndex = 11;
            this._lengthLabel.Text = "Length";
            this._lengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _headingLabel
            // 
            this._headingLabel.AutoSize = true;
            this._headingLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._headingLabel.Font = new System.Drawing.Font("Verdana", 9.75F);
            this._headingLabel.Location = new System.Drawing.Point(3, 78);
            this._headingLabel.Name = "_headingLabel";
            this._headingLabel.Size = new System.Drawing.Size(132, 26);
            this._headingLabel.TabIndex = 12;
            this._headingLabel.Text = "Heading";
            this._headingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _threeDimentionalAccuracy
            // 
            this._threeDimentionalAccuracy.AutoSize = true;
            this._threeDimentionalAccuracy.Dock = System.Windows.Forms.DockStyle.Fill;
            this._threeDimentionalAccuracy.Location = new System.Drawing.Point(141, 52);
            this._threeDimentionalAccuracy.Name = "_threeDimentionalAccuracy";
            this._threeDimentionalAccuracy.Size = new System.Drawing.Size(201, 26);
            this._threeDimentionalAccuracy.TabIndex = 5;
            this._threeDimentionalAccuracy.Text = "----";
            this._threeDimentionalAccuracy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _twoDimentionalAccuracy
            // 
            this._twoDimentionalAccuracy.AutoSize = true;
            this._twoDimentionalAccuracy.Dock = System.Windows.Forms.DockStyle.Fill;
            this._twoDimentionalAccuracy.Location = new System.Drawing.Point(141, 26);
            this._twoDimentionalAccuracy.Name = "_twoDimentionalAccuracy";
            this._twoDimentionalAccuracy.Size = new System.Drawing.Size(201, 26);
            this._twoDimentionalAccuracy.TabIndex = 4;
            this._twoDimentionalAccuracy.Text = "----";
            this._twoDimentionalAccuracy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SignalStatusItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "SignalStatusItem";
            this.Size = new System.Drawing.Size(351, 372);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel1.PerformLayout();
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            this._locationPanel.ResumeLayout(false);
            this._locationTable.ResumeLayout(false);
            this._locationTable.PerformLayout();
            this._accuracyPanel.ResumeLayout(false);
            this._accuracyTable.ResumeLayout(false);
            this._accuracyTable.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
