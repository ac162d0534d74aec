/*
 * Runs an external program and passes its output, line by line, to a caller-supplied callback.
 * With useShell the process is started and waited on with no timeout and no captured output.
 * Otherwise stdout and stderr are redirected, and one background thread per stream reads a char at
 * a time into a shared buffer under lock(this). Complete lines are forwarded with a ">>> " prefix.
 * Run polls until the process has exited and both readers have finished, flushes what is left and
 * returns the exit code, or kills the process and throws on timeout.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.IO;

namespace Nordafen.Common.Utility
{
    public class ProcessWrapper
    {
        public const char NewLine = '\n';

        string               _exe;
        string               _arguments;
        Process              _process;

        char[]               _readBuffer;
        int                  _readIx;
        int                  _activeReaders;

        /// <summary>
        /// Called for every output line and for start and timeout errors with no null check, so a
        /// callback must be supplied.
        /// </summary>
        ProcessMessageDelegate MessageCallback = null;

        public ProcessWrapper(string exe, string arguments, ProcessMessageDelegate messageCallback)
        {
            _exe = exe;
            _arguments = arguments;
            MessageCallback = messageCallback;
        }

        public int Run(int timeoutMilliseconds, bool useShell = false)
        {
            // The deadline is fixed before the process starts, so start-up time counts against the
            // timeout.
            DateTime endtime = DateTime.Now.AddMilliseconds(timeoutMilliseconds);

            _process                              = new Process();
            _process.StartInfo.FileName           = _exe;
            _process.StartInfo.Arguments          = _arguments;

            if (useShell)
            {
                try
                {
                    _process.Start();
                }
                catch (Exception e)
                {
                    string message = "Process failed to start: " + e.Message;
                    MessageCallback(message);
                    throw new InvalidOperationException(message, e);
                }
                
                _process.WaitForExit();
                return _process.ExitCode;
            }

            _process.StartInfo.UseShellExecute        = false;
            _process.StartInfo.RedirectStandardOutput = true;
            _process.StartInfo.RedirectStandardError  = true;
            _process.StartInfo.CreateNoWindow         = true;

            _readBuffer                           = new char[1024];
            _readIx                               = 0;

            try
            {
                _process.Start();
            }
            catch(Exception e)
            {
                string message = "Process failed to start: " + e.Message;
                MessageCallback(message);
                throw new InvalidOperationException(message, e);
            }

            ReadStream(_process.StandardOutput, "StandardOutput");
            ReadStream(_process.StandardError, "StandardError");

            while (DateTime.Now <= endtime)
            {
                lock (this)
                {
                    // Waiting for both readers as well as for exit ensures their last chars are
                    // already in _readBuffer before it is flushed.
                    if (_process.HasExited && _activeReaders == 0)
                    {
                        // Flushes a final line that had no trailing newline. The ReadToEnd calls
                        // then pick up anything the readers left unread.
                        ReportOutput(new string(_readBuffer, 0, _readIx));

                        string s = _process.StandardOutput.ReadToEnd();
                        ReportOutput(s);
                        s = _process.StandardError.ReadToEnd();
                        ReportOutput(s);
                        return _process.ExitCode;
                    }
                }
                Thread.Sleep(10);
            }

            _process.Kill();
            MessageCallback("Process failed to finish in expected time and was killed");
            throw new TimeoutException("Process failed to finish in expected time and wad killed");
        }

        void ReadStream(StreamReader stream, string name)
        {
            Thread thread = new Thread(()=>ReadStreamEntry(stream));
            thread.Name = "Process reader (" + name + ")";
            thread.IsBackground = true;
            lock (this)
            {
                // Counted before the thread starts, so Run cannot see zero readers before this one
                // has begun.
                _activeReaders++;
            }
            thread.Start();
        }

        void ReadStreamEntry(StreamReader stream)
        {
            try
            {
                char[] charBuffer = new char[1];
                while (true)
                {
                    // Reads one char per call, and a count of 0 means end of stream. Any exception
                    // also ends the loop, and the finally always releases the reader count.
                    int _count = stream.Read(charBuffer, 0, charBuffer.Length);
                    if (_count > 0)
                    {
                        HandleChar(charBuffer[0]);
                    }
                    else
                        break;
                }
            }
            catch(ThreadAbortException){}
            catch(Exception){}
            finally
            {
                lock (this)
                {
                    _activeReaders--;
                }
            }
        }

        void HandleChar(char c)
        {
            lock (this)
            {
                _readBuffer[_readIx++] = c;
                // Flushes on a newline or when all 1024 chars are used, so a very long line
                // arrives in 1024-char chunks.
                if (_readIx >= _readBuffer.Length || c == NewLine)
                {
                    ReportOutput(new string(_readBuffer, 0, _readIx));
                    _readIx = 0;
                }
            }
        }

        void ReportOutput(string message)
        {
            if (string.IsNullOrEmpty(message))
                return;

            // CR is removed so CRLF output splits into the same lines as LF. Blank or
            // whitespace-only lines are not reported.
            message = message.Replace("\r", "");
            foreach (string line in message.Split(NewLine))
            {
                if (string.IsNullOrEmpty(line.Trim()))
                    continue;
                MessageCallback(">>> " + line);
            }
        }        
    }
}
