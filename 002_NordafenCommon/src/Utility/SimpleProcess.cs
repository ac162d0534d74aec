/*
 * Runs an external program to completion and captures its exit code and its trimmed standard
 * output and error. An exception from starting the process or reading from it is returned in
 * Exception rather than thrown, and ExitCode is then left at 0.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Nordafen.Common.Utility
{
    public class SimpleProcess
    {
        public int ExitCode { get; private set; }
        public string StdOut { get; private set; } = "";
        public string StdErr { get; private set; } = "";
        public Exception Exception { get; private set; }

        public static SimpleProcess Run(string filename, string args)
        {
            try
            {
                using (var p = new Process())
                {
                    p.StartInfo.FileName = filename;
                    p.StartInfo.Arguments = args;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardError = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.Start();
                    // Standard error is drained on a separate task while standard output is read
                    // here, so a full pipe cannot block the child while the other pipe is being
                    // read.
                    var stdErr = Task.Factory.StartNew(() => p.StandardError.ReadToEnd());
                    var stdOut = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();

                    return new SimpleProcess()
                    {
                        ExitCode = p.ExitCode,
                        StdOut = stdOut.Trim(),
                        StdErr = stdErr.Result.Trim()
                    };
                }
            }
            catch (Exception ex)
            {
                return new SimpleProcess() { Exception = ex };
            }
        }
    }
}
