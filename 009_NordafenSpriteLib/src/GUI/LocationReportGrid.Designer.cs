namespace Nordafen.SpriteLib.GUI {
    partial class LocationReportGrid {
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
        private void InitializeComponent() {
            this._grid = new System.Windows.Forms.DataGridView();
            this._logIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._eventColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._eventTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._fixTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._latitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._longitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._bearingColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._altitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._speedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._averageSpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._odometerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._runTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._idleTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._rssiColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._vioCurrentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._vioChangedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._waypointIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._vertSpeedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._confidenceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._horAccuracyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._vertAccuracyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._firmwareColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this.SuspendLayout();
            // 
            // _grid
            // 
            this._grid.AllowUserToAddRows = false;
            this._grid.AllowUserToOrderColumns = true;
            this._grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._logIdColumn,
            this._eventColumn,
            this._eventTimeColumn,
            this._fixTimeColumn,
            this._latitudeColumn,
            this._longitudeColumn,
            this._bearingColumn,
            this._altitudeColumn,
            this._speedColumn,
            this._averageSpeedColumn,
            this._odometerColumn,
            this._runTimeColumn,
            this._idleTimeColumn,
            this._rssiColumn,
            this._vioCurrentColumn,
            this._vioChangedColumn,
            this._waypointIdColumn,
            this._vertSpeedColumn,
            this._confidenceColumn,
            this._horAccuracyColumn,
            this._vertAccuracyColumn,
            this._firmwareColumn});
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.Location = new System.Drawing.Point(0, 0);
            this._grid.Name = "_grid";
            this._grid.ReadOnly = true;
            this._grid.Size = new System.Drawing.Size(653, 504);
            this._grid.TabIndex = 0;
            // 
            // _logIdColumn
            // 
            this._logIdColumn.HeaderText = "ID";
            this._logIdColumn.Name = "_logIdColumn";
            this._logIdColumn.ReadOnly = true;
            // 
            // _eventColumn
            // 
            this._eventColumn.HeaderText = "Event";
            this._eventColumn.Name = "_eventColumn";
            this._eventColumn.ReadOnly = true;
            // 
            // _eventTimeColumn
            // 
            this._eventTimeColumn.HeaderText = "Event Time";
            this._eventTimeColumn.Name = "_eventTimeColumn";
            this._eventTimeColumn.ReadOnly = true;
            // 
            // _fixTimeColumn
            // 
            this._fixTimeColumn.HeaderText = "GPS Fix Time";
            this._fixTimeColumn.Name = "_fixTimeColumn";
            this._fixTimeColumn.ReadOnly = true;
            // 
            // _latitudeColumn
            // 
            this._latitudeColumn.HeaderText = "Latitude";
            this._latitudeColumn.Name = "_latitudeColumn";
            this._latitudeColumn.ReadOnly = true;
            // 
            // _longitudeColumn
            // 
            this._longitudeColumn.HeaderText = "Longitude";
            this._longitudeColumn.Name = "_longitudeColumn";
            this._longitudeColumn.ReadOnly = true;
            // 
            // _bearingColumn
            // 
            this._bearingColumn.HeaderText = "Bearing";
            this._bearingColumn.Name = "_bearingColumn";
            this._bearingColumn.ReadOnly = true;
            // 
            // _altitudeColumn
            // 
            this._altitudeColumn.HeaderText = "Altitude (m)";
            this._altitudeColumn.Name = "_altitudeColumn";
            this._altitudeColumn.ReadOnly = true;
            // 
            // _speedColumn
            // 
            this._speedColumn.HeaderText = "Hor. Speed (km/h)";
            this._speedColumn.Name = "_speedColumn";
            this._speedColumn.ReadOnly = true;
            // 
            // _averageSpeedColumn
            // 
            this._averageSpeedColumn.HeaderText = "Average Speed (km/h)";
            this._averageSpeedColumn.Name = "_averageSpeedColumn";
            this._averageSpeedColumn.ReadOnly = true;
            // 
            // _odometerColumn
            // 
            this._odometerColumn.HeaderText = "Odometer (km)";
            this._odometerColumn.Name = "_odometerColumn";
            this._odometerColumn.ReadOnly = true;
            // 
            // _runTimeColumn
            // 
            this._runTimeColumn.HeaderText = "Run Time (minutes)";
            this._runTimeColumn.Name = "_runTimeColumn";
            this._runTimeColumn.ReadOnly = true;
            // 
            // _idleTimeColumn
            // 
            this._idleTimeColumn.HeaderText = "Idle Time (minutes)";
            this._idleTimeColumn.Name = "_idleTimeColumn";
            this._idleTimeColumn.ReadOnly = true;
            // 
            // _rssiColumn
            // 
            this._rssiColumn.HeaderText = "RSSI";
            this._rssiColumn.Name = "_rssiColumn";
            this._rssiColumn.ReadOnly = true;
            // 
            // _vioCurrentColumn
            // 
            this._vioCurrentColumn.HeaderText = "VIO Current";
            this._vioCurrentColumn.Name = "_vioCurrentColumn";
            this._vioCurrentColumn.ReadOnly = true;
            // 
            // _vioChangedColumn
            // 
            this._vioChangedColumn.HeaderText = "VIO Changed";
            this._vioChangedColumn.Name = "_vioChangedColumn";
            this._vioChangedColumn.ReadOnly = true;
            // 
            // _waypointIdColumn
            // 
            this._waypointIdColumn.HeaderText = "Waypoint ID";
            this._waypointIdColumn.Name = "_waypointIdColumn";
            this._waypointIdColumn.ReadOnly = true;
            // 
            // _vertSpeedColumn
            // 
            this._vertSpeedColumn.HeaderText = "Vert. Speed (km/h)";
            this._vertSpeedColumn.Name = "_vertSpeedColumn";
            this._vertSpeedColumn.ReadOnly = true;
            // 
            // _confidenceColumn
            // 
            this._confidenceColumn.HeaderText = "GPS Confidence";
            this._confidenceColumn.Name = "_confidenceColumn";
            this._confidenceColumn.ReadOnly = true;
            // 
            // _horAccuracyColumn
            // 
            this._horAccuracyColumn.HeaderText = "Hor. GPS Accuracy (m)";
            this._horAccuracyColumn.Name = "_horAccuracyColumn";
            this._horAccuracyColumn.ReadOnly = true;
            // 
            // _vertAccuracyColumn
            // 
            this._vertAccuracyColumn.HeaderText = "Vert. GPS Accuracy (m)";
            this._vertAccuracyColumn.Name = "_vertAccuracyColumn";
            this._vertAccuracyColumn.ReadOnly = true;
            // 
            // _firmwareColumn
            // 
            this._firmwareColumn.HeaderText = "Firmware";
            this._firmwareColumn.Name = "_firmwareColumn";
            this._firmwareColumn.ReadOnly = true;
            // 
            // LocationReportGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grid);
            this.Name = "LocationReportGrid";
            this.Size = new System.Drawing.Size(653, 504);
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.DataGridView _grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn _logIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _eventColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _eventTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _fixTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _latitudeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _longitudeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _bearingColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _altitudeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _speedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _averageSpeedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _odometerColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _runTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _idleTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _rssiColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _vioCurrentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _vioChangedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _waypointIdColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _vertSpeedColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _confidenceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _horAccuracyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _vertAccuracyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn _firmwareColumn;
    }
}
