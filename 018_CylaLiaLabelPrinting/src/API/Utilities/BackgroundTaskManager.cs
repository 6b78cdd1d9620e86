using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using CylaLia.LabelPrinting.Core;

namespace CylaLia.LabelPrinting.API.Utilities
{
    /// <summary>
    /// Runs queued PowerShell scripts (the ProcessForce attachments) one after another on a background
    /// thread, each in a PowerShell process (powershell, else pwsh); failures are logged, not returned.
    /// </summary>
    public class BackgroundTaskManager : SingletonBaseClass<BackgroundTaskManager>
    {
        /// <summary>
        /// Unbounded queue with a single consumer thread, so scripts run one at a time in the order
        /// added.
        /// </summary>
        private readonly BlockingCollection<string> tasks = new BlockingCollection<string>();

        private BackgroundTaskManager()
        {
            // Background thread: it does not keep the process alive, and scripts still queued at
            // exit never run.
            new Thread(Run) { IsBackground = true, Name = "BackgroundTaskManager" }.Start();
        }

        public void AddTask(string script)
        {
            tasks.Add(script);
        }

        private void Run()
        {
            // Blocks while the queue is empty; nothing completes the queue, so this loop lasts for
            // the life of the process.
            foreach (var script in tasks.GetConsumingEnumerable())
            {
                // Caught per script so one failure does not end the consumer thread.
                try
                {
                    var output = RunScript(script);
                    PrintingServiceLog.Instance.Logger.Trace(PrintingServiceLog.Instance.PrepareTraceStatement(output, "Background task"));
                }
                catch (Exception ex)
                {
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(ex, "Error running a background task"));
                }
            }
        }

        private static string RunScript(string script)
        {
            Exception last = null;
            foreach (var shell in new[] { "powershell", "pwsh" })
            {
                try
                {
                    // "-Command -" makes the shell read the script from standard input.
                    var start = new ProcessStartInfo(shell, "-NoProfile -NonInteractive -Command -")
                    {
                        UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
                    };
                    using (var process = Process.Start(start))
                    {
                        process.StandardInput.Write(script);
                        // Closing stdin ends the script input; the shell would otherwise keep
                        // waiting for more.
                        process.StandardInput.Close();
                        // The exit code is not checked. Error text is appended to the output and
                        // logged as trace.
                        string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                        process.WaitForExit();
                        return output;
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    // Raised when the executable cannot be started, so the next shell is tried;
                    // any other exception propagates at once.
                    last = ex;
                }
            }
            throw new InvalidOperationException("No PowerShell found to run the script", last);
        }
    }
}
