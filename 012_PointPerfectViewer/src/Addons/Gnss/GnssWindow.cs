/*
 * Shows the latest GNSS fix from status messages in a single status item. The constructor
 * subscribes HandleStatusMessage to the status module's updates. That handler fills the item only
 * when a message carries a valid signal with a time newer than the last one shown, and switches it
 * to a waiting state on an invalid signal. OnProcess falls back to the same waiting state when no
 * newer fix has been taken within GPSSignalStatus.FixTimeout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PointPerfectLib;
namespace PointPerfectViewer.Addons.Gnss
{
    public partial class GnssWindow : AddonWindow
    {
        public override AddonType Type => AddonType.Gnss;

        /// <summary>
        /// Time stamp of the last fix shown; starting at MinValue lets the first timed fix pass the
        /// newer-than check.
        /// </summary>
        private DateTime _lastFixTime = DateTime.MinValue;

        /// <summary>
        /// Local clock time when that fix was taken, which OnProcess compares against the timeout.
        /// </summary>
        private DateTime _lastCollectedTime = DateTime.MinValue;

        public GnssWindow()
        {
            InitializeComponent();
            Text = CPU.C.GetDeviceFromConfig().Prefix + "Signal Status";
            CPU.M<StatusModule>().StatusUpdates += HandleStatusMessage;
        }

        protected override void OnProcess()
        {
            if (DateTime.Now - _lastCollectedTime > GPSSignalStatus.FixTimeout)
            {
                NoFix();
            }
        }

        private void HandleStatusMessage(StatusMessage sm)
        {
            if (sm.GPSSignal == null)
            {
                return;
            }

            if (!sm.GPSSignal.IsValidStatus)
            {
                NoFix();
                return;
            }

            _status.StatusColor = System.Drawing.Color.Black;
            if (sm.GPSSignal.Time != null)
            {
                // Repeated or older fixes are skipped, so the display and both time stamps change
                // only on a newer fix.
                if (sm.GPSSignal.Time > _lastFixTime)
                {
                    _status.FixStatus = "Valid GNSS fix";
                    _status.Quality = sm.GPSSignal.Quality;
                    // Rounding to seven decimals turns 10.123456789 into 10.1234568.
                    _status.Longitude = sm.GPSSignal.Longitude.HasValue ? Math.Round(sm.GPSSignal.Longitude.Value, 7).ToString() : null;
                    _status.Latitude = sm.GPSSignal.Latitude.HasValue ? Math.Round(sm.GPSSignal.Latitude.Value, 7).ToString() : null;
                    _status.Time = sm.GPSSignal.Time;
                    _status.TwoDimentionalAccuracy = sm.GPSSignal.TwoDimensionAccuracyEstimate;
                    _status.ThreeDimentionalAccuracy = sm.GPSSignal.ThreeDimensionAccuracyEstimate;
                    _status.CorrectionsUsed = sm.GPSSignal.CorrectionsRecent() ? "Used" : "Not used";
                    _lastFixTime = (DateTime)sm.GPSSignal.Time;
                    _lastCollectedTime = DateTime.Now;
                    _status.Heading = sm.RtkStatus?.RoverRTKStatus?.RelativeHeading;
                    _status.Length = sm.RtkStatus?.RoverRTKStatus?.RelativeLength;
                }
            }
        }

        private void NoFix()
        {

            _status.FixStatus = "Waiting for valid GNSS fix...";
            _status.StatusColor = AC.WarningColor;
        }
    }
}
