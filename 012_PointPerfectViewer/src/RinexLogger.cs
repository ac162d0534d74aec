using System; using System.IO; using System.Text; using Nordafen.Ublox.Protocol; using Nordafen.Ublox.Protocol.Messages;

namespace PointPerfectViewer { public class RinexLogger { private static readonly DateTime Datum = new DateTime(1980, 1, 6, 0, 0, 0, DateTimeKind.Utc); private string _currentDate; private BinaryWriter _writer; private readonly string _logName;

public RinexLogger(string logName) { _logName = logName; }

/// <summary>
/// Bytes 0-7 hold time of week as a double and bytes 8-9 the week. Seconds are truncated. The file
/// switches when the date changes and appends on restart. Short payloads and IO errors are
/// swallowed.
/// </summary>
public void Log(byte[] rawxPayload) { try { lock (this) { var tow = BitConverter.ToDouble(rawxPayload, 0); var time = GetTime(BitConverter.ToUInt16(rawxPayload, 8), (long)tow); var date = time.ToString("yyyyMMdd"); if (date != _currentDate) { _writer?.Dispose(); _writer = new BinaryWriter(new FileStream(GetFilename(date), FileMode.Append)); _currentDate = date; } var bytes = new UbxGeneric(UBClassID.RXM_RAWX, rawxPayload).Format(); _writer.Write(bytes); } } catch { } }

private string GetFilename(string date) { return Path.Combine(Logging.LogFolder, _logName + "_" + date + ".ubx"); }

/// <summary>
/// No leap seconds are applied, so this is GPS time. Week 1 with 86400 s gives Datum plus 8 days.
/// </summary>
private static DateTime GetTime(int week, long seconds) { return Datum.AddDays(week * 7).AddSeconds(seconds); } } }
