/*
 * Runs only with the "-resetonfix" argument, for repeated time-to-fix tests. On each status update
 * it logs the time from the last reset to the first RTK float and to RTK fixed. On fixed, gated by
 * a 15 s timer, it sends a UBX CFG-RST reset. If no fix arrives within _resetSeconds, 900 by
 * default, it also resets. The "hot" or "warm" setting picks the reset kind; otherwise a cold
 * start is sent.
 */
using System; using System.Linq; using Nordafen.Common.Core; using Nordafen.Common.Utility; using Nordafen.Ublox.Protocol.Messages; using PointPerfectLib;

namespace PointPerfectViewer { public class FixResetter : IModule { private bool _rtkFloatFound; public string Name => "Fix Resetter"; private readonly TTimer _debounceTimer = new TTimer(TimeSpan.FromSeconds(15), false).ForceFire(); private DateTime _lastReset = DateTime.MinValue; private int _resetSeconds = 900;

/// <summary>
/// The number follows the flag with no separator, so "-resettimeout600" gives 600. A value that
/// does not parse keeps 900.
/// </summary>
public FixResetter() { var args = Core.Settings.Arguments.FirstOrDefault(x => x.StartsWith("-resettimeout")); int val; if (args != null && int.TryParse(args.Substring("-resettimeout".Length), out val)) _resetSeconds = val; }

public void Initialize() { if (Core.Settings.Contains("-resetonfix")) CPU.M<StatusModule>().StatusUpdates += OnStatusUpdate; }
public void Process() { }
public void Shutdown() { }
/// <summary>
/// The quality text is lowercased with spaces removed, so "RTK Fixed" becomes "rtkfixed". Only the
/// first float update after a reset returns early; later ones fall through to the timeout check.
/// _lastReset starts at MinValue, so the first update that is not float or fixed triggers a reset
/// at once.
/// </summary>
private void OnStatusUpdate(StatusMessage status) { if (CPU.M<DeviceManager>().Device == null) return; var quality = (status.GPSSignal?.Quality ?? "").ToLower().Replace(" ", ""); if (!_rtkFloatFound && quality.Contains("rtkfloat")) { Logging.Write(PPLog.Viewer, $"Time to RTK Float: {DateTime.Now - _lastReset}"); _rtkFloatFound = true; return; } if (quality.Contains("rtkfixed")) { if (_debounceTimer.HasFired(true)) { Logging.Write(PPLog.Viewer, $"Time to RTK Fixed: {DateTime.Now - _lastReset}"); Reset(); } } else if ((DateTime.Now - _lastReset).TotalSeconds > _resetSeconds) { Logging.Write(PPLog.Viewer, "Did not reach RTK before elapsed time."); Reset(); } }
private void Reset() { var device = CPU.M<DeviceManager>().Device; if (device != null) { device.SendBytes(CreateResetMessage().Format()); _lastReset = DateTime.Now; _rtkFloatFound = false; Logging.Write(PPLog.Viewer, "Resetting for fix test."); } }
private static UbxCfgRst CreateResetMessage() { if (Core.Settings.Contains("hot")) return UbxCfgRst.HotStart(); if (Core.Settings.Contains("warm")) return UbxCfgRst.WarmStart(); return UbxCfgRst.ColdStart(); } } }
