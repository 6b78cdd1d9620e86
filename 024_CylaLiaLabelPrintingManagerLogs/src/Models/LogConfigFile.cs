/*
 * Finds the log-level configuration files of the Service and Manager families and reports whether
 * each one's level can be shown. Locate resolves one installation directory, builds a path for
 * each family and hands each to Describe. Describe checks that the file exists, reads the level
 * and validates it against LogLevelsEnum. A file that fails a step gets the caller's matching
 * Reason text instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using CylaLia.LabelPrinting.Core;
using Microsoft.Win32;

namespace CylaLia.LabelPrinting.Manager.Logs.Models
{
    public enum LogTypesEnum
    {
        [Description("CTLP.")]
        Service,
        [Description("CTLPM.")]
        Manager,
        [Description("Wix")]
        Setup
    }

    public class LogConfigFile
    {
        public LogTypesEnum Family { get; set; }

        public string Path { get; set; }

        public bool Available { get; set; }

        public string CurrentLevel { get; set; }

        public string Reason { get; set; }
    }

    public static class LogConfigLocator
    {
        /// <summary>
        /// levelNotOffered is a format string whose {0} receives the level text that was read. The
        /// result always holds two entries, Service first.
        /// </summary>
        public static List<LogConfigFile> Locate(string missing, string noSetting, string levelNotOffered)
        {
            string installation = InstallationDirectory();

            return new List<LogConfigFile>
            {
                Describe(LogTypesEnum.Service, LogLevelFile.PathBeside(installation), missing, noSetting, levelNotOffered),
                Describe(LogTypesEnum.Manager, ManagerConfigPath(installation), missing, noSetting, levelNotOffered)
            };
        }

        private static LogConfigFile Describe(LogTypesEnum family, string path, string missing, string noSetting, string levelNotOffered)
        {
            var file = new LogConfigFile { Family = family, Path = path };

            if (!File.Exists(path))
            {
                file.Reason = missing;
                return file;
            }

            // A read failure is logged as a warning and treated like a file without a level, so
            // the caller gets noSetting.
            try { file.CurrentLevel = LogLevelFile.Read(path); }
            catch (Exception exception)
            {
                PrintingServiceLog.Instance.Logger.Warn(PrintingServiceLog.Instance.PrepareStatement(exception, "Reading the log level from " + path));
                file.CurrentLevel = null;
            }

            if (file.CurrentLevel == null)
            {
                file.Reason = noSetting;
                return file;
            }

            LogLevelsEnum level;
            // TryParse ignores case but also accepts numbers, so IsDefined is needed. "warn"
            // becomes Warn, while "7" parses but is not a defined level and is rejected.
            if (!Enum.TryParse(file.CurrentLevel, true, out level) || !Enum.IsDefined(typeof(LogLevelsEnum), level))
            {
                file.Reason = string.Format(levelNotOffered, file.CurrentLevel);
                return file;
            }

            // Keeps the enum's own spelling, so "WARN" is reported as "Warn".
            file.CurrentLevel = level.ToString();
            file.Available = true;
            return file;
        }

        private static string InstallationDirectory()
        {
            string fromService = RegisteredServiceDirectory();
            // The registered service directory is used only if a level file already sits beside
            // it. Otherwise the parent of the Manager's assembly directory is used.
            if (fromService != null && File.Exists(LogLevelFile.PathBeside(fromService)))
                return fromService;

            return Directory.GetParent(Infrastructure.Helpers.AssemlyLocator.AssemblyDirectory).FullName;
        }

        private static string ManagerConfigPath(string installation)
        {
            // Without a Manager file in the installation directory, the Manager's own assembly
            // directory is tried through PathBeside.
            string path = LogLevelFile.ManagerPathBeside(installation);
            if (File.Exists(path))
                return path;
            return LogLevelFile.PathBeside(Infrastructure.Helpers.AssemlyLocator.AssemblyDirectory);
        }

        // The Windows Service keeps its logs wherever it was installed, which need not be the directory
        // the Manager was launched from.
        private static string RegisteredServiceDirectory()
        {
            try
            {
                // Both a missing service key and a failed read yield null, so
                // InstallationDirectory falls back.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\CylaLia Label Service"))
                    return key == null ? null : LogLevelFile.DirectoryOfImagePath(key.GetValue("ImagePath") as string);
            }
            catch (Exception exception)
            {
                PrintingServiceLog.Instance.Logger.Warn(PrintingServiceLog.Instance.PrepareStatement(exception, "Reading the service registration of CylaLia Label Service"));
                return null;
            }
        }
    }
}
