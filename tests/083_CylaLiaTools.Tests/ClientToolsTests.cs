using System;
using System.IO;
using CylaLia.Tools.Common.Tools;
using CylaLia.Tools.Config;
using CylaLia.Tools.CF;
using CylaLia.Tools.Desktop;
using OpenNETCF.IoC;
using Xunit;

namespace CylaLia.Tools.Tests
{
    public class ClientToolsTests
    {
        [Fact]
        public void TextsAreTranslatedIntoTheLanguageTheServerReportsForTheUser()
        {
            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations");
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "xx.translations"), new[] { "\"Tare timeout\"=\"Tara: czas minął\"" });
            RootWorkItem.Services.Remove<WMSSettings>();
            RootWorkItem.Services.Add(new WMSSettings { TwoLetterISOLanguageName = "xx" });
            try
            {
                Translator.ResetTranslator();
                Assert.Equal("Tara: czas minął", Translator.CurrentTranslator.Translate("Tare timeout"));
                // A text without a translation is shown as it is.
                Assert.Equal("Zeroing timeout", Translator.CurrentTranslator.Translate("Zeroing timeout"));
            }
            finally
            {
                RootWorkItem.Services.Remove<WMSSettings>();
                Translator.ResetTranslator();
                File.Delete(Path.Combine(folder, "xx.translations"));
            }
        }

        [Fact]
        public void ChangingTheCompanyIsRememberedAndAsksForALogOut()
        {
            // The client's settings file lives under the user's local data folder; point it at a
            // temporary one.
            var home = Path.Combine(Path.GetTempPath(), "cylalia-tools-" + Guid.NewGuid().ToString("N"));
            var before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            try
            {
                var manager = new CompanyManager();
                bool logOut;
                manager.SetCompany("Demo Ltd", "SBODEMO", "hana-test", out logOut);
                Assert.True(logOut);

                Assert.Equal("SBODEMO", new ConfigReader().ReadValue("DatabaseName"));
                var reloaded = new CompanyManager();
                reloaded.SetCompany("Demo Ltd", "SBODEMO", "hana-test", out logOut);
                Assert.False(logOut);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", before);
                if (Directory.Exists(home)) Directory.Delete(home, true);
            }
        }
    }
}
