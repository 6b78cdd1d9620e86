using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Setup.UDO;
using CylaLia.Core.DI.Setup.UDO.Model;
using SAPbobsCOM;
using Xunit;

namespace CylaLia.Core.Tests
{
    /// <summary>
    /// Every test in the "client" collection shares one ClientCompany, and xUnit runs them one
    /// after another, so none races another on it.
    /// </summary>
    [Collection("client")]
    public class InstallerTests
    {
        private const string Ns = "CylaLia.Core.Tests.Install.";
        private readonly ClientCompany client;

        public InstallerTests(ClientCompany client)
        {
            this.client = client;
            // xUnit builds a new instance for each test, so Use runs before every test in this
            // class.
            client.Use();
        }

        [Fact]
        public void SetupInstallsItsTablesAndFields()
        {
            var db = client.Database;
            {
                // A SAP table the installer adds a user field to.
                db.Sql("CREATE TABLE \"OITM\" (\"ItemCode\" varchar(50) PRIMARY KEY, \"ItemName\" varchar(200))");
                var grade = new TableCustomField();
                grade.SetTableName("OITM");
                grade.SetName("CT_Grade");
                grade.SetDescription("Grade");
                grade.SetType(BoFieldTypes.db_Alpha);
                grade.SetEditSize(10);

                // Ns ends in a dot, so each argument is a full namespace such as
                // CylaLia.Core.Tests.Install.Tables, where TestOrders sits. Both version callbacks
                // answer 1.0.
                var setup = new Setup("", new List<ICustomField> { grade }, false, typeof(InstallerTests).Assembly.Location,
                    Ns + "Tables", Ns + "Reports", Ns + "Authorizations", Ns + "Actions", Ns + "Alerts", () => 1.0, () => 1.0);

                Assert.True(setup.IsUpdateRequiredNew(false));
                var result = setup.Update();

                // Errors can be null, hence the empty list. On failure the message lists every
                // error the update reported.
                Assert.True(result.Success, string.Join("; ", (result.Errors ?? new List<CylaLia.Core.Exceptions.Error>()).Select(e => e.Message)));
                // The installed columns carry the U_ prefix and the table the @ prefix: Qty and
                // Note in CT_TST_ORD become U_Qty and U_Note in @CT_TST_ORD. The count is compared
                // as a long, and a boxed int would not be equal to it.
                Assert.Equal(2L, db.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_schema = '" + db.Name + "' AND table_name = '@CT_TST_ORD' AND column_name IN ('U_Qty', 'U_Note')"));
                Assert.Equal(1L, db.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_schema = '" + db.Name + "' AND table_name = 'OITM' AND column_name = 'U_CT_Grade'"));
                // Installed once, nothing is left to do.
                Assert.False(new Setup("", new List<ICustomField> { grade }, false, typeof(InstallerTests).Assembly.Location,
                    Ns + "Tables", Ns + "Reports", Ns + "Authorizations", Ns + "Actions", Ns + "Alerts", () => 1.0, () => 1.0).IsUpdateRequiredNew(false));
            }
        }

        [Fact]
        public void ObjectWithoutFindColumnsIsRegisteredAndUpdated()
        {
            // TestLabels sets no find columns. The test passes when registering and updating do
            // not throw.
            var labels = new CylaLia.Core.Tests.Install.Objects.TestLabels();
            labels.Register();

            labels.UpdateUDO();
        }
    }
}

namespace CylaLia.Core.Tests.Install.Tables
{
    using CylaLia.Core.DI.Setup.Attributes;

    /// <summary>A user table the tests' add-on installs: test orders with a quantity and a note.</summary>
    [TableInstall]
    public class TestOrders : UDOManager
    {
        protected override void SetChildTables()
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var qty = new UDOTableField();
            qty.SetName("Qty");
            qty.SetDescription("Quantity");
            qty.SetType(BoFieldTypes.db_Float);
            qty.SetSubType(BoFldSubTypes.st_Quantity);
            var note = new UDOTableField();
            note.SetName("Note");
            note.SetDescription("Note");
            note.SetType(BoFieldTypes.db_Alpha);
            note.SetEditSize(50);
            // A bott_NoObject table, so no object is registered for it.
            return new UDOTable(new List<IUDOField> { qty, note }, "CT_TST_ORD", "Test orders", BoUTBTableType.bott_NoObject);
        }
    }
}

namespace CylaLia.Core.Tests.Install.Objects
{
    /// <summary>A master-data object the tests' add-on registers without find columns.</summary>
    public class TestLabels : UDOManager
    {
        protected override void SetChildTables()
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var label = new UDOTableField();
            label.SetName("Label");
            label.SetDescription("Label");
            label.SetType(BoFieldTypes.db_Alpha);
            label.SetEditSize(20);
            return new UDOTable(new List<IUDOField> { label }, "CT_TST_LBL", "Test labels", BoUTBTableType.bott_MasterData)
            {
                // The registered name and code are both the table's own name.
                RegisteredUDOName = "CT_TST_LBL",
                RegisteredUDOCode = "CT_TST_LBL",
            };
        }
    }
}
