using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using CylaLia.Core.Connection.Factory;
using SAPbobsCOM;
using Newtonsoft.Json.Linq;
using Xunit;
using CylaLia.ProcessForce.API.Tests;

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
        /// <summary>
        /// One host and one company for the class. Rows seeded by one test stay for the others, in
        /// whatever order they run, hence the ON CONFLICT DO NOTHING and the DELETEs before inserts
        /// below.
        /// </summary>
        private readonly HostFixture host;

        public PdcPluginTests(HostFixture host)
        {
            // The constructor runs for every test. The check on CT_PF_CONFIG below makes the
            // company's setup run only for the first one.
            this.host = host;
            // ProcessForce in the test's company: its configuration (no company time zone) and the tables of the
            // objects the tests book and read.
            LicenceGate.BehindTheGate();
            // Reading Company signs in first: the DI company exists only once the session has a
            // token.
            var company = Company;
            // A company without CT_PF_CONFIG has not been set up. The table is installed inside
            // this block, so every later constructor skips it.
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG"))
            {
                // The objects and settings 088's tests install (a bill of materials made into a manufacturing order),
                // the pick order with its document series; the objects below that they lack are added beside them.
                // The BulkChange plug-in's setup (the host's first sign-in) adds its fields to @CT_PF_OBOM before ProcessForce's
                // objects are here, which leaves a bare table without the bill of materials' keys: it goes, is made whole, and
                // gets those fields back (as text).
                host.Scalar("DROP TABLE IF EXISTS \"@CT_PF_OBOM\"");
                // The order matters: the bare table is dropped before Install makes it whole, and
                // the plug-in's fields are added back after.
                PfObjects.Install(company);
                // Every field CUFD lists for @CT_PF_OBOM gets its U_ column back as text. IF NOT
                // EXISTS skips the columns Install already made.
                host.Scalar("DO $$ DECLARE f text; BEGIN FOR f IN SELECT \"AliasID\" FROM \"CUFD\" WHERE \"TableID\" = '@CT_PF_OBOM' LOOP " +
                    "EXECUTE format('ALTER TABLE \"@CT_PF_OBOM\" ADD COLUMN IF NOT EXISTS %I text', 'U_' || f); END LOOP; END $$");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.PickOrder.PickOrder");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.PickReceipt.PickReceipt");
                // the relations between manufacturing orders' lines, which an order's update reads for the lines it unlocks
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.ManufacturingRelations.ManufacturingRelations");
                PfDatabase.SapColumns(host.Scalar);
                PfDatabase.Procedures(host.Scalar);
                // One document series each for pick orders and pick receipts, so both can be
                // numbered when created.
                host.Scalar("INSERT INTO \"NNM1\" VALUES ('CT_PF_PickOrder', 2, 'Primary', 1, 'Default', 0, 'N')");
                host.Scalar("INSERT INTO \"NNM1\" VALUES ('CT_PF_PickReceipt', 3, 'Primary', 1, 'Default', 0, 'N')");
                // SAP's warehouse columns the pick order reads: its bin locations (off)
                host.Scalar("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"BinActivat\" varchar(1) DEFAULT 'N'");
                // SAP's employees (OHEM), where the pick order looks up the user's employee (none)
                host.Scalar("CREATE TABLE IF NOT EXISTS \"OHEM\" (\"empID\" integer PRIMARY KEY, \"userId\" integer, \"U_PDC_SETTINGS\" varchar(50))");
                // Fields are added as alpha. The UPDATE below sets only some of them; the others
                // stay null.
                PfObjects.Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, "PDWaySet", "PDCBlockTimeType", "BatchQueue", "AutoIssue",
                    "EvalType", "SCEvalType", "CPEvalType", "CopyClsfPickRcpt", "LevelWarn", "AutoReceipt",
                    // what a manufacturing order's update reads beside those 088's tests set
                    "ProCreateDocSchMOR", "EnableRefMorPlnCst", "MrpCoProdItemCode", "MrpHrItemCode", "PoExMoDlDt", "PostWiPVar", "RefreshMorPlnCosts", "SubOprQty",
                    "AutoCreateQCTestDocuments", "MORStatusToCreateQCTestDocument", "MORStatusToCreateQCTestDocumentForOperations", "CreateOneQCTestWhileStatusChange");
                // pick orders issue nothing by themselves, pick receipts receipt nothing; a stock above its maximum is warned of;
                // no quality tests are made at a change of status
                host.Scalar("UPDATE \"@CT_PF_CONFIG\" SET \"U_PDWaySet\" = 'S', \"U_AutoIssue\" = 'N', \"U_AutoReceipt\" = 'N', \"U_LevelWarn\" = 'W', " +
                    "\"U_AutoCreateQCTestDocuments\" = 'N', \"U_MORStatusToCreateQCTestDocument\" = 'NO', \"U_MORStatusToCreateQCTestDocumentForOperations\" = 'NO'");
                // the quality tests, which a manufacturing order's change of status looks for (none made: their creation is off)
                ProcessForceTables.Table(company, "CT_PF_OQCT", BoUTBTableType.bott_Document, new[]
                {
                    ProcessForceTables.Field("MnfOrder", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("Origin")
                });
                ProcessForceTables.Install(company, "Documents.ManufacturingOrder.ManufacturingOrder");
                ProcessForceTables.Install(company, "Documents.TimeTempRegEntry.TimeTempRegEntry");
                ProcessForceTables.Install(company, "Documents.Resource.Resource");
                ProcessForceTables.Install(company, "Documents.PDCSettings.PDCSettings");
                ProcessForceTables.Install(company, "Documents.ItemDetails.ItemDetails");
                // A user's own field on the time entries (what GetUDFs lists).
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@CT_PF_OTRT";
                field.Name = "Shift";
                field.Description = "Shift";
                field.Type = BoFieldTypes.db_Alpha;
                field.EditSize = 10;
                // The DI API's Add returns 0 on success and an error code otherwise. Every Add in
                // this file is checked against 0.
                Assert.Equal(0, field.Add());
                // A released manufacturing order of the test for 5 pumps: operation OP10 on resource RSC1 (line 1).
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                // The base-info tests read this item's name and its unit, pcs.
                item.ItemCode = "PUMP";
                item.ItemName = "Pump";
                item.InventoryUOM = "pcs";
                Assert.Equal(0, item.Add());
                host.Scalar("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\") VALUES ('RSC1', 'RSC1', 1, 'RSC1', 'Saw')");
                host.Scalar("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\", \"U_Status\", \"U_ItemCode\", \"U_Description\", \"U_Quantity\") VALUES (1, 1, 'RL', 'PUMP', 'Pump', 5)");
                host.Scalar("INSERT INTO \"@CT_PF_MOR12\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_OprCode\", \"U_ForceExecOrder\") VALUES (1, 1, 1, 'OP10', 'N')");
                host.Scalar("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_OprCode\", \"U_RscCode\", \"U_Active\") VALUES (1, 1, 1, 'OP10', 'RSC1', 'Y')");
                // What a task's details read by query only: the resource line's planned totals as ProcessForce keeps
                // them (seconds), the quantities booked (@CT_PF_OTQY), the efforts booked and adjusted (@CT_PF_OTR1,
                // @CT_PF_ATR1, seconds) and the downtimes (@CT_PF_ODTM).
                host.Scalar("ALTER TABLE \"@CT_PF_MOR16\" ALTER \"U_RunTotal\" TYPE integer USING NULL, ALTER \"U_SetupTotal\" TYPE integer USING NULL");
                ProcessForceTables.Install(company, "Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration.TimeQuantityRegistration");
                // Efforts are in seconds, with time type R (run) or S (setup), keyed by the
                // order's DocEntry and resource line.
                ProcessForceTables.Table(company, "CT_PF_OTR1", BoUTBTableType.bott_DocumentLines, new[]
                {
                    ProcessForceTables.Field("BaseEntry", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("BaseLineNum", BoFieldTypes.db_Numeric, 11),
                    ProcessForceTables.Field("Effort", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("TimeType", BoFieldTypes.db_Alpha, 1)
                });
                // Adjusted efforts are keyed by the manufacturing order's DocEntry and line, not
                // by a base document.
                ProcessForceTables.Table(company, "CT_PF_ATR1", BoUTBTableType.bott_DocumentLines, new[]
                {
                    ProcessForceTables.Field("MORDocEntry", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("MORLineNum", BoFieldTypes.db_Numeric, 11),
                    ProcessForceTables.Field("Effort", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("TimeType", BoFieldTypes.db_Alpha, 1)
                });
                // Downtimes are dated, with times kept as HHMM numbers, per order and resource
                // line.
                ProcessForceTables.Table(company, "CT_PF_ODTM", BoUTBTableType.bott_Document, new[]
                {
                    ProcessForceTables.Field("MorDE", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("RscLine", BoFieldTypes.db_Numeric, 11),
                    ProcessForceTables.Field("StartDate", BoFieldTypes.db_Date, 0), ProcessForceTables.Field("StartTime", BoFieldTypes.db_Numeric, 6),
                    ProcessForceTables.Field("EndDate", BoFieldTypes.db_Date, 0), ProcessForceTables.Field("EndTime", BoFieldTypes.db_Numeric, 6)
                });
                // The users' settings (UDO CT_PF_USERSETT), where the terminal keeps its field settings.
                ProcessForceTables.Table(company, "CT_PF_OUST", BoUTBTableType.bott_MasterData, new[]
                {
                    ProcessForceTables.Field("Settting"), ProcessForceTables.Field("UserSign", BoFieldTypes.db_Numeric, 11),
                    ProcessForceTables.Field("LValue", BoFieldTypes.db_Memo, 0)
                });
                // Registering the UDO lets the plug-in save a user's settings through
                // CT_PF_USERSETT. The table alone would not do.
                var settings = (UserObjectsMD)company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
                settings.Code = "CT_PF_USERSETT";
                settings.Name = "CT_PF_OUST";
                settings.TableName = "CT_PF_OUST";
                settings.ObjectType = BoUDOObjType.boud_MasterData;
                Assert.Equal(0, settings.Add());
            }
        }

        [Fact]
        public void InformationGivesThePluginVersionAndTheSessionsCompany()
        {
            Assert.Equal("1.0.0.0", Read("pdc/api/Information/GetPluginVersion").ToObject<string>());
            // ParseExact throws on any other format, and that throw is what would fail the test.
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
            // The folder is created if absent and not removed afterwards. WriteAllText overwrites
            // the file, and Single below needs terminal.txt to be the only file there.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "terminal.txt"), "PDC terminal");

            var file = Read("pdc/api/Download/GetDownloadFiles")["Files"].Single();
            Assert.Equal("terminal.txt", (string)file["FileName"]);

            // The link may carry backslashes and a leading slash. Both are made into a path
            // relative to the client's base address.
            var answer = host.Get(((string)file["DownloadLink"]).Replace('\\', '/').TrimStart('/'));
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal("terminal.txt", answer.Content.Headers.ContentDisposition.FileName);
            Assert.Equal("PDC terminal", Encoding.UTF8.GetString(answer.Content.ReadAsByteArrayAsync().Result));

            // A name not in the Download folder answers 404, not an empty file.
            Assert.Equal(HttpStatusCode.NotFound, host.Get("pdc/api/Download/DownloadFile/missing.txt").StatusCode);
        }

        [Fact]
        public void TaskBaseInfoGivesTheManufacturingOrdersItemAndResource()
        {
            var info = Post("pdc/api/Task/GetBaseInfo", new { ManOrderDocEntry = 1, RscCode = "RSC1" });
            Assert.Equal("PUMP", (string)info["ItemCode"]);
            Assert.Equal("Pump", (string)info["ItemDescription"]);
            // 5 is order 1's U_Quantity.
            Assert.Equal(5.0, (double)info["Qty"]);
            Assert.Equal("pcs", (string)info["UOM"]);
            Assert.Equal("Saw", (string)info["ResourceName"]);
            // The tile view asks its own controller the same.
            Assert.True(JToken.DeepEquals(info, Post("pdc/api/PDCTile/GetBaseInfo", new { ManOrderDocEntry = 1, RscCode = "RSC1" })));
        }

        [Fact]
        public void TaskBaseInfoOfAMissingManufacturingOrderHasNoItem()
        {
            // Order 999 does not exist. The answer is still 200, with null item fields and a
            // quantity of 0.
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
            // Employee 7 may already be there from another test.
            host.Scalar("INSERT INTO \"OHEM\" (\"empID\") VALUES (7) ON CONFLICT DO NOTHING");
            host.Scalar("INSERT INTO \"@CT_PF_OPDC\" (\"Code\", \"Name\", \"DocEntry\", \"U_PDCShowAllTasks\", \"U_PDCAirM\") VALUES ('LINE1', 'Line 1', 1, 'Y', 'N')");

            // Employee 7 has no settings of its own, so the requested LINE1 is the one given.
            var settings = Post("pdc/api/Employee/GetPdcSettingsForEmployee", new { EmployeeID = 7, SettingsCode = "LINE1" });
            Assert.Equal("LINE1", (string)settings["Code"]);
            Assert.Equal("Y", (string)settings["U_PDCShowAllTasks"]);
        }

        [Fact]
        public void UdfsListTheUsersOwnFieldsOfAProcessForceTable()
        {
            // Only fields a user added (Shift) are listed. ProcessForce's own U_RscCode is not.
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
            // The reply carries -1 rather than the new entry's DocEntry, so the entry is found by
            // query instead.
            Assert.Equal(-1, (int)booked["CreatedTimeBookingDocEntry"]);
            Assert.Equal("O", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OTRT\" WHERE \"U_EmplID\" = 7 AND \"U_RscCode\" = 'RSC1'"));

            var entry = Post("pdc/api/Employee/GetTimeEntries", new { EmployeeID = 7, RscCode = "RSC1" }).Single();
            Assert.Equal("OP10", (string)entry["U_OprCode"]);
            Assert.Equal(1, (int)entry["U_RscLine"]);
            // Another employee and another resource give an empty list, not an error.
            Assert.Empty(Post("pdc/api/Employee/GetTimeEntries", new { EmployeeID = 8, RscCode = "Empty" }));
        }

        [Fact]
        public void TimeBookingOnAResourceLineWithoutAnOperationRowOpensAnEntry()
        {
            // Resource line 2 of the order names operation OP20, which has no operation row (@CT_PF_MOR12) and so no
            // forced execution order.
            host.Scalar("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_OprCode\", \"U_RscCode\", \"U_Active\") VALUES (1, 2, 2, 'OP20', 'RSC1', 'Y')");
            // Employee 12 keeps this entry apart from employee 7's.
            Post("pdc/api/Employee/CreateTimeBooking", new
            {
                newEntry = new { U_BaseEntry = 1, U_BaseNum = 1, U_EmplID = 12, U_OprCode = "OP20", U_OprName = "Welding", U_OprSequence = 20, U_RscCode = "RSC1", U_RscLine = 2 }
            });
            Assert.Equal("O", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OTRT\" WHERE \"U_EmplID\" = 12 AND \"U_OprCode\" = 'OP20'"));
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

            // SN-2 has 0 in OSRQ, so only SN-1 is in stock in the warehouse.
            var inWarehouse = Post("pdc/api/PickAndPack/GetSerialsData", new { ItemCode = "MOTOR", WhsCode = "01" }).Single();
            Assert.Equal("SN-1", (string)inWarehouse["SerialNumber"]);
            Assert.Equal("M-1", (string)inWarehouse["ManufacturingSerialNumber"]);
            Assert.Equal("R2", (string)inWarehouse["RevisionCode"]);
            Assert.Equal(new DateTime(2027, 1, 31), (DateTime)inWarehouse["ExpDate"]);

            // With bins each serial comes with its bin; a bin asked for keeps only its own.
            var inBins = Post("pdc/api/PickAndPack/GetSerialsData", new { ItemCode = "MOTOR", WhsCode = "01", hasBin = true });
            Assert.Equal(new[] { "01-A1", "01-A2" }, inBins.Select(s => (string)s["BinCode"]));
            // 6 is the AbsEntry of bin 01-A2, which holds only serial 2.
            var inBin = Post("pdc/api/PickAndPack/GetSerialsData", new { ItemCode = "MOTOR", WhsCode = "01", hasBin = true, BinLocation = 6 }).Single();
            Assert.Equal(2, (int)inBin["SysNumber"]);
        }

        [Fact]
        public void TaskDetailsSumTheBookingsAndDowntimesOfTheResourceLine()
        {
            // Totals are in seconds: 5400 s is the 90 minutes of RunPlanned, 600 s is 10 minutes
            // of setup. Start times are HHMM, so 1430 is the 14:30 of PlannedRunTime.
            host.Scalar("UPDATE \"@CT_PF_MOR16\" SET \"U_Qty\" = 5, \"U_RunTotal\" = 5400, \"U_SetupTotal\" = 600, \"U_RunStartDate\" = '2026-03-02', " +
                "\"U_RunStartTime\" = 1430, \"U_SetupStartDate\" = '2026-03-02', \"U_SetupStartTime\" = 1400 WHERE \"DocEntry\" = 1 AND \"U_LineNum\" = 1");
            host.Scalar("UPDATE \"@CT_PF_MOR12\" SET \"U_QCTestDocEntry\" = 7 WHERE \"DocEntry\" = 1");
            // The resource issues from warehouse 01 and receives into it (SAP's warehouses, OWHS, without bins).
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OWHS\" (\"WhsCode\" varchar(8) PRIMARY KEY)");
            host.Scalar("ALTER TABLE \"OWHS\" ADD COLUMN IF NOT EXISTS \"BinActivat\" varchar(1) DEFAULT 'N'");
            host.Scalar("INSERT INTO \"OWHS\" (\"WhsCode\") VALUES ('01') ON CONFLICT DO NOTHING");
            host.Scalar("UPDATE \"@CT_PF_ORSC\" SET \"U_WhsCode\" = '01', \"U_RWhsCode\" = '01' WHERE \"U_RscCode\" = 'RSC1'");
            // Emptied first, so rows left by other tests do not enter the sums.
            host.Scalar("DELETE FROM \"@CT_PF_OTQY\"");
            host.Scalar("INSERT INTO \"@CT_PF_OTQY\" (\"Code\", \"DocEntry\", \"U_BaseEntry\", \"U_BaseLine\", \"U_Type\", \"U_Quantity\", \"U_ReasonCode\") " +
                "VALUES ('1', 1, 1, 1, 'R', 3, NULL), ('2', 2, 1, 1, 'R', 1, 'SCRAP'), ('3', 3, 1, 1, 'S', 2, NULL), ('4', 4, 1, 2, 'R', 9, NULL)");
            host.Scalar("DELETE FROM \"@CT_PF_OTR1\"");
            // Run booked is 3600 s booked plus 1800 s adjusted (ATR1) = 5400 s = 90 minutes. Setup
            // is 600 s = 10 minutes.
            host.Scalar("INSERT INTO \"@CT_PF_OTR1\" (\"DocEntry\", \"LineId\", \"U_BaseEntry\", \"U_BaseLineNum\", \"U_Effort\", \"U_TimeType\") VALUES (1, 1, 1, 1, 3600, 'R'), (1, 2, 1, 1, 600, 'S')");
            host.Scalar("DELETE FROM \"@CT_PF_ATR1\"");
            host.Scalar("INSERT INTO \"@CT_PF_ATR1\" (\"DocEntry\", \"LineId\", \"U_MORDocEntry\", \"U_MORLineNum\", \"U_Effort\", \"U_TimeType\") VALUES (1, 1, 1, 1, 1800, 'R')");
            host.Scalar("DELETE FROM \"@CT_PF_ODTM\"");
            // 1000 to 1045 as HHMM on the same day: 45 minutes of downtime.
            host.Scalar("INSERT INTO \"@CT_PF_ODTM\" (\"DocEntry\", \"U_MorDE\", \"U_RscLine\", \"U_StartDate\", \"U_StartTime\", \"U_EndDate\", \"U_EndTime\") VALUES (1, 1, 1, '2026-03-02', 1000, '2026-03-02', 1045)");

            var info = Read("pdc/api/Task/MorEntry/1/MorLineNum/1");
            Assert.Equal(3.0, (double)info["RunQuantity"]);
            Assert.Equal(2.0, (double)info["SetupQuantity"]);
            Assert.Equal("SCRAP", (string)info["QuantityLines"].Single()["ReasonCode"]);
            Assert.Equal(TimeSpan.FromMinutes(90), TimeSpan.Parse((string)info["RunBooked"]));
            Assert.Equal(TimeSpan.FromMinutes(10), TimeSpan.Parse((string)info["SetupBooked"]));
            Assert.Equal(TimeSpan.FromMinutes(45), TimeSpan.Parse((string)info["DownTimeBooked"]));
            Assert.Equal(TimeSpan.FromMinutes(90), TimeSpan.Parse((string)info["RunPlanned"]));
            Assert.Equal(new DateTime(2026, 3, 2, 14, 30, 0), (DateTime)info["PlannedRunTime"]);
            Assert.Equal(5.0, (double)info["PlannedQty"]);
            // 7 is the U_QCTestDocEntry set on the order's operation row.
            Assert.Equal(7, (int)info["QCDocEntry"]);
            // Both are true with warehouse 01 present and without bins, as the resource's issue
            // and receipt warehouse.
            Assert.True((bool)info["CanIssueToProduction"]);
            Assert.True((bool)info["CanReceiptFromProduction"]);
        }

        [Fact]
        public void AttachmentsOfAManufacturingOrderAreListed()
        {
            // The attachment row may already be there from an earlier insert in this company.
            host.Scalar("INSERT INTO \"@CT_PF_MOR19\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_AttDate\", \"U_AttFileName\", \"U_FullPath\") " +
                "VALUES (1, 1, 1, '2026-03-01', 'drawing.pdf', '/attachments/drawing.pdf') ON CONFLICT DO NOTHING");

            var attachment = Post("pdc/api/Task/GetAttachments", new { MorDocEntry = 1, attachmentsFromMor = true }).Single();
            // Web API writes a tuple by its serializable fields.
            Assert.Equal("drawing.pdf", (string)attachment["m_Item1"]);
            Assert.Equal("/attachments/drawing.pdf", (string)attachment["m_Item2"]);
            Assert.Equal("@CT_PF_MOR19", (string)attachment["m_Item4"]);
            Assert.Equal("1", (string)attachment["m_Item5"]);
        }

        [Fact]
        public void RemovingATimeEntryLineDropsTheLineOfThoseTimes()
        {
            host.Scalar("INSERT INTO \"@CT_PF_OTRT\" (\"Code\", \"Name\", \"DocEntry\", \"U_EmplID\", \"U_RscCode\", \"U_Status\", \"U_BaseEntry\", \"U_RscLine\") VALUES ('50', '50', 50, 9, 'RSC1', 'O', 1, 1)");
            host.Scalar("INSERT INTO \"@CT_PF_TRT1\" (\"Code\", \"LineId\", \"U_LineNum\", \"U_StartDate\", \"U_StartTime\", \"U_EndDate\", \"U_EndTime\", \"U_Type\") VALUES " +
                "('50', 1, 1, '2026-03-02', 800, '2026-03-02', 915, 'R'), ('50', 2, 2, '2026-03-02', 1000, '2026-03-02', 1100, 'R')");

            var removed = Post("pdc/api/Task/RemoveTimeTempEntryLine", new { TaskCode = "50", Start = new DateTime(2026, 3, 2, 8, 0, 30), End = new DateTime(2026, 3, 2, 9, 15, 0) });
            Assert.True((bool)removed);
            // The remaining line keeps its U_LineNum 2; lines are not renumbered. max over an
            // integer column comes back as int, while count comes back as long.
            Assert.Equal(2, host.Scalar("SELECT max(\"U_LineNum\") FROM \"@CT_PF_TRT1\" WHERE \"Code\" = '50'"));
            Assert.Equal(1L, host.Scalar("SELECT count(*) FROM \"@CT_PF_TRT1\" WHERE \"Code\" = '50'"));
            // A time entry with run lines starts its operation on the manufacturing order.
            Assert.Equal("ST", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_MOR12\" WHERE \"DocEntry\" = 1 AND \"U_OprCode\" = 'OP10'"));
        }

        [Fact]
        public void FieldSettingsAreKeptInTheUsersSettings()
        {
            // The setting is found under the key 'PDC_FiledSetting' in U_Settting, both spelled as
            // stored.
            var saved = Post("pdc/api/Employee/SaveFieldsSettings", new { emplID = 7, serializedData = "<fields><field name=\"U_OprCode\"/></fields>" });
            Assert.Equal(7, (int)saved["emplID"]);
            Assert.Equal("<fields><field name=\"U_OprCode\"/></fields>", host.Scalar("SELECT \"U_LValue\" FROM \"@CT_PF_OUST\" WHERE \"U_Settting\" = 'PDC_FiledSetting'"));
        }

        [Fact]
        public void LabelSettingsAreThoseOfTheSessionsCompany()
        {
            Assert.Equal("Ok", Post("pdc/api/Custom/SetLabelSettings", new { Printer = "Zebra-1", EmplID = 7 }).ToObject<string>());
            // kept for the token of the session's ProcessForce company, one of the company's connections (the tests open others)
            var label = DIConnectionFactory.Connections.Where(c => c.Value.GetCompany().CompanyDB == host.CompanyDB)
                .Select(c => CylaLia.ProcessForce.API.Configuration.Label.ConfigurationLabelManager.GetSettings(c.Key)).FirstOrDefault(s => s.Enabled);
            Assert.NotNull(label);
            // Printer and EmplID come from the request. Requester PDC is added by the plug-in.
            Assert.Equal("Zebra-1", label.Printer);
            Assert.Equal(7, label.EmplID);
            Assert.Equal("PDC", label.Requester);
        }

        [Fact]
        public void ReportDocumentIsTheEmployeesUsersDefaultLayoutElseTheTypesDefault()
        {
            // SAP's report layouts (RDOC), the report types with their default layout (RTYP) and the users' own
            // defaults (RDFL); employee 11 is SAP user 30, whose default for bills of materials is layout BOM20002.
            host.Scalar("CREATE TABLE IF NOT EXISTS \"RDOC\" (\"DocCode\" varchar(20) PRIMARY KEY, \"DocName\" varchar(100), \"Template\" bytea)");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"RTYP\" (\"CODE\" varchar(20) PRIMARY KEY, \"NAME\" varchar(100), \"DEFLT_REP\" varchar(20))");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"RDFL\" (\"DocCode\" varchar(20), \"UserId\" integer, \"DfltReport\" varchar(20), \"CardCode\" varchar(15))");
            host.Scalar("ALTER TABLE \"OHEM\" ADD COLUMN IF NOT EXISTS \"userId\" integer");
            host.Scalar("INSERT INTO \"OHEM\" (\"empID\", \"userId\") VALUES (11, 30), (12, NULL) ON CONFLICT DO NOTHING");
            host.Scalar("INSERT INTO \"RDOC\" VALUES ('BOM20001', 'Bill of materials', convert_to('BOM layout', 'UTF8')), " +
                "('BOM20002', 'Bill of materials (shop floor)', convert_to('Shop floor BOM layout', 'UTF8')) ON CONFLICT DO NOTHING");
            host.Scalar("INSERT INTO \"RTYP\" VALUES ('CT_PF_OBOMCode', 'Bill of materials', 'BOM20001') ON CONFLICT DO NOTHING");
            // Only this one user default may exist, so the answer depends on it alone.
            host.Scalar("DELETE FROM \"RDFL\"");
            host.Scalar("INSERT INTO \"RDFL\" VALUES ('CT_PF_OBOMCode', 30, 'BOM20002', '')");

            byte[] Layout(int employee) => Post("pdc/api/Custom/GetReportDocument", new { Type = "CT_PF_OBOMCode", SapUserName = HostFixture.UserName, EmployeeID = employee }).ToObject<byte[]>();
            // Employee 11 is user 30, whose default for the type is BOM20002.
            Assert.Equal("Shop floor BOM layout", Encoding.UTF8.GetString(Layout(11)));
            // Employee 12 has no user, so the type's own default BOM20001 (RTYP) is given.
            Assert.Equal("BOM layout", Encoding.UTF8.GetString(Layout(12)));
        }

        [Fact]
        public void ItemBatchesAreTheBatchesInStockInTheItemsQueueOrder()
        {
            // SAP's batches (OBTN with ProcessForce's revision and quality fields) and their stock per warehouse (OBTQ);
            // the item's queue is its item details' (E: first expiring first), its group's otherwise (OITB).
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OBTN\" (\"AbsEntry\" integer, \"ItemCode\" varchar(50), \"SysNumber\" integer, \"DistNumber\" varchar(36), \"MnfSerial\" varchar(36), " +
                "\"LotNumber\" varchar(36), \"ExpDate\" timestamp, \"MnfDate\" timestamp, \"InDate\" timestamp, \"Status\" varchar(1), \"U_Revision\" varchar(20), \"U_RevisionDesc\" varchar(100), \"U_QCStatus\" varchar(1))");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OBTQ\" (\"ItemCode\" varchar(50), \"SysNumber\" integer, \"WhsCode\" varchar(8), \"Quantity\" numeric(19,6), \"CommitQty\" numeric(19,6))");
            host.Scalar("ALTER TABLE \"OITM\" ADD COLUMN IF NOT EXISTS \"ItmsGrpCod\" smallint");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OITB\" (\"ItmsGrpCod\" smallint, \"U_BatchQueue\" varchar(1), \"U_InheritQueue\" varchar(1))");
            // B-2's row is the one read back below as Locked and OnHold.
            host.Scalar("INSERT INTO \"OBTN\" VALUES (1, 'PAINT', 1, 'B-1', 'M-1', 'L-1', '2027-06-30', NULL, '2026-01-05', '0', 'R1', 'First', 'P'), " +
                "(2, 'PAINT', 2, 'B-2', 'M-2', 'L-2', '2027-02-28', NULL, '2026-02-05', '2', 'R1', 'First', 'H'), (3, 'PAINT', 3, 'B-3', 'M-3', 'L-3', '2026-12-31', NULL, '2026-03-05', '0', 'R1', 'First', 'P')");
            // Available is Quantity less CommitQty: B-1 10 − 0 = 10, B-2 4 − 1 = 3, B-3 5 − 5 = 0,
            // which drops B-3.
            host.Scalar("INSERT INTO \"OBTQ\" VALUES ('PAINT', 1, '01', 10, 0), ('PAINT', 2, '01', 4, 1), ('PAINT', 3, '01', 5, 5)");
            // Queue E on the item details. U_InheritQueue 'N' keeps the group's queue (OITB) out
            // of it.
            host.Scalar("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_BatchQueue\", \"U_InheritQueue\") VALUES ('1000', '1000', 1000, 'PAINT', 'E', 'N')");

            var batches = Post("pdc/api/PickAndPack/GetItemBatches", new { ItemCode = "PAINT", RevisionCode = "R1", WhsCode = "01" });
            // B-3 is all committed; B-2 expires first.
            Assert.Equal(new[] { "B-2", "B-1" }, batches.Select(b => (string)b["DistNumber"]));
            Assert.Equal(3.0, (double)batches[0]["Quantity"]);
            Assert.Equal("Locked", (string)batches[0]["Status"]);
            Assert.Equal("OnHold", (string)batches[0]["QCStatus"]);
            Assert.Equal("R1", (string)batches[1]["RevisionCode"]);

            // By bin: the batches' stock per bin (OBBQ) in one bin of the warehouse (OBIN), in the same order.
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OBIN\" (\"AbsEntry\" integer, \"BinCode\" varchar(228), \"WhsCode\" varchar(8))");
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OBBQ\" (\"ItemCode\" varchar(50), \"SnBMDAbs\" integer, \"BinAbs\" integer, \"WhsCode\" varchar(8), \"OnHandQty\" numeric(19,6))");
            host.Scalar("INSERT INTO \"OBIN\" VALUES (15, '01-B1', '01'), (16, '01-B2', '01')");
            // In bin 15, B-3 has 2 and B-1 has 4. Bin stock comes from OBBQ, so B-3 is listed here
            // though it is all committed in the warehouse. It expires first and leads.
            host.Scalar("INSERT INTO \"OBBQ\" VALUES ('PAINT', 1, 15, '01', 4), ('PAINT', 3, 15, '01', 2), ('PAINT', 2, 16, '01', 1)");
            var inBin = Post("pdc/api/PickAndPack/GetItemBatches", new { ItemCode = "PAINT", RevisionCode = "R1", WhsCode = "01", BinLocation = 15, HasBin = true });
            Assert.Equal(new[] { "B-3", "B-1" }, inBin.Select(b => (string)b["DistNumber"]));
            Assert.Equal(new[] { 2.0, 4.0 }, inBin.Select(b => (double)b["Quantity"]));
            Assert.All(inBin, b => Assert.Equal("01-B1", (string)b["BinCode"]));
        }

        [Fact]
        public void EmployeesColumnSettingsRfidAndBoardFilterAreKeptOnTheEmployee()
        {
            // SAP's employees (OHEM) with the PDC fields ProcessForce adds; SAP's EmployeesInfo writes them.
            host.Scalar("CREATE TABLE IF NOT EXISTS \"OHEM\" (\"empID\" integer PRIMARY KEY, \"U_PDC_SETTINGS\" varchar(50))");
            // Each of the three calls below writes one of these fields. U_PDC_SETTINGS, set on
            // insert, must survive all three.
            host.Scalar("ALTER TABLE \"OHEM\" ADD COLUMN IF NOT EXISTS \"U_PDC_XML\" text, ADD COLUMN IF NOT EXISTS \"U_PDC_RFID_UID\" varchar(50), " +
                "ADD COLUMN IF NOT EXISTS \"U_PDC_FilterSettingsXML\" text");
            host.Scalar("INSERT INTO \"OHEM\" (\"empID\", \"U_PDC_SETTINGS\") VALUES (9, 'LINE1') ON CONFLICT DO NOTHING");

            Post("pdc/api/Employee/SaveColumnSettingsToEmployee", new { emplID = 9, serializedData = "<columns/>" });
            Post("pdc/api/Employee/UpdateRFIDForEmpl", new { emplID = 9, assignRFID = "04A1B2" });
            // the terminal posts its Tuple as System.Net.Http.Formatting writes it (the fields m_Item1, m_Item2)
            Post("pdc/api/Employee/SetManagementBoardFilter", new { m_Item1 = 9, m_Item2 = "<filter/>" });

            Assert.Equal("<columns/>", host.Scalar("SELECT \"U_PDC_XML\" FROM \"OHEM\" WHERE \"empID\" = 9"));
            Assert.Equal("04A1B2", host.Scalar("SELECT \"U_PDC_RFID_UID\" FROM \"OHEM\" WHERE \"empID\" = 9"));
            Assert.Equal("<filter/>", host.Scalar("SELECT \"U_PDC_FilterSettingsXML\" FROM \"OHEM\" WHERE \"empID\" = 9"));
            // the employee's other fields stay
            Assert.Equal("LINE1", host.Scalar("SELECT \"U_PDC_SETTINGS\" FROM \"OHEM\" WHERE \"empID\" = 9"));
        }

        [Fact]
        public void ActivityOfATaskIsAddedForTheEmployeeOrTheUser()
        {
            // SAP's activities (OCLG) with the fields ProcessForce adds to link them to a manufacturing order's task.
            PfObjects.Fields(Company, "OCLG", BoFieldTypes.db_Alpha, "DocType", "DocKey", "DocNum", "Source", "OprCode", "RscCode", "PDCRefC");
            PfObjects.Fields(Company, "OCLG", BoFieldTypes.db_Numeric, "OprLineNum", "RscLineNum");
            // Start at 08:30 gives BeginTime 830. The end is one day and two hours later: the next
            // day, with ENDTime 1030.
            var start = new DateTime(2026, 3, 2, 8, 30, 0);

            Assert.True((bool)Post("pdc/api/Task/CreateActivity", new
            {
                employeeID = 7, act = (int)BoActivities.cn_Task, actType = -1, subject = 3, details = "Saw blade dull", remarks = "Change it",
                docEntry = "1", morDocEntry = 1, morDocNum = 1, operationCode = "OP10", resourceCode = "RSC1", operationLineNum = 1, resourceLineNum = 1,
                tileCode = "TILE1", startDate = start, endDate = start.AddDays(1).AddHours(2)
            }));
            Assert.True((bool)Post("pdc/api/PDCTile/CreateActivity", new { userID = 5, employeeID = 7, act = (int)BoActivities.cn_Note, tileCode = "TILE2", startDate = start, endDate = start }));

            var task = host.Scalar("SELECT concat_ws('|', \"Action\", \"CntctType\", \"CntctSbjct\", \"Details\", \"Notes\", \"Recontact\"::date, \"BeginTime\", " +
                "\"endDate\"::date, \"ENDTime\", \"AttendEmpl\", coalesce(\"AttendUser\"::text, '-'), \"DocType\", \"DocEntry\", \"U_DocType\", \"U_DocKey\", \"U_DocNum\", \"U_Source\", " +
                "\"U_OprCode\", \"U_RscCode\", \"U_OprLineNum\", \"U_RscLineNum\") FROM \"OCLG\" WHERE \"U_PDCRefC\" = 'TILE1'");
            // Fields in the SELECT's order. '-' stands for an empty AttendUser: with no user
            // given, the employee (7) handles the task.
            Assert.Equal("T|-1|3|Saw blade dull|Change it|2026-03-02|830|2026-03-03|1030|7|-|4|1|CT_PF_ManufacOrd|1|1|PDC|OP10|RSC1|1|1", task);
            // a user handles the activity when one is given (the employee is then not kept)
            Assert.Equal("E|5|-", host.Scalar("SELECT concat_ws('|', \"Action\", \"AttendUser\", coalesce(\"AttendEmpl\"::text, '-')) FROM \"OCLG\" WHERE \"U_PDCRefC\" = 'TILE2'"));
            // The two activities above are numbered 1 and 2.
            Assert.Equal("2", host.Scalar("SELECT max(\"ClgCode\")::text FROM \"OCLG\""));
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's ConnectionHolder under the session's token).</summary>
        [Fact]
        public void PickOrderIsCreatedWithTheManufacturingOrdersComponentLines()
        {
            // Each test passes its own prefix, so warehouses and items stay apart in the shared
            // company.
            var order = OrderFromBillOfMaterials("PICK");
            // Lines without an item code are skipped, which leaves the two components.
            var lines = order.Items.Where(l => !string.IsNullOrEmpty(l.U_ItemCode)).Select(l => new { l.U_ItemCode, l.U_LineNum }).ToList();
            Assert.Equal(2, lines.Count);

            var pick = Post("pdc/api/PickAndPack/CreatePickOrder", new
            {
                RequiredItems = lines.Select(l => new { U_ItemCode = l.U_ItemCode, U_BaseEntry = order.DocEntry, U_BaseLineNo = l.U_LineNum, PickedItems = new object[0] })
            });
            var docEntry = (int)pick["DocEntry"];
            Assert.True(docEntry > 0);
            var required = pick["RequiredItems"].Select(r => new { Item = (string)r["U_ItemCode"], Planned = (double)r["U_PlannedQty"], Base = (int)r["U_BaseEntry"] }).OrderBy(r => r.Item).ToList();
            Assert.Equal(new[] { "PICKC1", "PICKC2" }, required.Select(r => r.Item));
            // Per 1 of the product the bill of materials takes C1 2 and C2 3. An order for 4 needs
            // 8 and 12.
            Assert.Equal(new[] { 8.0, 12.0 }, required.Select(r => r.Planned));
            Assert.All(required, r => Assert.Equal(order.DocEntry, r.Base));
            Assert.Equal(2L, host.Scalar("SELECT count(*) FROM \"@CT_PF_POR1\" WHERE \"DocEntry\" = @p0", docEntry));
            // the order's component lines are locked while a pick order takes them
            Assert.Equal(2L, host.Scalar("SELECT count(*) FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" LIKE 'PICKC%' AND \"U_Locked\" = 'Y'", order.DocEntry));
        }

        [Fact]
        public void PickReceiptIsCreatedForTheManufacturingOrdersProduct()
        {
            var order = OrderFromBillOfMaterials("RCPT");
            // a receipt is made for a released order only
            host.Scalar("UPDATE \"@CT_PF_OMOR\" SET \"U_Status\" = 'RL' WHERE \"DocEntry\" = @p0", order.DocEntry);

            // the terminal's line of the order's product (HR)
            var receipt = Post("pdc/api/PickAndPack/CreatePickReceipt", new
            {
                RequiredItems = new[] { new { U_ItemCode = "RCPTFG", U_BaseEntry = order.DocEntry, U_BaseRef = "HR", PickedItems = new object[0] } }
            });
            var docEntry = (int)receipt["DocEntry"];
            Assert.True(docEntry > 0);
            var line = receipt["RequiredItems"].Single(r => (string)r["U_ItemCode"] == "RCPTFG");
            // 4 is the order's quantity. RCPTWH is the warehouse of the bill of materials.
            Assert.Equal(4.0, (double)line["U_PlannedQty"]);
            Assert.Equal("RCPTWH", (string)line["U_DstWhsCode"]);
            Assert.Equal(1L, host.Scalar("SELECT count(*) FROM \"@CT_PF_PRE1\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'RCPTFG'", docEntry));
            // the order is started by its receipt
            Assert.Equal("ST", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = @p0", order.DocEntry));
        }

        [Fact]
        public void RemovingAPickReceiptsPickedLineTakesItsQuantityFromTheRequiredLine()
        {
            var order = OrderFromBillOfMaterials("RMRC");
            host.Scalar("UPDATE \"@CT_PF_OMOR\" SET \"U_Status\" = 'RL' WHERE \"DocEntry\" = @p0", order.DocEntry);
            var receipt = Post("pdc/api/PickAndPack/CreatePickReceipt", new
            {
                RequiredItems = new[] { new { U_ItemCode = "RMRCFG", U_BaseEntry = order.DocEntry, U_BaseRef = "HR", PickedItems = new object[0] } }
            });
            var docEntry = (int)receipt["DocEntry"];
            var required = (int)receipt["RequiredItems"].Single(r => (string)r["U_ItemCode"] == "RMRCFG")["U_LineNum"];
            // two picked lines of 1 and 2 on the required line (3 picked)
            host.Scalar("UPDATE \"@CT_PF_PRE1\" SET \"U_PickedQty\" = 3 WHERE \"DocEntry\" = @p0 AND \"U_LineNum\" = @p1", docEntry, required);
            host.Scalar("INSERT INTO \"@CT_PF_PRE2\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_ItemCode\", \"U_Quantity\", \"U_ReqItmLn\") " +
                "VALUES (@p0, 1, 1, 'RMRCFG', 1, @p1), (@p0, 2, 2, 'RMRCFG', 2, @p1)", docEntry, required);

            // the terminal posts its Tuple as System.Net.Http.Formatting writes it
            Post("pdc/api/PickAndPack/RemoveLinesFromPickReceipt", new { m_Item1 = docEntry, m_Item2 = 2, m_Item3 = required });
            Assert.Equal(1L, host.Scalar("SELECT count(*) FROM \"@CT_PF_PRE2\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'RMRCFG'", docEntry));
            Assert.Equal(1.0, Convert.ToDouble(host.Scalar("SELECT \"U_PickedQty\" FROM \"@CT_PF_PRE1\" WHERE \"DocEntry\" = @p0 AND \"U_LineNum\" = @p1", docEntry, required)));
        }

        [Fact]
        public void RemovingAPickOrdersPickedLineTakesItsQuantityFromTheRequiredLine()
        {
            var order = OrderFromBillOfMaterials("RMPO");
            var pick = Post("pdc/api/PickAndPack/CreatePickOrder", new
            {
                RequiredItems = order.Items.Where(l => !string.IsNullOrEmpty(l.U_ItemCode)).Select(l => new { l.U_ItemCode, U_BaseEntry = order.DocEntry, U_BaseLineNo = l.U_LineNum, PickedItems = new object[0] })
            });
            var docEntry = (int)pick["DocEntry"];
            var required = (int)pick["RequiredItems"].Single(r => (string)r["U_ItemCode"] == "RMPOC1")["U_LineNum"];
            // a picked line of 5 on the required line, which has 5 picked
            host.Scalar("UPDATE \"@CT_PF_POR1\" SET \"U_PickedQty\" = 5 WHERE \"DocEntry\" = @p0 AND \"U_LineNum\" = @p1", docEntry, required);
            host.Scalar("INSERT INTO \"@CT_PF_POR2\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_ItemCode\", \"U_Quantity\", \"U_ReqItmLn\") " +
                "VALUES (@p0, 1, 1, 'RMPOC1', 5, @p1)", docEntry, required);

            // The only picked line (5) goes: 5 − 5 = 0 picked.
            Post("pdc/api/PickAndPack/RemoveLinesFromPickOrder", new { m_Item1 = docEntry, m_Item2 = 1, m_Item3 = required });
            Assert.Equal(0L, host.Scalar("SELECT count(*) FROM \"@CT_PF_POR2\" WHERE \"DocEntry\" = @p0", docEntry));
            Assert.Equal(0.0, Convert.ToDouble(host.Scalar("SELECT \"U_PickedQty\" FROM \"@CT_PF_POR1\" WHERE \"DocEntry\" = @p0 AND \"U_LineNum\" = @p1", docEntry, required)));
        }

        [Fact]
        public void RemovingAPickOrdersPickedLineRemovesEachOfItsBinAllocations()
        {
            var order = OrderFromBillOfMaterials("RMPB");
            var pick = Post("pdc/api/PickAndPack/CreatePickOrder", new
            {
                RequiredItems = order.Items.Where(l => !string.IsNullOrEmpty(l.U_ItemCode)).Select(l => new { l.U_ItemCode, U_BaseEntry = order.DocEntry, U_BaseLineNo = l.U_LineNum, PickedItems = new object[0] })
            });
            var docEntry = (int)pick["DocEntry"];
            var required = (int)pick["RequiredItems"].Single(r => (string)r["U_ItemCode"] == "RMPBC1")["U_LineNum"];
            // a picked line of 5 taken from two bins (2 and 3)
            host.Scalar("UPDATE \"@CT_PF_POR1\" SET \"U_PickedQty\" = 5 WHERE \"DocEntry\" = @p0 AND \"U_LineNum\" = @p1", docEntry, required);
            host.Scalar("INSERT INTO \"@CT_PF_POR2\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_ItemCode\", \"U_Quantity\", \"U_ReqItmLn\") " +
                "VALUES (@p0, 1, 1, 'RMPBC1', 5, @p1)", docEntry, required);
            host.Scalar("INSERT INTO \"@CT_PF_POR5\" (\"DocEntry\", \"LineId\", \"U_BinAbsEntry\", \"U_Quantity\", \"U_SnAndBnLine\") " +
                "VALUES (@p0, 1, 11, 2, 1), (@p0, 2, 12, 3, 1)", docEntry);

            Post("pdc/api/PickAndPack/RemoveLinesFromPickOrder", new { m_Item1 = docEntry, m_Item2 = 1, m_Item3 = required });
            Assert.Equal(0L, host.Scalar("SELECT count(*) FROM \"@CT_PF_POR2\" WHERE \"DocEntry\" = @p0", docEntry));
            Assert.Equal(0L, host.Scalar("SELECT count(*) FROM \"@CT_PF_POR5\" WHERE \"DocEntry\" = @p0", docEntry));
        }

        [Fact]
        public void GenerateBatchGivesTheBatchesOfTheItemsBatchTemplate()
        {
            // the item's batch template and batch settings (its item details): batches valid 30 days, locked and on hold at first
            PfObjects.Install(Company, "CylaLia.ProcessForce.API.Documents.BatchTemplate.BatchTemplate");
            // Counter 41: two batches take 41 and 42, and the counter is left at 43 for the next
            // one.
            host.Scalar("INSERT INTO \"@CT_PF_OBTM\" (\"Code\", \"Name\", \"DocEntry\", \"U_Template\", \"U_Counter\", \"U_SuppTemplate\", \"U_SuppCounter\") " +
                "VALUES ('BT', 'BT', 1, 'N''B-'' || %ItemCode% || N''-'' || %Counter%', 41, 'N''S-'' || %MORDN%', 0)");
            // Valid 30 days (U_ShelfTime), with a warning 5 days before expiry (U_ExpWarn).
            // U_PFDfBS and U_PFDfQCS give the starting states read back as Locked and OnHold.
            host.Scalar("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_BtchTmpl\", \"U_ExpTyp\", \"U_Expiry\", \"U_Consume\", \"U_ShelfTime\", " +
                "\"U_ExpWarn\", \"U_ConsWarn\", \"U_InspDays\", \"U_PFDfBS\", \"U_PFDfQCS\") VALUES ('1002', '1002', 1002, 'RESIN', 'BT', 'N', 'Y', 'N', '30d', 5, 0, 0, 'L', 'H')");

            // the manufacturing order 1 makes another item: its batch number is not taken
            var batch = Post("pdc/api/PickAndPack/GenerateBatch", new { ItemCode = "RESIN", RevisionCode = "code00", MorDocNum = "1", NrOfBatches = 2 });
            Assert.Equal(new[] { "B-RESIN-41", "B-RESIN-42" }, batch["DistNumbers"].Select(n => (string)n));
            Assert.Equal("S-1", (string)batch["SuppNumber"]);
            Assert.Equal("Locked", (string)batch["BatchStatus"]);
            Assert.Equal("OnHold", (string)batch["QCStatus"]);
            var expiry = (DateTime)batch["expiryDateTime"];
            // 5 days, the U_ExpWarn of the item details.
            Assert.Equal(5, (expiry - (DateTime)batch["WarningExpiryDate"]).TotalDays);
            Assert.Equal(43, Convert.ToInt32(host.Scalar("SELECT \"U_Counter\" FROM \"@CT_PF_OBTM\" WHERE \"Code\" = 'BT'")));
        }

        [Fact]
        public void GenerateSerialsGivesTheSerialsOfTheItemsSerialTemplate()
        {
            // the item's serial template (its item details), whose formulas count on; SAP's serials unique by none of them
            PfObjects.Install(Company, "CylaLia.ProcessForce.API.Documents.SerialTemplate.SerialTemplate");
            // Counter 7: the serials take 7 and 8, and the counter is left at 9.
            host.Scalar("INSERT INTO \"@CT_PF_OSTM\" (\"Code\", \"Name\", \"DocEntry\", \"U_DistTempl\", \"U_DistCntr\", \"U_MnfTempl\", \"U_MnfCntr\", \"U_LotTempl\", \"U_LotCntr\") " +
                "VALUES ('SNT', 'SNT', 1, 'N''SN-'' || %Counter%', 7, 'N''M-'' || %ItemCode%', 0, 'N''LOT1''', 0)");
            host.Scalar("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_SrlTmpl\") VALUES ('1001', '1001', 1001, 'MOTOR', 'SNT')");
            // Default 0: serials need be unique by none of their numbers.
            host.Scalar("ALTER TABLE \"OADM\" ADD COLUMN IF NOT EXISTS \"SriUniqFld\" integer DEFAULT 0");

            var serials = Post("pdc/api/PickAndPack/GenerateSerials", new { ItemCode = "MOTOR", NumberOfSerials = 2 });
            Assert.Equal(new[] { "SN-7", "SN-8" }, serials.Select(s => (string)s["SerialNumber"]));
            Assert.All(serials, s => Assert.Equal("M-MOTOR", (string)s["ManufacturingSerialNumber"]));
            Assert.All(serials, s => Assert.Equal("LOT1", (string)s["LotNumber"]));
            Assert.Equal(9, Convert.ToInt32(host.Scalar("SELECT \"U_DistCntr\" FROM \"@CT_PF_OSTM\" WHERE \"Code\" = 'SNT'")));
        }

        /// <summary>A manufacturing order for 4 of {prefix}FG made from a bill of materials of two components, {prefix}C1 and
        /// {prefix}C2 (as 088's tests make it), in warehouse {prefix}WH.</summary>
        private CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder OrderFromBillOfMaterials(string prefix)
        {
            var company = Company;
            var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
            warehouse.WarehouseCode = prefix + "WH";
            warehouse.WarehouseName = prefix + " warehouse";
            Assert.Equal(0, warehouse.Add());
            // The ProcessForce company connects on the session's DI connection: the first one
            // found for this database.
            var pf = CylaLia.ProcessForce.API.ProcessForceCompanyInitializator.CreateCompany();
            pf.Connect(DIConnectionFactory.Connections.First(c => c.Value.GetCompany().CompanyDB == host.CompanyDB).Key);
            foreach (var code in new[] { prefix + "FG", prefix + "C1", prefix + "C2" })
            {
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = code;
                item.ItemName = "Item " + code;
                item.InventoryUOM = "kg";
                item.DefaultWarehouse = prefix + "WH";
                item.InventoryItem = BoYesNoEnum.tYES;
                item.ManageBatchNumbers = BoYesNoEnum.tNO;
                item.ManageSerialNumbers = BoYesNoEnum.tNO;
                item.Frozen = BoYesNoEnum.tNO;
                Assert.Equal(0, item.Add());
                // Each item's stock row in its warehouse is inserted directly.
                host.Scalar("INSERT INTO \"OITW\" (\"ItemCode\", \"WhsCode\") VALUES (@p0, @p1)", code, prefix + "WH");
                // Each item gets item details, since ProcessForce's documents look them up.
                var details = (CylaLia.ProcessForce.API.Documents.ItemDetails.IItemDetails)pf.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ItemDetails);
                details.U_ItemCode = code;
                Assert.Equal(0, details.Add());
            }
            var bom = (CylaLia.ProcessForce.API.Documents.BillOfMaterials.IBillOfMaterial)pf.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.BillOfMaterial);
            bom.U_ItemCode = prefix + "FG";
            bom.U_Revision = "code00";
            bom.U_Quantity = 1;
            bom.U_WhsCode = prefix + "WH";
            bom.Items.U_ItemCode = prefix + "C1";
            bom.Items.U_Quantity = 2;
            bom.Items.U_WhsCode = prefix + "WH";
            // Add on Items starts a new line. C1 is complete before C2 is set, and C2's line is
            // saved with bom.Add.
            bom.Items.Add();
            bom.Items.U_ItemCode = prefix + "C2";
            bom.Items.U_Quantity = 3;
            bom.Items.U_WhsCode = prefix + "WH";
            Assert.Equal(0, bom.Add());
            var order = (CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder)pf.CreatePFObject(CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);
            // A required date a week ahead.
            order.U_RequiredDate = DateTime.Today.AddDays(7);
            order.U_BOMCode = bom.Code;
            // Order for 4 of the product.
            order.U_Quantity = 4;
            Assert.Equal(0, order.Add());
            return order;
        }

        private Company Company
        {
            get
            {
                Assert.NotNull(host.Token); // signed in
                // Every connection for this database is on the same company, so the first one
                // found serves.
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
            // The path and reply body make the failure message.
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
