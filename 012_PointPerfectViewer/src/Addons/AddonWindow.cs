using Panel = System.Windows.Forms.Panel;
using PointPerfectViewer.Device;

namespace PointPerfectViewer.Addons;

public partial class AddonWindow : Form {

	/// <summary>
	/// Each subclass must override Type; the base throws.
	/// </summary>
	public virtual AddonType Type => throw new NotSupportedException();
	public PointPerfectLib.DeviceConfig Device { get; }

	protected DeviceMessageHandler DeviceMessageHandler => CPU.M<DeviceManager>().Messages;

	public AddonWindow() {
		InitializeComponent();
		// Subscribed for the window's lifetime and removed on close, so closed windows are no
		// longer called.
		CPU.Process += OnProcess;

		FormClosed += (s, e) => {
			CPU.Process -= OnProcess;
		};
	}

	protected virtual void OnProcess() { }

	/// <summary>
	/// Mono centres a window on its parent without keeping it on the screen; it is held there
	/// here, as Windows does itself.
	/// </summary>
	protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
		base.SetBoundsCore(x, Math.Max(y, Screen.GetWorkingArea(this).Top), width, height, specified);
	}

	public void Center() {
		CenterToParent();
	}

	protected void ChangePadding(int padding) {
		_fillerPanel.Padding = new Padding(padding); ;
	}
}
