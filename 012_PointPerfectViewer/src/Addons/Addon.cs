/*
 * Pairs a toolbar button with a tool window for one addon type, where each click on the button
 * closes the window if it is open and creates a new one if it is not. The window's position is
 * kept in AddonState as an offset from the main form (CPU.Form), so it follows the main form from
 * one session to the next. The constructor shows the window at once when the initial state has
 * Shown set. Closing the window saves its placement with Shown = false, clears Window and unchecks
 * the button.
 */
using Nordafen.Utility.NMEA;
using Nordafen.Common.GUI;
using Nordafen.Common.Utility;

namespace PointPerfectViewer.Addons;

public class Addon {
	public AddonType Type { get; }
	public ToolStripButton Button { get; }
	public AddonWindow Window { get; set; }
	public AddonState State { get; set; }

	public Addon(AddonType type, AddonState initialState = null) {
		Type = type;
		Button = CreateButton();
		State = initialState;
		if(State?.Shown == true)
			Show();
	}

	private ToolStripButton CreateButton() {
		var ret = new ToolStripButton {
			DisplayStyle = ToolStripItemDisplayStyle.Image,
			ImageTransparentColor = Color.Magenta,
			Size = new Size(28, 28)
		};
		// Toggles on whether Window is set, which the FormClosed handler in Show clears again.
		ret.Click += (s, e) => {
			if(Window != null)
				Close();
			else
				Show();
		};

		switch(Type) {
			case AddonType.Debug:
				ret.Text = "Debug Output";
				ret.Image = Properties.Resources.bug_red;
				break;
			case AddonType.Gnss:
			case AddonType.RtkGnss:
			case AddonType.BasicGnss:
				ret.Text = "GNSS Signal Status";
				ret.Image = Properties.Resources._gnssButton_Image;
				break;
			case AddonType.Imu:
				ret.Text = "IMU Calibration";
				ret.Image = Properties.Resources._imuButton_Image;
				break;
			case AddonType.Nmea:
				ret.Text = "NMEA Output";
				ret.Image = Properties.Resources._nmeaButton_Image;
				break;
			case AddonType.SigInf:
				ret.Text = "Signal Strength Information";
				ret.Image = Properties.Resources._sigInf_Image;
				break;
		}
		// The device prefix from the config goes in front of every label, including a type the
		// switch does not cover, whose text stays empty before the prefix.
		ret.Text = CPU.C.GetDeviceFromConfig().Prefix + ret.Text;
		return ret;
	}

	public void Show() {
		if(Window != null)
			Window.Activate();
		else {
			Window = CreateWindow();
			// Runs while Window is still set, so SavePlacement can read the window's final bounds.
			Window.FormClosing += (s, e) => {
				SavePlacement(false);
			};
			Window.FormClosed += (s, e) => {
				Window = null;
				Button.CheckState = CheckState.Unchecked;
			};

			Window.Show(CPU.Form);
			// Showing the window moves focus to it; activating the main form again gives focus
			// back to the main form.
			CPU.Form.Activate();

			var form = CPU.Form;
			if(State != null) {
				// Offsets are relative, so main form at (100, 50) with DeltaX 300 and DeltaY 30
				// puts the window at (400, 80).
				Window.Location = new Point(form.Location.X + State.DeltaX, form.Location.Y + State.DeltaY);

				// Windows with a fixed border keep their designer size; only a sizable window
				// takes the saved size.
				if(Window.FormBorderStyle == FormBorderStyle.Sizable) {
					Window.Width = State.Width;
					Window.Height = State.Height;
				}

				// A saved position that no longer overlaps any screen falls back to being centred
				// on the main form.
				if(!IsOnScreen(Window)) {
					Window.Location = form.Location;
					Window.Center();
				}
			}
			else {
				Window.Location = form.Location;
				Window.Center();
			}
		}
		Button.CheckState = CheckState.Checked;
	}

	public void Close() {
		Window?.Close();
		Window = null;
	}

	public void SavePlacement(bool shown) {
		// With no window open, the existing State is kept unchanged.
		if(Window == null) return;

		var form = CPU.Form;
		State = new AddonState {
			Type = Window.Type,
			Shown = shown,
			DeltaX = Window.Location.X - form.Location.X,
			DeltaY = Window.Location.Y - form.Location.Y,
			Width = Window.Width,
			Height = Window.Height
		};
	}

	private static bool IsOnScreen(Form form) {
		foreach(var screen in Screen.AllScreens) {
			// Any overlap with a working area counts, so a window that is mostly off screen still
			// passes.
			var point = new Rectangle(form.Left, form.Top, form.Width, form.Height);
			if(screen.WorkingArea.IntersectsWith(point))
				return true;
		}
		return false;
	}

	private AddonWindow CreateWindow() {
		switch(Type) {
			case AddonType.Imu: return new Imu.ImuWindow();
			case AddonType.Gnss: return new Gnss.GnssWindow();
			case AddonType.Nmea: return new Nmea.NmeaWindow();
			case AddonType.SigInf: return new SigInf.SigInfWindow();
			case AddonType.RtkGnss: return new RtkBaseWindow();
			case AddonType.BasicGnss: return new Gnss.BasicGnssWindow();
			case AddonType.Debug: return new Debug.DebugWindow();
		}
		// Reached by any AddonType value without a case above.
		throw new Exception("Cannot create window for addon: " + Type.ToString());
	}

}

public class AddonState {
	public AddonType Type { get; set; }
	public bool Shown { get; set; }
	public int DeltaX { get; set; }
	public int DeltaY { get; set; }
	public int Width { get; set; }
	public int Height { get; set; }
}
