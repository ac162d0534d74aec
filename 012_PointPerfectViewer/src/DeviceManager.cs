/*
 * Owns the connection to the receiver. Start picks the device class from the configured antenna
 * model and routes the device's MessageReceived into the shared handler before starting it.
 * Process polls the device on each tick only while it is started. Stop unhooks the handler and
 * clears both references, so Restart builds a fresh device.
 */
using Nordafen.Common.Core; using Nordafen.Common.Utility; using Nordafen.Ublox.Protocol; using PointPerfectLib; using PointPerfectViewer.Device;

namespace PointPerfectViewer { public class DeviceManager : IModule { public bool IsStarted { get; set; } public string Name => "Device Manager"; public ISerialDevice Device { get; private set; } public DeviceMessageHandler Messages { get; } = new DeviceMessageHandler();
public void Initialize() { }
public void Start() { if (CPU.C.AntennaModel.IsEvlaLio()) Device = new EvlaLioDevice(CPU.C); else Device = new UbxDevice(CPU.C); IsStarted = true; Messages.Device = Device; Device.MessageReceived += Messages.CheckDeviceMessages; Device.Start(); }
public void Stop() { IsStarted = false; if (Device != null) { Device.Stop(); Device.MessageReceived -= Messages.CheckDeviceMessages; } Messages.Device = null; Device = null; }
public void Restart() { Stop(); Start(); }
public void Process() { if (IsStarted) Device?.Process(); }
public void Shutdown() { Stop(); } } }
