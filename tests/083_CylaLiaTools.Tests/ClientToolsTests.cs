using System;
using System.IO;
using CylaLia.Tools.Common.Tools;
using CylaLia.Tools.Config;
using Xunit;

namespace CylaLia.Tools.Tests
{
    public class ClientToolsTests
    {
        [Fact]
        public void ChangingTheCompanyIsRememberedAndAsksForALogOut()
        {
            // The client's settings file lives under the user's local data folder; point it at a
            // temporary one.
            var home = Path.Combine(Path.GetTempPath(), "cylalia-tools-" + Guid.NewGuid().ToString("N"));
            // The old value is kept so finally can restore it. A null restores the variable as
            // unset.
            var before = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            try
            {
                var manager = new CompanyManager();
                bool logOut;
                manager.SetCompany("Demo Ltd", "SBODEMO", "hana-test", out logOut);
                // The first company set in an empty folder counts as a change and asks for a
                // log-out.
                Assert.True(logOut);

                Assert.Equal("SBODEMO", new ConfigReader().ReadValue("DatabaseName"));
                // A new manager starts from the saved file, so no log-out here shows the company
                // was written to disk rather than held in memory.
                var reloaded = new CompanyManager();
                reloaded.SetCompany("Demo Ltd", "SBODEMO", "hana-test", out logOut);
                Assert.False(logOut);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", before);
                // The folder may never have been created, hence the check.
                if (Directory.Exists(home)) Directory.Delete(home, true);
            }
        }
    }
}
