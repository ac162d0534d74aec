/*
 * Shows timestamped messages in a read-only grid on a tab page that it adds to a given TabControl,
 * and can also copy each message to a log file or to a DailyLogger. AddMessage may be called from
 * any thread. It builds the row on the caller's thread and hands AddRow to the UI thread when the
 * TabControl requires it, so the grid, the counter and the tab caption are changed only there. The
 * tab caption shows how many messages arrived while the tab was not selected. Double-clicking the
 * grid toggles a pause that stops display and counting but not logging. Dispose releases whichever
 * logger was opened.
 */
using System;
using System.IO;

using Nordafen.Common.Utility;

namespace Nordafen.Common.GUI
{
  public class DebugView : IDisposable
  {
    /// <summary>
    /// Default limit on the rows kept in the grid; AddRow removes the oldest rows beyond it.
    /// </summary>
    private const int MAX_MESSAGES_DISPLAYED_DEFAULT = 1000;
    /// <summary>
    /// Twelve-hour time with an AM/PM designator, so 14:05:09.123 shows as 02:05:09 PM; the
    /// millisecond format below shows it as 14:05:09.123.
    /// </summary>
    private const string DATE_FORMAT_DEFAULT = "hh:mm:ss tt";
    private const string DATE_FORMAT_MILLIS = "HH:mm:ss.fff";
    
    /// <summary>
    /// The constructor sets at most one of this and _simpleLogger. Both stay null when logging is
    /// off, and the file logger also stays null when its file could not be opened.
    /// </summary>
    private DailyLogger _dailyLogger = null;
    private TextWriter _simpleLogger = null;

    private System.Windows.Forms.TabPage _tabPage;
    public System.Windows.Forms.TabPage TabPage
    {
      get { return _tabPage; }
    }

    private System.Windows.Forms.DataGridView _grid;
    public System.Windows.Forms.DataGridView DataGridView
    {
      get { return _grid; }
    }

    private System.Windows.Forms.TabControl _parentTabControl;
    private string _baseName;
    /// <summary>
    /// Messages shown since the tab was last selected or ResetMsgCount ran; the caption displays it
    /// through NameWithCount.
    /// </summary>
    private int _msgCount = 0;
    private int _maxMessagesDisplayed;
    /// <summary>
    /// For example, base name "Serial" with a count of 3 gives "Serial [3]", and a count of 0 gives
    /// just "Serial".
    /// </summary>
    private string NameWithCount
    {
      get { return _msgCount > 0 ? string.Format("{0} [{1}]", _baseName, _msgCount) : _baseName; }
    }

    private bool _disposed = false;
    private bool _paused = false;

    private string _dateFormat = DATE_FORMAT_DEFAULT;

    public bool Paused
    {
      get { return _paused; }
      set
      {
        _paused = value;
        // The caption loses its count here, and the next displayed message rewrites it through
        // NameWithCount.
        _tabPage.Text = _baseName + (value ? " [PAUSED]" : "");
      }
    }

    /// <summary>
    /// Defaults: logging on to a plain text file named after the view in the working directory, a
    /// 1000-row limit and times to the second.
    /// </summary>
    public DebugView(
      System.Windows.Forms.TabControl parentTabControl,
      string name
    )
      : this(parentTabControl, name, true, "", false, MAX_MESSAGES_DISPLAYED_DEFAULT)
    {
    }

    public DebugView(
      System.Windows.Forms.TabControl parentTabControl,
      string name,
      bool enableLogging,
      string loggingDirectory,
      bool useDailyLogger,
      int maxMessagesDisplayed
    )
      : this(parentTabControl, name, enableLogging, loggingDirectory, useDailyLogger,
        maxMessagesDisplayed, false)
    {
    }

    public DebugView(
      System.Windows.Forms.TabControl parentTabControl,
      string name,
      bool enableLogging,
      string loggingDirectory,
      bool useDailyLogger,
      int maxMessagesDisplayed,
      bool useMillisecondTime
    )
    {
      _maxMessagesDisplayed = maxMessagesDisplayed;
      _simpleLogger = null;
      _dailyLogger = null;

      _dateFormat = useMillisecondTime ? DATE_FORMAT_MILLIS : DATE_FORMAT_DEFAULT;

      if (enableLogging)
      {
        if (useDailyLogger)
        {
          _dailyLogger = new DailyLogger(
            true,
            name,
            loggingDirectory,
            "txt",
            true,
            true,
            false);
        }
        else
        {
          // For example, directory "logs" and name "Rx" give logs/Rx_log.txt, with the separator
          // depending on the platform; an empty directory gives Rx_log.txt relative to the working
          // directory.
          string logFile;
          if (string.IsNullOrEmpty(loggingDirectory))
            logFile = name;
          else
            logFile = Path.Combine(loggingDirectory, name);
          try
          {
            // Append mode keeps earlier sessions, and the banner with the opening time separates
            // them. If opening fails, the exception is dropped and _simpleLogger stays null, so
            // the view runs without file logging.
            _simpleLogger = new StreamWriter(logFile + "_log.txt", true);
            _simpleLogger.Write("\r\n\r\n\r\n*** Log opened {0} ***\r\n\r\n", DateTime.Now.ToString());
            _simpleLogger.Flush();
          }
          catch { }
        }
      }

      _baseName = name;
      _parentTabControl = parentTabControl;
      _tabPage = new System.Windows.Forms.TabPage(name);
      _grid = new System.Windows.Forms.DataGridView();
      _grid.DoubleClick += new EventHandler(OnDoubleClick);
      _grid.ReadOnly = true;
      _grid.AllowUserToAddRows = false;
      _grid.AllowUserToDeleteRows = true;
      _grid.AllowUserToResizeColumns = true;
      _grid.AllowUserToResizeRows = true;
      // Starts from the grid's own default style, so font and colours stay set (Mono does not
      // fill in what a bare style leaves empty and fails to paint the cells).
      _grid.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle(_grid.DefaultCellStyle)
      {
        WrapMode = System.Windows.Forms.DataGridViewTriState.True
      };

      var timeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      timeColumn.HeaderText = "Timestamps";

      var descColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      descColumn.HeaderText = "Messages";
      // Fill gives the message column all the width the timestamp column leaves over.
      descColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

      _grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { timeColumn, descColumn });
      _grid.Dock = System.Windows.Forms.DockStyle.Fill;
      _grid.Location = new System.Drawing.Point(3, 3);
      _grid.Size = new System.Drawing.Size(884, 621);
      _grid.TabIndex = 0;
      // No message has arrived yet, so NameWithCount yields the plain name here.
      _tabPage = new System.Windows.Forms.TabPage(NameWithCount);
      _tabPage.Controls.Add(_grid);
      // Adding the page to the parent's Controls makes it a visible tab; the grid fills it through
      // Dock.
      _parentTabControl.Controls.Add(_tabPage);
    }

