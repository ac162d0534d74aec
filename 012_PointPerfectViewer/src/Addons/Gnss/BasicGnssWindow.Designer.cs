namespace PointPerfectViewer.Addons.Gnss
{
    partial class BasicGnssWindow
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
  
        private RoundPanel _locationPanel;
        private System.Windows.Forms.TableLayoutPanel _locationTable;
        private System.Windows.Forms.Label _statusLabel;
        private System.Windows.Forms.Label _timeLabel;
        private System.Windows.Forms.Label _latitudeLabel;
        private System.Windows.Forms.Label _longitudeLabel;
        private System.Windows.Forms.Label _fixStatus;
        private System.Windows.Forms.Label _time;
        private System.Windows.Forms.Label _latitude;
        private System.Windows.Forms.Label _longitude;
        private System.Windows.Forms.Label _quality;
        private System.Windows.Forms.Label _qualityLabel;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasicGnssWindow));
            _locationPanel = new RoundPanel();
            _locationTable = new System.Windows.Forms.TableLayoutPanel();
            _quality = new System.Windows.Forms.Label();
            _qualityLabel = new System.Windows.Forms.Label();
            _statusLabel = new System.Windows.Forms.Label();
            _timeLabel = new System.Windows.Forms.Label();
            _latitudeLabel = new System.Windows.Forms.Label();
            _longitudeLabel = new System.Windows.Forms.Label();
            _fixStatus = new System.Windows.Forms.Label();
            _time = new System.Windows.Forms.Label();
            _latitude = new System.Windows.Forms.Label();
            _longitude = new System.Windows.Forms.Label();
            _fillerPanel.SuspendLayout();
            _locationPanel.SuspendLayout();
            _locationTable.SuspendLayout();
            SuspendLayout();
            // 
            // _fillerPanel
            // 
            _fillerPanel.Controls.Add(_locationPanel);
            _fillerPanel.Size = new System.Drawing.Size(375, 198);
            // 
            // _locationPanel
            // 
            _locationPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            _locationPanel.BackColor = System.Drawing.Color.Transparent;
            _locationPanel.Controls.Add(_locationTable);
            _locationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            _locationPanel.Location = new System.Drawing.Point(8, 8);
            _locationPanel.Name = "_locationPanel";
            _locationPanel.Padding = new System.Windows.Forms.Padding(3, 22, 3, 10);
            _locationPanel.Radius = 15;
            _locationPanel.Size = new System.Drawing.Size(359, 181);
            _locationPanel.TabIndex = 1;
            _locationPanel.TabStop = false;
            _locationPanel.Text = "Location";
            _locationPanel.TitleBackColor = System.Drawing.Color.SteelBlue;
            _locationPanel.TitleFont = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Bold);
            _locationPanel.TitleForeColor = System.Drawing.Color.White;
            _locationPanel.TitleHatchStyle = System.Drawing.Drawing2D.HatchStyle.Percent60;
            _locationPanel.TitlePadding = 3;
            // 
            // _locationTable
            // 
            _locationTable.BackColor = System.Drawing.Color.Transparent;
            _locationTable.ColumnCount = 2;
            _locationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            _locationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            _locationTable.Controls.Add(_quality, 1, 4);
            _locationTable.Controls.Add(_qualityLabel, 0, 4);
            _locationTable.Controls.Add(_statusLabel, 0, 0);
            _locationTable.Controls.Add(_timeLabel, 0, 1);
            _locationTable.Controls.Add(_latitudeLabel, 0, 2);
            _locationTable.Controls.Add(_longitudeLabel, 0, 3);
            _locationTable.Controls.Add(_fixStatus, 1, 0);
            _locationTable.Controls.Add(_time, 1, 1);
            _locationTable.Controls.Add(_latitude, 1, 2);
            _locationTable.Controls.Add(_longitude, 1, 3);
            _locationTable.Dock = System.Windows.Forms.DockStyle.Fill;
            _locationTable.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            _locationTable.Location = new System.Drawing.Point(3, 36);
            _locationTable.Name = "_locationTable";
            _locationTable.RowCount = 5;
            _locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            _locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            _locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            _locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            _locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            _locationTable.Size = new System.Drawing.Size(353, 135);
            _locationTable.TabIndex = 0;
            // 
            // _quality
            // 
            _quality.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            _quality.AutoSize = true;
            _quality.Font = new System.Drawing.Font("Verdana", 8.25F);
            _quality.Location = new System.Drawing.Point(144, 108);
            _quality.Name = "_quality";
            _quality.Size = new System.Drawing.Size(27, 27);
            _quality.TabIndex = 9;
            _quality.Text = "----";
            _quality.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _qualityLabel
            // 
            _qualityLabel.AutoSize = true;
            _qualityLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _qualityLabel.Font = new System.Drawing.Font("Verdana", 9.75F);
            _qualityLabel.Location = new System.Drawing.Point(3, 108);
            _qualityLabel.Name = "_qualityLabel";
            _qualityLabel.Size = new System.Drawing.Size(135, 27);
            _qualityLabel.TabIndex = 8;
            _qualityLabel.Text = "Quality";
            _qualityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _statusLabel
            // 
            _statusLabel.AutoSize = true;
            _statusLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _statusLabel.Font = new System.Drawing.Font("Verdana", 9.75F);
            _statusLabel.Location = new System.Drawing.Point(3, 0);
            _statusLabel.Name = "_statusLabel";
            _statusLabel.Size = new System.Drawing.Size(135, 27);
            _statusLabel.TabIndex = 0;
            _statusLabel.Text = "Status";
            _statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _timeLabel
            // 
            _timeLabel.AutoSize = true;
            _timeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _timeLabel.Font = new System.Drawing.Font("Verdana", 9.75F);
            _timeLabel.Location = new System.Drawing.Point(3, 27);
            _timeLabel.Name = "_timeLabel";
            _timeLabel.Size = new System.Drawing.Size(135, 27);
            _timeLabel.TabIndex = 1;
            _timeLabel.Text = "Time";
            _timeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _latitudeLabel
            // 
            _latitudeLabel.AutoSize = true;
            _latitudeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _latitudeLabel.Font = new System.Drawing.Font("Verdana", 9.75F);
            _latitudeLabel.Location = new System.Drawing.Point(3, 54);
            _latitudeLabel.Name = "_latitudeLabel";
            _latitudeLabel.Size = new System.Drawing.Size(135, 27);
            _latitudeLabel.TabIndex = 2;
            _latitudeLabel.Text = "Latitude";
            _latitudeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _longitudeLabel
            // 
            _longitudeLabel.AutoSize = true;
            _longitudeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            _longitudeLabel.Font = new System.Drawing.Font("Verdana", 9.75F);
            _longitudeLabel.Location = new System.Drawing.Point(3, 81);
            _longitudeLabel.Name = "_longitudeLabel";
            _longitudeLabel.Size = new System.Drawing.Size(135, 27);
            _longitudeLabel.TabIndex = 3;
            _longitudeLabel.Text = "Longitude";
            _longitudeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _fixStatus
            // 
            _fixStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            _fixStatus.AutoSize = true;
            _fixStatus.Font = new System.Drawing.Font("Verdana", 8.25F);
            _fixStatus.Location = new System.Drawing.Point(144, 0);
            _fixStatus.Name = "_fixStatus";
            _fixStatus.Size = new System.Drawing.Size(27, 27);
            _fixStatus.TabIndex = 4;
            _fixStatus.Text = "----";
            _fixStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _time
            // 
            _time.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            _time.AutoSize = true;
            _time.Font = new System.Drawing.Font("Verdana", 8.25F);
            _time.Location = new System.Drawing.Point(144, 27);
            _time.Name = "_time";
            _time.Size = new System.Drawing.Size(27, 27);
            _time.TabIndex = 5;
            _time.Text = "----";
            _time.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _latitude
            // 
            _latitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            _latitude.AutoSize = true;
            _latitude.Font = new System.Drawing.Font("Verdana", 8.25F);
            _latitude.Location = new System.Drawing.Point(144, 54);
            _latitude.Name = "_latitude";
            _latitude.Size = new System.Drawing.Size(27, 27);
            _latitude.TabIndex = 6;
            _latitude.Text = "----";
            _latitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _longitude
            // 
            _longitude.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            _longitude.AutoSize = true;
            _longitude.Font = new System.Drawing.Font("Verdana", 8.25F);
            _longitude.Location = new System.Drawing.Point(144, 81);
            _longitude.Name = "_longitude";
            _longitude.Size = new System.Drawing.Size(27, 27);
            _longitude.TabIndex = 7;
            _longitude.Text = "----";
            _longitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BasicGnssWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(375, 198);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MinimumSize = new System.Drawing.Size(391, 39);
            Name = "BasicGnssWindow";
            Text = "GNSS Signal Status";
            _fillerPanel.ResumeLayout(false);
            _locationPanel.ResumeLayout(false);
            _locationTable.ResumeLayout(false);
            _locationTable.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
