using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;

namespace CylaLia.LabelPrinting.Core.ProcessLog
{
    /// <summary>
    /// Settings of the per-request processing log.
    /// </summary>
    /// <remarks>
    /// Read from the ProcessLog. app.config keys - the defaults are used when the keys
    /// are missing or invalid:
    /// ProcessLog.Enabled = true,
    /// ProcessLog.Directory = empty (the printing service log folder),
    /// ProcessLog.SessionRetentionMinutes = 30.
    /// </remarks>
    public sealed class ProcessLogSettings
    {
        private const string KeyPrefix = "ProcessLog.";

        /// <summary>
        /// Directory stays null here, so ResolveDirectory falls back to DefaultDirectory.
        /// </summary>
        public ProcessLogSettings()
        {
            Enabled = true;
            SessionRetention = TimeSpan.FromMinutes(30);
        }

        public bool Enabled { get; set; }
        public string Directory { get; set; }

        /// <summary>
        /// How long a session may stay idle before it is dropped from memory.
        /// </summary>
        public TimeSpan SessionRetention { get; set; }

        public static string DefaultDirectory
        {
            // Worked out again on every read; nothing is cached here.
            get { return PrintingServiceLog.Instance.CreateFolder(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)); }
        }

        /// <summary>
        /// The directory to use - the configured one, or the log folder of the printing
        /// service when none is set.
        /// </summary>
        public string ResolveDirectory()
        {
            // A blank or whitespace-only Directory, set here or directly, falls back to the
            // default. A directory set directly is not trimmed.
            return !string.IsNullOrEmpty(Directory) && !string.IsNullOrWhiteSpace(Directory)
                ? Directory
                : DefaultDirectory;
        }

        public static ProcessLogSettings FromAppSettings()
        {
            return From(ConfigurationManager.AppSettings);
        }

        /// <summary>
        /// Settings that cannot be read keep the defaults.
        /// </summary>
        public static ProcessLogSettings From(NameValueCollection values)
        {
            ProcessLogSettings settings = new ProcessLogSettings();
            // A failure part-way keeps the values already applied, not all defaults.
            try
            {
                settings.Enabled = ReadBool(values, "Enabled", settings.Enabled);
                // The value is whole minutes, so "1.5" fails to parse and keeps the current 30.
                settings.SessionRetention = TimeSpan.FromMinutes(ReadInt(values, "SessionRetentionMinutes", (int)settings.SessionRetention.TotalMinutes));

                string directory = values == null ? null : values[KeyPrefix + "Directory"];
                // A blank value leaves Directory null rather than an empty string.
                if (!string.IsNullOrEmpty(directory) && !string.IsNullOrWhiteSpace(directory)) settings.Directory = directory.Trim();
            }
            catch (Exception ex)
            {
                PrintingServiceLog.Instance.Logger.Warn(PrintingServiceLog.Instance.PrepareStatement(ex, "Process log settings could not be read; the defaults are in use"));
            }

            return settings;
        }

        private static bool ReadBool(NameValueCollection values, string key, bool fallback)
        {
            string text = values == null ? null : values[KeyPrefix + key];
            bool value;
            // bool.TryParse takes only true or false, in any case; values such as "1" or "yes"
            // keep the fallback. A null collection also keeps the fallback.
            return !string.IsNullOrEmpty(text) && bool.TryParse(text.Trim(), out value) ? value : fallback;
        }

        private static int ReadInt(NameValueCollection values, string key, int fallback)
        {
            string text = values == null ? null : values[KeyPrefix + key];
            int value;
            return !string.IsNullOrEmpty(text) && int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }
    }
}
