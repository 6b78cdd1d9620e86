using System;
using System.Linq;
using System.Net.Http;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.ProcessForce.API.Tests;
using SAPbobsCOM;
using Xunit;

// Each test class starts its own host; the hosts share the process's static connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.AppEngine.MOWizard.Tests
{
    /// <summary>
    /// The wizard's rescheduling from the host's start, on a company with ProcessForce's objects and settings (what its
    /// install leaves, as 088's tests put it there; without its settings @CT_PF_CONFIG the schedule's parameters fail,
    /// which was the 500 of RescheduleOrders) and the test's wizard job.
    /// </summary>
    public class WizardJobTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public WizardJobTests(PluginHostFixture host)
        {
            this.host = host;
            // once per company (the class's host)
            if (System.Convert.ToInt64(host.Scalar("SELECT count(*) FROM information_schema.tables WHERE table_schema = @p0 AND table_name = '@CT_PF_OMOW'", host.CompanyDB)) == 0)
                Install();
        }

        private void Install()
        {
            var company = new Company
            {
                Server = PluginHostFixture.Server, CompanyDB = host.CompanyDB, UserName = PluginHostFixture.UserName,
                Password = PluginHostFixture.Password, DbServerType = BoDataServerTypes.dst_HANADB
            };
            Assert.Equal(0, company.Connect());
            try
            {
                PfObjects.Install(company);
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard.ManufacturingOrderWizard");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.Routing.Routing");
                PfDatabase.SapColumns(host.Scalar);
                // the wizard's own settings: generation not handed to an external planner, scheduling not frozen
                PfObjects.Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, "MOWizExternal", "OptFreezeScheduling");
            }
            finally
            {
                company.Disconnect();
            }
            host.Execute("UPDATE \"@CT_PF_CONFIG\" SET \"U_MOWizExternal\" = 'N', \"U_OptFreezeScheduling\" = 'N'");
            // SAP's item and item groups, read beside the wizard's orders
            host.Execute("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItemName\" varchar(100), ADD COLUMN IF NOT EXISTS \"ItmsGrpCod\" integer");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OITB\" (\"ItmsGrpCod\" integer PRIMARY KEY, \"ItmsGrpNam\" varchar(20))");
            host.Execute("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"WhsName\" varchar(100)");
            host.Execute("INSERT INTO \"OITM\" (\"ItemCode\", \"ItemName\", \"ItmsGrpCod\") VALUES ('FG', 'Finished good', 100)");
        }

        [Fact]
        public void RescheduleOrdersAnswersThePostedJobAndSchedulesOnlyItsParentOrdersTrees()
        {
            // Wizard job W2: one generated order line that is no parent (no tree of a sales order's demand).
            host.Execute("INSERT INTO \"@CT_PF_OMOW\" (\"Code\", \"Name\", \"DocEntry\", \"U_Status\") VALUES ('W2', 'Job 2', 2, '2')");
            host.Execute("INSERT INTO \"@CT_PF_MOW2\" (\"Code\", \"LineId\", \"U_LineNum\", \"U_IsParent\", \"U_IsIndirectParent\", \"U_ItemCode\", \"U_Revision\", " +
                         "\"U_Quantity\", \"U_RequiredDate\", \"U_Status\") VALUES ('W2', 1, 1, 'N', 'N', 'FG', 'code00', 4, @p0, '1')", DateTime.Today.AddDays(10));
            var read = host.Send(HttpMethod.Get, "mowizard/api/WizardOrders/Get/W2");
            Assert.True(read.IsSuccessStatusCode, read.Content.ReadAsStringAsync().Result);
            var job = host.Json(read);
            job["Name"] = "Job 2 posted";

            var answer = host.Send(HttpMethod.Post, "mowizard/api/WizardOrders/RescheduleOrders", job.ToString());
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            var rescheduled = host.Json(answer);
            // The order is in no parent's tree, so the scheduler has nothing of it: it stays Generated.
            Assert.Equal(1, (int)rescheduled["Orders"].Single()["U_Status"]);
            // The answer is the posted job rescheduled; the wizard built from the post is a new object, whose update
            // saves nothing (the client saves the job through ProcessForce's own object).
            Assert.Equal("Job 2 posted", (string)rescheduled["Name"]);
            Assert.Equal("Job 2", host.Scalar("SELECT \"Name\" FROM \"@CT_PF_OMOW\" WHERE \"Code\" = 'W2'"));
        }

        [Fact]
        public void OrdersOnSalesOrdersDropTheJobsOrdersAndGenerateFromItsReopenedSalesOrderLines()
        {
            // Job W3 posted with a generated order of no created one and a closed sales-order line of FG, which has no
            // bill of materials: the orders are dropped, the line reopened and generated from (nothing: FG has no bill).
            var answer = host.Send(HttpMethod.Post, "mowizard/api/WizardOrders/GetOrdersBaseOnSalesOrders", new
            {
                Code = "W3", Name = "Job 3",
                Orders = new[] { new { U_LineNum = 1, U_ItemCode = "FG", U_Revision = "code00", U_Quantity = 4.0, U_Status = 1 } },
                SalesOrdersLines = new[] { new { U_LineNum = 1, U_BaseEntry = 5, U_BaseLineNum = 0, U_BaseType = "17", U_BaseDocNum = 15, U_ItemCode = "FG",
                    U_Revision = "code00", U_InvntQty = 4.0, U_SelectedQty = 4.0, U_WhsCode = "01", U_CardCode = "C1", U_ShipDate = "2026-05-01", U_Status = 2 } }
            });
            Assert.True(answer.IsSuccessStatusCode, answer.Content.ReadAsStringAsync().Result);
            var job = host.Json(answer);
            Assert.Equal(2, (int)job["U_Status"]);
            Assert.Empty(job["Orders"]);
            // the line is the wizard's source (@CT_PF_MOW11), which generation reopens
            var line = job["SalesOrdersLines"].Single();
            Assert.Equal(1, (int)line["U_Status"]);
            Assert.Equal(5, (int)line["U_BaseEntry"]);
            Assert.Equal(15, (int)line["U_BaseDocNum"]);
            Assert.Equal(4.0, (double)line["U_SelectedQty"]);
        }
    }
}
