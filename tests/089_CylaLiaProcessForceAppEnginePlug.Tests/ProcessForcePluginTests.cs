using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Licencing;
using Xunit;

// Each test class starts its own host; they share the process's licence and connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.ProcessForce.AppEngine.Plugin.Tests
{
    /// <summary>
    /// ProcessForce loaded by the host from its plug-in folder (processforce/api/…, processforce/odata/…), on the SAP
    /// stand-in's company, which holds no ProcessForce licence (no licence server answers): its objects are refused
    /// from the start.
    /// </summary>
    public class ProcessForcePluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public ProcessForcePluginTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token);
        }

        /// <summary>The object's API and OData routes answer the refusal of 088's UDOConverter (403, its message).</summary>
        [Fact]
        public void ProcessForceObjectIsRefusedForTheUnlicensedCompany()
        {
            // as from the start, whichever test ran before: no company licence named (the job tests named one)
            typeof(LicenceManager).GetProperty(nameof(LicenceManager.CompanyAssignedLicenceUid)).GetSetMethod(true).Invoke(null, new object[] { null });
            PermissionsManager.ReloadPermissions = true;
            Assert.Contains("ProcessForce", host.Host.PluginIds);

            var api = host.Send(HttpMethod.Get, "processforce/api/Wordbook/W1");
            var text = api.Content.ReadAsStringAsync().Result;
            Assert.True(api.StatusCode == HttpStatusCode.Forbidden, text);
            Assert.Contains("NoProperUserLicence", text);

            var odata = host.Send(HttpMethod.Get, "processforce/odata/Wordbook('W1')");
            text = odata.Content.ReadAsStringAsync().Result;
            Assert.True(odata.StatusCode == HttpStatusCode.Forbidden, text);
            Assert.Contains("NoProperUserLicence", text);
        }
    }
}
