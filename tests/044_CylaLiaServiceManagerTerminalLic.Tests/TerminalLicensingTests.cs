using System;
using System.IO;
using System.Linq;
using CylaLia.License.Client;
using CylaLia.License.Client.Models;
using CylaLia.ServiceManager.Core;
using CylaLia.ServiceManager.TerminalLicensing.Models;
using Mono.Data.Sqlite;
using Xunit;

namespace CylaLia.ServiceManager.TerminalLicensing.Tests
{
    /// <summary>
    /// The Terminal Licensing tool's seat and terminal-user operations against the running licence
    /// server, through the tool's LicenseClientProxy, its models and the files its forms write (the
    /// forms themselves are WPF controls, which Mono cannot load). No vendor-signed licence exists
    /// here and the trial has no install date, so no seat may come out licensed.
    /// </summary>
    [Collection("server")]
    public class TerminalLicensingTests
    {
        private readonly LicenceServerFixture server;

        public TerminalLicensingTests(LicenceServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void TerminalSeats_SavedByTheTool_AreKeptButNotLicensedWithoutALicence()
        {
            var client = LicenseClientProxy.LicenseClient;
            Assert.False(client.IsUserAllowed("HK-1", "Terminal 1", "srv"));
            Assert.False(Assert.Single(client.GetAllTerminals(), t => t.TerminalID == "HK-1").LicenceAssigned);

            // AssignLicenses.UpdateTerminals_Click: clear, rewrite Terminals.txt from the grid
            // (the seat ticked), reinitialise.
            client.ClearAvailableTerminals();
            File.WriteAllText(Path.Combine(client.GetLicenseTerminalsFolderPath(), "Terminals.txt"),
                string.Format("{0}`{1}`{2}`{3}", "HK-1", "Terminal 1", "Hall", true) + Environment.NewLine);
            client.InitializePDCManager();

            var saved = Assert.Single(client.GetAllTerminals());
            Assert.True(saved.LicenceAssigned);
            Assert.Equal("Hall", saved.TerminalNotes);
            Assert.Equal(0, client.GetNumberOfLicenses());
            Assert.False(client.IsTerminalLicensed("HK-1"));
        }

        [Fact]
        public void PluginSeats_TickedAndDeletedByTheTool_ReachTheServerButAreNotLicensed()
        {
            var plugin = LicenseClientProxy.LicenseClientPlugin;
            Assert.Empty(plugin.GetAllTerminals());
            // A WMS plugin endpoint as the server's approval handshake stores it.
            var db = Path.Combine(server.DataFolder, "ServerData", "Plugindata.sqlite2");
            using (var connection = new SqliteConnection("Data Source=" + db + ";Version=3;"))
            {
                connection.Open();
                var insert = new SqliteCommand("insert into plugininfo (host, port, protocol, pulk, remark, active, locked, created_date) values (@host, @port, 'http', @pulk, '', 0, 0, strftime('%s','now'))", connection);
                insert.Parameters.AddWithValue("@host", "wms1");
                insert.Parameters.AddWithValue("@port", 5000);
                insert.Parameters.AddWithValue("@pulk", "PULK-1");
                insert.ExecuteNonQuery();
            }
            var row = Assert.Single(plugin.GetAllTerminals());
            Assert.False(row.Active);

            // AssignLicensesPlugin.SaveTerminalsToFile: the row's port comes from its name "host:port".
            var lic = new LicencesPlugin { TerminalID = row.Pulk, TerminalName = string.Format("{0}:{1}", row.Host, row.Port), TerminalNotes = "Dock" };
            lic.LicenceAssigned = true;
            plugin.Update(new MessageInfo { Active = lic.LicenceAssigned, Pulk = lic.TerminalID, Remark = lic.TerminalNotes, Port = int.Parse(lic.TerminalName.Substring(lic.TerminalName.IndexOf(":") + 1)) });
            row = Assert.Single(plugin.GetAllTerminals());
            Assert.True(row.Active);
            Assert.Equal("Dock", row.Remark);
            Assert.False(plugin.IsTerminalLicensed("PULK-1", 5000));

            // AssignLicensesPlugin.ResetExecute: clear, then delete every row.
            plugin.ClearAvailableTerminals();
            plugin.Delete(new MessageInfo { Pulk = "PULK-1", Port = 5000 });
            Assert.Empty(plugin.GetAllTerminals());
        }

        [Fact]
        public void TerminalUsers_FileOfTheTool_IsLoadedMaskedAndUnreadableLinesStopTheLoad()
        {
            var client = LicenseClientProxy.LicenseClient;
            var path = Path.Combine(client.GetLicenseTerminalsFolderPath(), "TerminalUsers.txt");
            // TerminalUsers.btnUpdate: a user whose secrets were never typed keeps the fixed
            // marker; typed secrets are encrypted with CryptorEngine. Each record is followed by
            // one separator line.
            var untouched = new WpfTerminalUser(WpfTerminalUser.fixedpass, "anna", WpfTerminalUser.fixedpass, "manager", WpfTerminalUser.fixedpass, true);
            var typed = new WpfTerminalUser(CryptorEngine.Encrypt("1234", true), "bob", CryptorEngine.Encrypt("pw", true), "manager", CryptorEngine.Encrypt("sap", true), true);
            File.WriteAllText(path, untouched + "-----" + Environment.NewLine + typed + "-----" + Environment.NewLine);
            bool logExisted = File.Exists(ErrorLogger.Filepath);
            try
            {
                var users = new TerminalUsersFactory();

                // The typed user's secrets were encrypted with the scrubbed encryption key and are
                // read back with the (different) scrubbed decryption key, so that line throws and
                // ends the load.
                var user = Assert.Single(users.GetUsers());
                Assert.Equal("anna", user.EmployeeName);
                Assert.Equal("manager", user.SapName);
                Assert.True(user.IsActive);
                Assert.Equal(WpfTerminalUser.fixedpass, user.EmployeePassword);
                Assert.Null(client.ValidateTerminalUser("bob", "pw"));
            }
            finally
            {
                if (!logExisted) File.Delete(ErrorLogger.Filepath);
            }
        }
    }
}
