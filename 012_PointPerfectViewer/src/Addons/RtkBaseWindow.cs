/*
 * Adds a label to the bottom of the GNSS signal window and rewrites it from each status message
 * that carries base RTK status. The handler is attached to StatusModule when the window is built
 * and detached when the form closes.
 */
using PointPerfectLib;

namespace PointPerfectViewer.Addons;

/// <summary>
/// "GNSS Signal Status" of an RTK base: the signal status plus the base's survey and rover
/// status.
/// </summary>
public class RtkBaseWindow : Gnss.GnssWindow {
	private readonly Label _baseStatus = new Label { Dock = DockStyle.Bottom, AutoSize = true, Padding = new Padding(4) };

	public override AddonType Type => AddonType.RtkGnss;

	public RtkBaseWindow() {
		_fillerPanel.Controls.Add(_baseStatus);
		_baseStatus.Text = "Base status: waiting...";
		CPU.M<StatusModule>().StatusUpdates += OnStatus;
		FormClosed += (s, e) => CPU.M<StatusModule>().StatusUpdates -= OnStatus;
	}

	private void OnStatus(StatusMessage sm) {
		// Messages without base RTK status keep the last text. Missing values show as "---" or 0,
		// and a survey time-out replaces the time mode.
		var b = sm.RtkStatus?.BaseRTKStatus;
		if(b == null)
			return;
		_baseStatus.Text = $"Base mode: {(b.TimeoutFlag ? "Survey timed out" : b.TimeMode?.ToString() ?? "---")}\r\n" +
			$"Survey-in: {(b.Valid == true ? "valid" : b.Active == true ? "active" : "---")}, {b.ObservationTime ?? 0} s, " +
			$"accuracy {(b.ThreeDimensionAccuracy.HasValue ? b.ThreeDimensionAccuracy.Value.ToString("F3") + " m" : "---")}\r\n" +
			$"Rovers connected: {b.ConnectedRoversCount ?? 0}";
	}
}
