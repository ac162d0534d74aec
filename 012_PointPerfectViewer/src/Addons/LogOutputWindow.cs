using System.Collections.Concurrent;
using System.Text;
using PointPerfectLib;

namespace PointPerfectViewer.Addons;

/// <summary>
/// Shows the lines written to Logging that the window's filter takes, newest last. Lines may
/// arrive on any thread; they are added to the text box on the UI tick.
/// </summary>
public abstract class LogOutputWindow : AddonWindow {
	private const int MaxLength = 60000;
	private readonly ConcurrentQueue<string> _pending = new ConcurrentQueue<string>();
	private readonly TextBox _output = new TextBox {
		Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
		Dock = DockStyle.Fill, BackColor = Color.White, Font = new Font(FontFamily.GenericMonospace, 8.25F)
	};

	protected LogOutputWindow() {
		FormBorderStyle = FormBorderStyle.Sizable;
		_fillerPanel.Controls.Add(_output);
		Logging.LogReceived += OnLog;
		FormClosed += (s, e) => Logging.LogReceived -= OnLog;
	}

	protected abstract string Format(PPLog log, string message);

	private void OnLog(PPLog log, string message) {
		var line = Format(log, message);
		if(line != null)
			_pending.Enqueue(line);
	}

	protected override void OnProcess() {
		if(_pending.IsEmpty)
			return;
		var text = new StringBuilder(_output.Text);
		while(_pending.TryDequeue(out var line))
			text.Append(line).Append("\r\n");
		if(text.Length > MaxLength)
			text.Remove(0, text.Length - MaxLength);
		_output.Text = text.ToString();
		_output.SelectionStart = _output.TextLength;
		_output.ScrollToCaret();
	}
}
