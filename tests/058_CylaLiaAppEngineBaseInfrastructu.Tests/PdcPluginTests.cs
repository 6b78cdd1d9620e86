using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Newtonsoft.Json.Linq;
using Xunit;

// Each test class starts its own host; the hosts share the process's static connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// The PDC plug-in (011, 062) loaded by the host from its plug-in folder (Plugins/PDC, manifest.json), asked
    /// over HTTP as the PDC terminal (075) asks it: pdc/api/{controller}/{route}.
    /// </summary>
    public class PdcPluginTests : IClassFixture<HostFixture>
    {
        private readonly HostFixture host;

        public PdcPluginTests(HostFixture host)
        {
            this.host = host;
            // ProcessForce in the test's company: its configuration (no company time zone) and the tables of the
            // objects the tests book and read.
            LicenceGate.BehindTheGate();
            var company = Company;
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG"))
            {
                ProcessForceTables.Table(company, "CT_PF_CONFIG", BoUTBTableType.bott_NoObject, new[]
                {
                    ProcessForceTables.Field("TimeZone", BoFieldTypes.db_Alpha, 1), ProcessForceTables.Field("PDWaySet", BoFieldTypes.db_Alpha, 1),
                    ProcessForceTables.Field("PDCBlockTimeType", BoFieldTypes.db_Alpha, 1)
                });
                host.Scalar("INSERT INTO \"@CT_PF_CONFIG\" (\"Code\", \"Name\", \"U_TimeZone\", \"U_PDWaySet\") VALUES ('1', '1', 'N', 'S')");
                ProcessForceTables.Install(company, "Documents.ManufacturingOrder.ManufacturingOrder");
                ProcessForceTables.Install(company, "Documents.TimeTempRegEntry.TimeTempRegEntry");
                ProcessForceTables.Install(company, "Documents.Resource.Resource");
                ProcessForceTables.Install(company, "Documents.PDCSettings.PDCSettings");
                // A user's own field on the time entries (what GetUDFs lists).
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@CT_PF_OTRT";
                field.Name = "Shift";
                field.Description = "Shift";
                field.Type = BoFieldTypes.db_Alpha;
                field.EditSize = 10;
                Assert.Equal(0, field.Add());
                // A released manufacturing order of the test for 5 pumps: operation OP10 on resource RSC1 (line 1).
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = "PUMP";
                item.ItemName = "Pump";
                item.InventoryUOM = "pcs";
                Assert.Equal(0, item.Add());
                host.Scalar("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\") VALUES ('RSC1', 'RSC1', 1, 'RSC1', 'Saw')");
                host.Scalar("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\", \"U_Status\", \"U_ItemCode\", \"U_Description\", \"U_Quantity\") VALUES (1, 1, 'RL', 'PUMP', 'Pump', 5)");
                host.Scalar("INSERT INTO \"@CT_PF_MOR12\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_OprCode\", \"U_ForceExecOrder\") VALUES (1, 1, 1, 'OP10', 'N')");
                host.Scalar("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_RscCode\", \"U_Active\") VALUES (1, 1, 1, 'RSC1', 'Y')");
            }
        }

        [Fact]
        public void InformationGivesThePluginVersionAndTheSessionsCompany()
        {
            Assert.Equal("1.0.0.0", Read("pdc/api/Information/GetPluginVersion").ToObject<string>());
            DateTime.ParseExact(Read("pdc/api/Information/GetSystemDateTime").ToObject<string>(), "yyyy-MM-dd HH:mm:ss", null);
            Assert.Equal("dst_HANADB", Read("pdc/api/Information/GetDBType").ToObject<string>());
            Assert.Equal(host.CompanyDB, Read("pdc/api/Information/GetDBName").ToObject<string>());
        }

        [Fact]
        public void DownloadListsTheFilesBesideThePluginAndServesOne()
        {
            // Beside the plug-in's assembly as the process loaded it (the first host of the test run loaded it).
            var plugin = AppDomain.CurrentDomain.GetAssemblies().Single(a => a.GetName().Name == "CylaLia.AppEngine.Plugins.PDCPlugin");
            var folder = Path.Combine(Path.GetDirectoryName(plugin.Location), "Download");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "terminal.txt"), "PDC terminal");

            var file = Read("pdc/api/Download/GetDownloadFiles")["Files"].Single();
            Assert.Equal("terminal.txt", (string)file["FileName"]);

            var answer = host.Get(((string)file["DownloadLink"]).Replace('\\', '/').TrimStart('/'));
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal("terminal.txt", answer.Content.Headers.ContentDisposition.FileName);
            Assert.Equal("PDC terminal", Encoding.UTF8.GetString(answer.Content.ReadAsByteArrayAsync().Result));

            Assert.Equal(HttpStatusCode.NotFound, host.Get("pdc/api/Download/DownloadFile/missing.txt").StatusCode);
        }

        [Fact]
        public void TaskBaseInfoGivesTheManufacturingOrdersItemAndResource()
        {
            var info = Post("pdc/api/Task/GetBaseInfo", new { ManOrderDocEntry = 1, RscCode = "RSC1" });
            Assert.Equal("PUMP", (string)info["ItemCode"]);
            Assert.Equal("Pump", (string)info["ItemDescription"]);
            Assert.Equal(5.0, (double)info["Qty"]);
            Assert.Equal("pcs", (string)info["UOM"]);
            Assert.Equal("Saw", (string)info["ResourceName"]);
            // The tile view asks its own controller the same.
            Assert.True(JToken.DeepEquals(info, Post("pdc/api/PDCTile/GetBaseInfo", new { ManOrderDocEntry = 1, RscCode = "RSC1" })));
        }

        [Fact]
        public void TaskBaseInfoOfAMissingManufacturingOrderHasNoItem()
        {
            var info = Post("pdc/api/Task/GetBaseInfo", new { ManOrderDocEntry = 999, RscCode = "RSC1" });
            Assert.Null((string)info["ItemCode"]);
            Assert.Null((string)info["UOM"]);
            Assert.Equal(0.0, (double)info["Qty"]);
        }

        [Fact]
        public void PdcSettingsOfAnEmployeeAreTheSelectedSettings()
        {
            // SAP's employees (OHEM) with the PDC settings field ProcessForce adds; employee 7 has none of their own.
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OHEM\" (\"empID\" integer PRIMARY KEY, \"U_PDC_SETTINGS\" varchar(50))");
            host.Scalar("INSERT INTO \"OHEM\" (\"empID\") VALUES (7) ON CONFLICT DO NOTHING");
            host.Scalar("INSERT INTO \"@CT_PF_OPDC\" (\"Code\", \"Name\", \"DocEntry\", \"U_PDCShowAllTasks\", \"U_PDCAirM\") VALUES ('LINE1', 'Line 1', 1, 'Y', 'N')");

            var settings = Post("pdc/api/Employee/GetPdcSettingsForEmployee", new { EmployeeID = 7, SettingsCode = "LINE1" });
            Assert.Equal("LINE1", (string)settings["Code"]);
            Assert.Equal("Y", (string)settings["U_PDCShowAllTasks"]);
        }

        [Fact]
        public void UdfsListTheUsersOwnFieldsOfAProcessForceTable()
        {
            var udfs = Post("pdc/api/UDFs/GetUDFs", new { Type = "TimeTempRegEntry", TableName = "CT_PF_OTRT" })["UDFItems"];
            Assert.Equal("Shift", (string)udfs["U_Shift"]["Description"]);
            Assert.DoesNotContain("U_RscCode", ((JObject)udfs).Properties().Select(p => p.Name));
        }

        [Fact]
        public void TimeBookingOpensAnEntryThatTheEmployeesTimeEntriesList()
        {
            var booked = Post("pdc/api/Employee/CreateTimeBooking", new
            {
                newEntry = new { U_BaseEntry = 1, U_BaseNum = 1, U_EmplID = 7, U_OprCode = "OP10", U_OprName = "Cutting", U_OprSequence = 10, U_RscCode = "RSC1", U_RscLine = 1 }
            });
            Assert.Equal(-1, (int)booked["CreatedTimeBookingDocEntry"]);
            Assert.Equal("O", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OTRT\" WHERE \"U_EmplID\" = 7 AND \"U_RscCode\" = 'RSC1'"));

            var entry = Post("pdc/api/Employee/GetTimeEntries", new { EmployeeID = 7, RscCode = "RSC1" }).Single();
            Assert.Equal("OP10", (string)entry["U_OprCode"]);
            Assert.Equal(1, (int)entry["U_RscLine"]);
            Assert.Empty(Post("pdc/api/Employee/GetTimeEntries", new { EmployeeID = 8, RscCode = "Empty" }));
        }

        [Fact]
        public void SerialsDataListsTheSerialsInStockOfTheWarehouseOrBin()
        {
            // SAP's serial numbers (OSRN with ProcessForce's revision fields), their stock per warehouse (OSRQ) and per bin (OSBQ, OBIN).
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OSRN\" (\"AbsEntry\" integer, \"ItemCode\" varchar(50), \"SysNumber\" integer, \"DistNumber\" varchar(36), \"MnfSerial\" varchar(36), \"LotNumber\" varchar(36), \"ExpDate\" timestamp, \"U_Revision\" varchar(20), \"U_RevisionDesc\" varchar(100))");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OSRQ\" (\"ItemCode\" varchar(50), \"SysNumber\" integer, \"WhsCode\" varchar(8), \"Quantity\" numeric(19,6))");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OSBQ\" (\"ItemCode\" varchar(50), \"SnBMDAbs\" integer, \"BinAbs\" integer, \"WhsCode\" varchar(8), \"OnHandQty\" numeric(19,6))");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OBIN\" (\"AbsEntry\" integer, \"BinCode\" varchar(228), \"WhsCode\" varchar(8))");
            host.Scalar("INSERT INTO \"OSRN\" VALUES (1, 'MOTOR', 1, 'SN-1', 'M-1', 'L1', '2027-01-31', 'R2', 'Second'), (2, 'MOTOR', 2, 'SN-2', 'M-2', 'L1', NULL, 'R2', 'Second')");
            host.Scalar("INSERT INTO \"OSRQ\" VALUES ('MOTOR', 1, '01', 1), ('MOTOR', 2, '01', 0)");
            host.Scalar("INSERT INTO \"OBIN\" VALUES (5, '01-A1', '01'), (6, '01-A2', '01')");
            host.Scalar("INSERT INTO \"OSBQ\" VALUES ('MOTOR', 1, 5, '01', 1), ('MOTOR', 2, 6, '01', 1)");

            var inWarehouse = Post("pdc/api/PickAndPack/GetSerialsData", new { ItemCode = "MOTOR", WhsCode = "01" }).Single();
            Assert.Equal("SN-1", (string)inWarehouse["SerialNumber"]);
            Assert.Equal("M-1", (string)inWarehouse["ManufacturingSerialNumber"]);
            Assert.Equal("R2", (string)inWarehouse["RevisionCode"]);
            Assert.Equal(new DateTime(2027, 1, 31), (DateTime)inWarehouse["ExpDate"]);

            // With bins each serial comes with its bin; a bin asked for keeps only its own.
            var inBins = Post("pdc/api/PickAndPack/GetSerialsData", new { ItemCode = "MOTOR", WhsCode = "01", hasBin = true });
            Assert.Equal(new[] { "01-A1", "01-A2" }, inBins.Select(s => (string)s["BinCode"]));
            var inBin = Post("pdc/api/PickAndPack/GetSerialsData", new { ItemCode = "MOTOR", WhsCode = "01", hasBin = true, BinLocation = 6 }).Single();
            Assert.Equal(2, (int)inBin["SysNumber"]);
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's ConnectionHolder under the session's token).</summary>
        private Company Company
        {
            get
            {
                Assert.NotNull(host.Token); // signed in
                return DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
            }
        }

        private JToken Post(string path, object body)
        {
            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, path)
            {
                Content = new System.Net.Http.StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", host.Token);
            var answer = host.Http.SendAsync(request).Result;
            var text = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, path + ": " + text);
            return JToken.Parse(text);
        }

        private JToken Read(string path)
        {
            var answer = host.Get(path);
            var body = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, path + ": " + body);
            return JToken.Parse(body);
        }
    }
}
