/*
 * Appends lines to one text file per day, named Name_YYYYMMDD.Extension and placed under Path when
 * Path is set. Log opens the file lazily through GetWriter and reopens it when the day changes.
 * After an open or write failure no retry happens for 60 seconds, and messages logged in that time
 * are dropped. Writes are flushed at most once per FlushInterval milliseconds, and Log, Flush and
 * Dispose lock on the instance.
 */
using System;
using System.IO;

namespace Nordafen.Common.Utility
{
    public class DailyLogger : IDisposable
    {
        private TextWriter _writer;
        private int _flushInterval = 10000;

        const double FILE_RETRY_INTERVAL = 60000.0;

        private bool _disposed = false;
        private bool _addTimestamps = false;
        private bool _displayOpenedMessage = false;
        private bool _displayOpenedMessageOnce = false;

        private DateTime _fileDate = DateTime.Today;
        /// <summary>
        /// Starting at now lets the first Log try to open the file without waiting.
        /// </summary>
        private DateTime _nextTry = DateTime.Now;
        private DateTime _nextFlush = DateTime.Now;

        public string Name { get; private set; }
        public string Path { get; private set; }
        public string Extension { get; private set; }
        public bool Enabled { get; set; }

        public string CustomOpenMessage { get; set; }

        public int FlushInterval
        {
            get { return _flushInterval; }
            // Resetting the deadline to now makes the next Log flush and then switch to the new
            // interval.
            set { lock (this) { _flushInterval = value; _nextFlush = DateTime.Now; } }
        }

        // Creates new
        public DailyLogger(bool enabled, string name, string path, string extension,
            bool addTimestamps, bool displayOpenedMessage, bool displayOpenedMessageOnce)
        {
            Enabled = enabled;
            Name = name;
            Path = path;
            Extension = extension;
            _addTimestamps = addTimestamps;
            _displayOpenedMessage = displayOpenedMessage; 
            _displayOpenedMessageOnce = displayOpenedMessageOnce; 
        }

        /// <summary>
        /// Plain-text variant: a .txt file with the opened line written on every open.
        /// </summary>
        public DailyLogger(bool enabled, string name, string path, bool addTimestamps)
            : this(enabled, name, path, "txt", addTimestamps, true, false)
        {
        }

        /// <summary>
        /// CSV variant: the column names become the open message and are written only when the file
        /// is newly created, so appending on a later run adds no second header.
        /// </summary>
        public static DailyLogger CreateCsv(bool enabled, string name, string path, string columnNames)
        {
            var ret = new DailyLogger(enabled, name, path, "csv", false, true, true);
            ret.CustomOpenMessage = columnNames;
            return ret;
        }

        // tries to get a text writer if we don't have one
        private bool GetWriter()
        {
            // Only the day of the month is compared with the last open; a null writer also forces
            // an open, subject to the retry delay.
            if (_writer == null || DateTime.Today.Day != _fileDate.Day)
            {
                if (DateTime.Now < _nextTry)
                    return false;   // not yet

                //
                // Close the existing file
                //

                if (_writer != null)
                {
                    _writer.Dispose();
                    _writer = null;
                }

                //
                // Open a new file
                //

                DateTime now = DateTime.Now;

                // Year, month and day are zero-padded to 4, 2 and 2 digits.
                string name = string.Format("{0}_{1:0000}{2:00}{3:00}.{4}", Name, now.Year, now.Month, now.Day, Extension);

                if (!string.IsNullOrEmpty(Path))
                    name = System.IO.Path.Combine(Path, name);

                try
                {
                    bool exists = File.Exists(name);
                    // Append mode lets a restart on the same day continue the existing file.
                    _writer = new StreamWriter(name, true);
                    if (_displayOpenedMessage)
                    {
                        if (!exists || !_displayOpenedMessageOnce)
                        {
                            if (this.CustomOpenMessage != null)
                            {
                                _writer.WriteLine(CustomOpenMessage);
                            }
                            else
                            {
                                // A blank line separates this run's marker from earlier content in
                                // an existing file.
                                if (exists)
                                    _writer.WriteLine();
                                _writer.WriteLine(string.Format("FILE OPENED {0}", now));
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // failed, we'll try later
                    _writer = null;
                    _nextTry = DateTime.Now.AddMilliseconds(FILE_RETRY_INTERVAL);
                    return false;
                }
                // _fileDate changes only after a successful open, so a failed rollover is retried
                // on later calls.
                _fileDate = now;
            }
            return true;
        }

        public void Log(string message)
        {
            lock (this)
            {
                // do nothing if disabled
                if (!Enabled || _disposed) return;

                if (GetWriter())
                {
                    try
                    {
                        DateTime t = DateTime.Now;

                        if (_addTimestamps)
                        {
                            // Timestamps show only the time of day, e.g. [09:05:03], and messages
                            // are trimmed in both formats.
                            _writer.WriteLine(string.Format("[{0:00}:{1:00}:{2:00}] {3}", t.Hour, t.Minute, t.Second, message.Trim()));
                        }
                        else
                        {
                            _writer.WriteLine(message.Trim());
                        }
                        // Lines written before the deadline may stay buffered until a later flush,
                        // Flush or Dispose.
                        if (t > _nextFlush)
                        {
                            _writer.Flush();
                            _nextFlush = t.AddMilliseconds(_flushInterval);
                        }
                    }
                    catch (Exception)
                    {
                        // A write failure drops the writer and waits the same 60 s before
                        // GetWriter reopens; the failing message is lost.
                        _writer.Close();
                        _writer = null;
                        _nextTry = DateTime.Now.AddMilliseconds(FILE_RETRY_INTERVAL);
                    }
                }
            }
        }
        public void Flush()
        {
            lock (this)
            {
                // do nothing if disabled
                if (!Enabled || _disposed) return;

                if (_writer != null)
                {
                    _writer.Flush();
                    _nextFlush = DateTime.Now.AddMilliseconds(_flushInterval);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the writer and sets _disposed, so the finalizer call
        /// changes nothing. After disposal Log and Flush return without writing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            lock (this)
            {
                if (!_disposed)
                {
                    if (disposing)
                    {
                        if (_writer != null)
                        {
                            _writer.Flush();
                            _writer.Dispose();
                            _writer = null;
                        }

                        _disposed = true;
                    }
                }
            }
        }

        ~DailyLogger()
        {
            Dispose(false);
        }
    }
}
