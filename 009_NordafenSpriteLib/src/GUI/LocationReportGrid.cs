/*
 * Shows location reports as rows in a read-only grid that fills the control. The constructor looks
 * up each column's position once and stores it in the index fields, then applies the distance
 * units. AddLocationReport uses those indices to put a report's preformatted strings into one new
 * row. The units set both the headers of the four speed and distance columns and whether each
 * report's mile or kilometre strings fill them. A unit change only rewrites the headers, so rows
 * already added keep the units that were in force when they were added.
 */
using System;
using System.Windows.Forms;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.GUI {
    public partial class LocationReportGrid : UserControl {
        public DistanceUnits DistanceUnits {
            get { return _distanceUnits; }
        }

        private bool UseMiles {
            get { return _distanceUnits == DistanceUnits.Miles; }
        }

        public LocationReportGrid()
            : this(DistanceUnits.Kilometers) {
        }

        /// <summary>
        /// The indices must be read after InitializeComponent, because the columns exist only once
        /// it has added them to the grid. They are collection indices, not display positions, so a
        /// user dragging columns (the grid allows reordering) doesn't change which cell each value
        /// goes to.
        /// </summary>
        public LocationReportGrid(DistanceUnits distanceUnits)
            : base() {
            InitializeComponent();

            LOG_ID_CID = _grid.Columns.IndexOf(_logIdColumn);
            EVENT_CID = _grid.Columns.IndexOf(_eventColumn);
            EVENT_TIME_CID = _grid.Columns.IndexOf(_eventTimeColumn);
            FIX_TIME_CID = _grid.Columns.IndexOf(_fixTimeColumn);
            LAT_CID = _grid.Columns.IndexOf(_latitudeColumn);
            LNG_CID = _grid.Columns.IndexOf(_longitudeColumn);
            BEARING_CID = _grid.Columns.IndexOf(_bearingColumn);
            HSPEED_CID = _grid.Columns.IndexOf(_speedColumn);
            ALTI_CID = _grid.Columns.IndexOf(_altitudeColumn);
            AVG_SPEED_CID = _grid.Columns.IndexOf(_averageSpeedColumn);
            ODOM_CID = _grid.Columns.IndexOf(_odometerColumn);
            RUN_TIME_CID = _grid.Columns.IndexOf(_runTimeColumn);
            IDLE_TIME_CID = _grid.Columns.IndexOf(_idleTimeColumn);
            VIO_CH_CID = _grid.Columns.IndexOf(_vioChangedColumn);
            VIO_CU_CID = _grid.Columns.IndexOf(_vioCurrentColumn);
            RSSI_CID = _grid.Columns.IndexOf(_rssiColumn);
            WAY_CID = _grid.Columns.IndexOf(_waypointIdColumn);
            FIRM_CID = _grid.Columns.IndexOf(_firmwareColumn);
            VSPEED_CID = _grid.Columns.IndexOf(_vertSpeedColumn);
            VACC_CID = _grid.Columns.IndexOf(_vertAccuracyColumn);
            HACC_CID = _grid.Columns.IndexOf(_horAccuracyColumn);
            CONF_CID = _grid.Columns.IndexOf(_confidenceColumn);

            // This is called last so the headers match the chosen units even when those differ
            // from the designer's km/h defaults.
            SetDistanceUnits(distanceUnits);
        }

        /// <summary>
        /// Each index field is tied to one designer column. A new column needs a field, a lookup in
        /// the constructor and a cell assignment in AddLocationReport.
        /// </summary>
        private int LOG_ID_CID;
        private int EVENT_CID;
        private int EVENT_TIME_CID;
        private int FIX_TIME_CID;
        private int LAT_CID;
        private int LNG_CID;
        private int BEARING_CID;
        private int HSPEED_CID;
        private int AVG_SPEED_CID;
        private int ODOM_CID;
        private int RUN_TIME_CID;
        private int IDLE_TIME_CID;
        private int RSSI_CID;
        private int VIO_CH_CID;
        private int VIO_CU_CID;
        private int WAY_CID;
        private int ALTI_CID;
        private int FIRM_CID;
        private int VSPEED_CID;
        private int VACC_CID;
        private int HACC_CID;
        private int CONF_CID;

        DistanceUnits _distanceUnits;

        /// <summary>
        /// Only the stored units and four headers change here. For example, if two rows are added
        /// in kilometres and the units are then set to Miles, the odometer header reads miles while
        /// those rows still show kilometre values. Calling Clear and adding the reports again
        /// brings them in line.
        /// </summary>
        public void SetDistanceUnits(DistanceUnits distanceUnits) {
            _distanceUnits = distanceUnits;

            _speedColumn.HeaderText = (UseMiles ? "Hor. Speed (mph)" : "Hor. Speed (km/h)");
            _averageSpeedColumn.HeaderText = (UseMiles ? "Average Speed (mph)" : "Average Speed (km/h)");
            _odometerColumn.HeaderText = (UseMiles ? "Odometer (miles)" : "Odometer (km)");
            _vertSpeedColumn.HeaderText = (UseMiles ? "Vert. Speed (mph)" : "Vert. Speed (km/h)");
        }

        /// <summary>
        /// This removes rows only; the columns, headers and units stay as they are.
        /// </summary>
        public void Clear() {
            _grid.Rows.Clear();
        }

        public void AddLocationReport(LocationReport lr) {
            DataGridViewRow row = new DataGridViewRow();

            // CreateCells gives the row one cell per grid column, so every stored index is a valid
            // cell position before any value is set.
            row.CreateCells(_grid);

            row.Cells[LOG_ID_CID].Value = lr.LogSeqIdString;
            row.Cells[EVENT_CID].Value = lr.EventString;
            row.Cells[FIX_TIME_CID].Value = lr.FixTimeSortableString;
            row.Cells[EVENT_TIME_CID].Value = lr.EventTimeSortableString;
            row.Cells[LAT_CID].Value = lr.LatitudeString;
            row.Cells[LNG_CID].Value = lr.LongitudeString;
            // The units are read at the moment each row is added.
            row.Cells[HSPEED_CID].Value = (UseMiles ? lr.HorSpeedMilesString : lr.HorSpeedKmString);
            row.Cells[BEARING_CID].Value = lr.BearingString;
            row.Cells[AVG_SPEED_CID].Value = (UseMiles ? lr.AverageSpeedMilesString : lr.AverageSpeedKmString);
            row.Cells[ALTI_CID].Value = lr.AltitudeString;
            row.Cells[ODOM_CID].Value = (UseMiles ? lr.OdometerMilesString : lr.OdometerKmString);
            row.Cells[IDLE_TIME_CID].Value = lr.IdleTimeString;
            row.Cells[RUN_TIME_CID].Value = lr.RunTimeString;
            row.Cells[VIO_CU_CID].Value = lr.VioCurrentString;
            row.Cells[VIO_CH_CID].Value = lr.VioChangedString;
            row.Cells[RSSI_CID].Value = lr.RssiString;
            row.Cells[WAY_CID].Value = lr.WaypointIdString;
            row.Cells[CONF_CID].Value = lr.ConfidenceString;
            row.Cells[HACC_CID].Value = lr.HorAccuracyString;
            row.Cells[VACC_CID].Value = lr.VertAccuracyString;
            row.Cells[FIRM_CID].Value = lr.FirmwareString;
            row.Cells[RSSI_CID].Value = lr.RssiString;
            row.Cells[VSPEED_CID].Value = (UseMiles ? lr.VertSpeedMilesString : lr.VertSpeedKmString);

            _grid.Rows.Add(row);
        }
    }
}
