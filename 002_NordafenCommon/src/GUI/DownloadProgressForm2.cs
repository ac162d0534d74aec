/*
 * A progress window that downloads one file on a background thread, trying each mirror URL in turn
 * until one completes or the user declines to try the next. StartDownload creates a manual-reset
 * wait handle and the thread. DownloadThread shows the form, streams the response into a ".part"
 * file, then sets the handle, clears the running flag and hides the form. The volatile _done flag
 * is shared between threads: StopDownload, the Cancel button and closing the form set it, and the
 * read loop stops when it sees it. Labels change through BeginInvoke, while the public events are
 * raised on the download thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.GUI
{
	public class DownloadProgressForm2 : Form
	{
		public delegate void DownloadStartEvent();
		public delegate void DownloadMirrorStartEvent(string mirror);
		public delegate void DownloadProgressEvent(long downloaded, long? size);
		public delegate void DownloadExceptionEvent(string error);
		/// <summary>
		/// Returning false rejects the finished .part file, and that mirror is treated as a
		/// failure.
		/// </summary>
		public delegate bool ValidateFileEvent(string file, long size);
		public delegate void DownloadFinishEvent(bool success);

		public event DownloadStartEvent DownloadStarted;
		public event DownloadMirrorStartEvent DownloadMirrorStart;
		public event DownloadProgressEvent DownloadProgress;
		public event DownloadExceptionEvent DownloadException;
		public event ValidateFileEvent ValidateFile;
		public event DownloadFinishEvent DownloadFinished;

		private class DownloadInfo
		{
			public string[] Mirrors;
			public string File;
			public int BufSize;
			public Form Parent;

			public DownloadInfo(string[] mirrors, string file, int bufSize, Form parent)
			{
				Mirrors = mirrors;
				File = file;
				BufSize = bufSize;
				Parent = parent;
			}
		}

		private object _cleanupLock = new object();
		private EventWaitHandle _completionHandle;
		private Thread _process;
		/// <summary>
		/// _running is read and written under lock(this), _done asks the loop to stop and is also
		/// set at the end, and _success is true only when a mirror finished without being
		/// cancelled.
		/// </summary>
		private volatile bool _running, _done, _success;
		private ProgressBar prgStatus;
		private Label lblStatus;
		private Label lblSpeed;
		private Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public bool IsRunning { get { lock (this) return _running; } }
		public bool IsCompleted { get { return _done; } }
		public bool IsSuccess { get { return _success; } }

		public DownloadProgressForm2()
		{
			_completionHandle = null;
			_process = null;
			_running = _done = _success = false;

			InitializeComponent();
			FormClosing += new FormClosingEventHandler(DownloadProgressForm_FormClosing);

			BlankForm();
		}

		private void BlankForm()
		{
			prgStatus.Style = ProgressBarStyle.Continuous;
			prgStatus.Value = 0;
			lblStatus.Text = lblSpeed.Text = "";
		}

		private void DisplayError(string error)
		{
			try { MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1); } catch { }
			if (DownloadException != null) DownloadException(error);
		}

		private void ForceShow(Form parent)
		{
			BlankForm();
			// With no parent the form is shown modally, running a modal loop inside the queued
			// callback; if showing fails, a plain modeless Show is tried.
			try { if (parent == null) ShowDialog(); else Show(parent); } catch { try { Show(); } catch { } }
		}

		private long? GetResponseSize(WebResponse response)
		{
			// ContentLength is -1 when the server sends no length; that becomes null, which
			// switches the bar to marquee and leaves out the total.
			try { var len = response.ContentLength; return len >= 0 ? len : (long?)null; } catch { return null; }
		}

		private string FormatSizeString(long? size) { return size != null ? " / " + MyHelper.FileSizeString(size.GetValueOrDefault()) : ""; }

		private void StreamToDisk(WebResponse webResponse, DownloadInfo info, long? size)
		{
			byte[] buf = new byte[info.BufSize];
			long position = 0;
			// Data is written to file + ".part", and the target path is only replaced after a
			// complete and validated download.
			var spfile = info.File + ".part";

			using (Stream stream = webResponse.GetResponseStream())
			{
				var dir = Path.GetDirectoryName(info.File);
				// GetDirectoryName gives an empty string for a bare file name, which means the
				// current directory, so nothing is created.
				if (dir.Length > 0 && !Directory.Exists(dir)) Directory.CreateDirectory(dir);

				using (FileStream tmpfile = new FileStream(spfile, FileMode.Create, FileAccess.Write, FileShare.Read))
				{
					DateTime oldTime = DateTime.Now;
					long oldPos = 0;

					// The flag is checked once per buffer, so a cancel takes effect after the
					// current Read returns.
					while (!_done) // Download loop
					{
						int readBytes;
						try
						{
							readBytes = stream.Read(buf, 0, buf.Length);
							if (readBytes <= 0) break; // EOF
						}
						catch { throw new IOException("The download was interrupted."); }

						position += readBytes;
						tmpfile.Write(buf, 0, readBytes);

						// Speed is averaged over at least one second: 300,000 bytes in 1.5 s shows
						// as 200,000 per second.
						var dt = (DateTime.Now - oldTime).TotalSeconds;
						if (dt >= 1)
						{
							var speed = MyHelper.FileSizeString((long)((position - oldPos) / dt));
							BeginInvoke(new Action(() => lblSpeed.Text = speed + " / second"));
							oldTime = DateTime.Now;
							oldPos = position;
						}

						BeginInvoke(new Action(() =>
						{
							// The bar runs from 0 to 1000, so 2,500,000 of 10,000,000 bytes gives
							// 250. Going past the reported size is clamped to the maximum, and an
							// unknown size leaves 0 under the marquee style.
							prgStatus.Value = (size != null) ? ((position > size.Value) ? prgStatus.Maximum : (int)(((double)position * prgStatus.Maximum) / size.Value)) : 0;
							lblStatus.Text = "Downloading " + MyHelper.FileSizeString(position) + FormatSizeString(size);
						}));

						if (DownloadProgress != null) DownloadProgress(position, size);
					}
				}
			}

			// A cancelled download leaves the .part file and skips validation and the rename.
			if (!_done)
			{
				if (ValidateFile != null && !ValidateFile(spfile, position)) throw new Exception("The downloaded file did not pass validation.");
				if (File.Exists(info.File)) File.Delete(info.File);
				File.Move(spfile, info.File);
			}
		}

		private void DownloadThread(object param)
		{
			DownloadInfo info = (DownloadInfo)param;
			// StartDownload has already created the handle, so BeginInvoke works from this thread
			// before the form is visible.
			BeginInvoke(new Action(() => ForceShow(info.Parent)));

			if (DownloadStarted != null) DownloadStarted();
			foreach (var mirror in info.Mirrors)
			{
				BeginInvoke(new Action(() => lblStatus.Text = "Connecting..."));

				try
				{
					var request = WebRequest.Create(mirror);
					request.Timeout = 5000;
					if (DownloadMirrorStart != null) DownloadMirrorStart(mirror);
					using (WebResponse response = request.GetResponse())
					{
						var size = GetResponseSize(response);
						if (!size.HasValue) BeginInvoke(new Action(() => prgStatus.Style = ProgressBarStyle.Marquee));
						// _success stays false if the download was cancelled mid-stream, and break
						// stops further mirrors either way.
						StreamToDisk(response, info, size); _success = !_done; break;
					}
				}
				catch (Exception e)
				{
					if (MessageBox.Show(string.Format("Download could not be completed: {0}\r\nAttempt download via another mirror?", e.Message), "Download Failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.Yes) break; // Ask the user if they still want to download from another mirror - if not, exit the loop
					continue; // Retry via other mirrors
				}
			}

			// Set before the event so IsCompleted is already true in DownloadFinished handlers and
			// a later close no longer prompts.
			_done = true;
			if (DownloadFinished != null) DownloadFinished(_success);
			// Releases any WaitForDownload caller; the manual-reset handle stays signalled.
			lock (_cleanupLock) _completionHandle.Set();
			lock (this) _running = false;
			try { BeginInvoke(new Action(() => Hide())); } catch (InvalidOperationException) { } // The form may already be closed and disposed
		}

		public void StartDownload(string[] mirrors, string file, int bufSize = 512, Form parent = null)
		{
			lock (this)
			{
				if (_running) throw new InvalidOperationException("Cannot start a download when one is already in progress");

				// The new thread calls BeginInvoke straight away, which needs a window handle even
				// before the form is shown.
				if (!IsHandleCreated) CreateHandle(); // Force window handle creation

				lock (_cleanupLock)
				{
					_running = true;
					_done = _success = false;
					_completionHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
					try
					{
						_process = new Thread(new ParameterizedThreadStart(DownloadThread));
						_process.Name = "Download thread";
						_process.Start(new DownloadInfo(mirrors, file, bufSize, parent));
					}
					catch { _completionHandle.Close(); throw; }
				}
			}
		}

		/// <summary>
		/// Returns at once when nothing is running; otherwise it blocks until the download thread
		/// sets the completion handle.
		/// </summary>
		public void WaitForDownload()
		{
			lock (this)
				if (_running)
					_completionHandle.WaitOne();
		}

		public void StopDownload()
		{
			lock (this)
			{
				if (!_running) throw new InvalidOperationException("Cannot stop a download when no download is in progress");
				// This only asks for a stop; the thread finishes its current read and then runs
				// its normal completion steps.
				_done = true;
			}
		}

		private void DownloadProgressForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!_done)
			{
				e.Cancel = MessageBox.Show(this, "Cancel current download?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No; // Ask the user if they still want to cancel
				// A Yes answer sets _done so the loop stops, and the form still closes.
				_done = !e.Cancel; // Stop download if they want to to cancel
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer
		private void InitializeComponent()
		{
			this.prgStatus = new System.Windows.Forms.ProgressBar();
			this.lblStatus = new System.Windows.Forms.Label();
			this.lblSpeed = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// prgStatus
			// 
			this.prgStatus.Location = new System.Drawing.Point(12, 12);
			this.prgStatus.Maximum = 1000;
			this.prgStatus.Name = "prgStatus";
			this.prgStatus.Size = new System.Drawing.Size(260, 23);
			this.prgStatus.Step = 1;
			this.prgStatus.TabIndex = 0;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(12, 38);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(147, 13);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "0 bytes / 0 bytes downloaded";
			// 
			// lblSpeed
			// 
			this.lblSpeed.AutoSize = true;
			this.lblSpeed.Location = new System.Drawing.Point(12, 51);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Size = new System.Drawing.Size(81, 13);
			this.lblSpeed.TabIndex = 2;
			this.lblSpeed.Text = "0 bytes/second";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(278, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// DownloadProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(365, 75);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblSpeed);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.prgStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadProgressForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download Progress";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Going through Close lets the FormClosing prompt decide whether the download is
		/// cancelled.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) { Close(); }
	}
}
