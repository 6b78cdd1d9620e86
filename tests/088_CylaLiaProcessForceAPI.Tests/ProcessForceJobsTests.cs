/*
 * Exercises the ProcessForce API against one company database shared by the whole "company"
 * collection. Each test makes API objects through the company's CreatePFObject, then checks the
 * result either through the objects themselves or with raw SQL through db.Scalar, which reads the
 * database on a separate connection. The fixture is shared, so rows a test adds stay for the tests
 * after it. Tests that need a ProcessForce table install it only when its user table is missing.
 * The last test runs a local HTTP listener to capture the printer name the label client sends.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Licencing;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BatchTemplate;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning;
using CylaLia.ProcessForce.API.Documents.Wordbook;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Generators;
using CylaLia.ProcessForce.API.PrintLabels;
using CylaLia.ProcessForce.API.PrintLabels.Data;
using Newtonsoft.Json.Linq;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// The ProcessForce API's jobs through its own classes on the stand-in company: the company connected by
    /// token, a ProcessForce transaction, the licence gate in front of the licensed objects, and a bill of materials.
    /// </summary>
    [Collection("company")]
    public class ProcessForceJobsTests
    {
        /// <summary>
        /// The collection fixture: xunit builds it once and injects the same instance into every
        /// test class of the "company" collection.
        /// </summary>
        private readonly TestCompany db;

        public ProcessForceJobsTests(TestCompany db)
        {
            this.db = db;
            // xunit builds a new class instance for each test, so this runs before every test and
            // reopens the gate even if an earlier test closed it.
            LicenceGate.BehindTheGate();
        }

        [Fact]
        public void CompanyConnectsByToken()
        {
            Assert.True(db.Company.IsConnected);
            Assert.Equal(db.Token, db.Company.Token);
            // Assert.Same checks identity: the token must resolve to the very SAP company object
            // the ProcessForce company holds, not an equal second one.
            Assert.Same(ConnectionHolder.GetCompany(db.Token), db.Company.SapCompany);
        }

        [Fact]
        public void WorkInAProcessForceTransactionIsRolledBack()
        {
            // The Wordbook add below happens inside this transaction.
            db.Company.StartTransaction();
            Assert.True(db.Company.InTransaction);
            var word = (IWordbook)db.Company.CreatePFObject(ObjectTypes.Wordbook);
            word.U_WordCode = "ROLLED";
            word.U_WordName = "Rolled back";
            Assert.Equal(0, word.Add());
            // seen inside the transaction, on the company's own connection
            Assert.Equal(word.Code, CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(db.Token, "@CT_PF_OWRD", "Code", "U_WordCode", "ROLLED"));
            db.Company.EndTransaction(StopTransactionType.Rollback);

            Assert.False(db.Company.InTransaction);
            // db.Scalar opens its own Npgsql connection and sees only committed data, so a count
            // of 0 shows the rollback reached the database; PostgreSQL's count(*) is bigint, hence
            // 0L.
            Assert.Equal(0L, db.Scalar("SELECT count(*) FROM \"@CT_PF_OWRD\" WHERE \"U_WordCode\" = 'ROLLED'"));
        }

        [Fact]
        public void LicensedObjectIsRefusedWithoutALicenceAndReadBehindTheGate()
        {
            // With the licence server refusing, creating the object already throws, before any
            // field is set.
            LicenceGate.ServerRefuses();
            Assert.Throws<NoLicenceException>(() => db.Company.CreatePFObject(ObjectTypes.Wordbook));

            // Reopens the gate for the rest of this test; the constructor reopens it for the tests
            // after it.
            LicenceGate.BehindTheGate();
            var word = (IWordbook)db.Company.CreatePFObject(ObjectTypes.Wordbook);
            word.U_WordCode = "GATE";
            word.U_WordName = "Behind the gate";
            Assert.Equal(0, word.Add());
            // A fresh object reads by the key Add assigned, so the name checked comes from the
            // database and not from word's own fields.
            var read = (IWordbook)db.Company.CreatePFObject(ObjectTypes.Wordbook);
            Assert.Equal(0, read.GetByKey(word.Code));
            Assert.Equal("Behind the gate", read.U_WordName);
        }

        [Fact]
        public void BillOfMaterialsWithLinesIsAddedReadByKeyUpdatedAndMadeIntoAManufacturingOrder()
        {
            // The warehouse and items are SAP objects, made through the plain DI company the token
            // maps to rather than through ProcessForce.
            var company = ConnectionHolder.GetCompany(db.Token);
            var warehouse = (Warehouses)company.GetBusinessObject(BoObjectTypes.oWarehouses);
            warehouse.WarehouseCode = "BOMWH";
            warehouse.WarehouseName = "BOM warehouse";
            Assert.Equal(0, warehouse.Add());
            foreach (var code in new[] { "BOMFG", "BOMC1", "BOMC2" })
            {
                var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
                item.ItemCode = code;
                item.ItemName = "Item " + code;
                item.InventoryUOM = "kg";
                item.DefaultWarehouse = "BOMWH";
                item.InventoryItem = BoYesNoEnum.tYES;
                item.ManageBatchNumbers = BoYesNoEnum.tNO;
                item.ManageSerialNumbers = BoYesNoEnum.tNO;
                item.Frozen = BoYesNoEnum.tNO;
                Assert.Equal(0, item.Add());
                // Writes the item's OITW row directly with SQL.
                db.ItemInWarehouse(code, "BOMWH");
                // ProcessForce keeps an item's own data (yield, formulas, revisions) in its item details.
                var details = (IItemDetails)db.Company.CreatePFObject(ObjectTypes.ItemDetails);
                details.U_ItemCode = code;
                Assert.Equal(0, details.Add());
            }

            var bom = (IBillOfMaterial)db.Company.CreatePFObject(ObjectTypes.BillOfMaterial);
            bom.U_ItemCode = "BOMFG";
            bom.U_Revision = "code00";
            // Header quantity 1 is the base for the lines: 2 of BOMC1 and 3 of BOMC2 per unit of
            // BOMFG.
            bom.U_Quantity = 1;
            bom.U_WhsCode = "BOMWH";
            bom.Items.U_ItemCode = "BOMC1";
            bom.Items.U_Quantity = 2;
            bom.Items.U_WhsCode = "BOMWH";
            // Items.Add appends a line and moves to it, so the next fields fill the second line;
            // the last line needs no Add before bom.Add, and the read-back expects 2 lines.
            bom.Items.Add();
            bom.Items.U_ItemCode = "BOMC2";
            bom.Items.U_Quantity = 3;
            bom.Items.U_WhsCode = "BOMWH";
            Assert.Equal(0, bom.Add());

            var read = (IBillOfMaterial)db.Company.CreatePFObject(ObjectTypes.BillOfMaterial);
            Assert.Equal(0, read.GetByKey(bom.Code));
            Assert.Equal("BOMFG", read.U_ItemCode);
            Assert.Equal(2, read.Items.Count);
            // Lines are indexed from 0, so index 1 is the second line, BOMC2.
            read.Items.SetCurrentLine(1);
            Assert.Equal("BOMC2", read.Items.U_ItemCode);
            read.Items.U_Quantity = 5;
            Assert.Equal(0, read.Update());

            // Checks the update in the child table on a separate connection; @p0 is bound to
            // bom.Code by Scalar's p-numbered parameters.
            Assert.Equal(5.0, System.Convert.ToDouble(db.Scalar("SELECT \"U_Quantity\" FROM \"@CT_PF_BOM1\" WHERE \"Code\" = @p0 AND \"U_ItemCode\" = 'BOMC2'", bom.Code)));

            // A manufacturing order for 4 made from it: the bill's lines, their quantities for 4 by the items' formula.
            var order = (IManufacturingOrder)db.Company.CreatePFObject(ObjectTypes.ManufacturingOrder);
            order.U_RequiredDate = System.DateTime.Today.AddDays(7);
            order.U_BOMCode = bom.Code;
            order.U_Quantity = 4;
            Assert.Equal(0, order.Add());
            Assert.Equal("BOMFG", db.Scalar("SELECT \"U_ItemCode\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = @p0", order.DocEntry));
            // 20 = 4 ordered × 5 per unit, BOMC2's updated quantity rather than the original 3, so
            // the order must read the bill as stored after the update.
            Assert.Equal(20.0, System.Convert.ToDouble(db.Scalar("SELECT \"U_Result\" FROM \"@CT_PF_MOR3\" WHERE \"DocEntry\" = @p0 AND \"U_ItemCode\" = 'BOMC2'", order.DocEntry)));
        }

        [Fact]
        public void SimpleProductionPlanIsAddedWithItsCodeOnEveryOperationLine()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            // Installs the planning object only when its user table is missing, so the install
            // happens once per database.
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OSPP"))
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.SimpleProductionPlanning.SimpleProductionPlanning");

            // The plan's code is set first, its second operation line added after it.
            var plan = (ISimpleProductionPlanning)db.Company.CreatePFObject(ObjectTypes.SimpleProductionPlanning);
            plan.U_SppCode = "PLAN1";
            plan.U_SppRscCode = "RSC1";
            plan.U_SppDate = System.DateTime.Today;
            // MorDocEntry 1 names no order made here; only the number of lines and their plan code
            // are checked.
            plan.Operations.U_MorDocEntry = 1;
            plan.Operations.U_OprCode = "OP10";
            plan.Operations.Add();
            plan.Operations.U_MorDocEntry = 1;
            plan.Operations.U_OprCode = "OP20";
            Assert.Equal(0, plan.Add());

            // Both operation lines must carry PLAN1, including the second one, which was added
            // after the header's code was set.
            Assert.Equal(2L, db.Scalar("SELECT count(*) FROM \"@CT_PF_SPP1\" WHERE \"Code\" = @p0 AND \"U_SppCode\" = 'PLAN1'", plan.Code));
        }

        [Fact]
        public void ResourcesAccountingRowWithOnlyTheResourceOffsetAccountIsSaved()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_ORAC"))
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting.ResourcesAccounting");

            var accounting = (IResourcesAccounting)db.Company.CreatePFObject(ObjectTypes.ResourcesAccounting);
            accounting.Code = "RAC1";
            accounting.Name = "Resource offset only";
            // Only the resource offset account is set; every other account column of the row is
            // left unset.
            accounting.Accounts.U_ResOffPlAc = "_SYS00000000001";
            Assert.Equal(0, accounting.Add());

            Assert.Equal("_SYS00000000001", db.Scalar("SELECT \"U_ResOffPlAc\" FROM \"@CT_PF_RAC1\" WHERE \"Code\" = 'RAC1'"));
        }

        [Fact]
        public void AWizardStillGeneratingRefusesASecondGenerationAndKeepsItsStatus()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OMOW"))
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard.ManufacturingOrderWizard");

            // a wizard whose first generation is still running
            var wizard = (IManufacturingOrderWizard)db.Company.CreatePFObject(ObjectTypes.ManufacturingOrderWizard);
            wizard.Code = "MOW1";
            wizard.Name = "Generating";
            // Stored already as Generating, as though a generation were running.
            wizard.U_Status = MORWizardStatus.Generating;
            Assert.Equal(0, wizard.Add());

            // Any exception type passes; after the refusal, neither the in-memory status nor the
            // stored one may have moved.
            Assert.ThrowsAny<System.Exception>(() => wizard.GenerateManufacturingOrdersTree(db.Token));

            Assert.Equal(MORWizardStatus.Generating, wizard.U_Status);
            var read = (IManufacturingOrderWizard)db.Company.CreatePFObject(ObjectTypes.ManufacturingOrderWizard);
            Assert.Equal(0, read.GetByKey("MOW1"));
            Assert.Equal(MORWizardStatus.Generating, read.U_Status);
        }

        [Fact]
        public void PickOrderLineWhoseRevisionChangesIsPlannedFromItsOwnManufacturingOrderLineAfterTheDocumentIsCleaned()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OPOR"))
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.PickOrder.PickOrder");
            // A manufacturing order's two item lines: 10 of PICKA on line 1, 6 of PICKB on line 2.
            db.Scalar("INSERT INTO \"@CT_PF_MOR3\" (\"DocEntry\", \"LineId\", \"U_LineNum\", \"U_ItemCode\", \"U_Revision\", \"U_Result\", \"U_ActualQty\") " +
                "VALUES (9001, 1, 1, 'PICKA', 'code00', 10, 0), (9001, 2, 2, 'PICKB', 'code00', 6, 0)");

            // A pick order's line filled from one of the order's lines as the pick order action fills it, then its
            // revision changed; the document cleaned, filled from the other line and that revision changed.
            var pick = (IPickOrder)db.Company.CreatePFObject(ObjectTypes.PickOrder);
            // OriginalEvent is a non-public instance field of the PickOrder class, reached by
            // reflection; the loop sets it false while a line is filled and true just before the
            // revision change to R2.
            var originalEvent = typeof(IPickOrder).Assembly.GetType("CylaLia.ProcessForce.API.Documents.PickOrder.PickOrder")
                .GetField("OriginalEvent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (var line in new[] { 1, 2 })
            {
                // Clean empties the document at the start of each pass, so the second pass does
                // not begin from the first pass's values.
                pick.Clean();
                originalEvent.SetValue(pick, false);
                pick.RequiredItems.U_BaseEntry = 9001;
                pick.RequiredItems.U_BaseLineNo = line;
                pick.RequiredItems.U_ItemCode = line == 1 ? "PICKA" : "PICKB";
                pick.RequiredItems.U_Revision = "code00";
                originalEvent.SetValue(pick, true);
                pick.RequiredItems.U_Revision = "R2";
            }

            Assert.Equal(1d, pick.RequiredItems.U_SubRatio);
            Assert.Equal(6d, pick.RequiredItems.U_PlannedQty);
        }

        [Fact]
        public void QualityControlTestStoredAsPassedIsUpdatedWithoutMovingItsProtocolsTestDates()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OQCT"))
            {
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol.TestProtocol");
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2.QualityControlTest2");
                // the settings a test reads: batches are neither released nor blocked by its result
                PfObjects.Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, "ReleaseBatchesOnQCTestPass", "BlockBatchesOnQCTestFail");
                // Both switches are set to 'N' so test results leave batches alone; this happens
                // only on the first install, together with the tables.
                db.Scalar("UPDATE \"@CT_PF_CONFIG\" SET \"U_ReleaseBatchesOnQCTestPass\" = 'N', \"U_BlockBatchesOnQCTestFail\" = 'N'");
            }

            var protocol = (ITestProtocol)db.Company.CreatePFObject(ObjectTypes.TestProtocol);
            protocol.U_TestPrclCode = "TP1";
            // Protocol TP1 with a frequency of 2d between tests.
            protocol.U_FrqTimeBtwnTests = "2d";
            Assert.Equal(0, protocol.Add());

            // A test started on the 1st and passed, then a later one started on the 5th and passed.
            var first = (IQualityControlTest2)db.Company.CreatePFObject(ObjectTypes.QualityControlTest2);
            first.U_TestProtocolNo = "TP1";
            first.U_Status = Enumerators.QCDocumentStatus.Started;
            first.U_Created = new System.DateTime(2024, 3, 1);
            first.U_Start = new System.DateTime(2024, 3, 1);
            first.U_TestStatus = Enumerators.QCTestStatus.Passed;
            Assert.Equal(0, first.Add());
            // Takes the key of the test just added, before the second test is added.
            string firstKey = first.GetLastObjectCode().ToString();
            var later = (IQualityControlTest2)db.Company.CreatePFObject(ObjectTypes.QualityControlTest2);
            later.U_TestProtocolNo = "TP1";
            later.U_Status = Enumerators.QCDocumentStatus.Started;
            later.U_Created = new System.DateTime(2024, 3, 5);
            later.U_Start = new System.DateTime(2024, 3, 5);
            later.U_TestStatus = Enumerators.QCTestStatus.Passed;
            Assert.Equal(0, later.Add());

            // The first test read again and updated, still passed.
            var read = (IQualityControlTest2)db.Company.CreatePFObject(ObjectTypes.QualityControlTest2);
            Assert.Equal(0, read.GetByKey(firstKey));
            // Updates with no field changed, so the test is still Passed.
            Assert.Equal(0, read.Update());

            // The protocol's last test date must stay on the 5th, the later test's start; updating
            // the older test must not move it back to the 1st.
            Assert.Equal(new System.DateTime(2024, 3, 5), (System.DateTime)db.Scalar("SELECT \"U_FrqLastTestDate\" FROM \"@CT_PF_OTCL\" WHERE \"U_TestPrclCode\" = 'TP1'"));
        }

        [Fact]
        public void GeneratedBatchesCountTheTemplateCountersTheyTook()
        {
            var company = ConnectionHolder.GetCompany(db.Token);
            if (!((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_OBTM"))
                PfObjects.Install(company, "CylaLia.ProcessForce.API.Documents.BatchTemplate.BatchTemplate");

            var template = (IBatchTemplate)db.Company.CreatePFObject(ObjectTypes.BatchTemplate);
            template.Code = "BTCTR";
            // %Counter% takes the counter's value and || is SQL string concatenation, so counter 5
            // gives B5 and supplier counter 7 gives S7.
            template.U_Template = "'B' || %Counter%";
            template.U_SuppTemplate = "'S' || %Counter%";
            template.U_Counter = 5;
            template.U_SuppCounter = 7;
            Assert.Equal(0, template.Add());
            var item = (Items)company.GetBusinessObject(BoObjectTypes.oItems);
            item.ItemCode = "BTCFG";
            item.ItemName = "Batch counted item";
            item.InventoryItem = BoYesNoEnum.tYES;
            item.ManageBatchNumbers = BoYesNoEnum.tYES;
            Assert.Equal(0, item.Add());
            var details = (IItemDetails)db.Company.CreatePFObject(ObjectTypes.ItemDetails);
            details.U_ItemCode = "BTCFG";
            details.U_InheritBatch = YesNoType.No;
            details.U_BtchTmpl = "BTCTR";
            Assert.Equal(0, details.Add());

            // two batches take two of each counter, which a failed document gives back
            int ctrFormula, ctrSupFormula;
            // Asks for 2 batches with empty strings for the two middle arguments; the out values
            // report how many of each counter were taken.
            var batches = BatchNumberGenerator.GenerateBatches(db.Token, "BTCFG", "", "", 2, out ctrFormula, out ctrSupFormula);
            Assert.Equal(new[] { "B5", "B6" }, batches.Select(b => b.Item1).ToArray());
            Assert.Equal(new[] { "S7", "S8" }, batches.Select(b => b.Item2).ToArray());
            // Two batches from counters 5 and 7 give B5, B6 and S7, S8, which takes 2 of each
            // counter.
            Assert.Equal(new[] { 2, 2 }, new[] { ctrFormula, ctrSupFormula });
        }

        [Fact]
        public void ALabelRowWithAnEmptyPrinterIsSentToTheGivenPrinter()
        {
            // the label print service on this machine, answering the one request it takes
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            using (var service = new HttpListener())
            {
                service.Prefixes.Add(url);
                service.Start();
                // Serves exactly one request on a background task and returns the "printer" field
                // of its JSON body.
                var printer = Task.Run(() =>
                {
                    var context = service.GetContext();
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.Close();
                    return (string)JObject.Parse(body)["printer"];
                });

                // One row with an empty Printer column; FROM DUMMY is HANA's one-row table.
                var query = new QueryManager { CommandText = "SELECT '' AS \"Printer\", 'LBL1' AS \"ItemCode\" FROM DUMMY" };
                using (var rows = query.Execute(db.Token))
                {
                    var request = RequestData.CreateRequests(rows).Single();
                    // The row's printer is empty, so the request must go to ZEBRA1, the printer
                    // passed to Send; Send has to report true.
                    Assert.True(request.Send(new PrintingClient(url), new UserPrinter("manager", 1, db.Name, 3, 0), 3, "ZEBRA1", "SAP", db.Token));
                }
                // Result blocks until the listener has received the request.
                Assert.Equal("ZEBRA1", printer.Result);
            }
        }
    }
}
