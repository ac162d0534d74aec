/*
 * A dialog that lets the user pick either a serial log found under AC.LogFolder or any other file,
 * then builds a map from it. OnOk checks the file and runs MapGenerator on a background task.
 * Progress and the final result return to the UI thread through BeginInvoke. On success the dialog
 * closes with DialogResult.OK; on failure it shows the error and re-enables OK. Closing the form
 * sets ForceStop, which ends the generator's read loop.
 */
using System.Text.RegularExpressions;
using Nordafen.Common.Controls;
using Nordafen.Common.GUI;
using Nordafen.Common.Utility;
using MyExt = Nordafen.Common.Utility.MyExtensions;
using Exception = System.Exception;
using DateTime = System.DateTime;
using File = System.IO.File;

namespace PointPerfectViewer.Analysis;

public partial class AnalysisForm : Form {
	private class LogFileInfo {
		public string Filename { get; set; }
		public long Size { get; set; }
		public DateTime Date { get; set; }
		public string ShortName { get; set; }

		public string GetDescription() {
			var text = Date.ToLongDateString() + " (" + MyHelper.FileSizeString(Size);
			// ShortName is the "Serial" text plus at most one character, so a file named Serial2_
			// followed by a date is marked as port #2.
			if(ShortName.Contains("2"))
				text += ", port #2";
			return text + ")";
		}
		public override string ToString() => GetDescription();
	}

	private SmartComboBox<LogFileInfo> _smartTruprecisionLog;
	private MapGenerator _mapGenerator;
	private bool UseCustom => _customRadioButton.Checked;

	public AnalysisForm() {
		InitializeComponent();

		// populate truprecision combobox
		var list = GetFiles().OrderBy(x => x.Date).ToList();

		_smartTruprecisionLog = new SmartComboBox<LogFileInfo>(_truprecisionCombobox, x => x.GetDescription());
		_smartTruprecisionLog.AddMAny(list);

		// set other values
		_customFileSelector.Wildcard = "Log Files (*.txt;*.ubx)|*.txt;*.ubx|All files (*.*)|*.*";
		_truprecisionRadioButton.Checked = true;
		_truprecisionRadioButton.CheckedChanged += (s, e) => { UpdateVisibility(); };
		// Called once by hand, because the CheckedChanged handler is attached only after Checked
		// has been set.
		UpdateVisibility();

		FormClosed += (s, e) => {
			if(_mapGenerator != null)
				_mapGenerator.ForceStop = true;
		};
	}

	private void UpdateVisibility() {
		_truprecisionCombobox.Visible = !UseCustom;
		_customFileSelector.Visible = UseCustom;
	}

	private void OnOk(object sender, EventArgs e) {
		try {
			// get filename
			string filename = null;
			if(UseCustom)
				filename = _customFileSelector.Text;
			else
				filename = _smartTruprecisionLog.GetSelection()?.Filename;

			
			// make sure valid
			if(string.IsNullOrWhiteSpace(filename))
				throw new Exception("Please select a file.");
			// Both checks throw into the catch at the end of the method, which shows the message
			// and leaves OK enabled.
			if(!File.Exists(filename))
				throw new Exception("File does not exist.");

			// Blocks a second run until the task ends; only the failure path turns the button back
			// on.
			_okButton.Enabled = false;
			Task.Run(() => {
				_mapGenerator = new MapGenerator(filename);
				_mapGenerator.ProgressUpdated += (percent) => {
					BeginInvoke(new Action(() => {
						// Any exception from setting the progress value is ignored.
						try {
							_progressBar.Value = percent;
						} catch { }
					}));
				};

				_mapGenerator.Run();
			}).ContinueWith(t => {
				BeginInvoke(new Action(() => {
					if(t.Exception != null) {
						MyMessageBox.Show("Error", MyExt.InnerMostException(t.Exception).Message, false, "OK", "Cancel", false, null, MyMessageBox.Image.Exclamation);
						_okButton.Enabled = true;
						_progressBar.Value = 0;
					}
					else {
						DialogResult = DialogResult.OK;
						Close();
					}
				}));
			});
			

		}
		catch(Exception ex) {
			MyMessageBox.Show("Error", ex.Message, false, "OK", "Cancel", false, null, MyMessageBox.Image.Exclamation);
		}
	}

	private void OnCancel(object sender, EventArgs e) {
		Close();
	}

	private static IEnumerable<LogFileInfo> GetFiles() {
		// Matches a path separator, "Serial" plus at most one character (group 1), an underscore,
		// eight digits (group 3) and ".txt" at the end. Files that the wildcard below finds but
		// this pattern rejects are skipped.
		var rx = new Regex(@"[\\/](Serial(.?))_(\d{8})\.txt$");
		// The folder appears with the first log written.
		if(!Directory.Exists(AC.LogFolder))
			yield break;

		// Searches subfolders too. The iterator is lazy, so this runs when the constructor
		// enumerates the result.
		foreach(var filename in Directory.GetFiles(AC.LogFolder, "Serial*.txt", SearchOption.AllDirectories)) {
			var m = rx.Match(filename);
			if(m.Success) {
				var item = new LogFileInfo {
					Filename = filename,
					Size = new FileInfo(filename).Length,
					Date = DateTime.ParseExact(m.Groups[3].Value, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture),
					ShortName = m.Groups[1].Value
				};
				yield return item;
			}
		}
	}

}
