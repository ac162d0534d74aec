/*
 * Uses the window's OnProcess tick to start a NAV-SAT poll through DeviceMessageHandler each time
 * the timer fires. When the reply arrives, the grid is rebuilt with one row per satellite.
 */
using Nordafen.Common.Utility;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace PointPerfectViewer.Addons.SigInf;

/// <summary>
/// "Signal Strength Information": the satellites from a NAV-SAT poll every 2 seconds, strongest
/// first.
/// </summary>
public class SigInfWindow : AddonWindow {
	private readonly TTimer _pollTimer = new TTimer(TimeSpan.FromSeconds(2), true).ForceFire();
	private readonly SimpleGridView _grid = new SimpleGridView { Dock = DockStyle.Fill };

	public override AddonType Type => AddonType.SigInf;

	public SigInfWindow() {
		Text = CPU.C.GetDeviceFromConfig().Prefix + "Signal Strength Information";
		FormBorderStyle = FormBorderStyle.Sizable;
		_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
		foreach(var column in new[] { "Satellite", "C/N0 (dBHz)", "Elevation", "Azimuth", "Used" })
			_grid.Columns.Add(column, column);
		_fillerPanel.Controls.Add(_grid);
	}

	protected override void OnProcess() {
		// Poll is started without being awaited, so OnProcess returns at once and the grid is
		// filled later, when the reply comes back.
		if(_pollTimer.HasFired(true))
			Poll();
	}

	private async Task Poll() {
		var frame = await DeviceMessageHandler.Poll(UBClassID.NAV_SAT);
		// If no reply comes before the time-out, the window has been disposed, or the frame is not
		// NAV-SAT, the previous rows stay as they are.
		if(frame == null || IsDisposed || !(UbloxMessage.Parse(frame, false) is UbxNavSat navSat))
			return;
		_grid.Rows.Clear();
		foreach(var sv in navSat.Satellites.OrderByDescending(s => s.Cn0))
			_grid.Rows.Add(sv.SvId, sv.Cn0, (int)sv.ElevationDegrees, sv.AzimuthDegrees, sv.SvUsed ? "Yes" : "No");
	}
}
