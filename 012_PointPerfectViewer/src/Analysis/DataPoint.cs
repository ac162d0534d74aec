/*
 * One map sample, keyed by a fix time that cannot change, with its position, an optional speed and
 * bearing, and two fix descriptions that come from different messages.
 */
namespace PointPerfectViewer.Analysis;

public class DataPoint {
	public DateTime Time { get; }
	public double Latitude { get; set; }
	public double Longitude { get; set; }
	public double? SpeedMps { get; set; }
	public int? Bearing { get; set; }
	public string FixQuality { get; set; }
	public string FixMode { get; set; }

	public DataPoint(DateTime time) {
		Time = time;
	}

	public override string ToString() => 
		$"{Time} - {Latitude:F5}, {Longitude:F5} - {FixQuality}";
}
