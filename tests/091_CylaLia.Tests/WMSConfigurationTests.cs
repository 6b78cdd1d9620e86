using System;
using System.IO;
using System.Threading;
using CylaLia.Configuration;
using CylaLia.ConfigurationWMS;
using Xunit;

namespace CylaLia.Configuration.Tests
{
    // WMSConfiguration keeps one process-wide instance read from its fixed file under the common
    // application data folder, so the tests share that file and run one after another.
    public class WMSConfigurationTests : IClassFixture<WMSConfigurationTests.RestoreFile>
    {
        // Puts back whatever file stood there before the tests.
        public class RestoreFile : IDisposable
        {
            public void Dispose()
            {
                if (Before == null) File.Delete(ConfigPath); else File.WriteAllText(ConfigPath, Before);
            }
        }

        private static string Before;
        private static readonly string ConfigPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "CylaLia", "CylaLia WMS", "Server", "WMSServerConfiguration.json");

        // Read once, before any test writes: the instance the server starts with.
        private static readonly WMSConfiguration AtStart;

        static WMSConfigurationTests()
        {
            // The file stands before Manager is first read, as on an installed server.
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            if (File.Exists(ConfigPath)) Before = File.ReadAllText(ConfigPath);
            File.WriteAllText(ConfigPath, "{\"Port\":31555,\"LicenseServerSAP\":\"127.0.0.1:40000\"}");
            AtStart = WMSConfiguration.Manager;
        }

        [Fact]
        public void ManagerStartsFromSettingsFile()
        {
            Assert.True(AtStart.ConfigFileExists);
            Assert.Equal(31555, AtStart.Port);
            Assert.Equal(6, AtStart.DbServerType);
            // An empty SLD address falls back to the licence server.
            Assert.Equal("127.0.0.1:40000", AtStart.SLDServerSAP);
        }

        [Fact]
        public void SavedSettingsReadBackAndGiveUserLanguage()
        {
            var config = new WMSConfiguration { Port = 31777 };
            var company = new CompanyConfig { ServerName = "srv", DatabaseName = "db" };
            company.Users.Add(new WMSUserSSettings { Name = "Anna", Language = "de" });
            company.Users.Add(new WMSUserSSettings { Name = "Bob", Language = "" });
            config.Companies.Add(company);

            config.ReloadConfiguration(config);
            var read = new WMSConfiguration().LoadFromJson(ConfigPath);

            Assert.Equal(31777, read.Port);
            Assert.Equal("de", Assert.Single(read.Companies).Users[0].Language);
            var helper = WMSConfigurationHelper.Manager;
            Assert.Equal("de", helper.GetUserLanguager("srv", "db", "ANNA"));
            Assert.Equal("en", helper.GetUserLanguager("srv", "db", "Bob"));
            Assert.Equal("en", helper.GetUserLanguager("srv", "otherdb", "Anna"));
        }

        [Fact]
        public void EditedFileReplacesManagerButBrokenFileKeepsIt()
        {
            // Reloads within one second of the last one are skipped.
            Thread.Sleep(1200);
            File.WriteAllText(ConfigPath, "{\"Port\":31888}");
            Assert.True(WaitFor(() => WMSConfiguration.Manager.Port == 31888));

            Thread.Sleep(1200);
            File.WriteAllText(ConfigPath, "{\"Port\":");
            Thread.Sleep(1500);
            Assert.Equal(31888, WMSConfiguration.Manager.Port);
            Assert.Null(new WMSConfiguration().LoadFromJson(ConfigPath));
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(100);
            return condition();
        }
    }
}
