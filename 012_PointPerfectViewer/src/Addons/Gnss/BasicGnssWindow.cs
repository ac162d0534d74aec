/*
 * Shows the newest GNSS fix from status messages in the location table and warns when fixes go
 * stale. The constructor subscribes HandleStatusMessage to StatusModule updates; a valid message
 * with a later fix time fills the labels and stamps the local receipt time, which OnProcess checks
 * against GPSSignalStatus.FixTimeout before calling NoFix.
 */
using System;
using System.Windows.Forms;
using PointPerfectLib;

namespace PointPerfectViewer.Addons.Gnss
{
    public partial class BasicGnssWindow : AddonWindow
    {
        private const string NoValue = "---";

        public override AddonType Type => AddonType.BasicGnss;

        /// <summary>
        /// Receiver time of the last shown fix; messages whose time is not later than it are
        /// ignored.
        /// </summary>
        private DateTime _lastFixTime = DateTime.MinValue;
        /// <summary>
        /// Local clock at the last accepted fix; starting at MinValue makes OnProcess warn until a
        /// fix arrives.
        /// </summary>
        private DateTime _lastCollectedTime = DateTime.MinValue;

        public BasicGnssWindow()
        {
            InitializeComponent();

            _locationPanel.BackColor = AC.SecondaryColor;

            CPU.M<StatusModule>().StatusUpdates += HandleStatusMessage;
        }

        protected override void OnProcess()
        {
            if (DateTime.Now - _lastCollectedTime > GPSSignalStatus.FixTimeout)
                NoFix();
        }

        private void HandleStatusMessage(StatusMessage sm)
        {
            if (!(sm.GPSSignal is GPSSignalStatus s))
                return;

            if (!s.IsValidStatus)
            {
                NoFix();
                return;
            }

            // Undoes NoFix's warning color, though the status text changes only when a newer fix
            // follows.
            _fixStatus.ForeColor = System.Drawing.Color.Black;

            if (s.Time.HasValue)
            {
                if (s.Time.Value > _lastFixTime)
                {
                    _fixStatus.Text = "Valid GNSS fix";
                    _quality.Text = s.Quality;
                    // Seven decimals, so 12.3456789123 shows as 12.3456789.
                    _longitude.Text = s.Longitude.HasValue ? Math.Round(s.Longitude.Value, 7).ToString() : NoValue;
                    _latitude.Text = s.Latitude.HasValue ? Math.Round(s.Latitude.Value, 7).ToString() : NoValue;
                    _time.Text = s.Time.HasValue ? s.Time.Value.ToLocalTime().ToString() : NoValue;
                    _lastFixTime = s.Time.Value;
                    _lastCollectedTime = DateTime.Now;
                }
            }
        }

        private void NoFix()
        {
            _fixStatus.Text = "Waiting for valid GNSS fix...";
            _fixStatus.ForeColor = AC.WarningColor;
        }
    }
}
