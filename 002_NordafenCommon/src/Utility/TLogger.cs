/*
 * Appends timestamped lines to a text log. The file opens lazily on first use and, in Daily mode,
 * switches to a new date-stamped file when the local date changes. GetWriter is the only place the
 * file is opened. A failed open or write closes the writer and blocks reopening until
 * FileOpenRetry has passed, so messages written in the meantime are dropped. The public methods
 * that touch the writer lock on the instance, so one logger can be shared across threads.
 */
using System;
using System.Linq;
using System.IO;

namespace Nordafen.Common.Utility
{
    public class TLogger : IDisposable
    {
        public bool Enabled { get; private set; } = true;
        public enum LogMode { Daily, Perpetual }
        public LogMode Mode { get; set; } = LogMode.Daily;
        public string FilenameFormat { get; private set; }
        /// <summary>
        /// Custom DateTime format written before each message; when null or empty, no prefix is
        /// written.
        /// </summary>
        public string PrependTimestampFormat { get; set; } = "[HH:mm:ss] ";
        public bool TrimMessages { get; set; } = true;
        public TimeSpan FileOpenRetry { get; set; } = TimeSpan.FromSeconds(60);
        /// <summary>
        /// Composite format whose {0} receives the open time in ToStringReadable form. It is
        /// written only when the file is opened through TestAccess.
        /// </summary>
        public string FileOpenMessage { get; set; } = "FILE OPENED {0}";
        public bool FileOpenMessageOnce { get; set; } = false;
        public bool CreateDirectoryIfDoesntExist { get; set; } = true;
        public TimeSpan FlushDelay { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Earliest time another open may be attempted. It starts at construction time, so the
        /// first attempt is allowed.
        /// </summary>
        private DateTime _nextOpenTry = DateTime.Now;
        /// <summary>
        /// Date of the currently open file; in Daily mode it is compared with today's date to
        /// trigger rollover.
        /// </summary>
        private DateTime _fileDate = DateTime.Now.Date;
        /// <summary>
        /// Starts at construction time, so the first successful write flushes at once.
        /// </summary>
        private DateTime _nextFlush = DateTime.Now;
        private StreamWriter _writer;
        public bool Disposed { get; private set; } = false;

        public TLogger(string filename)
        {
            FilenameFormat = filename;
        }

        /// <summary>
        /// Tests if access to the file can be gained for read/write
        /// </summary>
        public bool TestAccess(bool keepOpen = false)
        {
            // An already-open writer counts as access without touching the file. Otherwise the
            // file is opened with the open message allowed, then closed again unless keepOpen is
            // set. An exception from directory creation is reported as false.
            lock (this)
            {
                if (_writer != null)
                    return true;
                try
                {
                    StreamWriter writer = GetWriter(true);
                    bool gotWriter = writer != null;
                    if (!keepOpen)
                        Close();
                    return gotWriter;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Called with the lock held. It reopens when no writer exists or, in Daily mode, when the
        /// date has moved on, closing and flushing the old file first. While the retry delay from
        /// an earlier failure has not run out, it returns null.
        /// </summary>
        private StreamWriter GetWriter(bool canWriteOpenMessage = false)
        {
            var now = DateTime.Now;
            if (_writer == null || (Mode == LogMode.Daily && _fileDate != now.Date))
            {
                Close();

                if (now >= _nextOpenTry)
                {
                    var completeFilename = GetCompleteFilename();
                    // Checked before the StreamWriter opens in append mode, because opening
                    // creates an empty file and would hide whether the file was new.
                    bool newFile = !FileHasData(completeFilename);

                    string directory = Path.GetDirectoryName(completeFilename);
                    if (!Directory.Exists(directory) && CreateDirectoryIfDoesntExist)
                        MyHelper.CreateDirectoryIfDoesntExist(directory);

                    try
                    {
                        _writer = new StreamWriter(completeFilename, true);
                        if (!String.IsNullOrEmpty(FileOpenMessage) && canWriteOpenMessage)
                        {
                            // With FileOpenMessageOnce set, the message goes only into files that
                            // were empty; otherwise it is written on every open.
                            if (newFile || !FileOpenMessageOnce)
                                _writer.WriteLine(String.Format(FileOpenMessage, now.ToStringReadable()));
                        }
                        // Updated only on success, so after a failed open the same rollover test
                        // triggers another attempt once the retry delay has passed.
                        _fileDate = now.Date;
                    }
                    catch (Exception)
                    {
                        OnFileError();
                    }
                }
            }
            return _writer;
        }

        private void OnFileError()
        {
            // Closing first means the next Write goes back through GetWriter, which waits out
            // FileOpenRetry before reopening.
            Close();
            _nextOpenTry = DateTime.Now.Add(FileOpenRetry);
        }

        public void Close()
        {
            lock (this)
            {
                if (_writer != null)
                {
                    _writer.Flush();
                    _writer.Dispose();
                    _writer = null;
                }
            }
        }

        public bool IsOpen
        {
            get
            {
                lock (this)
                {
                    return _writer != null;
                }
            }
        }

        /// <summary>
        /// Writes a message to the log
        /// </summary>
        /// <param name="message">Message</param>
        public void Write(string message)
        {
            lock (this)
            {
                // check if we're already disposed
                if (Disposed || !Enabled)
                    return;

                // Files opened from here never get the open message, because GetWriter is called
                // without permission to write it.
                StreamWriter writer = GetWriter();
                if (writer == null) // if file didn't open successfully
                    return;

                try
                {
                    if (!String.IsNullOrEmpty(PrependTimestampFormat))
                        writer.Write(DateTime.Now.ToString(PrependTimestampFormat));
                    if (TrimMessages)
                        message = message.Trim();
                    writer.WriteLine(message);
                    // There is no timer. Buffered lines reach the disk only when a later write
                    // passes the deadline, or on Flush, Close or Dispose.
                    if (DateTime.Now >= _nextFlush)
                        Flush();
                }
                catch (Exception)
                {
                    OnFileError();
                }
            }
        }

        public void Flush()
        {
            lock (this)
            {
                if (!Disposed && _writer != null)
                {
                    _writer.Flush();
                    _nextFlush = DateTime.Now.Add(FlushDelay);
                }
            }
        }

        /// <summary>
        /// Daily example: logs\app.log becomes logs\app{0}.log, and logs\app becomes logs\app{0}. A
        /// {0} already in the file-name part sets the placement instead. The placeholder then
        /// receives today's date as yyyyMMdd, while Perpetual mode uses the format unchanged.
        /// </summary>
        private string GetCompleteFilename()
        {
            switch (Mode)
            {
                case LogMode.Daily:
                    break;

                case LogMode.Perpetual:
                default:
                    return FilenameFormat;
            }

            string filename;

            int placeholderPos = FilenameFormat.LastIndexOf("{0}");
            int dotPos = FilenameFormat.LastIndexOf('.');
            int slashPos = Math.Max(FilenameFormat.LastIndexOf('\\'), FilenameFormat.LastIndexOf('/'));

            if (placeholderPos > slashPos)
                filename = FilenameFormat;
            else
            {
                if (dotPos > slashPos)
                    filename = FilenameFormat.Insert(dotPos, "{0}");
                else
                    filename = FilenameFormat + "{0}";
            }
            return string.Format(filename, DateTime.Now.ToString("yyyyMMdd"));
        }

        private static bool FileHasData(string filename)
        {
            if (!File.Exists(filename))
                return false;
            try
            {
                var info = new FileInfo(filename);
                return info.Length > 0;
            }
            catch { return false; }
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only an explicit Dispose closes the writer. The finalizer passes false, so it does
        /// nothing here.
        /// </summary>
        private void Dispose(bool disposing)
        {
            lock (this)
            {
                if (!Disposed && disposing)
                {
                    Close();
                    Disposed = true;
                }
            }
        }
        ~TLogger()
        {
            Dispose(false);
        }

        #endregion DISPOSE
    }
}
