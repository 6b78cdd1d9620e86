using System;
using System.Diagnostics;
using NLog;

namespace CylaLia.License.Data.Tools
{
    /// <summary>
    /// Restarts the licence server's Windows service (used when the hardware id cannot be read yet).
    /// Outside a Windows service it only logs.
    /// </summary>
    public class Restarter
    {
        private static Logger log = LogManager.GetCurrentClassLogger();
        public const string ServiceName = "CylaLia License Server";

        public void RestartCurrentService()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.UserInteractive)
            {
                log.Warn("Hardware id could not be read; restart of the service requested");
                return;
            }
            Process.Start("cmd.exe", string.Format("/c net stop \"{0}\" & net start \"{0}\"", ServiceName));
        }
    }
}
