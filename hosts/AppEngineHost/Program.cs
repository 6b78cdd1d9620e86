using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;

[assembly: AssemblyFileVersion("1.0.0.0")]

namespace CylaLia.AppEngine.Host
{
    /// <summary>
    /// The host's settings (appSettings of CylaLia.AppEngine.Host.exe.config); relative folders are taken beside the exe.
    /// </summary>
    public class HostSettings
    {
        public string Address { get; set; } = "http://127.0.0.1:9080/";
        public string PluginsFolder { get; set; }
        public string ConfigurationFolder { get; set; }
        public string EventBusAddress { get; set; }
        public TimeSpan SessionLifetime { get; set; } = TimeSpan.FromMinutes(30);

        /// <summary>
        /// A missing or empty address keeps the default. A sessionMinutes value that does not parse
        /// as a whole number keeps 30 minutes. A folder key that is missing or empty gives null.
        /// </summary>
        public static HostSettings FromAppSettings()
        {
            var settings = ConfigurationManager.AppSettings;
            var result = new HostSettings
            {
                PluginsFolder = Folder(settings["pluginsFolder"]),
                ConfigurationFolder = Folder(settings["configurationFolder"]),
                EventBusAddress = settings["eventBusAddress"]
            };
            if (!string.IsNullOrEmpty(settings["address"])) result.Address = settings["address"];
            if (int.TryParse(settings["sessionMinutes"], out var minutes)) result.SessionLifetime = TimeSpan.FromMinutes(minutes);
            return result;
        }

        /// <summary>
        /// Path.Combine returns a rooted value unchanged. A relative one goes under the exe folder,
        /// so "plugins" becomes the exe folder's plugins subfolder.
        /// </summary>
        private static string Folder(string value) =>
            string.IsNullOrEmpty(value) ? null : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            var settings = HostSettings.FromAppSettings();
            using (var host = AppEngineHost.Start(settings))
            {
                Console.WriteLine("CylaLia AppEngine listening at {0}, plug-ins: {1}", settings.Address, string.Join(", ", host.PluginIds));
                // This blocks the main thread for good to keep the host running, so the host is
                // not disposed while the process runs.
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
