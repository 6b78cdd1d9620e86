using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.TimeBooking;
using CylaLia.Core.Connection.Factory;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.Data.Model.AppEngine;
using CylaLia.ProcessForce.API.Tests;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.DownTime;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.WeightProcess;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using SAPbobsCOM;
using Xunit;

// Each test class starts its own host; the hosts share the process's static connection state, so one runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CylaLia.PDC.Tests
{
    /// <summary>
    /// The PDC terminal's own calls (its AppEngineClient and AppEngineCommands, its URL table, its managers and models
    /// that need no window) against the AppEngine host with the PDC and ProcessForce plug-ins on 127.0.0.1.
    /// </summary>
    public partial class PdcTerminalTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public PdcTerminalTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token); // signed in (the first sign-in runs the plug-ins' setups)
            LicenceGate.BehindTheGate();
            var company = Company;
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG"))
            {
                // ProcessForce in the test's company as the PDC plug-in's tests put it there (058's PdcPluginTests): the
                // objects and settings 088's tests install, the tables of the objects the terminal books and reads.
                host.Execute("DROP TABLE IF EXISTS \"@CT_PF_OBOM\"");
                PfObjects.Install(company);
                PfDatabase.SapColumns(host.Scalar);
                PfDatabase.Procedures(host.Scalar);
                PfObjects.Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, "PDWaySet", "PDCBlockTimeType", "BatchQueue", "AutoIssue", "EvalType",
                    "SCEvalType", "CPEvalType", "CopyClsfPickRcpt", "LevelWarn", "AutoReceipt", "LicServer", "LicSerPort");
                host.Execute("UPDATE \"@CT_PF_CONFIG\" SET \"U_PDWaySet\" = 'S', \"U_AutoIssue\" = 'N', \"U_AutoReceipt\" = 'N', \"U_LevelWarn\" = 'W'");
                host.Execute("CREATE TABLE IF NOT EXISTS \"OHEM\" (\"empID\" integer PRIMARY KEY, \"userId\" integer, \"U_PDC_SETTINGS\" varchar(50), \"U_PDC_XML\" text)");
                ProcessForceTables.Install(company, "Documents.ManufacturingOrder.ManufacturingOrder");
                ProcessForceTables.Install(company, "Documents.Operation.Operation");
                // What the quick booking list sums per resource line: the quantities booked (@CT_PF_OTQY) and the efforts
                // booked and adjusted (@CT_PF_OTR1, @CT_PF_ATR1, seconds), as the PDC plug-in's tests put them.
                // 088's TimeQuantityRegistration is an AutoIncrementUDOBean: a user table of no object, whose Code the insert takes
                // from the table's sequence ("@CT_PF_OTQY_S".NEXTVAL) and reads back as a number: an auto-increment table, no UDO.
                var quantities = typeof(CylaLia.ProcessForce.API.IProcessForceCompany).Assembly
                    .GetType("CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration.TimeQuantityRegistration", true);
                ProcessForceTables.Table(company, "CT_PF_OTQY", BoUTBTableType.bott_NoObjectAutoIncrement, quantities.GetProperties()
                    .Where(p => p.Name.StartsWith("U_", StringComparison.Ordinal)).GroupBy(p => p.Name).Select(g => g.First())
                    .Select(p => ProcessForceTables.Field(p.Name.Substring(2), p.PropertyType == typeof(int) ? BoFieldTypes.db_Numeric
                        : p.PropertyType == typeof(double) ? BoFieldTypes.db_Float : BoFieldTypes.db_Alpha, p.PropertyType == typeof(string) ? 254 : 0)));
                // Its Code is the bean's number (088's AutoIncrementUDOBean: an int, which its statements write, read back and
                // look up as a number), which HANA compares with a text column and PostgreSQL does not: the column holds the number.
                host.Execute("ALTER TABLE \"@CT_PF_OTQY\" ALTER COLUMN \"Code\" TYPE integer USING \"Code\"::integer");
                ProcessForceTables.Table(company, "CT_PF_OTR1", BoUTBTableType.bott_DocumentLines, new[]
                {
                    ProcessForceTables.Field("BaseEntry", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("BaseLineNum", BoFieldTypes.db_Numeric, 11),
                    ProcessForceTables.Field("Effort", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("TimeType", BoFieldTypes.db_Alpha, 1)
                });
                ProcessForceTables.Table(company, "CT_PF_ATR1", BoUTBTableType.bott_DocumentLines, new[]
                {
                    ProcessForceTables.Field("MORDocEntry", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("MORLineNum", BoFieldTypes.db_Numeric, 11),
                    ProcessForceTables.Field("Effort", BoFieldTypes.db_Numeric, 11), ProcessForceTables.Field("TimeType", BoFieldTypes.db_Alpha, 1)
                });
                ProcessForceTables.Install(company, "Documents.TimeTempRegEntry.TimeTempRegEntry");
                ProcessForceTables.Install(company, "Documents.Resource.Resource");
                ProcessForceTables.Install(company, "Documents.ResourceGroup.ResourceGroup");
                ProcessForceTables.Install(company, "Documents.PDCSettings.PDCSettings");
                ProcessForceTables.Install(company, "Documents.ItemDetails.ItemDetails");
                ProcessForceTables.Install(company, "Documents.DownTime.DownTime");
                ProcessForceTables.Install(company, "Documents._Production_Planing_._Manufacturing_Order_.WeightProcess.WeightDocument");
                // the downtimes' and weight documents' series
                host.Execute("INSERT INTO \"NNM1\" VALUES ('CT_PF_DownTime', 4, 'Primary', 1, 'Default', 0, 'N'), ('CT_PF_WeightDocument', 5, 'Primary', 1, 'Default', 0, 'N')");
                // A user's own field on the time entries (what the terminal's UDF manager lists).
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@CT_PF_OTRT";
                field.Name = "Shift";
                field.Description = "Shift";
                field.Type = BoFieldTypes.db_Alpha;
                field.EditSize = 10;
                Assert.Equal(0, field.Add());
                // A released manufacturing order for 5 pumps: operation OP10 on resource RSC1 (line 1).
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = "PUMP";
                item.ItemName = "Pump";
                item.InventoryUOM = "pcs";
                Assert.Equal(0, item.Add());
                host.Execute("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\") VALUES ('RSC1', 'RSC1', 1, 'RSC1', 'Saw')");
                host.Execute("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\", \"U_Status\", \"U_ItemCode\", \"U_Description\", \"U_Quantity\") VALUES (1, 1, 'RL', 'PUMP', 'Pump', 5)");
                host.Execute("INSERT INTO \"@CT_PF_OOPR\" (\"Code\", \"Name\", \"DocEntry\", \"U_OprCode\", \"U_OprName\") VALUES ('OP10', 'OP10', 1, 'OP10', 'Cutting')");
                host.Execute("INSERT INTO \"@CT_PF_MOR12\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_OprCode\", \"U_ForceExecOrder\", \"U_RtgOprCode\", \"U_OprSequence\") VALUES (1, 1, 1, 'OP10', 'N', 1, 10)");
                host.Execute("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_OprCode\", \"U_RscCode\", \"U_Active\", \"U_RtgOprCode\", \"U_IssueType\") VALUES (1, 1, 1, 'OP10', 'RSC1', 'Y', 1, 'M')");
            }
            TerminalOnTheHost();
        }

        /// <summary>
        /// The terminal's client on the host, signed in as the connect signs in (Configuration.LoginToCompany on a new
        /// AppEngine): the company of the list for the PDC plug-in, then the log-in by its id, whose session cookie the
        /// client keeps. (The terminal's assembly is first touched here, after the host's first sign-in has loaded the
        /// plug-ins' models from the plug-in folder.)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TerminalOnTheHost()
        {
            BaseModel.AppEngineClient = new AppEngineClient(host.Http.BaseAddress.ToString());
            var commands = BaseModel.AppEngineClient.Commands;
            var company = commands.GetAllCompanies(PluginHostFixture.UserName, PluginHostFixture.Password).Result.Single(c => c.SchemaName == host.CompanyDB);
            Assert.True(commands.LoginToCompany(company.CompanyId, PluginHostFixture.UserName, PluginHostFixture.Password).Result);
        }

        /// <summary>
        /// P1: the connect's company list and log-in (the terminal's own commands): the AppEngine answers a version, so
        /// the terminal takes it as new (BaseModel.IsNewAE) and lists the companies for the PDC plug-in; a wrong password
        /// is refused with the sign-in's message.
        /// </summary>
        [Fact]
        public void ConnectListsTheCompaniesAndLogsIn()
        {
            var commands = BaseModel.AppEngineClient.Commands;
            Assert.True(BaseModel.IsNewAE(commands.GetAEVersion().Result));
            var company = commands.GetAllCompanies(PluginHostFixture.UserName, PluginHostFixture.Password).Result.Single(c => c.SchemaName == host.CompanyDB);
            Assert.Equal(host.CompanyDB, company.CompanyName);
            Assert.True(BaseModel.AppEngineClient.IsAuthenticated);
            var refused = Assert.Throws<AggregateException>(() => commands.LoginToCompany(company.CompanyId, PluginHostFixture.UserName, "wrong").Result);
            Assert.StartsWith("AE Request Exception", refused.InnerException.Message);
            Assert.Contains("LoginFailed", refused.InnerException.Message);
        }

        /// <summary>
        /// P1: the terminal's version (MainWindow() logs it; the connect compares it with the plug-in's, refusing an older
        /// plug-in and asking for the terminal's update before a newer one) is its assembly's file version, the plug-in's.
        /// </summary>
        [Fact]
        public void TerminalsVersionIsThePluginsVersion()
        {
            var pdcVersion = ProductInformationModel.GetAssemblyAttribute<AssemblyFileVersionAttribute>().Version;
            Assert.Equal(0, new Version(pdcVersion).CompareTo(new Version(BaseModel.AppEngineClient.Commands.GetPluginVersion().Result)));
        }

        /// <summary>
        /// P1's disconnect (Configuration's log-out): the session ends, so the next query is refused (401) and the
        /// client's re-login, which signs in from the terminal's Configuration (not loaded here), fails.
        /// </summary>
        [Fact]
        public void LogoutEndsTheSession()
        {
            var commands = BaseModel.AppEngineClient.Commands;
            Assert.Equal("1", (string)commands.GetQueryResult<dynamic>("SELECT 1 AS \"One\" FROM DUMMY").Result.First.One.Value);
            Assert.True(commands.LogoutFromCompany().Result);
            Assert.False(BaseModel.AppEngineClient.IsAuthenticated);
            var refused = Assert.Throws<AggregateException>(() => commands.GetQueryResult<dynamic>("SELECT 1 AS \"One\" FROM DUMMY").Result);
            Assert.DoesNotContain("AE Request Exception", refused.InnerException.Message); // the 401 path (SLConnectionError), not another status
            Assert.False(BaseModel.AppEngineClient.IsAuthenticated);
        }

        /// <summary>
        /// P6: the add-entry wizard's lists, through the queries AddEntryModel sends (GetAllMors, GetOperations,
        /// GetResources, GetSequence) read as it reads them (its records; the model itself reads the query texts' flavour
        /// from the terminal's Configuration, which Mono cannot load): the released order, its operation, the
        /// operation's resource line, the line's sequence for the new task.
        /// </summary>
        [Fact]
        public void AddEntryListsTheOrdersOperationsAndResources()
        {
            var commands = BaseModel.AppEngineClient.Commands;
            var order = commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetAllMors, true)).Result.First;
            Assert.Equal(1, int.Parse(order.DocEntry.Value));
            Assert.Equal("PUMP", (string)order.U_ItemCode.Value);
            Assert.Equal(5d, BaseModel.GetDouble((string)order.U_Quantity.Value, 0d));

            var operations = commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetOperations, true).Replace("@DocEntry", "1")).Result;
            var operation = new OperationRecord(operations.First);
            Assert.Equal("OP10-Cutting(10)", operation.Text);

            var resources = commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetResources, true)
                .Replace("@DocEntry", "1").Replace("@RtgOprCode", operation.RtgOprCode.ToString())).Result;
            var resource = new ResourceRecord(resources.First);
            Assert.Equal("RSC1", resource.RscCode);
            Assert.Equal("Saw", resource.ResourceName);
            Assert.Equal(1, resource.LineNum);
            Assert.False(resource.IsInDowntime);

            var sequence = commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetSequence, true).Replace("@DocEntry", "1").Replace("@LineNum", "1")).Result;
            Assert.Equal(10, int.Parse(sequence.First.U_OprSequence.Value.ToString()));
        }

        /// <summary>
        /// P7: the quick booking list, its query (GetAllTasks) with the filters' WHERE clause as QuickBookingModel
        /// builds it (PrepareQuery: released and started orders, manual issue, no open downtime on the resource), read as
        /// LoadLines reads a row (LoadLines itself takes the query's flavour from the terminal's Configuration, which
        /// Mono cannot load): the order's resource line with its operation, the quantity and effort booked on it.
        /// </summary>
        [Fact]
        public void QuickBookingListsTheOrdersResourceLines()
        {
            host.Execute("INSERT INTO \"@CT_PF_OTQY\" (\"Code\", \"Name\", \"U_BaseEntry\", \"U_BaseLine\", \"U_Quantity\") SELECT nextval('\"@CT_PF_OTQY_S\"'), '', 1, 1, 2 WHERE NOT EXISTS (SELECT 1 FROM \"@CT_PF_OTQY\" WHERE \"U_Quantity\" = 2)");
            host.Execute("INSERT INTO \"@CT_PF_OTR1\" (\"DocEntry\", \"LineId\", \"U_BaseEntry\", \"U_BaseLineNum\", \"U_Effort\", \"U_TimeType\") VALUES (1, 1, 1, 1, 600, 'R') ON CONFLICT DO NOTHING");
            var model = Activator.CreateInstance(typeof(BaseModel).Assembly.GetType("CylaLia.PDC.Data.Model.QuickBookingModel"), true);
            model.GetType().GetProperty("SelectedStatus").SetValue(model, new StatusElem { Status = "RL,ST" });
            model.GetType().GetProperty("MorReqDateTo").SetValue(model, DateTime.Now);
            model.GetType().GetProperty("TaskStartDateTo").SetValue(model, DateTime.Now);
            var query = (string)model.GetType().GetMethod("PrepareQuery", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(model, new object[] { QueryBase.GetQuery(Query.GetAllTasks, true) });

            var row = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result.First;
            Assert.Equal("1|OP10|Cutting", $"{row.DocEntry.Value}|{row.U_OprCode.Value}|{row.U_OprName.Value}");
            Assert.Equal("RSC1", (string)row.U_RscCode.Value);
            Assert.Equal("Saw", (string)row.U_RscName.Value);
            Assert.Equal("RL", (string)row.U_Status.Value);
            Assert.Equal(2d, BaseModel.GetDouble((string)row.ActualQty.Value, 0d));
            Assert.Equal(600d, BaseModel.GetDouble((string)row.ActualRecordedTime.Value, 0d));
        }

        /// <summary>
        /// The employee's log-in (MainWindow.ShowEmploYeeSelector, the run-as dialog): the company's active employees
        /// (GET_CYLALIA_EMPLS), one entry per "first last"; the employee list of the selector and the multi-assignment
        /// (EmployeeList) gives each employee's team, which the assignment sorts a teamless employee under ("ZZZ").
        /// </summary>
        [Fact]
        public void EmployeeLogInListsTheActiveEmployees()
        {
            Employees();
            var commands = BaseModel.AppEngineClient.Commands;
            var employees = new List<Tuple<int, string>>();
            foreach (dynamic empl in commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GET_CYLALIA_EMPLS, true)).Result)
                if (!employees.Any(emp => emp.Item2.Equals($"{empl.firstName.Value} {empl.lastName.Value}", StringComparison.CurrentCultureIgnoreCase)))
                    employees.Add(new Tuple<int, string>(int.Parse(empl.empID.Value), $"{empl.firstName.Value} {empl.lastName.Value}"));
            Assert.Contains(Tuple.Create(21, "Anna Berg"), employees);
            Assert.Contains(Tuple.Create(23, "Eva Lind"), employees);
            Assert.DoesNotContain(employees, e => e.Item1 == 22); // left the company (not active)

            var teams = new Dictionary<int, string>();
            foreach (dynamic emp in commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.EmployeeList, true)).Result)
                teams[int.Parse(emp.empID.Value.ToString())] = emp.teamName.Value != "" ? emp.teamName.Value : "ZZZ";
            Assert.Equal("Assembly", teams[21]);
            Assert.Equal("ZZZ", teams[23]);
            Assert.False(teams.ContainsKey(22));
        }

        /// <summary>
        /// The resource board (ResourceManagmentModel.RefreshResources for a user without a resource view): all resources
        /// (GetAllResources), each as the board's ResourceEntity with its group's code and name.
        /// </summary>
        [Fact]
        public void ResourceBoardListsTheResourcesWithTheirGroups()
        {
            host.Execute("INSERT INTO \"@CT_PF_ORGR\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscGrpCode\", \"U_RscGrpName\") VALUES ('SAWS', 'SAWS', 1, 'SAWS', 'Saws') ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\", \"U_RscGrpCode\") VALUES ('RSC2', 'RSC2', 2, 'RSC2', 'Band saw', 'SAWS') ON CONFLICT DO NOTHING");
            var resources = new List<CylaLia.PDC.Data.Model.ResourceManagment.ResourceEntity>();
            foreach (var row in BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetAllResources, true)).Result)
                resources.Add(new CylaLia.PDC.Data.Model.ResourceManagment.ResourceEntity(row.U_RscCode.Value, row.U_RscName.Value, row.U_RscGrpCode.Value, row.U_RscGrpName.Value));
            var band = resources.Single(r => r.ResourceCode == "RSC2");
            Assert.Equal("Band saw", band.ResourceName);
            Assert.Equal("(SAWS) Saws", band.ResourceGroupName);
            Assert.Equal("Saw", resources.Single(r => r.ResourceCode == "RSC1").ResourceName);
        }

        /// <summary>
        /// P6: before a new task the add-entry wizard asks whether its resource is occupied (AddEntryModel.ChecResourceAvalibility,
        /// ResourceAvalibility): an employee's open task on the resource gives the employee's name and the order's number;
        /// a resource without an open task is free.
        /// </summary>
        [Fact]
        public void AddEntryFindsTheResourceOccupied()
        {
            Employees();
            var commands = BaseModel.AppEngineClient.Commands;
            commands.CreateTimeBooking(new TimeBookingModel
            {
                newEntry = new TimeTempRegEntry { U_BaseEntry = 1, U_BaseNum = 1, U_EmplID = 21, U_OprCode = "OP10", U_OprName = "Cutting", U_OprSequence = 10, U_RscCode = "RSC1", U_RscLine = 1 }
            }).Wait();
            Func<string, List<Tuple<string, string>>> occupied = rscCode =>
            {
                var list = new List<Tuple<string, string>>();
                foreach (var item in commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.ResourceAvalibility, true).Replace("@RscCode", "'" + rscCode + "'")).Result)
                    list.Add(new Tuple<string, string>(item.EmployeeName.Value?.ToString(), item.DocNum.Value?.ToString()));
                return list;
            };
            Assert.Contains(Tuple.Create("Anna Berg", "1"), occupied("RSC1"));
            Assert.Empty(occupied("RSC2"));
        }

        /// <summary>
        /// The properties screen (PropertyLine.LoadOperationWords): the predefined texts of an operation property, its words
        /// (@CT_PF_PRO1) with their names from the wordbook, in the property's order, shown as "code - name"; a line without
        /// a word is none.
        /// </summary>
        [Fact]
        public void PropertiesScreenOffersThePropertysWords()
        {
            ProcessForceTables.Install(Company, "Documents.OperationProperty.OperationProperty");
            host.Execute("INSERT INTO \"@CT_PF_OWRD\" (\"Code\", \"Name\", \"DocEntry\", \"U_WordCode\", \"U_WordName\") VALUES ('RED', 'RED', 1, 'RED', 'Red'), ('BLUE', 'BLUE', 2, 'BLUE', 'Blue') ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"@CT_PF_OPRO\" (\"Code\", \"Name\", \"DocEntry\", \"U_OprPrpCode\", \"U_OprPrpName\") VALUES ('1', '1', 1, 'COLOR', 'Color') ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"@CT_PF_PRO1\" (\"Code\", \"LineId\", \"U_WordCode\") VALUES ('1', 1, 'BLUE'), ('1', 2, ''), ('1', 3, 'RED') ON CONFLICT DO NOTHING");

            var words = new List<Tuple<string, string, string>>();
            foreach (var row in BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.GetAvailableOperationsPropertiesWords, true).Replace("@PrpCode", "'COLOR'")).Result)
            {
                string code = row.Code.Value;
                string name = row.Name.Value;
                words.Add(new Tuple<string, string, string>(code, name, $"{code} - {name}"));
            }
            Assert.Equal(new[] { "BLUE - Blue", "RED - Red" }, words.Select(w => w.Item3));
        }

        /// <summary>SAP's employees with their names and state, and the teams (OHTM, HTM1) of SAP's employee master.</summary>
        private void Employees()
        {
            host.Execute("ALTER TABLE \"OHEM\" ADD COLUMN IF NOT EXISTS \"firstName\" varchar(50), ADD COLUMN IF NOT EXISTS \"lastName\" varchar(50), ADD COLUMN IF NOT EXISTS \"Active\" char(1)");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OHTM\" (\"teamID\" integer PRIMARY KEY, \"name\" varchar(20), \"descriptio\" varchar(50))");
            host.Execute("CREATE TABLE IF NOT EXISTS \"HTM1\" (\"teamID\" integer, \"empID\" integer, \"role\" char(1))");
            host.Execute("INSERT INTO \"OHEM\" (\"empID\", \"firstName\", \"lastName\", \"Active\") VALUES (21, 'Anna', 'Berg', 'Y'), (22, 'Old', 'Hand', 'N'), (23, 'Eva', 'Lind', 'Y') ON CONFLICT DO NOTHING");
            host.Execute("INSERT INTO \"OHTM\" VALUES (1, 'Assembly', 'Assembly line') ON CONFLICT DO NOTHING");
            if (Convert.ToInt64(host.Scalar("SELECT COUNT(*) FROM \"HTM1\"")) == 0)
                host.Execute("INSERT INTO \"HTM1\" VALUES (1, 21, 'M')");
        }

        /// <summary>
        /// P4: the quantity panel's Add on a quantity-only panel (TimeRegistryEntry.ExecAdd, ProcessQtyRegistration: the run
        /// quantity and its remarks sent as CreateQtyRecord builds them, the tile's resource line, type R, from the PDC; the
        /// tile holds WPF brushes, which Mono lacks, so its call is run through the command it sends); the registration is
        /// numbered by the company's table.
        /// </summary>
        [Fact]
        public void QuantityIsRegisteredOnTheResourceLine()
        {
            var q = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeQuantityRegistration.TimeQuantityRegistration();
            q.Code = 0;
            q.Name = "";
            q.U_Quantity = 3;
            q.U_BaseEntry = 1;
            q.U_BaseLine = 1;
            q.U_Type = "R";
            q.U_SourceType = "PDC";
            q.U_EmpID = 21;
            q.U_TileCode = "";
            q.U_ReasonCode = "";
            q.U_ReasonType = "";
            q.U_Remarks = "first box";
            var created = BaseModel.AppEngineClient.Commands.CreateTimeQuantityRegistration(q).Result;
            try
            {
                Assert.True(created.Code > 0);
                Assert.Equal(3m, Convert.ToDecimal(host.Scalar("SELECT \"U_Quantity\" FROM \"@CT_PF_OTQY\" WHERE \"Code\" = @p0 AND \"U_SourceType\" = 'PDC' AND \"U_EmpID\" = 21", created.Code)));
            }
            finally
            {
                // the quick booking list's test sums this resource line's quantities
                host.Execute("DELETE FROM \"@CT_PF_OTQY\" WHERE \"Code\" = @p0", created.Code);
            }
        }

        /// <summary>
        /// P5: a downtime of the resource is closed as its tile closes it (TimeRegistryEntry.UpdateDownTime: the document
        /// read, Fixed, ended, closed by the logged employee, stored). The tile itself holds WPF brushes, which Mono lacks.
        /// </summary>
        [Fact]
        public void DowntimeIsClosedAsFixed()
        {
            var commands = BaseModel.AppEngineClient.Commands;
            var reported = commands.CreateDownTime(new DownTime
            {
                WithDefauls = false, U_RscCode = "RSC1", U_DocDate = DateTime.Today, U_StartDate = DateTime.Today, U_StartTime = DateTime.Today.AddHours(8),
                U_Status = DownTimeStatus.Reported, U_Remarks = "Blade"
            }).Result;

            var downTime = commands.GetDownTime(reported.DocEntry).Result;
            downTime.U_Status = DownTimeStatus.Fixed;
            downTime.U_EndDate = new DateTime(2026, 3, 2);
            downTime.U_EndTime = new DateTime(2026, 3, 2, 9, 30, 0);
            downTime.U_ClosedBy = 7;
            commands.UpdateDownTime(reported.DocEntry, downTime).Wait();

            var closed = commands.GetDownTime(reported.DocEntry).Result;
            Assert.Equal(DownTimeStatus.Fixed, closed.U_Status);
            Assert.Equal(7, closed.U_ClosedBy);
            Assert.Equal("Blade", closed.U_Remarks);
        }

        /// <summary>
        /// P10: the weight document of the order's resource line, started for the employee as the weighing wizard's manager
        /// makes it (WeightingManager.CreateDocument, whose class Mono cannot load: its base holds the WPF tile).
        /// </summary>
        [Fact]
        public void WeightDocumentOfTheResourceLineIsStarted()
        {
            var commands = BaseModel.AppEngineClient.Commands;
            var document = commands.CreateWeightDocument(new WeightDocument
            {
                U_MorEntry = 1, U_BaseRscLineNum = 1, U_EmpID = 7, U_Status = WeightDocumentStatus.Started, Lines = new List<WeightDocumentLine>()
            }).Result;
            Assert.True(document.DocEntry > 0);
            var read = commands.GetWeightDocument(document.DocEntry).Result;
            Assert.Equal(1, read.U_MorEntry);
            Assert.Equal(WeightDocumentStatus.Started, read.U_Status);
        }

        /// <summary>P9: the QC and properties screens' user fields of a ProcessForce table (the terminal's UDF manager).</summary>
        [Fact]
        public void UdfManagerListsTheUsersOwnFieldsOfATable()
        {
            var udfs = CylaLia.PDC.Data.Model.UDF.UDFManager.GetUDFs(ObjectTypes.TimeTempRegEntry, "CT_PF_OTRT");
            Assert.Equal("Shift", udfs.UDFItems["U_Shift"].Description);
            Assert.DoesNotContain("U_RscCode", udfs.UDFItems.Keys);
        }

        /// <summary>
        /// Label printing: an employee with no printer of their own prints on the printer of their user's default group
        /// (OUSR.DfltsGroup, OUDG.U_UserPrinter), not on another group's.
        /// </summary>
        [Fact]
        public void LabelPrinterIsTheUsersDefaultGroupsPrinter()
        {
            host.Execute("ALTER TABLE \"OHEM\" ADD COLUMN IF NOT EXISTS \"U_Printer\" varchar(50)");
            host.Execute("INSERT INTO \"OHEM\" (\"empID\") VALUES (31) ON CONFLICT DO NOTHING");
            host.Execute("ALTER TABLE \"OUSR\" ADD COLUMN IF NOT EXISTS \"DfltsGroup\" varchar(20)");
            host.Execute("INSERT INTO \"OUSR\" (\"USERID\", \"USER_CODE\", \"DfltsGroup\") VALUES (31, 'labeller', 'PACK') ON CONFLICT DO NOTHING");
            host.Execute("CREATE TABLE IF NOT EXISTS \"OUDG\" (\"Code\" varchar(20) PRIMARY KEY, \"U_UserPrinter\" varchar(50))");
            host.Execute("INSERT INTO \"OUDG\" VALUES ('PACK', 'ZEBRA-PACK'), ('SHIP', 'ZEBRA-SHIP') ON CONFLICT DO NOTHING");
            var printer = new CylaLia.WebAPI.Model.Printer.UserPrinter("labeller", 31, host.CompanyDB, 31, 0);
            Assert.Equal("ZEBRA-PACK", printer.PrinterNameInSAP);
        }

        private Company Company => DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
    }
}
