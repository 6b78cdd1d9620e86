using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection.Factory;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SAPbobsCOM;
using Xunit;

// Each test class starts its own host; the hosts share the process's static connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.AppEngine.MO360.Plugin.Tests
{
    /// <summary>
    /// MO360's resource Gantt over HTTP from the host's start, on a manufacturing order of the test's own in
    /// ProcessForce's tables (installed by the test, as ProcessForce's setup is not part of the suite): its planned
    /// resource lines, a time booking, an opened PDC task and a downtime.
    /// </summary>
    public class ResourceGanttTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture host;

        public ResourceGanttTests(HostFixture host)
        {
            this.host = host;
            var company = Company;
            if (((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG")) return;

            // ProcessForce's settings: no company time zone, the Gantt bars titled by the order's DocNum, and the MRP/scheduling ones a manufacturing order reads on loading.
            ProcessForceTables.Table(company, "CT_PF_CONFIG", BoUTBTableType.bott_NoObject, new[]
                { ProcessForceTables.Field("TimeZone", BoFieldTypes.db_Alpha, 1), ProcessForceTables.Field("GantResXFld", BoFieldTypes.db_Alpha, 20),
                  ProcessForceTables.Field("MrpInSemiCr", BoFieldTypes.db_Alpha, 1), ProcessForceTables.Field("MrpInSemiMx", BoFieldTypes.db_Alpha, 1),
                  ProcessForceTables.Field("SumSemiFG", BoFieldTypes.db_Alpha, 1), ProcessForceTables.Field("DflSchMtd", BoFieldTypes.db_Alpha, 1) });
            host.Scalar("INSERT INTO \"@CT_PF_CONFIG\" (\"Code\", \"Name\", \"U_TimeZone\", \"U_GantResXFld\") VALUES ('1', '1', 'N', 'DocNum')");
            foreach (var bean in new[] { "ManufacturingOrder.ManufacturingOrder", "Resource.Resource", "Operation.Operation",
                                         "OperationTimeRecording.OperationTimeRecording", "TimeTempRegEntry.TimeTempRegEntry", "DownTime.DownTime" })
                ProcessForceTables.Install(company, "Documents." + bean);
            // SAP keeps a time beside its date as HHMM (db_Date, st_Time); the helper makes dates of those its bean does not mark as times.
            foreach (var table in new[] { "@CT_PF_MOR16", "@CT_PF_OTR1", "@CT_PF_TRT1", "@CT_PF_ODTM" })
                foreach (var column in Convert.ToString(host.Scalar("SELECT string_agg(column_name, ',') FROM information_schema.columns WHERE table_name = @p0 AND data_type LIKE 'timestamp%' AND (column_name LIKE 'U\\_%StartTime' OR column_name LIKE 'U\\_%EndTime')", table)).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    host.Scalar("ALTER TABLE \"" + table + "\" ALTER COLUMN \"" + column + "\" TYPE smallint USING NULL");
                    host.Scalar("UPDATE \"CUFD\" SET \"TypeID\" = 'N', \"EditType\" = 'T' WHERE \"TableID\" = @p0 AND \"AliasID\" = @p1", table, column.Substring(2));
                }
            host.Scalar("ALTER TABLE \"@CT_PF_ORSC\" ADD COLUMN IF NOT EXISTS \"U_ResourceImage\" varchar(254)");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OHEM\" (\"empID\" integer PRIMARY KEY, \"firstName\" varchar(50), \"middleName\" varchar(50), \"lastName\" varchar(50))");

            host.Scalar("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\", \"U_ResourceImage\") VALUES " +
                        "('RSC1', 'RSC1', 1, 'RSC1', 'Saw', 'saw.png'), ('RSC2', 'RSC2', 2, 'RSC2', 'Drill', NULL), ('RSC3', 'RSC3', 3, 'RSC3', 'Press', NULL)");
            host.Scalar("INSERT INTO \"@CT_PF_OOPR\" (\"Code\", \"Name\", \"DocEntry\", \"U_OprCode\", \"U_OprName\") VALUES ('OP10', 'OP10', 1, 'OP10', 'Cut'), ('OP20', 'OP20', 2, 'OP20', 'Bore')");
            // Order 1 (released): OP10 on the saw on 4 March, OP20 on the drill on 5 March; order 2 is closed.
            host.Scalar("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\", \"U_Status\", \"U_ItemCode\", \"U_Quantity\", \"U_ActualQty\", \"U_Priority\", \"U_Remarks\", \"U_RequiredDate\") VALUES " +
                        "(1, 11, 'RL', 'PUMP', 5, 0, 2, 'Rush', '2030-03-10'), (2, 12, 'CL', 'PUMP', 1, 1, 1, NULL, '2030-03-10')");
            host.Scalar("INSERT INTO \"@CT_PF_MOR12\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RtgCode\", \"U_RtgOprCode\", \"U_OprCode\", \"U_OprSequence\", \"U_Status\") VALUES " +
                        "(1, 1, 1, 'R1', 1, 'OP10', 10, 'ST'), (1, 2, 2, 'R1', 2, 'OP20', 20, 'NS')");
            host.Scalar("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RtgCode\", \"U_RtgOprCode\", \"U_OprCode\", \"U_RscCode\", \"U_Active\", \"U_PlannedQty\", " +
                        "\"U_QueueStartDate\", \"U_QueueStartTime\", \"U_RunStartDate\", \"U_RunStartTime\", \"U_RunEndDate\", \"U_RunEndTime\", \"U_StockEndDate\", \"U_StockEndTime\") VALUES " +
                        "(1, 1, 1, 'R1', 1, 'OP10', 'RSC1', 'Y', 5, '2030-03-04', 800, '2030-03-04', 900, '2030-03-04', 1230, '2030-03-04', 1230), " +
                        "(1, 2, 2, 'R1', 2, 'OP20', 'RSC2', 'N', 5, '2030-03-05', 900, '2030-03-05', 900, '2030-03-05', 1100, '2030-03-05', 1100), " +
                        "(2, 1, 1, 'R1', 1, 'OP10', 'RSC1', 'Y', 1, '2030-03-04', 700, '2030-03-04', 700, '2030-03-04', 800, '2030-03-04', 800)");
            // Run time booked on the saw, 2 received; the saw's opened PDC task (employee 7); downtimes of the drill and the press.
            host.Scalar("INSERT INTO \"@CT_PF_OOTR\" (\"DocEntry\", \"DocNum\", \"Canceled\") VALUES (1, 21, 'N')");
            host.Scalar("INSERT INTO \"@CT_PF_OTR1\" (\"DocEntry\", \"LineId\", \"U_BaseEntry\", \"U_BaseLineNum\", \"U_RscCode\", \"U_TimeType\", \"U_ReceiptedQty\", " +
                        "\"U_StartDate\", \"U_StartTime\", \"U_EndDate\", \"U_EndTime\") VALUES (1, 1, 1, 1, 'RSC1', 'R', 2, '2030-03-04', 815, '2030-03-04', 1000)");
            host.Scalar("INSERT INTO \"OHEM\" (\"empID\", \"firstName\", \"middleName\", \"lastName\") VALUES (7, 'Anna', 'M', 'Berg') ON CONFLICT DO NOTHING");
            host.Scalar("INSERT INTO \"@CT_PF_OTRT\" (\"Code\", \"Name\", \"DocEntry\", \"U_BaseEntry\", \"U_RscCode\", \"U_RscLine\", \"U_EmplID\", \"U_Status\") VALUES ('T1', 'T1', 31, 1, 'RSC1', 1, 7, 'O')");
            host.Scalar("INSERT INTO \"@CT_PF_TRT1\" (\"Code\", \"LineId\", \"U_Type\", \"U_StartDate\", \"U_StartTime\") VALUES ('T1', 1, 'R', '2030-03-04', 1000)");
            host.Scalar("INSERT INTO \"@CT_PF_ODTM\" (\"DocEntry\", \"DocNum\", \"Canceled\", \"U_RscCode\", \"U_Status\", \"U_StartDate\", \"U_StartTime\", \"U_EndDate\", \"U_EndTime\") VALUES " +
                        "(1, 41, 'N', 'RSC2', 'O', '2030-03-05', 1300, '2030-03-05', 1400), (2, 42, 'N', 'RSC3', 'O', '2030-03-05', 1300, NULL, NULL)");
        }

        [Fact]
        public void GanttGivesEachResourceItsPlannedBookedWipAndDownTimes()
        {
            var gantt = Read("mo360/api/ResourceGantt/2030-03-04/2030-03-05");
            // The press has only a downtime, so it is not shown; the closed order's line is not planned.
            Assert.Equal(new[] { "RSC1", "RSC2" }, gantt.Select(r => (string)r["U_RscCode"]));
            var saw = gantt[0];
            Assert.Equal("saw.png", (string)saw["U_ResourceImage"]);
            var planned = saw["plannedTimeSpans"].Single();
            Assert.Equal(11, (int)planned["MORDocNum"]);
            Assert.Equal("2", (string)planned["MORPriority"]);
            Assert.Equal("Cut", (string)planned["U_OprName"]);
            Assert.Equal(new DateTime(2030, 3, 4, 9, 0, 0), (DateTime)planned["runStart"]);
            Assert.Equal(new DateTime(2030, 3, 4, 12, 30, 0), (DateTime)planned["stockEnd"]);
            Assert.Equal(2m, (decimal)planned["ResourceActualQuantity"]);
            Assert.True((bool)planned["IsActive"]);
            Assert.Equal("saw.png", (string)planned["U_ResourceImage"]);
            Assert.Equal(new DateTime(2030, 3, 4, 8, 15, 0), (DateTime)saw["bookedTimeSpans"].Single()["runStart"]);
            var wip = saw["wipTimeSpans"].Single();
            Assert.Equal("Anna", (string)wip["firstName"]);
            Assert.Equal(31, (int)wip["TimeBookingDocEntry"]);
            Assert.Equal(new DateTime(2030, 3, 4, 10, 0, 0), (DateTime)wip["runStart"]);
            var drill = gantt[1];
            Assert.False((bool)drill["plannedTimeSpans"].Single()["IsActive"]);
            Assert.Equal(new DateTime(2030, 3, 5, 14, 0, 0), (DateTime)drill["downTimeTimeSpans"].Single()["downTimeEnd"]);

            // Nothing is planned, booked or open before the 4th.
            Assert.Empty(Read("mo360/api/ResourceGantt/2030-03-01/2030-03-02"));
        }

        [Fact]
        public void SavedViewOfSomeResourcesNarrowsTheGantt()
        {
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Post, "mo360/api/SavedGanttView",
                new { Code = "DRILLS", Name = "Drills", WithDefauls = false, Resources = new[] { new { U_RscCode = "RSC2" } } }).StatusCode);
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Post, "mo360/api/SavedGanttView", new { Code = "ALL", Name = "All", WithDefauls = false }).StatusCode);

            Assert.Equal(new[] { "RSC2" }, Read("mo360/api/ResourceGantt/2030-03-04/2030-03-05/DRILLS").Select(r => (string)r["U_RscCode"]));
            // A view of all resources takes the unfiltered queries; a missing view is refused.
            Assert.Equal(2, Read("mo360/api/ResourceGantt/2030-03-04/2030-03-05/ALL").Count);
            Assert.False(host.Get("mo360/api/ResourceGantt/2030-03-04/2030-03-05/NONE").IsSuccessStatusCode);
        }

        [Fact]
        public void ExtendedInformationsOfAResourceLineFollowItsPlanningInformation()
        {
            // The saw's planning information, in its line order: a field of the order, a query bound to the resource line, and a line without a name.
            host.Scalar("INSERT INTO \"@CT_PF_RSC3\" (\"Code\", \"LineId\", \"U_LineNum\", \"U_PlanningInfo\", \"U_SqlVariable\", \"U_IsSqlQueryEnabled\", \"U_SqlQuery\") VALUES " +
                        "('RSC1', 1, 2, 'Resource', NULL, 'Y', 'SELECT \"U_RscName\" FROM \"@CT_PF_ORSC\" WHERE \"U_RscCode\" = @MOR16.U_RscCode'), " +
                        "('RSC1', 2, 1, 'Remarks', '@OMOR.U_Remarks', 'N', NULL), ('RSC1', 3, 3, NULL, '@OMOR.U_ItemCode', 'N', NULL)");
            // A manufacturing order is a licensed object: refused until the test's own call opens the gate.
            Assert.Equal(HttpStatusCode.Forbidden, host.Get("mo360/api/ResourceGantt/GetExtendedInformations/1/1").StatusCode);
            LicenceGate.BehindTheGate();
            var info = Read("mo360/api/ResourceGantt/GetExtendedInformations/1/1");
            Assert.Equal(new[] { "Remarks:Rush", "Resource:Saw" }, info.Select(i => (string)i["Name"] + ":" + (string)i["Value"]));
        }

        private Company Company
        {
            get
            {
                Assert.NotNull(host.Token); // signed in
                return DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
            }
        }

        private JArray Read(string path)
        {
            var answer = host.Get(path);
            var text = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, path + ": " + text);
            return JArray.Parse(text);
        }

        private HttpResponseMessage Send(HttpMethod method, string path, object body)
        {
            var request = new HttpRequestMessage(method, path)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", host.Token);
            return host.Http.SendAsync(request).Result;
        }
    }
}
