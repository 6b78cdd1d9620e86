using CylaLia.Core.Licencing;

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// Where the tests stand to the licence gate (077's LicenceManager and PermissionsManager): every licensed
    /// ProcessForce object is refused from the host's start. A test goes behind the gate only by its own call
    /// here, in its own process (the host runs in the test's process): it gives the licence manager a company
    /// licence as if the licence server had named one (LicenceManager's setter is internal to 077, so no
    /// program reaches it). No licence key is made and nothing is stored.
    /// </summary>
    internal static class LicenceGate
    {
        public static void BehindTheGate()
        {
            typeof(LicenceManager).GetProperty(nameof(LicenceManager.CompanyAssignedLicenceUid)).GetSetMethod(true)
                .Invoke(null, new object[] { "tests-in-process" });
            PermissionsManager.ReloadPermissions = true;
        }
    }
}
