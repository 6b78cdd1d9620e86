/*
 * Each test drives Core2's own classes against a company database given once per class by the
 * TestCompany fixture and addressed everywhere by its token. Most tests create the rows or tables
 * they read with raw SQL through db.Sql, call one Core2 service, and check the service's result or
 * read the stored effect back with db.Scalar. The item master is created by two tests with the
 * same column list and IF NOT EXISTS, so either can run first on the shared database. The last
 * test also opens a separate data-layer connection through a local credential broker and closes it
 * before the broker is disposed.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Database.Bulk;
using CylaLia.License.Data.Models.DatabaseCredentials;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.DI.Tools.Accounting;
using CylaLia.Core2.PrintLabels.Data;
using CylaLia.Core2.Tests.Udo;
using CylaLia.Core2.Translations;
using Xunit;

namespace CylaLia.Core2.Tests
{
    /// <summary>
    /// The jobs Core2 does for the add-ons, through its own classes, on the stand-in company.
    /// </summary>
    public class Core2JobsTests : IClassFixture<TestCompany>
    {
        /// <summary>
        /// Shared by every test in the class; its Token is the key under which ConnectionHolder and
        /// ConnectionManager find the connected company.
        /// </summary>
        private readonly TestCompany db;

        public Core2JobsTests(TestCompany db)
        {
            this.db = db;
        }

        [Fact]
        public void CoreCompanyConnectsThroughLoader()
        {
            Assert.True(db.ConnectResult.Success, db.ConnectResult.ToString());
            Assert.False(string.IsNullOrEmpty(db.Token));
            var company = ConnectionHolder.GetCompany(db.Token);
            Assert.True(company.Connected);
            Assert.Equal(db.Name, company.CompanyDB);
            // DbType is read from ConnectionHolder itself rather than per token, so it reflects
            // the loaded database kind for the whole process.
            Assert.Equal(DatabaseType.Hana, ConnectionHolder.DbType);
        }

        [Fact]
        public void TranslationIsLookedUpInCompanyLanguage()
        {
            // The library must be initialized before the lookup. The argument fills the CYL_Hello
            // message taken from TestLibrary in the company's language.
            CoreManager.InitializeLibrary(new TestLibrary());
            Assert.Equal("Good day, Anna", Translation.GetTranslatedMessage(db.Token, "CYL_Hello", "Anna"));
        }

        [Fact]
        public void SetupInstallsTablesFieldsAndUdo()
        {
            var ns = typeof(Sizes.SizeTable).Namespace;
            // Every namespace argument points to SizeTable's namespace in the test assembly, so
            // Setup reads its definitions from there only.
            var setup = new Setup(db.Token, new List<ICustomField>(), false, typeof(Sizes.SizeTable).Assembly, ns, ns, ns, ns, ns);
            setup.BaseLibInformation = new TestLibrary();
            // True before Update means the size table's objects are not yet installed. The false
            // result at the end shows that Update recorded them.
            Assert.True(setup.IsUpdateRequiredNew(true));
            var result = setup.Update();
            Assert.True(result.Success, result.ToString());
            // The user table's name carries the @ prefix and its field the U_ prefix in the
            // database catalogue.
            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_name = @p0 AND column_name = @p1", "@CYL_SIZE", "U_Width"));
            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM \"OUDO\" WHERE \"Code\" = @p0", "CYL_SIZE"));
            Assert.False(setup.IsUpdateRequiredNew(false));
        }

        [Fact]
        public void DocumentAuthorizationKeepsItsParentEntry()
        {
            var table = new Tasks.TaskTable(ConnectionManager.GetConnection(db.Token));
            // Expected to create the CYL_TASK permission and a CYL_TASK_D permission whose Father
            // column points back to it.
            table.InstallDocumentAuthorization();
            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM \"OUPT\" WHERE \"PermId\" = @p0", "CYL_TASK"));
            Assert.Equal("CYL_TASK", db.Scalar("SELECT \"Father\" FROM \"OUPT\" WHERE \"PermId\" = @p0", "CYL_TASK_D"));
        }

        [Fact]
        public void CachedValueIsBuiltAgainAfterItsFactoryFailed()
        {
            var cache = new CylaLia.BaseLayer.Tools.ThreadSafeInitializatorDictionary<string, string>();
            var calls = 0;
            // calls goes 0→1 on the first call, which throws. Every later call returns "ready".
            System.Func<string> factory = () => calls++ == 0 ? throw new System.InvalidOperationException("offline") : "ready";
            // The failed build must not be stored; otherwise the second Get would return no value
            // or throw again instead of running the factory.
            Assert.Throws<System.InvalidOperationException>(() => cache.Get("COLOR", factory));
            Assert.Equal("ready", cache.Get("COLOR", factory));
        }

        [Fact]
        public void PrintRequestsAreBuiltOnePerRow()
        {
            db.Sql("CREATE TABLE \"CYL_LABEL_ROWS\" (\"ItemCode\" varchar(20), \"Quantity\" numeric(19,6))");
            db.Sql("INSERT INTO \"CYL_LABEL_ROWS\" VALUES ('A1', 1), ('B2', 2), ('C3', 3)");
            var qm = new QueryManager { CommandText = "SELECT \"ItemCode\", \"Quantity\" FROM \"CYL_LABEL_ROWS\" ORDER BY \"ItemCode\"" };
            using (var rs = qm.Execute(db.Token))
            {
                // One request per recordset row, in the query's ORDER BY order: A1, B2, C3.
                var requests = RequestData.CreateRequests(rs);
                Assert.Equal(new[] { "A1", "B2", "C3" }, requests.Select(r => (string)r["ItemCode"]).ToArray());
            }
        }

        [Fact]
        public void PriceIsReadFromPriceList()
        {
            db.Sql("CREATE TABLE IF NOT EXISTS \"ITM1\" (\"ItemCode\" varchar(50), \"PriceList\" integer, \"Price\" numeric(19,6))");
            db.Sql("INSERT INTO \"ITM1\" (\"ItemCode\", \"PriceList\", \"Price\") VALUES ('PRICED', 2, 12.5)");
            // The price list is passed as the string "2" although the column is an integer, and
            // the price comes back as the double 12.5.
            Assert.Equal(12.5, ItemUtils.GetPriceFormPriceList(db.Token, "PRICED", "2"));
        }

        [Fact]
        public void RefreshedItemNameAndUnitAreCached()
        {
            db.Sql("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50) PRIMARY KEY, \"ItemName\" varchar(100), \"InvntryUom\" varchar(20), \"ItmsGrpCod\" integer, \"DfltWH\" varchar(8), \"GLMethod\" integer)");
            db.Sql("INSERT INTO \"OITM\" (\"ItemCode\", \"ItemName\", \"InvntryUom\") VALUES ('BOLT', 'Bolt M8', 'pcs')");
            // Both updates fill static dictionaries keyed by item code, so the cached values
            // outlive this call and are read directly below.
            ItemUtils.UpdateItemName(db.Token, "BOLT");
            ItemUtils.UpdatingItemInventoryUOM(db.Token, "BOLT");
            Assert.Equal("Bolt M8", ItemUtils.ItemNames["BOLT"]);
            Assert.Equal("pcs", ItemUtils.InventoryUOM["BOLT"]);
        }

        [Fact]
        public void CostsByTypeAccountIsReadFromTheWarehouseOfAWarehouseManagedItem()
        {
            db.Sql("CREATE TABLE IF NOT EXISTS \"OITM\" (\"ItemCode\" varchar(50) PRIMARY KEY, \"ItemName\" varchar(100), \"InvntryUom\" varchar(20), \"ItmsGrpCod\" integer, \"DfltWH\" varchar(8), \"GLMethod\" integer)");
            db.Sql("INSERT INTO \"OITM\" (\"ItemCode\", \"ItmsGrpCod\", \"DfltWH\", \"GLMethod\") VALUES ('COSTED', 100, '01', 0)");
            db.Sql("CREATE TABLE IF NOT EXISTS \"OWHS\" (\"WhsCode\" varchar(8) PRIMARY KEY, \"U_CostsAcct\" varchar(15))");
            db.Sql("INSERT INTO \"OWHS\" VALUES ('01', '5010'), ('02', '5020')");
            // The expected 5020 is the account of the warehouse passed in (02), not that of the
            // item's default warehouse 01 (5010).
            Assert.Equal("5020", AccountPicker.GetCostsByTypeAccount("COSTED", "02", db.Token));
        }

        [Fact]
        public void UdoBeanAddedReadUpdatedAndRemoved()
        {
            // The UDO is registered before the library is initialized, so that GetUDO<Color> can
            // resolve the bean.
            new ColorTable(ConnectionManager.GetConnection(db.Token)).Register();
            CoreManager.InitializeLibrary(new TestLibrary());

            var color = CoreManager.GetUDO<Color>(db.Token);
            color.Code = "RED";
            color.Name = "Red";
            color.U_Shade = "dark";
            color.U_Level = 3;
            // Add, Update and Delete return 0 on success, as the DI API's codes do.
            Assert.Equal(0, color.Add());

            var read = CoreManager.GetUDO<Color>(db.Token);
            Assert.Equal(0, read.GetByKey("RED"));
            Assert.Equal("dark", read.U_Shade);
            Assert.Equal(3, read.U_Level);
            read.U_Level = 4;
            Assert.Equal(0, read.Update());
            // Update must write through to the table, not just the bean: level 3 becomes 4 in
            // @CYL_COLOR.
            Assert.Equal(4, db.Scalar("SELECT \"U_Level\" FROM \"@CYL_COLOR\" WHERE \"Code\" = 'RED'"));

            Assert.Equal(0, read.Delete());
            Assert.Equal(0L, db.Scalar("SELECT count(*) FROM \"@CYL_COLOR\""));
        }

        [Fact]
        public void DocumentUdoBeanUpdatedByItsDocEntry()
        {
            new NoteTable(ConnectionManager.GetConnection(db.Token)).Register();
            CoreManager.InitializeLibrary(new TestLibrary());

            var note = CoreManager.GetUDO<Note>(db.Token);
            note.U_Text = "first";
            Assert.Equal(0, note.Add());
            // A document UDO has no Code of its own. GetLastObjectCode gives the new DocEntry,
            // which GetByKey then takes as a string.
            var docEntry = note.GetLastObjectCode().ToString();

            var read = CoreManager.GetUDO<Note>(db.Token);
            Assert.Equal(0, read.GetByKey(docEntry));
            read.U_Text = "second";
            Assert.Equal(0, read.Update());
            // int.Parse guarantees the DocEntry appended into the SQL text is a plain number.
            Assert.Equal("second", db.Scalar("SELECT \"U_Text\" FROM \"@CYL_NOTE\" WHERE \"DocEntry\" = " + int.Parse(docEntry)));
        }

        [Fact]
        public void DecimalQueryParameterKeepsItsPointUnderCommaCulture()
        {
            db.Sql("CREATE TABLE \"CYL_QTY\" (\"Code\" varchar(10), \"Qty\" numeric(19,6))");
            db.Sql("INSERT INTO \"CYL_QTY\" VALUES ('A', 2), ('B', 3)");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Polish culture uses a comma as the decimal separator, so 2.5m formatted by culture
            // would read "2,5".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pl-PL");
            try
            {
                var qm = new QueryManager { CommandText = "SELECT \"Code\" FROM \"CYL_QTY\" WHERE \"Qty\" > @Qty" };
                // Only B (3) is greater than 2.5; A (2) is not. A parameter sent as "2,5" would
                // not give exactly one row, B.
                qm.AddParameter("Qty", 2.5m);
                using (var rs = qm.Execute(db.Token))
                {
                    Assert.False(rs.EoF);
                    Assert.Equal("B", rs.Fields.Item("Code").Value);
                    rs.MoveNext();
                    Assert.True(rs.EoF);
                }
            }
            finally
            {
                // The thread's culture is restored in finally, so later tests on the same thread
                // keep their own culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BulkCopyAndQueryThroughDataLayer()
        {
            // The broker hands out the company's database login encrypted with a salt the company
            // database keeps (table LSTERCES); DataLayer decrypts it and opens its own HANA connection.
            db.Sql("CREATE TABLE \"LSTERCES\" (\"KEY\" varchar(50), \"ENTRY\" varchar(100))");
            // The salt is stored under key CORE2TEST, the key the broker is given next to the
            // encrypted login.
            db.Sql("INSERT INTO \"LSTERCES\" VALUES ('CORE2TEST', 'pepper')");
            db.Sql("CREATE TABLE \"CYL_ROWS\" (\"Code\" varchar(10), \"Qty\" numeric(19,6))");
            var login = DatabaseCredentials.EncryptCredentialsWithSalt(TestCompany.UserName, TestCompany.Password, "pepper");
            using (var broker = new CredentialBroker(new[] { login[0], login[1], "CORE2TEST" }))
            {
                try
                {
                    // The error description is evaluated eagerly as the assertion's message, so it
                    // is available whether or not the connect succeeded.
                    Assert.True(DataLayer.InitializeConnectionSilent(db.Token, "127.0.0.1", broker.Port.ToString()), DataLayer.GetErrorDescription(db.Token));
                    Assert.Equal(DataLayerState.Connected, DataLayer.GetLayerState(db.Token));
                    // Rows go in through the data layer's bulk copy (HanaBulkCopy on the HANA path).
                    var table = new DataTable();
                    table.Columns.Add("Code", typeof(string));
                    table.Columns.Add("Qty", typeof(decimal));
                    table.Rows.Add("A", 1m);
                    table.Rows.Add("B", 2.5m);
                    table.Rows.Add("C", 30m);
                    using (var cn = DataLayer.GetConnection(db.Token))
                    using (var bulk = BulkMassiveCopy.CreateBulkMassiveCopy(cn, BulkMassiveCopyOptions.Default, null))
                    {
                        bulk.DestinationTableName = "CYL_ROWS";
                        bulk.AddColumnsMapping("Code", "Code");
                        bulk.AddColumnsMapping("Qty", "Qty");
                        // Columns are mapped by name, and all three rows of the DataTable are
                        // written to CYL_ROWS.
                        bulk.WriteToServer(table);
                    }
                    // The filter drops A (1), leaving B and C in code order.
                    var qm = new QueryManager { CommandText = "SELECT \"Code\", \"Qty\" FROM \"CYL_ROWS\" WHERE \"Qty\" > 1 ORDER BY \"Code\"" };
                    using (var rs = qm.Execute(db.Token))
                    {
                        // The query manager reports a SQL recordset while the data layer is
                        // connected.
                        Assert.True(qm.IsSQLRecordset);
                        var rows = new List<string>();
                        while (!rs.EoF)
                        {
                            // The value is formatted with the invariant culture, so 2.5 always
                            // prints as "2.5" whatever the thread culture.
                            rows.Add(rs.Fields.Item("Code").Value + "=" + ((double)rs.Fields.Item("Qty").Value).ToString(System.Globalization.CultureInfo.InvariantCulture));
                            rs.MoveNext();
                        }
                        Assert.Equal(new[] { "B=2.5", "C=30" }, rows);
                    }
                }
                finally
                {
                    // In finally so the data layer's state for this token is cleared before the
                    // broker is disposed by its using block.
                    DataLayer.Disconnect(db.Token);
                }
            }
        }
    }
}
