using System;
using System.Threading;

namespace Nordafen.Common.GUI
{
  public class DownloadProgressForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// All of these events fire on the download thread, so handlers that touch controls must
    /// marshal to their own UI thread.
    /// </summary>
    public event DownloadStartEvent DownloadStarted;
    public event DownloadMirrorStartEvent DownloadMirrorStart;
    public event DownloadProgressEvent DownloadProgress;
    public event DownloadExceptionEvent DownloadException;
    public event ValidateFileEvent ValidateFile;
    public event DownloadFinishEvent DownloadFinished;

    public delegate void DownloadStartEvent();
    public delegate void DownloadMirrorStartEvent(string mirror);
    public delegate void DownloadProgressEvent(long downloaded, long? size);
    public delegate void DownloadExceptionEvent(string error);
    /// <summary>
    /// Receives the .part path and the number of bytes written. With several subscribers, only the
    /// last handler's return value decides success.
    /// </summary>
    public delegate bool ValidateFileEvent(string file, long size);
    public delegate void DownloadFinishEvent(bool success);

    /// <summary>
    /// Manual-reset handle created by StartDownload for each download; the thread sets it when it
    /// ends, then closes and clears it.
    /// </summary>
    private EventWaitHandle _completionHandle;
    private Thread _process;
    /// <summary>
    /// Packs the StartDownload arguments into the single object that ParameterizedThreadStart
    /// accepts.
    /// </summary>
    private class DownloadInfo
    {
      public string[] Mirrors;
      public string File;
      public int BufSize;
      public System.Windows.Forms.Form Parent;
      public DownloadInfo(string[] mirrors, string file, int bufSize, System.Windows.Forms.Form parent)
      {
        this.Mirrors = mirrors;
        this.File = file;
        this.BufSize = bufSize;
        this.Parent = parent;
      }
    };
    /// <summary>
    /// Changed under lock(this) in StartDownload and under _cleanupLock when the thread finishes.
    /// </summary>
    private volatile Boolean _running = false;
    public Boolean IsRunning
    {
      get
      {
        lock (this)
          return _running;
      }
    }
    /// <summary>
    /// Set by StopDownload, by closing the form, by file errors that rule out trying other mirrors,
    /// and when the thread ends; both the read loop and the mirror loop stop on it.
    /// </summary>
    private volatile Boolean _done = false;
    public Boolean IsCompleted
    {
      get { return _done; }
    }
    /// <summary>
    /// True only after the data was flushed and validated, and stays true only if the rename onto
    /// the target succeeds.
    /// </summary>
    private volatile Boolean _success = false;
    public Boolean IsSuccess
    {
      get { return _success; }
    }
    /// <summary>
    /// Orders the thread's cleanup against StartDownload, which holds it while creating the handle
    /// and the thread.
    /// </summary>
    private object _cleanupLock = new object();

    private System.Windows.Forms.ProgressBar prgStatus;
    private System.ComponentModel.IContainer components = null;

    public DownloadProgressForm()
    {
      _completionHandle = null;
      _process = null;
      _running = _done = _success = false;

      InitializeComponent();

      // Set form closing event handler
      FormClosing += DownloadProgressForm_FormClosing;

      BlankForm();
    }

    /// <summary>
    /// Resets state an earlier download may have left behind, such as the marquee style or old
    /// label text.
    /// </summary>
    private void BlankForm()
    {
      prgStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
      prgStatus.Value = 0;
      lblStatus.Text = lblSpeed.Text = "";
    }

