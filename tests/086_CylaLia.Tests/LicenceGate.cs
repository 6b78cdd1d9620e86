using System.Collections;
using System.Reflection;
using CylaLia.Base.Connection;
using CylaLia.ConfigurationWMS;

namespace CylaLia.WMS.Server.Tests
{
    /// <summary>
    /// Where the tests stand to the WMS licence (086's LicenceServerConnection, which CTAuthorizeAttribute asks on
    /// every request): the licence server of the tests grants no WMS server licence, so every request is refused
    /// from the start. A test goes behind the gate only by its own call here, in its own process (the server runs
    /// in the test's process): it records the server's port as approved, as the licence server's answer otherwise
    /// does (the record is private to 086, so no program reaches it). No licence key is made and nothing is stored.
    /// </summary>
    internal static class LicenceGate
    {
        private static IDictionary Approved =>
            (IDictionary)typeof(LicenceServerConnection).GetField("_WMSServerLicencesValid", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(LicenceServerConnection.Manager);

        /// <summary>This test process only: the server on the configured port counts as licensed.</summary>
        public static void BehindTheGate()
        {
            var approved = typeof(LicenceServerConnection).GetNestedType("CredResult", BindingFlags.NonPublic);
            Approved[WMSConfiguration.Manager.Port] = System.Activator.CreateInstance(approved, new object[] { true });
        }

        /// <summary>The licence server is asked again on the next request (and refuses).</summary>
        public static void ServerRefuses()
        {
            Approved.Remove(WMSConfiguration.Manager.Port);
        }
    }
}
