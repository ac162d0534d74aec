using PointPerfectLib;

namespace PointPerfectViewer.Addons.Nmea;

/// <summary>
/// "NMEA Output": the NMEA sentences the receiver sends.
/// </summary>
public class NmeaWindow : LogOutputWindow {
	public override AddonType Type => AddonType.Nmea;

	public NmeaWindow() {
		Text = CPU.C.GetDeviceFromConfig().Prefix + "NMEA Output";
	}

	protected override string Format(PPLog log, string message) =>
		log == PPLog.Nmea ? message.TrimStart('<', '-', ' ').TrimEnd() : null;
}
