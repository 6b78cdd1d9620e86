using System.Net.Http;
using System.Text;
using CylaLia.AppEngine.Host.Tests;
using Newtonsoft.Json;
using Xunit;

namespace CylaLia.Compatibility.Tools.Tests
{
    /// <summary>
    /// CompatibilityTools loaded by the host from its plug-in folder, on the SAP stand-in's company.
    /// </summary>
    public class CompatibilityToolsPluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public CompatibilityToolsPluginTests(PluginHostFixture host)
        {
            this.host = host;
        }

        [Fact]
        public void PluginLoadsFromTheHostStartWithItsEventBusJobActiveForTheCompany()
        {
            Assert.Contains("CompatibilityTools", host.Host.PluginIds);
            Assert.NotNull(host.Token);
            var companyId = (string)host.Json(host.Http.PostAsync("api/Common/GetCompanyId",
                Json(new { sldServer = "sld", server = PluginHostFixture.Server, companyDB = host.CompanyDB })).Result);
            var status = host.Http.PostAsync("api/AEComponents/GetJobStatusByCompanyId",
                Json(new { PluginID = "CompatibilityTools", JobID = "SynchronizeBatchStatus", CompanyID = companyId })).Result;
            Assert.True((bool)host.Json(status)["Active"]);
        }

        private static StringContent Json(object value) => new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");
    }
}
