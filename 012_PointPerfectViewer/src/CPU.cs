/*
 * Boots and hosts the viewer as a lazily created singleton. Run loads the saved JSON profile, or
 * saves a fresh default one when the file is missing. It then builds the main form and starts the
 * WinForms message loop. Once the form has loaded, a 50 ms UI timer runs every module's Process
 * and then the static Process event on each tick. Closing the form stops the timer, shuts the
 * modules down and saves the user settings. Other code reaches the configuration, settings, form
 * and modules through the static members.
 */
using System; using System.IO; using System.Windows.Forms; using Nordafen.Common.GUI; using Nordafen.Common.Utility; using PointPerfectLib; using PointPerfectViewer.Addons;
namespace PointPerfectViewer { public class CPU { private MainForm _mainForm; private static CPU _instance; private Properties.Settings _settings = Properties.Settings.Default; private static string _configFileName = string.IsNullOrEmpty(S.LastProfile) ? AC.DefaultConfigFilename : S.LastProfile;
/// <summary>
/// The getter adds the folder and ".json", so the setter expects a bare profile name. It also
/// stores that name in LastProfile. For example, "rover" resolves to
/// ConfigurationFolder/rover.json.
/// </summary>
public static string ConfigFileName { get => Path.Combine(AC.ConfigurationFolder, _configFileName + ".json"); set { _configFileName = value; Instance._settings.LastProfile = value; } }
public static event Action Process;
internal static Properties.Settings S => Instance._settings;
public static MainForm Form => Instance._mainForm;
/// <summary>
/// If the singleton or its module list does not exist yet, a new instance outside the manager is
/// returned. Callers always get an object, but it is not the registered module.
/// </summary>
public static TModule M<TModule>() where TModule : class, IModule, new() { if (_instance == null || _instance.Modules == null) return new TModule(); return _instance.Modules.Get<TModule>(); }
public ModuleManager Modules { get; } = new ModuleManager(new[] { typeof(DeviceManager), typeof(StatusModule), typeof(AddonManager), typeof(FixResetter) });
private CPU() { }
public static CPU Instance { get { if (_instance == null) _instance = new CPU(); return _instance; } }
public static Configuration C { get; set; } = new Configuration();
public void Run() { OnInitialize(); Application.Run(_mainForm); }
/// <summary>
/// Load errors are swallowed, and C keeps its default Configuration. The timer is hooked up only on
/// Load, so processing starts after the form exists and runs on the UI thread. Modules.Initialize
/// runs before Application.Run.
/// </summary>
private void OnInitialize() { try { MyHelper.CreateDirectoryIfDoesntExist(AC.ConfigurationFolder); if (File.Exists(ConfigFileName)) C = Configuration.Load(ConfigFileName); else { ConfigFileName = AC.DefaultConfigFilename; C = new Configuration(); C.Save(ConfigFileName); } } catch { } var timer = new Timer { Interval = 50 }; _mainForm = new MainForm(); _mainForm.Load += (s, e) => { timer.Tick += (s2, e2) => OnProcess(); timer.Start(); }; _mainForm.FormClosed += (s, e) => { timer.Stop(); OnShutdown(); }; Modules.Initialize(); }
private void OnProcess() { Modules.Process(); CPU.Process?.Invoke(); }
private void OnShutdown() { Modules.Shutdown(false); _settings.HasRunOnce = true; _settings.Save(); }
/// <summary>
/// Calls from another thread are queued on the UI thread and return at once. Calls on the UI
/// thread, or made before any form exists, run synchronously.
/// </summary>
public static void Invoke(Action action) { if (Form != null && Form.InvokeRequired) Form.BeginInvoke(action); else action(); }
public static void DisplayError(string message) { MyMessageBox.Show("", message, false, "OK", "Cancel", false, null, MyMessageBox.Image.Error, true); }
public static void DisplayInfo(string message, bool error = false) { MyMessageBox.Show("", message, false, "OK", "Cancel", false, null, error ? MyMessageBox.Image.Error : MyMessageBox.Image.Information, true); } } }
