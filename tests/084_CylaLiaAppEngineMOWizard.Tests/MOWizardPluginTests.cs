using System.Linq;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.AppEngine.MOWizard.Tests
{
    /// <summary>
    /// MOWizard loaded by the host from its plug-in folder (mowizard/api/…), on the SAP stand-in's company; the company's
    /// document series are the test's rows; a wizard job of the test's own in ProcessForce's tables, behind the licence
    /// gate only by the test's own call.
    /// </summary>
    public class MOWizardPluginTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public MOWizardPluginTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token);
        }

        [Fact]
        public void DefaultSeriesIsTheCompanysDefaultOrTheBranchsSeriesOfThePostingPeriod()
        {
            Assert.Contains("MOWizard", host.Host.PluginIds);
            // The ProcessForce settings of the company: company time zone off.
            host.Execute("CREATE TABLE \"@CT_PF_CONFIG\" (\"Code\" varchar(50) PRIMARY KEY, \"U_TimeZone\" char(1))");
            host.Execute("INSERT INTO \"@CT_PF_CONFIG\" VALUES ('1', 'N')");
            host.Execute("CREATE TABLE \"NNM1\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"SeriesName\" varchar(8), \"NextNumber\" integer, " +
                         "\"Indicator\" varchar(10), \"BPLId\" integer, \"Locked\" char(1), PRIMARY KEY (\"ObjectCode\", \"Series\"))");
            host.Execute("CREATE TABLE \"ONNM\" (\"ObjectCode\" varchar(20) PRIMARY KEY, \"DfltSeries\" integer)");
            host.Execute("CREATE TABLE \"NNM2\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"UserSign\" integer)");
            host.Execute("CREATE TABLE \"OFPR\" (\"Code\" varchar(20) PRIMARY KEY, \"Indicator\" varchar(10), \"F_RefDate\" timestamp, \"T_RefDate\" timestamp)");
            host.Execute("INSERT INTO \"OFPR\" VALUES ('P1', 'Y1', '2000-01-01', '2099-12-31'), ('P0', 'Y0', '1990-01-01', '1999-12-31')");
            host.Execute("INSERT INTO \"NNM1\" VALUES ('17', 10, 'Primary', 100, 'Default', 0, 'N'), ('17', 11, 'B1', 500, 'Y1', 1, 'N'), " +
                         "('17', 12, 'B1 old', 900, 'Y0', 1, 'N'), ('17', 13, 'B1 lock', 700, 'Y1', 1, 'Y')");
            host.Execute("INSERT INTO \"ONNM\" VALUES ('17', 10)");

            var company = host.Send(HttpMethod.Get, "mowizard/api/DocumentSeries/DefaultSeries/17/0");
            Assert.True(company.IsSuccessStatusCode, company.Content.ReadAsStringAsync().Result);
            Assert.Equal(10, (int)host.Json(company));
            Assert.Equal(11, (int)host.Json(host.Send(HttpMethod.Get, "mowizard/api/DocumentSeries/DefaultSeries/17/1")));
        }
    

        [Fact]
        public void WizardOrdersOfAJobComeWithTheirItemsWarehousesStockGroupsAndRoutings()
        {
            var company = Company;
            // ProcessForce's wizard job, item details (revisions) and routings, as its installer leaves them.
            ProcessForceTables.Install(company, "Documents.ManufacturingOrderWizard.ManufacturingOrderWizard");
            ProcessForceTables.Install(company, "Documents.ItemDetails.ItemDetails");
            ProcessForceTables.Install(company, "Documents.Routing.Routing");
            // SAP's items, item groups, warehouses and stock of the test.
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50) PRIMARY KEY)");
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemName\" varchar(100), ADD COLUMN IF NOT EXISTS \"ItmsGrpCod\" integer");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITB\" (\"ItmsGrpCod\" integer PRIMARY KEY, \"ItmsGrpNam\" varchar(20))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OWHS\" (\"WhsCode\" varchar(8) PRIMARY KEY, \"WhsName\" varchar(100))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITW\" (\"ItemCode\" varchar(50), \"WhsCode\" varchar(8), \"OnHand\" numeric(19,6), " +
                         "\"IsCommited\" numeric(19,6), \"OnOrder\" numeric(19,6))");
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\", \"ItemName\", \"ItmsGrpCod\") VALUES ('PUMP', 'Pump', 110), ('SHAFT', 'Shaft', 120)");
            host.Execute("INSERT INTO \"OITB\" VALUES (110, 'Finished'), (120, 'Semi')");
            host.Execute("INSERT INTO \"OWHS\" VALUES ('01', 'Main'), ('02', 'Shop floor')");
            host.Execute("INSERT INTO \"OITW\" VALUES ('PUMP', '01', 10, 4, 1), ('SHAFT', '02', 3, 0, 0)");
            host.Execute("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\") VALUES ('1', '1', 1, 'PUMP'), ('2', '2', 2, 'SHAFT')");
            host.Execute("INSERT INTO \"@CT_PF_IDT1\" (\"Code\", \"LineId\", \"U_Code\", \"U_Description\") VALUES ('1', 1, 'code00', 'First'), ('2', 1, 'code00', 'Base')");
            host.Execute("INSERT INTO \"@CT_PF_ORTG\" (\"Code\", \"Name\", \"DocEntry\", \"U_RtgCode\", \"U_RtgName\") VALUES ('R1', 'R1', 1, 'R1', 'Assembly')");
            // Wizard job W1: a pump made in 01 on routing R1 and its shaft made in 02, related.
            host.Execute("INSERT INTO \"@CT_PF_OMOW\" (\"Code\", \"Name\", \"DocEntry\", \"U_Status\") VALUES ('W1', 'Job 1', 1, '2')");
            host.Execute("INSERT INTO \"@CT_PF_MOW2\" (\"Code\", \"LineId\", \"U_LineNum\", \"U_ItemCode\", \"U_Revision\", \"U_Warehouse\", \"U_RtgCode\", \"U_Quantity\", \"U_Status\") VALUES " +
                         "('W1', 1, 1, 'PUMP', 'code00', '01', 'R1', 5, '1'), ('W1', 2, 2, 'SHAFT', 'code00', '02', NULL, 5, '1')");
            host.Execute("INSERT INTO \"@CT_PF_MOW3\" (\"Code\", \"LineId\", \"U_LineNum\", \"U_FromLineNum\", \"U_ToLineNum\", \"U_ItemCode\", \"U_Quantity\") VALUES ('W1', 1, 1, 2, 1, 'SHAFT', 5)");

            // The wizard job is no licensed object (088 puts no RequireLicence on it): read from the host's start.
            var answer = host.Send(HttpMethod.Get, "mowizard/api/WizardOrders/Get/W1");
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            var job = host.Json(answer);
            Assert.Equal("Job 1", (string)job["Name"]);
            var pump = job["Orders"].Single(o => (string)o["U_ItemCode"] == "PUMP");
            Assert.Equal("Pump", (string)pump["ItemName"]);
            Assert.Equal("First", (string)pump["RevisionDescription"]);
            Assert.Equal("Main", (string)pump["WhsName"]);
            Assert.Equal("Assembly", (string)pump["U_RtgName"]);
            Assert.Equal(7.0, (double)pump["AvailableQty"]);
            Assert.Equal("110", (string)pump["GroupId"]);
            Assert.Equal("Shop floor", (string)job["Orders"].Single(o => (string)o["U_ItemCode"] == "SHAFT")["WhsName"]);
            Assert.Equal(new[] { "Finished", "Semi" }, job["Groups"].Select(g => (string)g["Name"]).OrderBy(n => n));
            Assert.Equal(2, (int)job["Relations"].Single()["U_FromLineNum"]);

            // A job that does not exist is the service's error.
            Assert.False(host.Send(HttpMethod.Get, "mowizard/api/WizardOrders/Get/NONE").IsSuccessStatusCode);
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's ConnectionHolder under the session's token).</summary>
        private Company Company =>
            DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
    }
}
