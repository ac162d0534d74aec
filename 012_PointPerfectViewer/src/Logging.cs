/*
 * Every message goes to LogReceived subscribers first. It is then written to a per-category daily
 * file only if the configuration enables that category. File loggers are created lazily, one per
 * category, under a lock on the dictionary.
 */
using System; using System.Collections.Generic; using System.IO; using Nordafen.Common.Core; using Nordafen.Common.Utility; using PointPerfectLib;

namespace PointPerfectViewer { public static class Logging { private static readonly Dictionary<PPLog, DailyLogger> _dailyLoggers = new Dictionary<PPLog, DailyLogger>(); public static event Action<PPLog, string> LogReceived;

public static void Write(PPLog log, string message) { LogReceived?.Invoke(log, message); if (IsEnabled(log)) GetDailyLogger(log).Log(message); }

/// <summary>
/// Categories not listed here, such as PPLog.NTRIP, return false. They reach event subscribers but
/// are never written to disk.
/// </summary>
private static bool IsEnabled(PPLog log) { switch (log) { case PPLog.Viewer: case PPLog.Core: case PPLog.Addons: case PPLog.Other: return CPU.C.EnableLogging; case PPLog.Serial: return CPU.C.EnableSerialLog; case PPLog.Nmea: return CPU.C.EnableNmeaLog; case PPLog.Ubx: case PPLog.PassThru: return CPU.C.EnableUbxLog; default: return false; } }

public static void FlushAll() { lock (_dailyLoggers) foreach (var logger in _dailyLoggers.Values) logger.Flush(); }

private static DailyLogger GetDailyLogger(PPLog log) { lock (_dailyLoggers) { if (!_dailyLoggers.TryGetValue(log, out var logger)) { MyHelper.CreateDirectoryIfDoesntExist(LogFolder); _dailyLoggers[log] = logger = new DailyLogger(true, log.ToString(), LogFolder, true); } return logger; } }

/// <summary>
/// This is recomputed on each access. For example, Rover mode with PointPerfect gives
/// Logs/Rover_PointPerfect. Loggers already cached keep the folder they were created with.
/// </summary>
public static string LogFolder => Path.Combine(Core.UserDataFolder, "Logs", $"{CPU.C.Rtk.Mode}{(CPU.C.UsePointPerfect() ? "_PointPerfect" : "")}"); } }
