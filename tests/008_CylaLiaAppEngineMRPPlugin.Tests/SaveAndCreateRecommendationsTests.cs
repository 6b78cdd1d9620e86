using System.Linq;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.ProcessForce.API.Tests;
using SAPbobsCOM;
using Xunit;

// Each test class starts its own host; the hosts share the process's static connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.AppEngine.MRPPlugin.Tests
{
    /// <summary>
    /// SaveAndCreateRecommendations from the host's start on a company with ProcessForce's objects (what ProcessForce's
    /// install leaves, as 088's tests put it there), its recommendations and its licensed MRP link.
    /// </summary>
    public class SaveAndCreateRecommendationsTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public SaveAndCreateRecommendationsTests(PluginHostFixture host)
        {
            this.host = host;
            // once per company (the class's host)
            if (System.Convert.ToInt64(host.Scalar("SELECT count(*) FROM information_schema.tables WHERE table_schema = @p0 AND table_name = '@CT_PF_OMRC'", host.CompanyDB)) == 0)
                Install();
        }

        /// <summary>
        /// ProcessForce's objects with its recommendations (@CT_PF_OMRC) and MRP links (@CT_PF_OLMR, a user table its
        /// bean numbers from the sequence @CT_PF_OLMR_S), the purchase-order lines' ProcessForce fields, SAP's columns
        /// and document series.
        /// </summary>
        private void Install()
        {
            var company = new Company
            {
                Server = PluginHostFixture.Server, CompanyDB = host.CompanyDB, UserName = PluginHostFixture.UserName,
                Password = PluginHostFixture.Password, DbServerType = BoDataServerTypes.dst_HANADB
            };
            Assert.Equal(0, company.Connect());
            // SAP's purchase-order lines, which ProcessForce's fields extend.
            host.Execute("CREATE TABLE \"POR1\" (\"DocEntry\" integer, \"LineNum\" integer, PRIMARY KEY (\"DocEntry\", \"LineNum\"))");
            try
            {
                PfObjects.Install(company);
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.MRPOrderRecomendations.MRPOrderRecomendations");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.MRP.MRPLink.MRPLink");
                // ProcessForce's fields on the purchase documents' lines.
                PfObjects.Fields(company, "POR1", BoFieldTypes.db_Alpha, "Revision", "RevisionName", "Classification");
                PfObjects.Fields(company, "POR1", BoFieldTypes.db_Date, "DelTime");
            }
            finally
            {
                company.Disconnect();
            }
            PfDatabase.SapColumns(host.Scalar);
            // The MRP links' numbering, which ProcessForce's installer creates with the table.
            host.Execute("CREATE SEQUENCE \"@CT_PF_OLMR_S\"");
            // Warehouse 01 of no branch.
            host.Execute("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"BPLid\" integer");
            host.Execute("INSERT INTO \"OWHS\" (\"WhsCode\") VALUES ('01')");
            // The purchase orders' series 7 and recommendations R1, R2 of scenario S1: 50 of A2 from V1, lines not marked.
            host.Execute("INSERT INTO \"NNM1\" VALUES ('22', 7, 'PO', 1, 'Default', 0, 'N')");
            host.Execute("INSERT INTO \"@CT_PF_OMRC\" (\"Code\", \"Name\", \"DocEntry\", \"U_ScenarioCode\", \"U_Opened\", \"U_DocumentType\", \"U_CardCode\", \"U_ItemCode\", \"U_Revision\", " +
                         "\"U_WhsCode\", \"U_ToWhsCode\", \"U_DueDate\", \"U_InvntQty\", \"U_OpenInvntQty\", \"U_SelectedQty\", \"U_BaseInvntQty\", \"U_DocSeries\", \"U_Create\") VALUES " +
                         "('R1', 'R1', 1, 'S1', '2', '22', 'V1', 'A2', 'code00', '01', '01', '2026-04-10', 50, 50, 50, 50, 7, 'N'), " +
                         "('R2', 'R2', 2, 'S1', '2', '22', 'V1', 'A2', 'code00', '01', '01', '2026-04-10', 50, 50, 50, 50, 7, 'N')");
        }

        [Fact]
        public void ALineMarkedForCreationWithASeriesOfAnotherDocumentTypeIsRefused()
        {
            // series 8 belongs to no purchase order
            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations/SaveAndCreateRecommendations", new
            {
                ScenarioCode = "S1",
                Recommendations = new[]
                {
                    new { LineNum = 2, Code = "R2", U_Create = "Yes", U_DocumentType = "22", U_CardCode = "V1", U_ItemCode = "A2", U_Revision = "code00",
                          U_DueDate = "2026-04-10", BaseQuantity = 50, SelectedQuantity = 30, ItemsPerUnit = 1, U_OpenInvntQty = 50,
                          U_WhsCode = "01", U_ToWhsCode = "01", U_DocSeries = 8 }
                }
            });
            Assert.True(reply.IsSuccessStatusCode, reply.Content.ReadAsStringAsync().Result);
            var results = host.Json(reply);
            Assert.Empty(results["CreatedDocuments"]);
            var failure = Assert.Single(results["Failures"]);
            Assert.Equal("R2", (string)failure["Code"]);
            Assert.Contains("Wrong series for this document type. 22 Series 8", (string)failure["Message"]);
            Assert.Equal(50m, host.Scalar("SELECT \"U_OpenInvntQty\" FROM \"@CT_PF_OMRC\" WHERE \"Code\" = 'R2'"));
        }

        [Fact]
        public void ALineMarkedForCreationSavesAPurchaseOrderOfThePartnerLinkedToItsRecommendation()
        {
            // the MRP link is a licensed object
            LicenceGate.BehindTheGate();
            var reply = host.Send(HttpMethod.Post, "mrp/api/MRPOrderRecommendations/SaveAndCreateRecommendations", new
            {
                ScenarioCode = "S1",
                Recommendations = new[]
                {
                    new { LineNum = 1, Code = "R1", U_Create = "Yes", U_DocumentType = "22", U_CardCode = "V1", U_ItemCode = "A2", U_Revision = "code00",
                          U_DueDate = "2026-04-10", BaseQuantity = 50, SelectedQuantity = 30, ItemsPerUnit = 1, U_OpenInvntQty = 50,
                          U_WhsCode = "01", U_ToWhsCode = "01", U_DocSeries = 7 }
                }
            });
            Assert.True(reply.IsSuccessStatusCode, reply.Content.ReadAsStringAsync().Result);
            // the purchase order of V1 in series 7: 30 of A2 into 01 by the due date
            var docEntry = host.Scalar("SELECT \"DocEntry\" FROM \"OPOR\" WHERE \"CardCode\" = 'V1' AND \"Series\" = 7 AND \"DocDueDate\" = '2026-04-10'");
            Assert.NotNull(docEntry);
            Assert.Equal(30m, host.Scalar("SELECT \"InventoryQuantity\" FROM \"POR1\" WHERE \"DocEntry\" = @p0 AND \"ItemCode\" = 'A2' AND \"WhsCode\" = '01' AND \"U_Revision\" = 'code00'", docEntry));
            // its link to R1, numbered from the links' sequence, and R1's open quantity less the 30 ordered
            Assert.Equal(30m, host.Scalar("SELECT \"U_Quantity\" FROM \"@CT_PF_OLMR\" WHERE \"U_RecomendationCode\" = 'R1' AND \"U_DocumentType\" = '22' AND \"U_BaseDocEntry\" = @p0 AND \"U_BaseDocLine\" = 0 " +
                                           "AND \"Code\" = (SELECT last_value::varchar FROM \"@CT_PF_OLMR_S\")", docEntry));
            Assert.Equal(20m, host.Scalar("SELECT \"U_OpenInvntQty\" FROM \"@CT_PF_OMRC\" WHERE \"Code\" = 'R1'"));
        }
    }
}
