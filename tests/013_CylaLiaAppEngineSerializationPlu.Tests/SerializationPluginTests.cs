using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using Xunit;

namespace CylaLia.AppEngine.SerializationPlugin.Tests
{
    /// <summary>
    /// The Serialization plug-in loaded by the host from its plug-in folder (serialization/api/…), on the SAP stand-in's
    /// company, where its setup installed 038's objects at the first sign-in.
    /// </summary>
    public partial class SerializationPluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public SerializationPluginTests(PluginHostFixture host)
        {
            this.host = host;
            // xUnit builds a new instance of this class for each test, so the installation runs
            // before every test while the host fixture is shared by all of them.
            WmsInstallation.Install(host);
        }

        [Fact]
        public void SerializationTemplateIsAddedAndReadBack()
        {
            // The attribute and pool rows are seeded directly so that the codes LOT and P1 sent
            // below resolve. The read-back's DS_AttributeName, U_DataType and DS_PoolName are
            // expected to come from these rows.
            host.Execute("INSERT INTO \"@CT_SR_OSAT\" (\"Code\", \"DocEntry\", \"Name\", \"U_Type\") VALUES ('LOT', 1, 'Lot number', 'S')");
            host.Execute("INSERT INTO \"@CT_SR_OSPU\" (\"Code\", \"DocEntry\", \"Name\") VALUES ('P1', 1, 'Pool one')");
            var added = host.Send(HttpMethod.Post, "serialization/api/SerializationTemplate", new
            {
                Code = "TPL1", Name = "Pallets", U_Active = "Y", U_Remarks = "GS1",
                Attributes = new[] { new { U_SNField = "U_DistNumber", U_AttributeCode = "LOT" } },
                Pools = new[] { new { U_PoolCode = "P1" } }
            });
            Assert.True(added.IsSuccessStatusCode, added.Content.ReadAsStringAsync().Result);
            // This checks the child row in @CT_SR_STM1 itself, not only the status of the POST.
            Assert.Equal("LOT", host.Scalar("SELECT \"U_AttributeCode\" FROM \"@CT_SR_STM1\" WHERE \"Code\" = 'TPL1'"));

            var read = host.Send(HttpMethod.Get, "serialization/odata/SerializationTemplate('TPL1')?$expand=Attributes,Pools");
            Assert.True(read.StatusCode == HttpStatusCode.OK, read.Content.ReadAsStringAsync().Result);
            var template = host.Json(read);
            Assert.Equal("Pallets", (string)template["Name"]);
            Assert.Equal("Lot number", (string)template["Attributes"][0]["DS_AttributeName"]);
            Assert.Equal("S", (string)template["Attributes"][0]["U_DataType"]);
            Assert.Equal("Pool one", (string)template["Pools"][0]["DS_PoolName"]);
        }

        [Fact]
        public void PackagingInstructionUpdateKeepsItsOneLine()
        {
            // The header and its one detail line exist before the PUT. The PUT sends that same
            // line with U_Count 12, so the count must stay at 1. A second row would mean the line
            // was added again rather than kept.
            host.Execute("INSERT INTO \"@CT_WMS_OPKI\" (\"Code\", \"DocEntry\", \"Name\", \"U_Description\") VALUES ('PKI-UPD', 71, 'PKI-UPD', 'Boxes')");
            host.Execute("INSERT INTO \"@CT_WMS_PKI1\" (\"Code\", \"LineId\", \"U_LineNum\", \"U_Layer\", \"U_Count\", \"U_Description\") VALUES ('PKI-UPD', 1, 1, 1, 10, 'Layer one')");

            var updated = host.Send(HttpMethod.Put, "serialization/api/PackagingInstruction/PKI-UPD", new
            {
                Code = "PKI-UPD", U_Description = "Boxes",
                InstructionDetails = new[] { new { U_LineNum = 1, U_Layer = 1, U_Count = 12, U_Description = "Layer one" } }
            });
            Assert.True(updated.IsSuccessStatusCode, updated.Content.ReadAsStringAsync().Result);
            Assert.Equal(1L, System.Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM \"@CT_WMS_PKI1\" WHERE \"Code\" = 'PKI-UPD'")));
        }

        [Fact]
        public void UnknownTemplateCodeIsNotFound()
        {
            // An unknown key must answer 404, not 200 with an empty body.
            var read = host.Send(HttpMethod.Get, "serialization/odata/SerializationTemplate('NOSUCH')");
            Assert.True(read.StatusCode == HttpStatusCode.NotFound, read.Content.ReadAsStringAsync().Result);
        }
    }
}
