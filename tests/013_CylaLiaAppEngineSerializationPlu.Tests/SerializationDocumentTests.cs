using System.Linq;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The serialization document from the host's start: a serial number registered on a new document (behind
    /// ProcessForce's licence gate only by the test's own call), clustered into its batch.
    /// </summary>
    public partial class SerializationPluginTests
    {
        /// <summary>An item of group 100 whose rule names a template with one attribute.</summary>
        private void Template()
        {
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemCode\" varchar(50), ADD COLUMN IF NOT EXISTS \"ItmsGrpCod\" integer");
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\", \"ItmsGrpCod\") VALUES ('SERIAL-ITEM', 100)");
            host.Execute("INSERT INTO \"@CT_SR_OSAT\" (\"Code\", \"DocEntry\", \"Name\", \"U_Type\") VALUES ('SNCOPY', 2, 'Serial copy', 'S')");
            var template = host.Send(HttpMethod.Post, "serialization/api/SerializationTemplate", new
            {
                Code = "TPL2", Name = "Pallets", U_Active = "Y",
                Attributes = new[] { new { U_SNField = "U_SN", U_AttributeCode = "SNCOPY", U_DataSource = "SerialDetails", U_SourceField = "U_SAttr1" } },
            });
            Assert.True(template.IsSuccessStatusCode, template.Content.ReadAsStringAsync().Result);
            // The batch the serial is clustered into, in ProcessForce's additional batch details (put in by the test).
            ProcessForceTables.Install(Company, "Documents.AdditionalBatchDetails.AdditionalBatchDetails");
            host.Execute("INSERT INTO \"@CT_PF_OABT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_DistNumber\", \"U_Revision\") VALUES ('B1', 'B1', 1, 'SERIAL-ITEM', 'LOT-7', 'R1')");
            // The WMS installation's packaging rules and settings (085; none for this item, so the serial is not packed).
            host.Execute("CREATE TABLE IF NOT EXISTS \"@CT_WMS_OCCT\" (\"Code\" varchar(50), \"U_Key\" varchar(100), \"U_Value\" varchar(254))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"@CT_WMS_OPCR\" (\"Code\" varchar(50), \"U_PackId\" varchar(50), \"U_ItemCode\" varchar(50), \"U_Revision\" varchar(50))");
            host.Execute("INSERT INTO \"@CT_SR_OSRU\" (\"Code\", \"DocEntry\", \"Name\", \"U_ItmsGrpCod\", \"U_TemplateCode\") VALUES ('R1', 1, 'R1', 100, 'TPL2')");
        }

        [Fact]
        public void SerialNumberIsRegisteredOnANewDocument()
        {
            Template();
            LicenceGate.BehindTheGate();
            var registered = host.Send(HttpMethod.Post, "serialization/api/SerializationDocument/RegisterTransactionSerialNumber", new
            {
                TransactionType = "20", TransactionDocEntry = 0,
                SerialNumberModel = new { U_BaseEntry = -1, U_ItemCode = "SERIAL-ITEM", U_Revision = "R1", U_SN = "SN-0001", U_DistNumber = "LOT-7", U_WhsCode = "01" },
                ListSUHierarchyModel = new object[0]
            });
            Assert.True(registered.IsSuccessStatusCode, registered.Content.ReadAsStringAsync().Result);
            // The new document, the serial's In and Out records on it (Out accepted, its template attribute copied), its batch.
            var docEntry = (int)host.Scalar("SELECT \"DocEntry\" FROM \"@CT_SR_OSDO\" WHERE \"U_TransType\" = '20'");
            Assert.Equal((int)host.Json(registered)["SerialNumberModel"]["U_BaseEntry"], docEntry);
            Assert.Equal("Y", host.Scalar("SELECT \"U_Accepted\" FROM \"@CT_SR_OSDS\" WHERE \"U_SN\" = 'SN-0001' AND \"U_Direction\" = 'Out'"));
            Assert.Equal("SN-0001", host.Scalar("SELECT \"U_SAttr1\" FROM \"@CT_SR_OSDS\" WHERE \"U_SN\" = 'SN-0001' AND \"U_Direction\" = 'Out'"));
            Assert.Equal(1L, host.Scalar("SELECT count(*) FROM \"@CT_SR_OSDS\" WHERE \"U_BaseEntry\" = @p0 AND \"U_Direction\" = 'In'", docEntry));
            Assert.Equal("LOT-7", host.Scalar("SELECT \"U_DistNumber\" FROM \"@CT_SR_OSDB\" WHERE \"U_BaseEntry\" = @p0", docEntry));
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's ConnectionHolder under the session's token).</summary>
        private Company Company =>
            DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
    }
}
