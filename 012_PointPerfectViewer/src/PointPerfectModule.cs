/*
 * Manages the PointPerfect correction client when the configuration enables it. Correction
 * payloads from recognised topics are raised through CorrectionMessagesReceived. The L-band key
 * payload is also saved to disk so it can be reused when the service cannot be reached. Connection
 * errors are turned into short messages kept in _lastError for the status item.
 * ShouldUseOfflineKeys and GetOfflineKeys expose the saved keys while L-band is in use and the
 * client is disconnected.
 */
using System; using System.IO; using System.Threading.Tasks; using Nordafen.Common.Core; using Nordafen.Common.Utility; using Nordafen.Ublox.PointPerfect; using PointPerfectLib;

namespace PointPerfectViewer { public class PointPerfectModule : IModule { private const string AttemptConnectMessage = "Attempting to connect to PointPerfect service..."; private string _lastError = AttemptConnectMessage; private PointPerfectClient _client; private Configuration _configuration; public string Name => "PointPerfect"; public bool IsConnected => _client?.IsConnected ?? false; public bool IsEnabled => _client != null; public event Action<byte[]> CorrectionMessagesReceived;

public void Initialize() { }
/// <summary>
/// Unknown topics are ignored. If the key file cannot be written, the failure is logged, but the
/// payload has already been forwarded.
/// </summary>
private void HandleMessage(string topic, byte[] payload) { switch (topic) { case "/pp/ubx/0236/ip": case "/pp/Lb/eu": case "/pp/ip/us": case "/pp/Lb/us": case "/pp/ip/eu": case "/pp/Lb/au": case "/pp/Lb/kr": case "/pp/ip/kr": case "/pp/ip/au": CorrectionMessagesReceived?.Invoke(payload); break; case "/pp/ubx/0236/Lb": CorrectionMessagesReceived?.Invoke(payload); try { File.WriteAllBytes(AC.OfflineLbandKeysFilename, payload); } catch { Logging.Write(PPLog.Core, "Failed to write keys to " + AC.OfflineLbandKeysFilename); } break; } }
public void Process() { }
public void Shutdown() { Stop(); }
/// <summary>
/// The configuration is captured at Start, so later changes apply only after a restart. On
/// disconnect the message goes back to the connecting text, until ConnectingError replaces it.
/// </summary>
public void Start() { _configuration = CPU.C; if (_configuration.UsePointPerfect()) { Stop(); _client = new PointPerfectClient(_configuration?.PointPerfect, _configuration?.Region); _client.MessageReceived += HandleMessage; _client.DebugMessage += message => Logging.Write(PPLog.Core, message); _client.ConnectingError += message => _lastError = SmoothErrorMessage(message); _client.Connected += connected => { if (!connected) _lastError = AttemptConnectMessage; }; _client.Start(); } else { _lastError = "PointPerfect is disabled. Not receiving corrections."; } }
private static string SmoothErrorMessage(string message) { if (message.Contains("Error while authenticating")) return "Failed to authenticate with PointPerfect server."; if (message.Contains("The operation has timed out")) return "Timed out while attempting to connect."; return message; }
/// <summary>
/// Does nothing unless currently connected, so it cannot start a client that is not connected.
/// </summary>
public async Task ForceReconnect() { if (IsConnected) { await _client.Stop(); await _client.Start(); } }
/// <summary>
/// Returns null when disabled, and also in Rover mode, so no PointPerfect status is shown there.
/// Otherwise the states are: connected is Good, disconnected with saved L-band keys is Warning, and
/// anything else is Bad with the last error.
/// </summary>
public StatusItemData GetStatusItem() { if (!IsEnabled) return null; if (_configuration?.Rtk.Mode == RtkMode.Rover && IsEnabled) return null; var item = new StatusItemData(StatusItemData.PointPerfectID, "PointPerfect Connection"); if (IsConnected) { item.Description = "PointPerfect connection active."; item.State = StatusItemState.Good; } else if (ShouldUseOfflineKeys()) { item.Description = "Failed to connect. Using keys from last successful connection."; item.State = StatusItemState.Warning; } else { item.Description = _lastError; item.State = StatusItemState.Bad; } return item; }
/// <summary>
/// True only when enabled, not connected, the source is "lband" and a key file exists.
/// </summary>
public bool ShouldUseOfflineKeys() { if (IsEnabled && !IsConnected && _configuration?.PointPerfect.CorrectionsSource == "lband") return File.Exists(AC.OfflineLbandKeysFilename); return false; }
public bool GetOfflineKeys(out byte[] keyData) { if (ShouldUseOfflineKeys()) { try { keyData = File.ReadAllBytes(AC.OfflineLbandKeysFilename); return true; } catch { } } keyData = null; return false; }
public void Stop() { _client?.Stop().Wait(1000); _client = null; } } }