    private void OnDoubleClick(object sender, EventArgs e)
    {
      Paused = !_paused;
    }

    public void ResetMsgCount()
    {
      // Callable from any thread. The reset and caption update are queued onto the grid's UI
      // thread with BeginInvoke, which needs the grid's window handle to exist; this check only
      // skips the work when the count is already zero.
      if (_msgCount != 0)
      {
        _grid.BeginInvoke(new Action(() =>
        {
          _msgCount = 0;
          _tabPage.Text = NameWithCount;
        }));
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Guarded by _disposed, so repeated calls do nothing. The DailyLogger and the simple log file
    /// are released here.
    /// </summary>
    private void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          // Dispose managed resources
          if (_dailyLogger != null)
          {
            _dailyLogger.Dispose();
          }
          if (_simpleLogger != null)
          {
            _simpleLogger.Dispose();
            _simpleLogger = null;
          }
        }

        // Note disposing has been done.
        _disposed = true;
      }
    }

    // This destructor will run only if the Dispose method
    // does not get called.
    ~DebugView()
    {
      // Passing false means no managed writer is touched on the finalizer thread; the call only
      // marks the object disposed.
      Dispose(false);
    }

    /// <summary>
    /// The three overloads fit different event and callback shapes, and all of them forward to
    /// AddMessage.
    /// </summary>
    public void DebugMessageDelegate(object sender, DebugMessageEventArgs e)
    {
      AddMessage(e.DebugMessage);
    }

    public void DebugMessageDelegate(object sender, EventArgs<string> e)
    {
      AddMessage(e.Value);
    }

    public void DebugMessageDelegate(string message)
    {
      AddMessage(message);
    }

    public void AddMessage(string _message)
    {
      // The time is read on the caller's thread, so it records when the message was posted, not
      // when the UI thread shows it.
      string timeString = DateTime.Now.ToString(_dateFormat);
      string hex = Conversions.ToHexString(_message, true);
      // When the string returned by Conversions.ToHexString for the message contains "B5", that
      // string is displayed and logged in place of the original text.
      string message = hex.Contains("B5") ? hex : _message;

      var row = new System.Windows.Forms.DataGridViewRow();
      // CreateCells builds one cell per grid column, so Cells[0] and Cells[1] exist before their
      // values are set.
      row.CreateCells(_grid);
      row.Cells[0].Value = timeString;
      row.Cells[1].Value = message;

      // A call from a worker thread is queued to the UI thread without waiting; a call on the UI
      // thread adds the row at once.
      if (_parentTabControl.InvokeRequired)
      {
        _parentTabControl.BeginInvoke(new Action(() =>
        {
          AddRow(row, message, timeString);
        }));
      }
      else
        AddRow(row, message, timeString);
    }

    private void AddRow(System.Windows.Forms.DataGridViewRow row, string message, string timeString)
    {
      // Log to file?
      if (_simpleLogger != null)
      {
        // Each entry is written as "<- [time] message" followed by CRLF, and the flush after each
        // line keeps the file current if the process stops.
        _simpleLogger.Write($"<- [{timeString}] {message}\r\n");
        _simpleLogger.Flush();
      }

      // Daily logger?
      if (_dailyLogger != null)
      {
        _dailyLogger.Log(message);
      }

      // Pausing affects only display and counting; both loggers above have already received the
      // message.
      if (!_paused)
      {
        _msgCount++;
        // If the user is looking at this tab, nothing is unread, so the count restarts from zero.
        if (_parentTabControl.SelectedTab == _tabPage) _msgCount = 0;
        _tabPage.Text = NameWithCount;

        var row_n = _grid.Rows.Add(row);
        try
        {
          // This scrolls to the new row, then removes the oldest rows until at most max+1 remain,
          // so the default 1000 keeps 1001 rows. Exceptions are ignored, and if scrolling throws,
          // no rows are removed on this call.
          _grid.FirstDisplayedScrollingRowIndex = row_n;
          while (_grid.Rows.Count > _maxMessagesDisplayed + 1) _grid.Rows.RemoveAt(0);
        }
        catch { }
      }
    }
  }
}
