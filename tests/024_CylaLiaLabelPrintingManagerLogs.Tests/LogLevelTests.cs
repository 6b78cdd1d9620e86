using System.IO;
using System.Linq;
using CylaLia.LabelPrinting.Manager.Infrastructure.Helpers;
using CylaLia.LabelPrinting.Manager.Logs.Models;
using Xunit;

namespace CylaLia.LabelPrinting.Manager.Logs.Tests
{
    /// <summary>
    /// J20, the log levels (LogsViewModel's Log levels: LogConfigLocator finds the service's and the manager's
    /// configurations and tells which offer a level, the levels window writes the chosen one). With no service
    /// registered (no Windows registry here), the installation is the folder above the manager's assemblies.
    /// </summary>
    public class LogLevelTests
    {
        /// <summary>
        /// The three texts LogConfigLocator returns as Reason. NotOffered is a format whose {0}
        /// receives the level found, e.g. "not offered: Fatal".
        /// </summary>
        private const string Missing = "missing", NoSetting = "no setting", NotOffered = "not offered: {0}";

        /// <summary>
        /// With no registered service, the service's configuration is looked for in the folder
        /// above the manager's assemblies.
        /// </summary>
        private static string Installation => Directory.GetParent(AssemlyLocator.AssemblyDirectory).FullName;

        private static void Config(string path, string variables)
        {
            // A minimal NLog file whose single rule takes its minlevel from the logLevel variable.
            // A file without that variable has no level setting.
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"utf-8\"?><nlog xmlns=\"http://www.nlog-project.org/schemas/NLog.xsd\">" + variables +
                "<rules><logger name=\"*\" minlevel=\"${logLevel}\" writeTo=\"file\" /></rules></nlog>");
        }

        [Fact]
        public void ServiceLevel_IsReadAndChanged_AndTheManagerFallsBackToItsOwnFolder()
        {
            string service = LogLevelFile.PathBeside(Installation);
            string manager = LogLevelFile.PathBeside(AssemlyLocator.AssemblyDirectory);
            try
            {
                Config(service, "<variable name=\"logLevel\" value=\"warn\" />");
                // The manager's file has no logLevel variable: it is found, but it is not
                // available and reports NoSetting.
                Config(manager, "");

                var files = LogConfigLocator.Locate(Missing, NoSetting, NotOffered);

                var serviceFile = files.Single(f => f.Family == LogTypesEnum.Service);
                Assert.True(serviceFile.Available);
                // The file holds "warn"; the locator reports it as "Warn".
                Assert.Equal("Warn", serviceFile.CurrentLevel);
                var managerFile = files.Single(f => f.Family == LogTypesEnum.Manager);
                Assert.Equal(manager, managerFile.Path);
                Assert.False(managerFile.Available);
                Assert.Equal(NoSetting, managerFile.Reason);

                LogLevelFile.Write(service, "Error");
                // What NLog then logs with that file
                var levels = new NLog.Config.XmlLoggingConfiguration(service).LoggingRules.Single().Levels;
                Assert.Contains(NLog.LogLevel.Error, levels);
                Assert.DoesNotContain(NLog.LogLevel.Warn, levels);
                Assert.Equal("Error", LogConfigLocator.Locate(Missing, NoSetting, NotOffered).Single(f => f.Family == LogTypesEnum.Service).CurrentLevel);
            }
            finally
            {
                // Both files are removed even when an assert fails. The next test expects no
                // manager file and Missing as its reason.
                File.Delete(service);
                File.Delete(manager);
            }
        }

        [Fact]
        public void LevelNotOffered_OrNoFile_IsNotAvailable()
        {
            string service = LogLevelFile.PathBeside(Installation);
            try
            {
                // The locator does not offer Fatal, so the service file is reported with
                // NotOffered.
                Config(service, "<variable name=\"logLevel\" value=\"Fatal\" />");
                var files = LogConfigLocator.Locate(Missing, NoSetting, NotOffered);
                Assert.Equal("not offered: Fatal", files.Single(f => f.Family == LogTypesEnum.Service).Reason);
                Assert.Equal(Missing, files.Single(f => f.Family == LogTypesEnum.Manager).Reason);
            }
            finally
            {
                File.Delete(service);
            }
        }
    }
}
