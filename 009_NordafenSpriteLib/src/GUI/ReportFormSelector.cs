/*
 * Presents the location-report fields as a column selector in which each item's value is one
 * LocationReportMask bit, and converts between that set of ticked items and a packed uint mask.
 * The constructor lays out the control first and then adds the items, because SetReportForm and
 * GetReportForm only see items that have already been added. SetReportForm spreads a mask over the
 * items, and GetReportForm ORs the ticked items back into a mask.
 */
namespace Nordafen.SpriteLib.GUI {
	using System.Windows.Forms;

	using Nordafen.Common.Controls;
	using Nordafen.SpriteLib.Protocol;
	
	public partial class ReportFormSelector : ColumnSelector {
		public ReportFormSelector() {
			InitializeComponent();
			InitializeItems();
		}

		private void InitializeItems() {
			AddItem((uint)LocationReportMask.Latlon, "Latitude and longitude");
			AddItem((uint)LocationReportMask.Time, "GPS fix time");
			AddItem((uint)LocationReportMask.Speed, "Speed (horizontal)");
			AddItem((uint)LocationReportMask.Bearing, "Bearing");
			AddItem((uint)LocationReportMask.Altitude, "Altitude");
			AddItem((uint)LocationReportMask.ConfLevel, "GPS confidence level");
			AddItem((uint)LocationReportMask.Accuracy, "GPS accuracy (horizontal)");
			AddItem((uint)LocationReportMask.FullAccuracy, "GPS accuracy (vertical)");
			AddItem((uint)LocationReportMask.VerticalSpeed, "Speed (vertical)");
			AddItem((uint)LocationReportMask.Odometer, "Odometer (full)");
			AddItem((uint)LocationReportMask.WrappingOdometer, "Odometer (wrapping)");
			AddItem((uint)LocationReportMask.RunWaitTimes, "Run time and idle time");
			AddItem((uint)LocationReportMask.VioStatus, "VIO status and VIO changed");
			AddItem((uint)LocationReportMask.EventTime, "Event time");
			AddItem((uint)LocationReportMask.AverageSpeed, "Average speed");
			AddItem((uint)LocationReportMask.WaypointId, "Waypoint ID");
			AddItem((uint)LocationReportMask.FirmwareVersion, "Firmware version");
			AddItem((uint)LocationReportMask.RssiRadio, "RSSI");
		}

		public void SetReportForm(uint reportForm) {
			foreach (uint rf in AllItems<uint>()) {
				// An item is ticked when any of its bits is set in the mask. Every other item is
				// unticked, so earlier choices don't carry over. Mask bits that match no item are
				// dropped and won't come back from GetReportForm.
				if ((reportForm & rf) > 0) {
					SelectItem(rf);
				} else {
					UnselectItem(rf);
				}
			}
		}

		public uint GetReportForm() {
			// With nothing ticked the result stays 0, which LogSearch.UseReportForm treats as no
			// report form.
			uint reportForm = 0;

			foreach (uint rf in SelectedItems<uint>()) {
				reportForm |= rf;
			}

			return reportForm;
		}

		/// <summary>
		/// The default mask ORs six fields: position, fix time, speed, bearing, full odometer and
		/// event time.
		/// </summary>
		public static uint DEFAULT_REPORT_FORM = (uint)(LocationReportMask.Latlon |
														LocationReportMask.Time |
														LocationReportMask.Speed |
														LocationReportMask.Bearing |
														LocationReportMask.Odometer |
														LocationReportMask.EventTime);
	}
}
