using System.Linq;
using System.Net;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.AppEngine.PPF.Tests
{
    /// <summary>
    /// PPF loaded by the host from its plug-in folder (ppf/api/…), on the SAP stand-in's company: a manufacturing order
    /// of the test's own in ProcessForce's tables, behind the licence gate only by the test's own call.
    /// </summary>
    public class PPFPluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public PPFPluginTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token);
        }

        [Fact]
        public void ProcessFlowOfAManufacturingOrderIsRefusedWithoutALicenceAndGivenBehindTheGate()
        {
            Assert.Contains("PPF", host.Host.PluginIds);
            var company = Company;
            // ProcessForce's settings (no company time zone, the scheduling and MRP switches the order reads).
            ProcessForceTables.Table(company, "CT_PF_CONFIG", BoUTBTableType.bott_NoObject, new[] { "TimeZone", "MrpInSemiCr", "MrpInSemiMx", "SumSemiFG", "DflSchMtd" }
                .Select(f => ProcessForceTables.Field(f, BoFieldTypes.db_Alpha, 1)));
            host.Execute("INSERT INTO \"@CT_PF_CONFIG\" (\"Code\", \"Name\", \"U_TimeZone\") VALUES ('1', '1', 'N')");
            ProcessForceTables.Install(company, "Documents.ManufacturingOrder.ManufacturingOrder");
            ProcessForceTables.Install(company, "Documents.Resource.Resource");
            ProcessForceTables.Install(company, "Documents.Operation.Operation");
            // A manufacturing order of the test: operations OP10 and OP20 of routing R1 in sequence, each on one resource.
            host.Execute("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\") VALUES ('RSC1', 'RSC1', 1, 'RSC1', 'Saw'), ('RSC2', 'RSC2', 2, 'RSC2', 'Drill')");
            host.Execute("INSERT INTO \"@CT_PF_OOPR\" (\"Code\", \"Name\", \"DocEntry\", \"U_OprCode\", \"U_OprName\") VALUES ('OP10', 'OP10', 1, 'OP10', 'Cut'), ('OP20', 'OP20', 2, 'OP20', 'Bore')");
            host.Execute("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\", \"U_Status\", \"U_ItemCode\", \"U_Quantity\") VALUES (1, 1, 'RL', 'PUMP', 5)");
            host.Execute("INSERT INTO \"@CT_PF_MOR12\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RtgCode\", \"U_RtgOprCode\", \"U_OprCode\", \"U_OprSequence\") VALUES " +
                         "(1, 1, 1, 'R1', 1, 'OP10', 10), (1, 2, 2, 'R1', 2, 'OP20', 20)");
            host.Execute("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RtgCode\", \"U_RtgOprCode\", \"U_OprCode\", \"U_RscCode\", \"U_Active\") VALUES " +
                         "(1, 1, 1, 'R1', 1, 'OP10', 'RSC1', 'Y'), (1, 2, 2, 'R1', 2, 'OP20', 'RSC2', 'Y')");
            // Its production order (OWOR) and the PDC module's reports on it (@CT_PPF_*, nothing here installs them): 2 + 1
            // reported on resource line 1, a running task there, a down time on line 2.
            // The Designer's texts name the reporting user by OUSR's "USR_ID", which the stand-in's OUSR lacks.
            host.Execute("ALTER TABLE \"OUSR\" ADD COLUMN IF NOT EXISTS \"USR_ID\" integer");
            host.Execute("CREATE TABLE \"OWOR\" (\"DocEntry\" integer PRIMARY KEY, \"OriginAbs\" integer, \"ObjType\" varchar(20))");
            host.Execute("CREATE TABLE \"@CT_PPF_OPD0\" (\"U_INTRNO\" integer, \"U_MASOP\" varchar(50))");
            foreach (var pd in new[] { "PD1", "PD2", "PD3" })
                host.Execute("CREATE TABLE \"@CT_PPF_" + pd + "\" (\"U_MODULE\" integer, \"U_DOCENTRY\" integer, \"U_PDC_ID\" integer, \"U_LINEID\" integer, " +
                             "\"U_LOGON\" integer, \"U_INTRNO\" integer, \"U_BaseEntry\" integer, \"U_BaseLine\" integer, \"U_MorDE\" integer, \"U_RscLine\" integer, " +
                             "\"U_Quantity\" numeric(19,6), \"WIPType\" varchar(1))");
            host.Execute("INSERT INTO \"OWOR\" VALUES (10, 1, '202')");
            host.Execute("INSERT INTO \"@CT_PPF_OPD0\" VALUES (7, 'OP10')");
            host.Execute("INSERT INTO \"@CT_PPF_PD2\" (\"U_MODULE\", \"U_DOCENTRY\", \"U_PDC_ID\", \"U_LINEID\", \"U_INTRNO\", \"U_BaseEntry\", \"U_BaseLine\", \"U_Quantity\") VALUES (0, 10, 1, 1, 7, 1, 1, 2), (0, 10, 2, 1, 7, 1, 1, 1)");
            host.Execute("INSERT INTO \"@CT_PPF_PD3\" (\"U_MODULE\", \"U_DOCENTRY\", \"U_PDC_ID\", \"U_LINEID\", \"U_BaseEntry\", \"U_RscLine\", \"WIPType\") VALUES (0, 10, 1, 1, 1, 1, 'W')");
            host.Execute("INSERT INTO \"@CT_PPF_PD1\" (\"U_MODULE\", \"U_DOCENTRY\", \"U_PDC_ID\", \"U_LINEID\", \"U_MorDE\", \"U_RscLine\") VALUES (0, 10, 1, 1, 1, 2)");

            // From the host's start the manufacturing order is refused (NoLicenceException, answered 403).
            Assert.Equal(HttpStatusCode.Forbidden, host.Send(HttpMethod.Get, "ppf/api/ProductionProcessFlow/GetOperationsForMor/1").StatusCode);

            LicenceGate.BehindTheGate();
            var answer = host.Send(HttpMethod.Get, "ppf/api/ProductionProcessFlow/GetOperationsForMor/1");
            var text = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.IsSuccessStatusCode, text);
            var operations = host.Json(answer)["ManufacturingOrders"].Single()["OperationsFlow"];
            var op10 = operations["Operations"].Single(o => (string)o["U_OprCode"] == "OP10");
            var op20 = operations["Operations"].Single(o => (string)o["U_OprCode"] == "OP20");
            Assert.Equal("Cut", (string)op10["OperationName"]);
            Assert.Equal(0, (int)op10["Distance"]);
            Assert.Equal(1, (int)op20["Distance"]);
            Assert.Equal("1_1", (string)operations["Relations"].Single()["FromId"]);
            Assert.Equal("1_2", (string)operations["Relations"].Single()["ToId"]);
            var saw = op10["Resources"].Single();
            Assert.Equal("Saw", (string)saw["ResourceName"]);
            Assert.Equal(3m, (decimal)saw["ResourceActualQuantity"]);
            Assert.Equal((int)CylaLia.AppEngine.PPF.Models.ProductionProcessFlow.ResourceTaskStatusEnum.Run, (int)saw["ResourceStatus"]);
            Assert.Equal((int)CylaLia.AppEngine.PPF.Models.ProductionProcessFlow.ResourceTaskStatusEnum.DownTime, (int)op20["Resources"].Single()["ResourceStatus"]);

            // Counted from the resource line 2 (OP20), OP10 is one step away.
            var fromLine2 = host.Json(host.Send(HttpMethod.Get, "ppf/api/ProductionProcessFlow/GetOperationsForMorResourceLine/1/2"))["ManufacturingOrders"].Single()["OperationsFlow"];
            Assert.Equal(1, (int)fromLine2["Operations"].Single(o => (string)o["U_OprCode"] == "OP10")["Distance"]);
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's ConnectionHolder under the session's token).</summary>
        private Company Company =>
            DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
    }
}
