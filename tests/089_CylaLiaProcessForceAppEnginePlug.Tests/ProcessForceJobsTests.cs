using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using CylaLia.AppEngine.EventBus;
using CylaLia.AppEngine.Host.Tests;
using CylaLia.Core.Connection.Factory;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using Newtonsoft.Json.Linq;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Tests
{
    /// <summary>
    /// The plug-in's job groups from the host's start, each through one object of the group: added over the API or
    /// OData, read back with a child line, patched (as POST with X-HTTP-Method-Override: PATCH, which Mono's self-host
    /// needs) and asked for a key that is missing. The object's tables are put in the test's company from its 088
    /// bean (ProcessForce's installer is not in the repository); the test goes behind the licence gate by its own call.
    /// </summary>
    public class ProcessForceJobsTests : IClassFixture<PluginHostFixture>
    {
        private readonly PluginHostFixture host;

        public ProcessForceJobsTests(PluginHostFixture host)
        {
            this.host = host;
            Assert.NotNull(host.Token); // signed in
            LicenceGate.BehindTheGate();
        }

        /// <summary>J11 plant maintenance: a team with a member over the API.</summary>
        [Fact]
        public void TeamWithAMemberIsAddedReadPatchedOverTheApi()
        {
            Install("Documents.Team.Team");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/Team",
                new { WithDefauls = false, U_TeamCode = "T1", U_TeamName = "Fitters", U_TeamChargehandId = 3, Members = new[] { new { U_TeamCode = "T1", U_EmpId = 7 } } }));
            var code = (string)added["Code"];
            Assert.Equal("Fitters", host.Scalar("SELECT \"U_TeamName\" FROM \"@CT_PF_OTEM\" WHERE \"Code\" = @p0", code));

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/Team/" + code));
            Assert.Equal(7, (int)read["Members"].Single()["U_EmpId"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/Team/" + code, new { U_TeamName = "Welders" }, "PATCH"));
            Assert.Equal("Welders", (string)patched["U_TeamName"]);
            Assert.Equal("Welders", host.Scalar("SELECT \"U_TeamName\" FROM \"@CT_PF_OTEM\" WHERE \"Code\" = @p0", code));
            Assert.Equal(7, (int)patched["Members"].Single()["U_EmpId"]);

            Missing("processforce/api/Team/MISSING");
        }

        /// <summary>J2 routings and operations: a routing with an operation line over the API.</summary>
        [Fact]
        public void RoutingWithAnOperationIsAddedReadPatchedOverTheApi()
        {
            Install("Documents.Routing.Routing");
            Install("Documents.Operation.Operation");
            // the operation's default resource, a saw (a resource itself is not added over the API here: README)
            Install("Documents.Resource.Resource");
            host.Execute("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\", \"U_RscType\") VALUES ('SAW', 'SAW', 1, 'SAW', 'Saw', '1')");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/Routing", new
            {
                WithDefauls = false, U_RtgCode = "RT1", U_RtgName = "Cut and weld",
                Operations = new[] { new
                {
                    WithDefauls = false, U_RtgCode = "RT1", U_RtgOprCode = 1, U_OprCode = "OP10", U_OprSequence = 10,
                    OperationResources = new[] { new { WithDefauls = false, U_RscCode = "SAW", U_IsDefault = "Y", U_RscType = 1 } }
                } }
            }));
            var code = (string)added["Code"];

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/Routing/" + code));
            Assert.Equal("OP10", (string)read["Operations"].Single()["U_OprCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/Routing/" + code, new { U_RtgName = "Cut, weld" }, "PATCH"));
            Assert.Equal("Cut, weld", (string)patched["U_RtgName"]);
            Assert.Equal("Cut, weld", host.Scalar("SELECT \"U_RtgName\" FROM \"@CT_PF_ORTG\" WHERE \"Code\" = @p0", code));
            Assert.Equal(10, (int)patched["Operations"].Single()["U_OprSequence"]);

            Missing("processforce/api/Routing/MISSING");
        }

        /// <summary>J2: a routing whose operation and resource lines leave WithDefauls out is added (the flag counts as false).</summary>
        [Fact]
        public void RoutingOperationWithoutWithDefaulsIsAdded()
        {
            Install("Documents.Routing.Routing");
            Install("Documents.Operation.Operation");
            Install("Documents.Resource.Resource");
            host.Execute("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscName\", \"U_RscType\") VALUES ('DRILL', 'DRILL', 2, 'DRILL', 'Drill', '1')");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/Routing", new
            {
                WithDefauls = false, U_RtgCode = "RT2", U_RtgName = "Drill",
                Operations = new[] { new
                {
                    U_RtgCode = "RT2", U_RtgOprCode = 1, U_OprCode = "OP20", U_OprSequence = 20,
                    OperationResources = new[] { new { U_RscCode = "DRILL", U_IsDefault = "Y", U_RscType = 1 } }
                } }
            }));

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/Routing/" + (string)added["Code"]));
            Assert.Equal("OP20", (string)read["Operations"].Single()["U_OprCode"]);
        }

        /// <summary>
        /// J3 resources: a resource property with a word over the API (a resource itself stops at 088's data layer
        /// for dynamic costing, which nothing connects: README).
        /// </summary>
        [Fact]
        public void ResourcePropertyWithAWordIsAddedReadPatchedOverTheApi()
        {
            Install("Documents.ResourceProperty.ResourceProperty");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/ResourceProperty", new
            {
                WithDefauls = false, U_RscPrpCode = "SPEED", U_RscPrpName = "Speed", Words = new[] { new { U_WordCode = "FAST" } }
            }));
            var code = (string)added["Code"];

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/ResourceProperty/" + code));
            Assert.Equal("FAST", (string)read["Words"].Single()["U_WordCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/ResourceProperty/" + code, new { U_RscPrpName = "Spindle speed" }, "PATCH"));
            Assert.Equal("Spindle speed", (string)patched["U_RscPrpName"]);
            Assert.Equal("Spindle speed", host.Scalar("SELECT \"U_RscPrpName\" FROM \"@CT_PF_OPRR\" WHERE \"Code\" = @p0", code));
            Assert.Equal("FAST", (string)patched["Words"].Single()["U_WordCode"]);

            Missing("processforce/api/ResourceProperty/MISSING");
        }

        /// <summary>J6 employees and time booking: an employee's calendar with working hours over the API.</summary>
        [Fact]
        public void EmployeeCalendarWithWorkingHoursIsAddedReadPatchedOverTheApi()
        {
            Install("Documents.Calendars.EmployeeCalendar.EmployeeCalendar");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/EmployeeCalendar", new
            {
                WithDefauls = false, U_EmployeeId = 7,
                WorkingHours = new[] { new { U_Day = "1", U_FromTime = "2026-01-05T08:00:00", U_ToTime = "2026-01-05T16:00:00" } }
            }));
            var code = (string)added["Code"];

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/EmployeeCalendar/" + code));
            Assert.Equal(8, ((DateTime)read["WorkingHours"].Single()["U_FromTime"]).Hour);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/EmployeeCalendar/" + code, new { U_EmployeeId = 8 }, "PATCH"));
            Assert.Equal(8, (int)patched["U_EmployeeId"]);
            Assert.Equal(8, Convert.ToInt32(host.Scalar("SELECT \"U_EmployeeId\" FROM \"@CT_PF_OECL\" WHERE \"Code\" = @p0", code)));

            Missing("processforce/api/EmployeeCalendar/MISSING");
        }

        /// <summary>J9 QC inspection master data: a test property with a word over OData.</summary>
        [Fact]
        public void TestPropertyWithAWordIsAddedReadPatchedOverOData()
        {
            Install("Documents.QualityControl.TestProperty.TestProperty");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/odata/TestProperty", new
            {
                WithDefauls = false, U_TestPrpCode = "PH", U_TestPrpName = "pH", Words = new[] { new { U_WordCode = "ACID" } }
            }));
            var code = (string)added["Code"];

            var words = Ok(host.Send(HttpMethod.Get, "processforce/odata/TestProperty('" + code + "')/Words"));
            Assert.Equal("ACID", (string)words["value"].Single()["U_WordCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/odata/TestProperty('" + code + "')", new { U_TestPrpName = "Acidity" }, "PATCH"));
            Assert.Equal("Acidity", (string)patched["U_TestPrpName"]);
            Assert.Equal("Acidity", host.Scalar("SELECT \"U_TestPrpName\" FROM \"@CT_PF_OTPR\" WHERE \"Code\" = @p0", code));

            Missing("processforce/odata/TestProperty('MISSING')");
        }

        /// <summary>J9: an OData POST answers with the header as stored, with the fields filled in while saving.</summary>
        [Fact]
        public void TestPropertyAddedOverODataAnswersWithItsStoredHeader()
        {
            Install("Documents.QualityControl.TestProperty.TestProperty");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/odata/TestProperty", new { WithDefauls = false, U_TestPrpCode = "TEMP", U_TestPrpName = "Temperature" }));
            var code = (string)added["Code"];
            Assert.Equal(host.Scalar("SELECT \"Object\" FROM \"@CT_PF_OTPR\" WHERE \"Code\" = @p0", code), (string)added["Object"]);
            Assert.Equal(Convert.ToInt32(host.Scalar("SELECT \"UserSign\" FROM \"@CT_PF_OTPR\" WHERE \"Code\" = @p0", code)), (int)added["UserSign"]);
        }

        /// <summary>J0: an OData entity set read through its $filter, which becomes SQL on the object's table.</summary>
        [Fact]
        public void EntitySetIsFilteredInSqlAndReadWithItsLines()
        {
            Install("Documents.QualityControl.TestProperty.TestProperty");
            foreach (var property in new[] { "VISC", "DENS" })
                Ok(host.Send(HttpMethod.Post, "processforce/odata/TestProperty", new
                {
                    WithDefauls = false, U_TestPrpCode = property, U_TestPrpName = property, Words = new[] { new { U_WordCode = property + "-W" } }
                }));

            var found = Ok(host.Send(HttpMethod.Get, "processforce/odata/TestProperty?$filter=U_TestPrpCode eq 'DENS'&$expand=Words"))["value"].Single();
            Assert.Equal("DENS", (string)found["U_TestPrpName"]);
            Assert.Equal("DENS-W", (string)found["Words"].Single()["U_WordCode"]);
            Assert.Empty(Ok(host.Send(HttpMethod.Get, "processforce/odata/TestProperty?$filter=U_TestPrpCode eq 'NONE'"))["value"]);
        }

        /// <summary>J14 object types: a ProcessForce object type by its object code, named from the plug-in's objects.xml; an unknown one is refused.</summary>
        [Fact]
        public void ObjectTypeIsNamedByItsCodeAndAnUnknownOneIsRefused()
        {
            var team = Ok(host.Send(HttpMethod.Get, "processforce/api/PFObjectType/GetObjectType/CT_PF_Team"));
            Assert.Equal("Team", (string)team["ObjectName"]);
            Assert.Equal("Team", (string)team["TranslatedObjectName"]);
            Assert.Equal("Routing", (string)Ok(host.Send(HttpMethod.Get, "processforce/api/PFObjectType/GetAllObjectTypes"))["CT_PF_Routing"]["ObjectName"]);

            var unknown = host.Send(HttpMethod.Get, "processforce/api/PFObjectType/GetObjectType/CT_XX");
            Assert.Equal(HttpStatusCode.BadRequest, unknown.StatusCode);
        }

        /// <summary>
        /// J11 plant maintenance: a meter reading added over the API and closed by its closeDocument route (the
        /// plant-maintenance reading service); a second reading of the same item is refused while one is open.
        /// </summary>
        [Fact]
        public void MeterReadingIsAddedAndClosedOverTheApi()
        {
            Install("Documents.PlantMaintenance.MeterReading.MeterReading");
            Install("Documents.PlantMaintenance.MaintainableItem.MaintainableItem");
            PfObjects.Settings(Company, "TimeZone", "N");
            // SAP's document series (NNM1 with the user's and default series NNM2/ONNM and the periods OFPR), which the
            // DI stand-in does not keep: the meter readings' one series.
            host.Execute("CREATE TABLE \"NNM1\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"SeriesName\" varchar(8), \"Locked\" char(1), \"BPLId\" integer, \"Indicator\" varchar(10), \"NextNumber\" integer)");
            host.Execute("CREATE TABLE \"NNM2\" (\"ObjectCode\" varchar(20), \"Series\" integer, \"UserSign\" integer)");
            host.Execute("CREATE TABLE \"ONNM\" (\"ObjectCode\" varchar(20), \"DfltSeries\" integer)");
            host.Execute("CREATE TABLE \"OFPR\" (\"Indicator\" varchar(10), \"F_RefDate\" timestamp, \"T_RefDate\" timestamp)");
            host.Execute("INSERT INTO \"NNM1\" VALUES ('CT_PF_MeterRead', 12, 'Primary', 'N', NULL, 'Default', 100)");

            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/MeterReading", new { WithDefauls = false, U_MICode = "PUMP1", U_Reading = 120.0 }));
            var docEntry = (int)added["DocEntry"];
            Assert.Equal(12, (int)added["Series"]);
            // 088's refusal (an UDOException, no AppEngineException) answers 500; nothing is written
            Assert.Equal(HttpStatusCode.InternalServerError, host.Send(HttpMethod.Post, "processforce/api/MeterReading", new { WithDefauls = false, U_MICode = "PUMP1" }).StatusCode);
            Assert.Equal(1L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OMRD\""));

            // a POST without a body goes with an empty one (Content-Length 0)
            Assert.Equal(0, (int)Ok(host.Send(HttpMethod.Post, "processforce/api/MeterReading/closeDocument/" + docEntry, "")));
            Assert.Equal("Y", host.Scalar("SELECT \"U_Done\" FROM \"@CT_PF_OMRD\" WHERE \"DocEntry\" = @p0", docEntry));
            Ok(host.Send(HttpMethod.Post, "processforce/api/MeterReading", new { WithDefauls = false, U_MICode = "PUMP1" }));
            Assert.Equal(2L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OMRD\""));
        }

        /// <summary>J5 weighing: a weight document with a line (a line counts once it has an item and its base line) over OData.</summary>
        [Fact]
        public void WeightDocumentWithALineIsAddedReadPatchedOverOData()
        {
            Install("Documents._Production_Planing_._Manufacturing_Order_.WeightProcess.WeightDocument");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/odata/WeightDocument", new
            {
                WithDefauls = false, U_Remarks = "Dough", U_EmpID = 7, Lines = new[] { new { U_ItemCode = "FLOUR", U_BaseLineNum = 1, U_PlannedQuantity = 25.0 } }
            }));
            var docEntry = (int)added["DocEntry"];

            var lines = Ok(host.Send(HttpMethod.Get, "processforce/odata/WeightDocument(" + docEntry + ")/Lines"));
            Assert.Equal("FLOUR", (string)lines["value"].Single()["U_ItemCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/odata/WeightDocument(" + docEntry + ")", new { U_Remarks = "Bread dough" }, "PATCH"));
            Assert.Equal("Bread dough", (string)patched["U_Remarks"]);
            Assert.Equal("Bread dough", host.Scalar("SELECT \"U_Remarks\" FROM \"@CT_PF_OWDC\" WHERE \"DocEntry\" = @p0", docEntry));
            Assert.Equal(25.0, Convert.ToDouble(host.Scalar("SELECT \"U_PlannedQuantity\" FROM \"@CT_PF_WDC1\" WHERE \"DocEntry\" = @p0", docEntry)));

            Missing("processforce/odata/WeightDocument(999999)");
        }

        /// <summary>J12 MRP and planning: a scenario with a warehouse over OData.</summary>
        [Fact]
        public void ScenarioWithAWarehouseIsAddedReadPatchedOverOData()
        {
            Install("Documents.MRP.Scenario.Scenario");
            PfObjects.Settings(Company, "TimeZone", "N");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/odata/Scenario", new
            {
                WithDefauls = false, Code = "WEEKLY", Name = "Weekly", U_StartDate = DateTime.Today.AddDays(-1), U_EndDate = DateTime.Today.AddDays(30),
                U_MRPProcessingMethod = "Async", Warehouses = new[] { new { U_WhsCode = "01" } }
            }));
            var code = (string)added["Code"];

            var warehouses = Ok(host.Send(HttpMethod.Get, "processforce/odata/Scenario('" + code + "')/Warehouses"));
            Assert.Equal("01", (string)warehouses["value"].Single()["U_WhsCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/odata/Scenario('" + code + "')", new { Name = "Monthly" }, "PATCH"));
            Assert.Equal("Monthly", (string)patched["Name"]);
            Assert.Equal("Monthly", host.Scalar("SELECT \"Name\" FROM \"@CT_PF_OSCE\" WHERE \"Code\" = @p0", code));
            Assert.Equal("01", host.Scalar("SELECT \"U_WhsCode\" FROM \"@CT_PF_SCE1\" WHERE \"Code\" = @p0", code));

            Missing("processforce/odata/Scenario('MISSING')");
        }

        /// <summary>J7 item master: an item property with a word over the API.</summary>
        [Fact]
        public void ItemPropertyWithAWordIsAddedReadPatchedOverTheApi()
        {
            Install("Documents.ItemProperty.ItemProperty");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/ItemProperty", new
            {
                WithDefauls = false, U_PrpCode = "COLOUR", U_PrpName = "Colour", Words = new[] { new { U_WordCode = "RED" } }
            }));
            var code = (string)added["Code"];

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/ItemProperty/" + code));
            Assert.Equal("RED", (string)read["Words"].Single()["U_WordCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/ItemProperty/" + code, new { U_PrpName = "Shade" }, "PATCH"));
            Assert.Equal("Shade", (string)patched["U_PrpName"]);
            Assert.Equal("Shade", host.Scalar("SELECT \"U_PrpName\" FROM \"@CT_PF_OIPR\" WHERE \"Code\" = @p0", code));
            Assert.Equal("RED", (string)patched["Words"].Single()["U_WordCode"]);

            Missing("processforce/api/ItemProperty/MISSING");
        }

        /// <summary>J8 ingredients: an ingredient template with an ingredient over the API.</summary>
        [Fact]
        public void IngredientTemplateWithAnIngredientIsAddedReadPatchedOverTheApi()
        {
            Install("Documents.Ingredients.IngredientTemplate");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/IngredientTemplate", new
            {
                WithDefauls = false, U_Code = "CAKE", U_Name = "Cake", Ingredients = new[] { new { U_IgdCode = "SUGAR", U_Value = 12.5 } }
            }));
            var code = (string)added["Code"];

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/IngredientTemplate/" + code));
            Assert.Equal("SUGAR", (string)read["Ingredients"].Single()["U_IgdCode"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/IngredientTemplate/" + code, new { U_Name = "Sponge cake" }, "PATCH"));
            Assert.Equal("Sponge cake", (string)patched["U_Name"]);
            Assert.Equal("Sponge cake", host.Scalar("SELECT \"U_Name\" FROM \"@CT_PF_OIGT\" WHERE \"Code\" = @p0", code));
            Assert.Equal(12.5, (double)patched["Ingredients"].Single()["U_Value"]);

            Missing("processforce/api/IngredientTemplate/MISSING");
        }

        /// <summary>
        /// J13 costing: a cost category (it has no lines) added, read and patched over the API; the default
        /// category's code cannot be changed.
        /// </summary>
        [Fact]
        public void CostCategoryIsAddedReadPatchedAndTheDefaultOnesCodeKept()
        {
            Install("Documents.Costing.CostCategory.CostCategory");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/CostCategory", new { WithDefauls = false, U_CostCode = "LAB", U_CostName = "Labour", U_Active = "Y", U_Default = "N" }));
            var code = (string)added["Code"];
            Assert.Equal("Labour", (string)Ok(host.Send(HttpMethod.Get, "processforce/api/CostCategory/" + code))["U_CostName"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/CostCategory/" + code, new { U_CostName = "Direct labour" }, "PATCH"));
            Assert.Equal("Direct labour", (string)patched["U_CostName"]);
            Assert.Equal("Direct labour", host.Scalar("SELECT \"U_CostName\" FROM \"@CT_PF_OCCT\" WHERE \"Code\" = @p0", code));

            var standard = (string)Ok(host.Send(HttpMethod.Post, "processforce/api/CostCategory", new { WithDefauls = false, U_CostCode = "000", U_CostName = "Standard", U_Active = "Y", U_Default = "Y" }))["Code"];
            // 088's refusal (an UDOException) answers 500
            Assert.Equal(HttpStatusCode.InternalServerError, host.Send(HttpMethod.Post, "processforce/api/CostCategory/" + standard, new { U_CostCode = "001" }, "PATCH").StatusCode);
            Assert.Equal("000", host.Scalar("SELECT \"U_CostCode\" FROM \"@CT_PF_OCCT\" WHERE \"Code\" = @p0", standard));

            Missing("processforce/api/CostCategory/MISSING");
        }

        /// <summary>
        /// J10 complaints: a complaint group replaced over OData (PUT) without its group code keeps the stored one,
        /// as every other field the model leaves out.
        /// </summary>
        [Fact]
        public void ComplaintGroupPutWithoutItsGroupCodeKeepsIt()
        {
            Install("Documents.QualityControl.ComplaintGroup.ComplaintGroup");
            var code = (string)Ok(host.Send(HttpMethod.Post, "processforce/odata/ComplaintGroup", new { WithDefauls = false, U_GrpCode = "DMG", U_GrpName = "Damage" }))["Code"];

            var replaced = Ok(host.Send(HttpMethod.Put, "processforce/odata/ComplaintGroup('" + code + "')", new { U_GrpName = "Breakage" }));
            Assert.Equal("DMG", (string)replaced["U_GrpCode"]);
            Assert.Equal("Breakage", host.Scalar("SELECT \"U_GrpName\" FROM \"@CT_PF_OCGR\" WHERE \"Code\" = @p0", code));
            Assert.Equal("DMG", host.Scalar("SELECT \"U_GrpCode\" FROM \"@CT_PF_OCGR\" WHERE \"Code\" = @p0", code));
        }

        /// <summary>
        /// J11 plant maintenance, J3 resources and J7 item master: a resource group, a team and an item property replaced
        /// over OData (PUT) without their codes keep the stored ones, as every other field the model leaves out.
        /// </summary>
        [Fact]
        public void ResourceGroupTeamAndItemPropertyPutWithoutTheirCodesKeepThem()
        {
            Install("Documents.ResourceGroup.ResourceGroup");
            Install("Documents.Team.Team");
            var group = (string)Ok(host.Send(HttpMethod.Post, "processforce/api/ResourceGroup", new { WithDefauls = false, U_RscGrpCode = "HEAT", U_RscGrpName = "Heating" }))["Code"];
            var team = (string)Ok(host.Send(HttpMethod.Post, "processforce/api/Team", new { WithDefauls = false, U_TeamCode = "T2", U_TeamName = "Fitters", U_TeamChargehandId = 3 }))["Code"];

            Assert.Equal("HEAT", (string)Ok(host.Send(HttpMethod.Put, "processforce/odata/ResourceGroup('" + group + "')", new { U_RscGrpName = "Ovens" }))["U_RscGrpCode"]);
            Assert.Equal("Ovens", host.Scalar("SELECT \"U_RscGrpName\" FROM \"@CT_PF_ORGR\" WHERE \"Code\" = @p0", group));
            Assert.Equal("HEAT", host.Scalar("SELECT \"U_RscGrpCode\" FROM \"@CT_PF_ORGR\" WHERE \"Code\" = @p0", group));
            Ok(host.Send(HttpMethod.Put, "processforce/odata/Team('" + team + "')", new { U_TeamName = "Welders" }));
            Assert.Equal("Welders", host.Scalar("SELECT \"U_TeamName\" FROM \"@CT_PF_OTEM\" WHERE \"Code\" = @p0", team));
            Assert.Equal("T2", host.Scalar("SELECT \"U_TeamCode\" FROM \"@CT_PF_OTEM\" WHERE \"Code\" = @p0", team));
            Install("Documents.ItemProperty.ItemProperty");
            var property = (string)Ok(host.Send(HttpMethod.Post, "processforce/api/ItemProperty", new { WithDefauls = false, U_PrpCode = "SIZE", U_PrpName = "Size" }))["Code"];
            Assert.Equal(HttpStatusCode.OK, host.Send(HttpMethod.Put, "processforce/odata/ItemProperty('" + property + "')", new { U_PrpName = "Width" }).StatusCode);
            Assert.Equal("Width", host.Scalar("SELECT \"U_PrpName\" FROM \"@CT_PF_OIPR\" WHERE \"Code\" = @p0", property));
            Assert.Equal("SIZE", host.Scalar("SELECT \"U_PrpCode\" FROM \"@CT_PF_OIPR\" WHERE \"Code\" = @p0", property));
        }

        /// <summary>
        /// J11 plant maintenance and J7 item master: a team and an item property whose requests leave WithDefauls out
        /// are added (the flag counts as false).
        /// </summary>
        [Fact]
        public void TeamAndItemPropertyWithoutWithDefaulsAreAdded()
        {
            Install("Documents.Team.Team");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/Team", new { U_TeamCode = "T3", U_TeamName = "Painters", U_TeamChargehandId = 3, Members = new[] { new { U_TeamCode = "T3", U_EmpId = 9 } } }));
            Assert.Equal(9, (int)Ok(host.Send(HttpMethod.Get, "processforce/api/Team/" + (string)added["Code"]))["Members"].Single()["U_EmpId"]);
            Install("Documents.ItemProperty.ItemProperty");
            added = Ok(host.Send(HttpMethod.Post, "processforce/api/ItemProperty", new { U_PrpCode = "GRADE", U_PrpName = "Grade", Words = new[] { new { U_WordCode = "A" } } }));
            Assert.Equal("A", (string)Ok(host.Send(HttpMethod.Get, "processforce/api/ItemProperty/" + (string)added["Code"]))["Words"].Single()["U_WordCode"]);
        }

        /// <summary>
        /// J10 NCMR: a reason line of an NCMR replaced over OData (PUT) without its reason code keeps the stored one, as
        /// its number does.
        /// </summary>
        [Fact]
        public void NcmrReasonPutWithoutItsCodeKeepsIt()
        {
            Install("Documents.QualityControl.NcmrTransaction.NcmrTransaction");
            host.Execute("INSERT INTO \"@CT_PF_ONTR\" (\"DocEntry\", \"DocNum\", \"U_NcmrNo\", \"U_NcmrCrtCode\", \"U_Status\", \"U_Created\") VALUES (1, 1, 1, 'QA', 'CR', '2026-03-02')");
            host.Execute("INSERT INTO \"@CT_PF_NTR2\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_NcmrNo\", \"U_NcmrRsnCode\") VALUES (1, 1, 1, 1, 'DENTED')");

            var replaced = Ok(host.Send(HttpMethod.Put, "processforce/odata/NcmrTransaction(1)/Reasons(1)", new { U_NcmrNo = 1 }));
            Assert.Equal("DENTED", (string)replaced["U_NcmrRsnCode"]);
            Assert.Equal("DENTED", host.Scalar("SELECT \"U_NcmrRsnCode\" FROM \"@CT_PF_NTR2\" WHERE \"DocEntry\" = 1 AND \"U_LineNum\" = 1"));
        }

        /// <summary>
        /// J10 complaints: a complaint with a reason over the API, numbered after the last one (088's GetNextComplaintNo); a started complaint
        /// without its start date is refused.
        /// </summary>
        [Fact]
        public void ComplaintWithAReasonIsNumberedReadPatchedOverTheApi()
        {
            Install("Documents.QualityControl.Complaint.Complaint");
            var added = Ok(host.Send(HttpMethod.Post, "processforce/api/Complaint", new
            {
                // its transaction type given (a complaint numbered without one gets the default type, which drops its reasons)
                WithDefauls = false, U_BpCode = "C001", U_TransType = "PG", U_Status = "CR", U_Created = "2026-03-02T00:00:00", Reasons = new[] { new { U_RsnCode = "DENTED" } }
            }));
            var docEntry = (int)added["DocEntry"];
            Assert.Equal(1, (int)added["U_ComplaintNo"]);

            var read = Ok(host.Send(HttpMethod.Get, "processforce/api/Complaint/" + docEntry));
            Assert.Equal("DENTED", (string)read["Reasons"].Single()["U_RsnCode"]);
            Assert.Equal(1, (int)read["Reasons"].Single()["U_ComplaintNo"]);

            var patched = Ok(host.Send(HttpMethod.Post, "processforce/api/Complaint/" + docEntry, new { U_TransRemarks = "Lid dented" }, "PATCH"));
            Assert.Equal("Lid dented", (string)patched["U_TransRemarks"]);
            Assert.Equal("Lid dented", host.Scalar("SELECT \"U_TransRemarks\" FROM \"@CT_PF_OCPL\" WHERE \"DocEntry\" = @p0", docEntry));
            Assert.Equal("DENTED", (string)patched["Reasons"].Single()["U_RsnCode"]);

            Assert.Equal(2, (int)Ok(host.Send(HttpMethod.Post, "processforce/api/Complaint", new { WithDefauls = false, U_BpCode = "C001", U_Status = "CR", U_Created = "2026-03-03T00:00:00" }))["U_ComplaintNo"]);
            // started without a start date: 088's refusal (an UDOException) answers 500; nothing is written
            Assert.Equal(HttpStatusCode.InternalServerError, host.Send(HttpMethod.Post, "processforce/api/Complaint", new { WithDefauls = false, U_BpCode = "C001", U_Status = "ST", U_Created = "2026-03-04T00:00:00" }).StatusCode);
            Assert.Equal(2L, host.Scalar("SELECT count(*) FROM \"@CT_PF_OCPL\""));

            Missing("processforce/api/Complaint/999999");
        }

        /// <summary>
        /// J7 batches: the batch numbers of an item's batch template over the API (BatchTemplate/GenerateBatches), for a
        /// SAP document: numbered on by the template's counter, with the item details' SAP default statuses and its
        /// revision's name.
        /// </summary>
        [Fact]
        public void BatchesAreGeneratedFromTheItemsBatchTemplateOverTheApi()
        {
            Install("Documents.BatchTemplate.BatchTemplate");
            Install("Documents.ItemDetails.ItemDetails");
            PfObjects.Settings(Company, "TimeZone", "N");
            host.Execute("INSERT INTO \"@CT_PF_OBTM\" (\"Code\", \"Name\", \"DocEntry\", \"U_Template\", \"U_Counter\", \"U_SuppTemplate\", \"U_SuppCounter\") " +
                "VALUES ('BT', 'BT', 1, 'N''G-'' || %ItemCode% || N''-'' || %Counter%', 7, 'N''S''', 0)");
            // the item's details: its batch template and batch settings (for SAP documents not accessible and in
            // inspection; for ProcessForce's own locked and on hold), batches valid 10 days, and its revision
            host.Execute("INSERT INTO \"@CT_PF_OIDT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_BtchTmpl\", \"U_ExpTyp\", \"U_Expiry\", \"U_Consume\", \"U_ShelfTime\", " +
                "\"U_ExpWarn\", \"U_ConsWarn\", \"U_InspDays\", \"U_SapDfBS\", \"U_SapDfQCS\", \"U_PFDfBS\", \"U_PFDfQCS\") VALUES ('1', '1', 1, 'GLUE', 'BT', 'N', 'Y', 'N', '10d', 2, 0, 0, 'A', 'I', 'L', 'H')");
            host.Execute("INSERT INTO \"@CT_PF_IDT1\" (\"Code\", \"LineId\", \"U_ParentItemCode\", \"U_Code\", \"U_Description\") VALUES ('1', 1, 'GLUE', 'code00', 'First mix')");

            var batches = Ok(host.Send(HttpMethod.Get, "processforce/api/BatchTemplate/GenerateBatches/GLUE/code00/2/true"));
            Assert.Equal(new[] { "G-GLUE-7", "G-GLUE-8" }, batches.Select(b => (string)b["DistNumber"]));
            Assert.All(batches, b => Assert.Equal((int)CylaLia.ProcessForce.API.Documents._Other_.AdditionalBatchDetails.BatchStatus.NotAccesible, (int)b["Status"]));
            Assert.All(batches, b => Assert.Equal("I", (string)b["QCStatusStr"]));
            Assert.All(batches, b => Assert.Equal("First mix", (string)b["RevisionDscription"]));
            Assert.All(batches, b => Assert.Equal(2, ((DateTime)b["ExpiryDate"] - (DateTime)b["WarningExpiryDate"]).TotalDays));
            Assert.Equal(9, Convert.ToInt32(host.Scalar("SELECT \"U_Counter\" FROM \"@CT_PF_OBTM\" WHERE \"Code\" = 'BT'")));
        }

        /// <summary>
        /// J14 performance indicator (MultiStatePerformanceIndicator): the manufacturing orders' operation resources
        /// grouped by resource and filtered by order, their planned quantities and times summed, the quantities booked
        /// on the orders' time recordings (run and setup) as actual, and the expected quantity at the actual run time.
        /// </summary>
        [Fact]
        public void PerformanceIndicatorSumsTheOrdersResourcesByResource()
        {
            Install("Documents.ManufacturingOrder.ManufacturingOrder");
            Install("Documents.Resource.Resource");
            Install("Documents.OperationTimeRecording.OperationTimeRecording");
            host.Execute("INSERT INTO \"@CT_PF_ORSC\" (\"Code\", \"Name\", \"DocEntry\", \"U_RscCode\", \"U_RscGrpCode\") VALUES ('OVEN', 'OVEN', 1, 'OVEN', 'HEAT')");
            host.Execute("INSERT INTO \"@CT_PF_OMOR\" (\"DocEntry\", \"DocNum\", \"U_ItemCode\") VALUES (1, 1, 'BUN'), (2, 2, 'BUN'), (3, 3, 'PIE')");
            // each order's oven line: planned 100 in 10 hours (run), 1 hour setup; the third order is filtered out
            host.Execute("INSERT INTO \"@CT_PF_MOR16\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_OprCode\", \"U_RscCode\", \"U_PlannedQty\", \"U_RunTime\", \"U_SetupTime\", \"U_ActRun\", \"U_ActSetup\") " +
                "VALUES (1, 1, 1, 'BAKE', 'OVEN', 100, 10, 1, 4, 1), (2, 1, 1, 'BAKE', 'OVEN', 100, 10, 1, 6, 0), (3, 1, 1, 'BAKE', 'OVEN', 500, 10, 1, 10, 1)");
            // booked on the orders' oven lines: 30 and 45 run, 5 setup (time types 3 and 4)
            host.Execute("INSERT INTO \"@CT_PF_OTR1\" (\"DocEntry\", \"LineId\", \"U_BaseEntry\", \"U_BaseLineNum\", \"U_TimeType\", \"U_NetQty\") " +
                "VALUES (1, 1, 1, 1, '3', 30), (1, 2, 2, 1, '3', 45), (1, 3, 1, 1, '4', 5), (1, 4, 3, 1, '3', 400)");

            var rows = Ok(host.Send(HttpMethod.Post, "processforce/api/MultiStatePerformanceIndicator/MultiStatePerformanceIndicator", new
            {
                IncludePlnQty = 1, IncludeActQtyRun = 1, IncludeActQtySetup = 1, IncludePlnTimeRun = 1, IncludeActTimeRun = 1,
                IncludeGrpU_RscCode = 1, IncludeGrpU_RscGrpCode = 1, FilterDocEntry = new[] { 1, 2 }
            }));
            var oven = rows.Single();
            Assert.Equal("OVEN", (string)oven["U_RscCode"]);
            Assert.Equal("HEAT", (string)oven["U_RscGrpCode"]);
            Assert.Equal(200m, (decimal)oven["PlnQty"]);
            Assert.Equal(75m, (decimal)oven["ActQtyRun"]);
            Assert.Equal(5m, (decimal)oven["ActQtySetup"]);
            Assert.Equal(80m, (decimal)oven["ActQtyCalc"]);
            // 200 planned in 20 hours, 10 hours run: 100 expected
            Assert.Equal(100m, (decimal)oven["ExpQtyCalc"]);
            Assert.Equal(0m, (decimal)oven["PlnTimeSetup"]); // not asked for
        }

        /// <summary>
        /// J12 BP lead times: the rule checks over the API (BPLeadTime/CheckIfVendorLeadTimeRuleAlreadyExists,
        /// GetVendorLeadTimeRuleCodes): a vendor's rule for an address and shipping type exists, except for the rule
        /// being edited itself; another shipping type has none.
        /// </summary>
        [Fact]
        public void VendorLeadTimeRuleIsFoundByItsKeyUnlessItIsTheOneEdited()
        {
            Install("Documents.MRP.BPLeadTime.BPLeadTime");
            host.Execute("INSERT INTO \"@CT_PF_OBLT\" (\"Code\", \"Name\", \"DocEntry\", \"U_CardCode\", \"U_Address\", \"U_TrnspCode\") VALUES ('R1', 'R1', 1, 'V100', 'DOCK', 2)");

            Assert.True((bool)Ok(host.Send(HttpMethod.Get, "processforce/api/BPLeadTime/CheckIfVendorLeadTimeRuleAlreadyExists/V100/DOCK/2")));
            Assert.False((bool)Ok(host.Send(HttpMethod.Get, "processforce/api/BPLeadTime/CheckIfVendorLeadTimeRuleAlreadyExists/V100/DOCK/2/R1")));
            Assert.False((bool)Ok(host.Send(HttpMethod.Get, "processforce/api/BPLeadTime/CheckIfVendorLeadTimeRuleAlreadyExists/V100/DOCK/3")));
            Assert.Equal(new[] { "R1" }, Ok(host.Send(HttpMethod.Get, "processforce/api/BPLeadTime/GetVendorLeadTimeRuleCodes/V100/DOCK/2")).Select(c => (string)c));
        }

        /// <summary>
        /// The event-bus job AdditionalBatchDetailsSynchronizerEB: on the message of an additional batch's update
        /// (CT_PF_AdditonalBatch, U) its details reach SAP's batch (OBTN) through the DI API's batch number details
        /// service, ProcessForce's fields and a customer's field of both tables included.
        /// </summary>
        [Fact]
        public void AdditionalBatchDetailsReachSapsBatchOnTheirUpdateMessage()
        {
            Install("Documents.AdditionalBatchDetails.AdditionalBatchDetails");
            // SAP's batch table, with ProcessForce's fields (its installer adds them to OBTN) and a customer's field on both
            host.Execute("CREATE TABLE \"OBTN\" (\"AbsEntry\" integer, \"ItemCode\" varchar(50), \"itemName\" varchar(100), \"SysNumber\" integer, \"DistNumber\" varchar(36), " +
                "\"MnfSerial\" varchar(36), \"LotNumber\" varchar(36), \"ExpDate\" timestamp, \"MnfDate\" timestamp, \"InDate\" timestamp, \"Status\" varchar(1), \"Notes\" text)");
            foreach (var name in new[] { "ExpiryTime", "SupNumber", "BaseEntry", "BaseType", "ConsDate", "InDate", "LstInDate", "MnfDocEntry", "NxtInDate", "Revision",
                "RevisionDesc", "WCoDate", "WExDate", "QCADate", "QCSDate", "QCAction", "QCStatus", "Remarks", "BestBefDate", "Origin" })
            {
                var type = typeof(IAdditionalBatchDetails).GetProperty("U_" + name).PropertyType;
                UserField("OBTN", name, type == typeof(DateTime) ? BoFieldTypes.db_Date : type == typeof(int) ? BoFieldTypes.db_Numeric : BoFieldTypes.db_Alpha);
            }
            UserField("OBTN", "Colour", BoFieldTypes.db_Alpha);
            UserField("@CT_PF_OABT", "Colour", BoFieldTypes.db_Alpha);
            host.Execute("INSERT INTO \"OBTN\" VALUES (1, 'PAINT', 'Paint', 1, 'B-1', 'M-1', 'L-1', NULL, NULL, '2026-01-05', '0', NULL)");
            // the additional batch details of batch B-1 as the user left them
            host.Execute("INSERT INTO \"@CT_PF_OABT\" (\"Code\", \"Name\", \"DocEntry\", \"U_ItemCode\", \"U_SysNumber\", \"U_DistNumber\", \"U_MnfSerial\", \"U_LotNumber\", " +
                "\"U_Notes\", \"U_Status\", \"U_QCStatus\", \"U_QCAction\", \"U_Revision\", \"U_ExpiryDate\", \"U_Origin\", \"U_Colour\") " +
                "VALUES ('AB1', 'AB1', 1, 'PAINT', 1, 'B-1', 'M-9', 'L-9', 'Lid dented', 'L', 'F', 'S', 'R2', '2027-05-31', 'DE', 'Red')");

            // The host's job runs on SAP's message (published again until the host has subscribed).
            var publisher = new EventBusClient(host.Hub.Url);
            Assert.True(publisher.InitConnection().Wait(10000));
            for (var i = 0; i < 60 && (string)host.Scalar("SELECT \"LotNumber\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1") != "L-9"; i++)
            {
                publisher.Publish("{\"Code\": \"AB1\"}", companySchema: host.CompanyDB, contentType: "CT_PF_AdditonalBatch", actionType: "U",
                    eventType: "SAPB1Object", publisherApp: "SAPB1", publisher: "AppEngine");
                Thread.Sleep(1000);
            }
            Assert.Equal("L-9", host.Scalar("SELECT \"LotNumber\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("M-9", host.Scalar("SELECT \"MnfSerial\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("Lid dented", host.Scalar("SELECT \"Notes\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("2", host.Scalar("SELECT \"Status\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1")); // locked
            Assert.Equal(new DateTime(2027, 5, 31), host.Scalar("SELECT \"ExpDate\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("F", host.Scalar("SELECT \"U_QCStatus\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("S", host.Scalar("SELECT \"U_QCAction\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("R2", host.Scalar("SELECT \"U_Revision\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("DE", host.Scalar("SELECT \"U_Origin\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("Red", host.Scalar("SELECT \"U_Colour\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
            Assert.Equal("B-1", host.Scalar("SELECT \"DistNumber\" FROM \"OBTN\" WHERE \"AbsEntry\" = 1"));
        }

        /// <summary>
        /// The background job ManufacturingOrderWizardRecoverJob, run as the host runs background jobs
        /// (api/AEComponents/RunBackgroundJob): a wizard cut off while generating is marked failed and ready to
        /// generate again; one cut off while running has its running orders failed and is partially completed.
        /// </summary>
        [Fact]
        public void InterruptedWizardsAreRecoveredByTheBackgroundJob()
        {
            Install("Documents.ManufacturingOrderWizard.ManufacturingOrderWizard");
            // X generating, R running; orders (each of an item: a row without one is an empty row): R running, C created
            host.Execute("INSERT INTO \"@CT_PF_OMOW\" (\"Code\", \"Name\", \"DocEntry\", \"U_Status\", \"U_IntGenReady\") VALUES ('W1', 'W1', 1, 'X', 'N'), ('W2', 'W2', 2, 'R', 'N')");
            host.Execute("INSERT INTO \"@CT_PF_MOW2\" (\"Code\", \"LineId\", \"U_LineNum\", \"U_ItemCode\", \"U_Status\") VALUES ('W2', 1, 1, 'PAINT', 'R'), ('W2', 2, 2, 'LID', 'C')");

            var run = host.Send(HttpMethod.Post, "api/AEComponents/RunBackgroundJob", new { PluginID = "ProcessForce", JobID = "ManufacturingOrderWizardRecoverJob" });
            Assert.True(run.IsSuccessStatusCode, run.Content.ReadAsStringAsync().Result);
            Assert.True(SpinWait.SpinUntil(() => (long)host.Scalar("SELECT count(*) FROM \"@CT_PF_OMOW\" WHERE \"U_Status\" IN ('X', 'R')") == 0, 30000), "the wizards were not recovered");

            Assert.Equal("F", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OMOW\" WHERE \"Code\" = 'W1'"));
            Assert.Equal("Y", host.Scalar("SELECT \"U_IntGenReady\" FROM \"@CT_PF_OMOW\" WHERE \"Code\" = 'W1'"));
            Assert.Equal("Tree generation was interupted", host.Scalar("SELECT \"U_LastErrorMsg\" FROM \"@CT_PF_OMOW\" WHERE \"Code\" = 'W1'"));
            Assert.Equal("P", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_OMOW\" WHERE \"Code\" = 'W2'"));
            Assert.Equal("F", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_MOW2\" WHERE \"Code\" = 'W2' AND \"U_LineNum\" = 1"));
            Assert.Equal("Tree generation was interupted", host.Scalar("SELECT \"U_LastErrorMsg\" FROM \"@CT_PF_MOW2\" WHERE \"Code\" = 'W2' AND \"U_LineNum\" = 1"));
            Assert.Equal("C", host.Scalar("SELECT \"U_Status\" FROM \"@CT_PF_MOW2\" WHERE \"Code\" = 'W2' AND \"U_LineNum\" = 2"));
        }

        /// <summary>A user field on a table, as an add-on's installer adds it.</summary>
        private void UserField(string table, string name, BoFieldTypes type)
        {
            var field = (UserFieldsMD)Company.GetBusinessObject(BoObjectTypes.oUserFields);
            field.TableName = table;
            field.Name = name;
            field.Description = name;
            field.Type = type;
            field.EditSize = type == BoFieldTypes.db_Numeric ? 11 : type == BoFieldTypes.db_Alpha ? 254 : 0;
            Assert.True(field.Add() == 0, Company.GetLastErrorDescription());
        }

        private void Missing(string path)
        {
            var answer = host.Send(HttpMethod.Get, path);
            Assert.True(answer.StatusCode == HttpStatusCode.NotFound, path + ": " + answer.Content.ReadAsStringAsync().Result);
        }

        private void Install(string bean) => PfObjects.Install(Company, bean);

        private JToken Ok(HttpResponseMessage answer)
        {
            var text = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.StatusCode == HttpStatusCode.OK, answer.RequestMessage.RequestUri + ": " + text);
            return JToken.Parse(text);
        }

        /// <summary>The DI company of the test's session (the host keeps it in Core's connections under the session's token).</summary>
        private Company Company =>
            DIConnectionFactory.Connections.Values.Select(c => c.GetCompany()).First(c => c.CompanyDB == host.CompanyDB);
    }
}
