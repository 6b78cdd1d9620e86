/*
 * Two tests share one plug-in host fixture. The first checks that the host loaded
 * CompatibilityTools and reports the plug-in's SynchronizeBatchStatus job as active for the
 * company id the host derives from the sign-in's server values. The second opens a DI connection
 * of its own to create the batch-details and serialization master-data tables, closes it, and
 * seeds a released batch plus master data at status 2 for the same item and batch. It then
 * publishes event-bus messages until the host's job has changed that batch's status.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using CylaLia.AppEngine.EventBus;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.ProcessForce.API.Tests;
using SAPbobsCOM;
using Newtonsoft.Json;
using Xunit;

namespace CylaLia.Compatibility.Tools.Tests
{
    /// <summary>
    /// CompatibilityTools loaded by the host from its plug-in folder, on the SAP stand-in's company.
    /// </summary>
    public class CompatibilityToolsPluginTests : IClassFixture<PluginHostFixture>
    {
        /// <summary>
        /// Given once per test class through IClassFixture, so the sign-in and the rows one test
        /// inserts stay visible to the other test.
        /// </summary>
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
            // The job-status request below is keyed by this id together with the plug-in and job
            // ids, so the id is obtained from the same SLD server, server and database the host
            // signs in with.
            var companyId = (string)host.Json(host.Http.PostAsync("api/Common/GetCompanyId",
                Json(new { sldServer = "sld", server = PluginHostFixture.Server, companyDB = host.CompanyDB })).Result);
            var status = host.Http.PostAsync("api/AEComponents/GetJobStatusByCompanyId",
                Json(new { PluginID = "CompatibilityTools", JobID = "SynchronizeBatchStatus", CompanyID = companyId })).Result;
            Assert.True((bool)host.Json(status)["Active"]);
        }

        [Fact]
        public void SynchronizeBatchStatusSetsTheBatchStatusFromItsSerializationMasterData()
        {
            var company = new Company
            {
                Server = PluginHostFixture.Server, CompanyDB = host.CompanyDB, UserName = PluginHostFixture.UserName,
                Password = PluginHostFixture.Password, DbServerType = BoDataServerTypes.dst_HANADB
            };
            // The DI API's Connect returns 0 on success; any other code fails here before any
            // table is touched.
            Assert.Equal(0, company.Connect());
            try
            {
                PfObjects.Install(company);
                // Batch details are installed after the base objects, as a second call that names
                // the single object type by its full name.
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails.AdditionalBatchDetails");
                // the serialization master data (038's SerializationMasterDataTable): item, batch and status 1/2/3
                var table = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
                table.TableName = "CT_SR_OSMD";
                table.TableDescription = "Serialization master data";
                table.TableType = BoUTBTableType.bott_MasterData;
                Assert.Equal(0, table.Add());
                // User-table fields are addressed with the U_ prefix in SQL, which is why the
                // inserts below use U_ItemCode, U_DistNumber and U_Status.
                PfObjects.Fields(company, "@CT_SR_OSMD", BoFieldTypes.db_Alpha, "ItemCode", "DistNumber");
                PfObjects.Fields(company, "@CT_SR_OSMD", BoFieldTypes.db_Numeric, "Status");
            }
            finally
            {
                // In finally so the test's own DI session is closed even when an Add or install
                // assertion fails.
                company.Disconnect();
            }
            // A released batch whose serialization master data went to status 2 (not accessible).
            host.Execute("INSERT INTO \"@CT_PF_OABT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_DistNumber\", \"U_Status\") VALUES ('AB1', 'AB1', 1, 'SBS-ITEM', 'LOT-1', 'R')");
            // The company's AppEngine is this host (ProcessForce's settings): the batch's synchronization to SAP's batch is
            // ProcessForce's event-bus job there (AdditionalBatchDetailsSynchronizerEB), not the update's own.
            host.Execute("UPDATE \"@CT_PF_CONFIG\" SET \"U_AEAddress\" = @p0", host.Http.BaseAddress.ToString());
            // Same item and batch number as AB1 with status 2, so the job can match the master
            // data to the batch and move it from R to A.
            host.Execute("INSERT INTO \"@CT_SR_OSMD\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_DistNumber\", \"U_Status\") VALUES ('SM1', 'SM1', 1, 'SBS-ITEM', 'LOT-1', 2)");
            Assert.NotNull(host.Token);

            // The host's job runs on the message of the serialization receipt (published again until the host has subscribed).
            var publisher = new EventBusClient(host.Hub.Url);
            // Wait returns false if the connection is not up within 10 seconds, and the test fails
            // there instead of publishing blind.
            Assert.True(publisher.InitConnection().Wait(10000));
            // At most 30 rounds one second apart, ending early as soon as the batch leaves R. For
            // example, if the job subscribes after about 3 seconds, the fourth publish is handled
            // and the loop stops.
            for (var i = 0; i < 30 && (string)host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OABT\" WHERE \"Code\" = 'AB1'") == "R"; i++)
            {
                // The body carries only the batch code, and companySchema sends the message to
                // this test's company.
                publisher.Publish("{\"Code\": \"AB1\"}", companySchema: host.CompanyDB, contentType: "CT_PF_AdditonalBatch", actionType: "A");
                Thread.Sleep(1000);
            }
            // If all 30 rounds pass without the job running, the status is still R and this
            // assertion fails.
            Assert.Equal("A", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OABT\" WHERE \"Code\" = 'AB1'"));
        }

        /// <summary>
        /// Serializes with Newtonsoft.Json into a UTF-8 application/json body, as the host's API
        /// endpoints expect.
        /// </summary>
        private static StringContent Json(object value) => new StringContent(JsonConvert.SerializeObject(value), Encoding.UTF8, "application/json");
    }
}
