/*
 * Turns a log file into an HTML route map. The file is read as raw bytes for .ubx, or line by line
 * otherwise. The data goes through UbloxParser, whose NMEA and UBX events fill Points with one
 * DataPoint per run of the same fix time. Progress is reported as a share of the file size. When
 * ForceStop is set, Run stops reading and returns without writing anything. Otherwise the points
 * are put into an embedded HTML template, saved under AC.DataFolder and opened.
 */
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Nordafen.Common.Utility;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using Nordafen.Utility.NMEA;
using MyExt = Nordafen.Common.Utility.MyExtensions;

namespace PointPerfectViewer.Analysis;

public class MapGenerator {
	public string Filename { get; }
	public long Filesize { get; }
	public bool ForceStop { get; set; }
	public List<DataPoint> Points { get; } = new List<DataPoint>();

	private readonly UbloxParser _parser = new UbloxParser();

	public MapGenerator(string filename) {
		Filename = filename;
		Filesize = new FileInfo(filename).Length;
		_parser.NmeaMessageFound += OnNmeaMessage;
		_parser.UbloxMessageFound += m => OnUbxMessage(m.Item1, m.Item2);
	}

	public void Run() {
		if(Filename.ToLowerInvariant().EndsWith("ubx"))
			ReadUbxFile();
		else
			ReadDailyLogFile();

		if(ForceStop)
			return;

		if(Points.Count == 0)
			throw new Exception("No valid location data found in the log file.");

		CreateHtml();
	}

	private DateTime? _suggestDate;

	private void OnNmeaMessage(string nmeaString) {
		// _suggestDate holds the date from the daily log's filename; it stays null for .ubx files.
		if(!NmeaUtility.TryParseLocation(nmeaString, out var loc, _suggestDate))
			return;

		if(!loc.GpsValid)
			return;

		// Sentences for the same fix time merge into one point. Only the latest point is compared,
		// so a time that returns after a different one starts a new point.
		if(_current == null || _current.Time != loc.FixTime.Value) {
			_current = new DataPoint(loc.FixTime.Value);
			Points.Add(_current);
		}

		_current.Latitude = loc.Latitude.Value;
		_current.Longitude = loc.Longitude.Value;

		if(loc.Bearing.HasValue)
			_current.Bearing = loc.Bearing;

		if(loc.SpeedMps.HasValue)
			_current.SpeedMps = loc.SpeedMps;

		// The first GGA sentence for a point sets its quality; later ones for the same point are
		// ignored.
		if(_current.FixQuality == null) {
			if(loc is NmeaGga gga)
				_current.FixQuality = gga.Quality.ToString().AddSpaces();
		}
	}

	DataPoint _current;

	private void OnUbxMessage(UBClassID classId, Byte[] bytes) {

		try {
			// NAV-PVT
			if(classId == UBClassID.NAV_PVT) {
				var msg = UbloxMessage.Parse(classId, bytes, false) as UbxNavPvt;

				// NAV-PVT fix mode goes onto the latest NMEA point; a NAV-PVT seen before any
				// point exists is dropped. Any exception while handling the message is swallowed.
				if(_current != null)
					_current.FixMode = msg.GetFixMode();
			}
		}
		catch(Exception) {
		}
	}

	public event Action<int> ProgressUpdated;

	private long _bytesRead;
	private int _percentComplete;

	private void MoreBytesRead(int nBytes) {
		_bytesRead += nBytes;
		// With a Filesize of 2048, reading 1024 bytes gives 50. Min caps the value because the
		// text reader counts estimated lengths rather than real bytes.
		var per = (int)Math.Min(100, _bytesRead * 100 / Filesize);

		// The event fires only when the whole percent changes.
		if(_percentComplete != per)
			ProgressUpdated?.Invoke(per);
		_percentComplete = per;
	}

	private void ReadUbxFile() {
		using var fs = File.OpenRead(Filename);

		var bytes = new byte[1024];

		while(!ForceStop) {
			var nBytes = fs.Read(bytes, 0, bytes.Length);
			if(nBytes == 0) 
				break;

			// A short final read is trimmed, so bytes left over from the previous read are not fed
			// to the parser again.
			if(nBytes == bytes.Length)
				_parser.Feed(bytes);
			else
				_parser.Feed(bytes.SubArray(0, nBytes));
			MoreBytesRead(nBytes);
		}
	}

	private void ReadDailyLogFile() {
		// Takes the eight digits before the extension as a yyyyMMdd date; a filename that does not
		// match leaves _suggestDate null.
		var m = Regex.Match(Filename, @"_(\d{8})\.\w+$");
		if(m.Success)
			_suggestDate = DateTime.ParseExact(m.Groups[1].Value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

		using var fi = new StreamReader(Filename);
		var regex = new Regex(@"^\[(\d\d):(\d\d):(\d\d)\] <- (.+)$");
		var nmeaRegex = new Regex(@"^\[(\d\d):(\d\d):(\d\d)\] (\$.+)$");

		while(!ForceStop && !fi.EndOfStream) {
			var line = fi.ReadLine();

			// data received
			if((m = regex.Match(line)).Success) {
				var s = m.Groups[4].Value;
				// The payload is decoded as hex when possible; if ToBytesFromHex returns null, the
				// raw text bytes are used instead.
				var bytes = s.ToBytesFromHex();
				if(bytes == null)
					bytes = s.ToBytes();

				_parser.Feed(bytes);
			}
			// NMEA data sent - doesn't include original CR/LR
			else if((m = nmeaRegex.Match(line)).Success) {
				// Adds "*" and a newline so the parser sees the sentence as ended. The timestamp
				// groups are not used.
				var bytes = (m.Groups[4].Value + "*\n").ToBytes();
				_parser.Feed(bytes);
			}
			// NMEA data sent
			else if(line.StartsWith("$")) {
				_parser.Feed(line.ToBytes());
			}

			// Counts the line length plus one for the newline as an estimate of the bytes
			// consumed.
			MoreBytesRead(line.Length + 1);
		}


	}

	private void CreateHtml() {
		var html = "";

		using(var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PointPerfectViewer.Analysis.route_template.html"))
			using(var reader = new StreamReader(stream))
				html = reader.ReadToEnd();

		var sb = new StringBuilder();
		sb.AppendLine("[");

		// If any point has NAV-PVT fix mode data, every row uses fix mode, and rows without it say
		// so; otherwise rows use the GGA quality.
		var fillFixMode = Points.Any(x => x.FixMode != null);

		foreach(var point in Points) {
			var fixQ = fillFixMode ? point.FixMode ?? "No fix mode data" : point.FixQuality ?? "No fix quality data";
			// Each row holds the time in sortable "s" format, latitude and longitude with 8
			// decimals, speed with 1 decimal, the bearing or -1 when it is missing, and the fix
			// text. InvariantCulture keeps "." as the decimal point.
			sb.AppendLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "    [\"{0:s}\", {1:F8}, {2:F8}, {3:F1}, {4}, \"{5}\"],", point.Time, point.Latitude, point.Longitude, point.SpeedMps, point.Bearing ?? -1, fixQ));
		}

		sb.AppendLine("];");

		var data = sb.ToString();
		// The quoted placeholder and its semicolon are replaced with the array literal, which
		// supplies its own "];".
		html = html.Replace("\"{{{DATA}}}\";", data);

		var filename = Path.GetFileNameWithoutExtension(Filename);
		// Named after the input file's base name, so running the same log again overwrites the
		// earlier map.
		filename = Path.Combine(AC.DataFolder, filename + ".html");
		File.WriteAllText(filename, html);
		System.Diagnostics.Process.Start(filename);
	}
}
