using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Licencing;
using Xunit;

namespace CylaLia.Core.Tests
{
    [Collection("client")]
    public class LicenceTests
    {
        public LicenceTests(ClientCompany client)
        {
            client.Use();
        }

        [Fact]
        public void LicenceManagerAsksTheLicenceServerAndWithoutALicenceIsRefused()
        {
            string port = FreePort();
            // A fresh data folder per run means no licence kept from an earlier run can make the
            // list below non-empty.
            string dataFolder = Path.Combine(Path.GetTempPath(), "core-licence-tests-" + Guid.NewGuid().ToString("N"));
            // The licence server (part 035) through its host's own start code, on this machine.
            using (var server = LicenseServer.Host.Program.Start("http://127.0.0.1:" + port + "/", dataFolder))
            {
                try
                {
                    // The address the add-on's settings give the licence manager.
                    LicenceManager.InitializeLicenseManager("127.0.0.1", port, "");

                    Assert.True(LicenceManager.TestConnection());
                    // With no licences on the server, validating CT_PF_1 has to fail with the "no
                    // licence assigned" message.
                    Assert.Empty(LicenceManager.GetAvailableLicences());
                    var ex = Assert.Throws<NoLicenceException>(() => PermissionsManager.ValidateLicence("CT_PF_1"));
                    Assert.Contains("No licence is assigned", ex.Message);
                }
                finally
                {
                    // Closing in finally stops the server even when an assertion has already
                    // failed.
                    server.CloseAsync().Wait();
                }
            }
        }

        [Fact]
        public void DataLayerGetsNoDatabaseUserFromTheLicenceServerSoQueriesStayOnTheDIApi()
        {
            string port = FreePort();
            string dataFolder = Path.Combine(Path.GetTempPath(), "core-licence-tests-" + Guid.NewGuid().ToString("N"));
            using (var server = LicenseServer.Host.Program.Start("http://127.0.0.1:" + port + "/", dataFolder))
            {
                try
                {
                    // The server hands out no database user, so the data layer stays inactive and
                    // recordsets come from the DI API.
                    Assert.False(DataLayer.InitializeConnectionSilent("", "127.0.0.1", port));
                    Assert.Equal(DataLayerState.NotActive, DataLayer.GetLayerState(""));
                    using (var rs = QueryManager.CreateRecordset(""))
                        Assert.IsType<SAPRecordset>(rs);
                }
                finally
                {
                    // Disconnecting in finally keeps this layer state from reaching a later test.
                    DataLayer.Disconnect("");
                    server.CloseAsync().Wait();
                }
            }
        }

        [Fact]
        public void WhenTheLicenceServerCannotBeReachedEverythingLicensedIsRefused()
        {
            // No server is started on this port, so nothing answers there.
            LicenceManager.InitializeLicenseManager("127.0.0.1", FreePort(), "");
            PermissionsManager.RegisterDIObject("CT_TST_OBJ", RequiredLicenceType.ProcessForce);

            var ex = Assert.Throws<NoLicenceException>(() => PermissionsManager.ValidateLicence("CT_PF_1"));
            Assert.Contains("cannot be asked", ex.Message);
            // Only the object registered as ProcessForce is refused. CT_TST_FREE was never
            // registered and gets None.
            Assert.Equal(MissingLicenseType.NoPF, PermissionsManager.IsCurrentlyLoggedUserDIAllowed("CT_TST_OBJ", ""));
            Assert.Equal(MissingLicenseType.None, PermissionsManager.IsCurrentlyLoggedUserDIAllowed("CT_TST_FREE", ""));
        }

        private static string FreePort()
        {
            // Port 0 lets the system choose a free port. The listener is stopped again so the
            // server can bind to it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port.ToString();
        }
    }
}
