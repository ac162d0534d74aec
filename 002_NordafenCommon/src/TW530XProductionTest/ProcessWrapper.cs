using System;
using System.Diagnostics;
using System.Threading;

namespace TW530XProductionTest
{ 
  /// <summary>
  /// Class to handle passing a message to another process execution via standard input/output
  /// </summary>
  public class ProcessWrapper
  {
	private string _exe;
	private string _arguments;
	private Thread _readThread;
	private Process _process;
	private ProcessMessageDelegate MessageCallback;

  private char[] _readBuffer;
  private int _readIx;
  private char _newline = '\n';

	/// <summary>
	/// Constructor
	/// </summary>
	/// <param name="exe">The executable name or path</param>
	/// <param name="arguments">The arguments to pass in the execution</param>
	/// <param name="messageCallback">A function that gets passed all output messages from the process</param>
	public ProcessWrapper(string exe, string arguments, ProcessMessageDelegate messageCallback)
	{
	  _exe = exe;
	  _arguments = arguments;
	  MessageCallback = messageCallback;
	}

	/// <summary>
	/// Start the execution, with a timeout value
	/// </summary>
	/// <param name="timeoutMilliseconds">The time to wait for the process to finish. After this point, if it has not 
	/// finished (i.e. not exited), it will be killed.</param>
	/// <param name="useShell">Whether or not to use the shell, i.e. use Process.UseShellExecute</param>
	/// <returns>The exit code of the process</returns>
	public int Run(int timeoutMilliseconds, bool useShell)
	{
	  // The deadline is fixed before the process starts, so start-up time counts against
	  // timeoutMilliseconds.
	  DateTime timeOut = DateTime.Now.AddMilliseconds(timeoutMilliseconds);
	  _process = new Process();
	  _process.StartInfo.FileName = _exe;
	  _process.StartInfo.Arguments = _arguments;

	  string errMsg;
	  // In shell mode no timeout applies: the call waits until the process exits, however long
	  // that takes, and its output never reaches the callback.
	  if (useShell)
	  {
		// this is so? can pass a file name as exe to run and pops up a window, or other
		// command lines can be put in.
		try
		{
		  _process.Start();
		}
		catch (Exception ex)
		{
		  errMsg = "Process failed to start: " + ex.Message;
		  MessageCallback(errMsg);
		  throw new InvalidOperationException(errMsg, ex);
		}
		// park this thread, process has no pipe open for us to redirect to
		_process.WaitForExit();
		return _process.ExitCode;
	  }

	  // this is for standard output cmd line functions like ping
	  _process.StartInfo.UseShellExecute = false;

	  _process.StartInfo.RedirectStandardOutput = true;
	  _process.StartInfo.RedirectStandardError = true;

	  _process.StartInfo.CreateNoWindow = true;

	  // Holds the line being built by the reader thread; a line longer than 1024 characters is
	  // passed on in 1024-character pieces.
	  _readBuffer = new char[1024];
	  _readIx = 0; 

	  // start our pipe reader thread
	  try
	  {
		_process.Start();
	  }
	  catch (Exception ex)
	  {
		errMsg = "Process failed to start: " + ex.Message;
		MessageCallback(errMsg);
		throw new InvalidOperationException(errMsg, ex);
	  }
	  // The reader is a background thread, so a reader still blocked on the pipe does not keep the
	  // application from exiting.
	  _readThread = new Thread(new ThreadStart(this.ReadEntry));
	  _readThread.Name = "Process reader";
	  _readThread.IsBackground = true;
	  _readThread.Start();
	  string errText = null;
	  Thread errThread = new Thread(() => { try { errText = _process.StandardError.ReadToEnd(); } catch (Exception) { } });
	  errThread.IsBackground = true;
	  errThread.Start();

	  // here we wait until the process pipe is closed
	  // that means the process has exited
	  // then read anything left (which should be small)
	  string rest;
	  // Polls every 10 ms. On timeout the process is killed, the callback gets a message and
	  // TimeoutException is thrown, so callers get either an exit code or an exception.
	  while (DateTime.Now <= timeOut)
	  {
		lock (this)
		{
		  if (_process.HasExited)
		  {
			// Flushes the partial line still in the buffer before reading what remains in the
			// pipes. Standard error is collected on its own thread and passed on only here, after
			// exit, so its lines come after all standard output.
			_readThread.Join();
			StdOutputRead(new string(_readBuffer, 0, _readIx));
			// Can't use an event handler because we want to set all the overlapped I/O for 
			// both streams before processes are completed. If we use an event handler for 
			// output, it seems to temporarily lock up the input stream--or, what seems to 
			// be more like it: the event handler is called on the same thread so it blocks 
			// other stuff, and then when it comes back it doesn't resume in the right state
			// (i think this might be a managed code bug). Anyway the net result is lost
			// output, particularly when it gets really spammy.
			rest = _process.StandardOutput.ReadToEnd();
			StdOutputRead(rest);
			errThread.Join();
			StdOutputRead(errText);
			return _process.ExitCode;
		  }
		}
		Thread.Sleep(10);
	  }
	  _process.Kill();
      MessageCallback.Invoke("Process failed to finish in expected time and was killed");
	  throw new System.TimeoutException("Process failed to finish in expected time and wad killed");
	}

	private void ReadEntry()
	{
	  try
	  {
		char[] buf = new char[1];
		for (; ; )
		{
		  // Reads one character at a time so each line reaches the callback as soon as its newline
		  // arrives. Any exception ends the thread without a message.
		  int nRead = _process.StandardOutput.Read(buf, 0, buf.Length);
          if (nRead > 0) StdOutputChar(buf[0]);
		  else break;
		}
	  }
	  catch (ThreadAbortException)
	  {
	  }
	  catch (Exception)
	  {
	  }
	}

	private void StdOutputChar(char c)
	{
	  // The buffer is passed on when full or at a newline and then reset, so the next write always
	  // has room.
	  _readBuffer[_readIx++] = c;
	  if ((_readIx >= _readBuffer.Length) || (c == _newline)) // if buffer overflowed or newline encountered
	  {
		StdOutputRead(new string(_readBuffer, 0, _readIx));
		_readIx = 0;
	  }
	}

	private void StdOutputRead(string message)
	{
	  if (string.IsNullOrEmpty(message)) return;

	  // Dropping carriage returns makes "\r\n" split the same as "\n". Blank or whitespace-only
	  // lines are skipped and the rest get ">>> " in front. Example: "a\r\n\r\nb" gives ">>> a"
	  // and ">>> b".
	  message = message.Replace("\r", ""); // get rid of carriage returns
	  string[] lines = message.Split(_newline);

	  foreach (string line in lines)
	  {
		if (string.IsNullOrEmpty(line.Trim()) == false) // exclude empty lines
		{
          MessageCallback.Invoke(">>> " + line);
		}
	  }
	}	  
  }

}
