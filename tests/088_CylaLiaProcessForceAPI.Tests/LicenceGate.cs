using System.Net;
using System.Net.Sockets;
using CylaLia.Core.Licencing;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// Where the tests stand to the licence gate (077's LicenceManager and PermissionsManager). No licence
    /// server answers the tests, so every licensed object is refused; a test goes behind the gate only by its
    /// own call here, in its own process: it sets the id of the company's assigned licence, which otherwise
    /// only the licence server's answer sets (the setter is internal to 077, so no program reaches it). No
    /// licence key is made and nothing is stored.
    /// </summary>
    internal static class LicenceGate
    {
        /// <summary>The licence manager asks a licence server on this machine that does not answer.</summary>
        public static void ServerRefuses()
        {
            LicenceManager.InitializeLicenseManager("127.0.0.1", FreePort(), "");
        }

        /// <summary>This test process only: the company counts as licensed until the licence manager is set up again.</summary>
        public static void BehindTheGate()
        {
            typeof(LicenceManager).GetProperty(nameof(LicenceManager.CompanyAssignedLicenceUid)).GetSetMethod(true)
                .Invoke(null, new object[] { "tests-in-process" });
            PermissionsManager.ReloadPermissions = true;
        }

        private static string FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port.ToString();
        }
    }
}
