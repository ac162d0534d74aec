/*
 * Wraps an NTRIP client that runs only when the configured correction source is NTRIP. Start
 * replaces any existing client. It then forwards each correction message through
 * CorrectionMessageReceived and sends debug text to the NTRIP log. SupplyLocation passes the rover
 * position on to the client.
 */
using System; using Nordafen.Common.Core; using Nordafen.Common.Utility; using Nordafen.Ntrip; using Nordafen.Ublox.PointPerfect; using PointPerfectLib;

namespace PointPerfectViewer { public class NtripModule : IModule { private NtripClient _client;
public string Name => "NTRIP";
public event Action<byte[]> CorrectionMessageReceived;
public bool IsConnected => _client?.IsConnected ?? false;
public void Initialize() { }
public void Process() { }
public void Shutdown() { Stop(); }
public void Start() { if (CPU.C.CorrectionSource != CorrectionSource.NTRIP) return; Stop(); _client = new NtripClient(CPU.C.Ntrip); _client.DebugMessage += message => Log(message); _client.CorrectionMessage += message => HandleRtcmMessage(message); _client.Start(); }
/// <summary>
/// Waits at most one second for the client to stop, then drops it whether or not it finished.
/// </summary>
public void Stop() { _client?.Stop().Wait(1000); _client = null; }
private void HandleRtcmMessage(byte[] message) { CorrectionMessageReceived?.Invoke(message); }
/// <summary>
/// Returns null when no client exists, so no NTRIP status is shown. When disconnected, the client's
/// last error becomes the description.
/// </summary>
public StatusItemData GetStatusItem() { if (_client == null) return null; var item = new StatusItemData(StatusItemData.NtripID, "NTRIP Connection"); if (IsConnected) { item.Description = "NTRIP connection active."; item.State = StatusItemState.Good; } else { item.Description = _client.LastError; item.State = StatusItemState.Bad; } return item; }
public void SupplyLocation(double latitude, double longitude) { _client?.SupplyLocation(latitude, longitude); }
private void Log(string message) { Logging.Write(PPLog.NTRIP, message); } } }