    /// <summary>
    /// Shows the box on the calling thread, usually the download thread, ignores any failure to
    /// show it, then raises DownloadException.
    /// </summary>
    private void DisplayError(string error)
    {
      try
      {
        System.Windows.Forms.MessageBox.Show(error, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
      }
      catch { }

      if (DownloadException != null) DownloadException(error);
    }

    private void DownloadThread(object param)
    {
      try
      {
        DownloadInfo info = (DownloadInfo)param;
        Byte[] buf = new Byte[info.BufSize];

        // Resets the flags in case this form already ran an earlier download.
        _done = _success = false;

        // Runs on the UI thread. Without a parent the form is shown modally; if showing fails, it
        // falls back to a modeless Show.
        this.BeginInvoke(new Action(() =>
        {
          this.BlankForm();
          try
          {
            if (info.Parent == null)
              this.ShowDialog();
            else
              this.Show(info.Parent);
          }
          catch
          {
            try
            {
              this.Show();
            }
            catch { }
          }
        }));

        if (DownloadStarted != null) DownloadStarted();

        int index = 0;
        do
        {
          this.BeginInvoke(new Action(() => lblStatus.Text = "Connecting..."));

          String webpage = info.Mirrors[index];

          if (DownloadMirrorStart != null) DownloadMirrorStart(webpage);

          try
          {
            // A malformed address throws here, and is reported as a failed request like any other.
            var wr = System.Net.WebRequest.Create(webpage);
            // The request times out after 5000 ms.
            wr.Timeout = 5000;
            var response = wr.GetResponse();
            try
            {
              long? size;
              try
              {
                // A negative ContentLength or an exception both become null. That switches the bar
                // to marquee and leaves the " / total" part out of the status text.
                size = response.ContentLength;
                if (size < 0L) size = null;
              }
              catch { size = null; }

              String sizeString;
              if (size != null)
                sizeString = " / " + Nordafen.Common.Utility.MyHelper.FileSizeString(size.Value);
              else
              {
                sizeString = null;
                this.BeginInvoke(new Action(() => prgStatus.Style = System.Windows.Forms.ProgressBarStyle.Marquee));
              }
              using (var os = response.GetResponseStream())
              {
                try
                {
                  String path = System.IO.Path.GetDirectoryName(info.File);
                  String part = info.File + ".part";
                  // Creates a missing target directory; an empty directory part refers to the
                  // working directory, which needs nothing.
                  if (path.Length > 0 && !System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);
                  // FileMode.Create truncates any .part file from an earlier attempt, so each
                  // mirror starts at byte zero. FileShare.Read lets others read the file
                  // meanwhile.
                  using (var fs = new System.IO.FileStream(part, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
                  {
                    try
                    {
                      DateTime startTime = DateTime.Now;
                      long pos = 0L;
                      long lstPos = 0L;
                      DateTime nowTime;
                      Double timeDiff;
                      Int32 br;
                      // _done is checked before each read, so a stop takes effect at the next
                      // chunk; a read returning 0 marks the end of the stream.
                      while (!_done && (br = os.Read(buf, 0, buf.Length)) > 0)
                      {
                        try
                        {
                          fs.Write(buf, 0, br);
                        }
                        catch
                        {
                          DisplayError("Write data failed");
                          // The exception acts as a marker: the write error is already reported,
                          // and the matching catch below swallows it so "Receive data failed" is
                          // not shown as well.
                          throw new System.InvalidProgramException();
                        }
                        pos += br;
                        nowTime = DateTime.Now;
                        timeDiff = (nowTime - startTime).TotalSeconds;
                        // Failures in the UI updates or the progress event are ignored, so they
                        // never end the transfer.
                        try
                        {
                          if (timeDiff >= 1.0)
                          {
                            // Speed is sampled once at least a second has passed, as bytes since
                            // the last sample over elapsed seconds. For example, 300,000 bytes in
                            // 1.5 s shows the size string for 200,000 per second.
                            String speed = Nordafen.Common.Utility.MyHelper.FileSizeString((Int64)(((Double)(pos - lstPos)) / timeDiff));
                            this.BeginInvoke(new Action(() => lblSpeed.Text = speed + " / second"));
                            startTime = nowTime;
                            lstPos = pos;
                          }
                          this.BeginInvoke(new Action(() =>
                          {
                            // The bar runs from 0 to 1000 to match prgStatus.Maximum. For example,
                            // 250,000 of 1,000,000 bytes gives 250; more than the stated size
                            // gives 1000; an unknown size gives 0 under the marquee style.
                            prgStatus.Value = size != null ? pos > size.Value ? 1000 : (int)((Double)pos * 1000.0 / (Double)size.Value) : 0;
                            lblStatus.Text = "Downloading " + Nordafen.Common.Utility.MyHelper.FileSizeString(pos) + sizeString;
                          }));
                          if (DownloadProgress != null) DownloadProgress(pos, size);
                        }
                        catch { }
                      }
                      // A stopped download is neither flushed nor validated, so _success stays
                      // false and the .part file remains.
                      if (!_done)
                      {
                        fs.Flush(true);
                        // Flush(true) pushes the data through to disk before validation reads the
                        // file. With no ValidateFile handler, any completed transfer counts as
                        // success.
                        _success = (ValidateFile != null) ? ValidateFile(part, pos) : true;
                      }
                    }
                    catch (System.InvalidProgramException)
                    {
                    }
                    catch
                    {
                      DisplayError("Receive data failed");
                    }
                  }

                  try
                  {
                    // An existing target is deleted first because File.Move does not overwrite.
                    if (_success)
                    {
                      if (System.IO.File.Exists(info.File))
                        System.IO.File.Delete(info.File);
                      System.IO.File.Move(part, info.File);
                    }
                  }
                  catch
                  {
                    DisplayError("Renaming completed file failed");
                    // Setting _done prevents other mirrors from being tried.
                    _done = true;
                    _success = false;
                  }
                }
                catch
                {
                  DisplayError("Open file failed");
                  // Setting _done prevents other mirrors from being tried after a file error.
                  _done = true;
                }
              }
            }
            catch
            {
              DisplayError("Data receive failed");
            }
            response.Close();
          }
          catch
          {
            DisplayError("Web request failed");
          }

          // The order matters. index advances only when the attempt neither stopped nor succeeded,
          // and the user is asked only while a mirror is left. For example, with three mirrors and
          // the first failing, index becomes 1, which is below 3, so the question appears and Yes
          // retries with the second mirror.
          if (_done || _success || ++index >= info.Mirrors.Length || System.Windows.Forms.MessageBox.Show("Attempt download via another mirror?",
            "", System.Windows.Forms.MessageBoxButtons.YesNo,
            System.Windows.Forms.MessageBoxIcon.Question,
            System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
            break;
        }
        while (true);

        this.BeginInvoke(new Action(() => this.Hide()));
      }
      catch
      {
      }
      // Set on every exit path, including unexpected exceptions, so closing the form afterwards
      // asks nothing.
      _done = true;

      // Clears _running, wakes any WaitForDownload caller, raises DownloadFinished with the final
      // _success, then releases the handle and thread references.
      lock (_cleanupLock)
      {
        _running = false;

        try
        {
          _completionHandle.Set();
        }
        catch { }

        if (DownloadFinished != null) DownloadFinished(_success);

        _completionHandle.Close();
        _completionHandle = null;
        _process = null;
      }
    }

    /// <summary>
    /// lock(this) admits one download at a time, and a second call while one is running throws. The
    /// buffer defaults to 512 bytes per read.
    /// </summary>
    public void StartDownload(String[] mirrors, String file, int bufSize = 512, System.Windows.Forms.Form parent = null)
    {
      lock (this)
      {
        if (!_running)
        {
          // The worker's BeginInvoke calls need a window handle, so the handle is created here on
          // the calling thread before the thread starts.
          if (!this.IsHandleCreated) this.CreateHandle();

          lock (_cleanupLock)
          {
            _running = true;
            _completionHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
            try
            {
              _process = new Thread(new ParameterizedThreadStart(DownloadThread));
              _process.Start(new DownloadInfo(mirrors, file, bufSize, parent));
            }
            catch
            {
              // If the thread cannot start, the handle is closed and the exception passes to the
              // caller.
              _completionHandle.Close();
              throw;
            }
          }
        }
        else
          throw new InvalidOperationException("Cannot start a download when one is already in progress");
      }
    }

    /// <summary>
    /// Returns at once when nothing is running; otherwise it blocks until the thread signals. It
    /// holds lock(this) while waiting, so IsRunning, StartDownload and StopDownload on other
    /// threads wait too.
    /// </summary>
    public void WaitForDownload()
    {
      lock (this)
      {
        if (_running)
          _completionHandle.WaitOne();
      }
    }

    /// <summary>
    /// Only requests the stop; the thread notices at its next read, so call WaitForDownload to wait
    /// for it to finish.
    /// </summary>
    public void StopDownload()
    {
      lock (this)
      {
        if (_running)
          _done = true;
        else
          throw new InvalidOperationException("Cannot stop a download when no download is in progress");
      }
    }

    private void DownloadProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      // While a download runs, closing asks first. No, the default button, cancels the close; Yes
      // sets _done so the thread stops reading. The Cancel button calls Close and therefore
      // reaches this prompt too.
      if (!_done)
      {
        e.Cancel = (System.Windows.Forms.MessageBox.Show(this, "Cancel current download?", "Warning",
          System.Windows.Forms.MessageBoxButtons.YesNo,
          System.Windows.Forms.MessageBoxIcon.Warning,
          System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No);
        _done = !e.Cancel;
      }
    }

    private void btnCancel_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private System.Windows.Forms.Label lblStatus;
    private System.Windows.Forms.Label lblSpeed;
    private System.Windows.Forms.Button btnCancel;
    /// <summary>
    /// prgStatus.Maximum of 1000 is the scale that DownloadThread fills.
    /// </summary>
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
  }
}
