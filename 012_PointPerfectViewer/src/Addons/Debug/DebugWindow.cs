using PointPerfectLib;

namespace PointPerfectViewer.Addons.Debug;

/// <summary>
/// "Debug Output": every log line, with its log name and time.
/// </summary>
public class DebugWindow : LogOutputWindow {
	public override AddonType Type => AddonType.Debug;

	public DebugWindow() {
		Text = "Debug Output";
	}

	protected override string Format(PPLog log, string message) =>
		$"{DateTime.Now:HH:mm:ss.fff} [{log}] {message}";
}
