/*
 * Runs the serialization module against the test company. The constructor installs the module's
 * definitions before each test, and one test checks what the installer created and that no further
 * update is needed. The other tests first call CoreManager.InitializeLibrary with the module's
 * info, then get UDOs by code. They check stored values, the refusal of a repeated outgoing
 * serial, and the employee names read from OHEM.
 */
using CylaLia.Core2;
using CylaLia.Core2.DI.Setup.UDO;
using CylaLia.Serialization.DBInstall;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionSerialNumber;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using CylaLia.Serialization.Objects.SerializationTransactions;
using Xunit;

namespace CylaLia.Serialization.Tests
{
    /// <summary>
    /// The serialization module's jobs through its own classes on the stand-in company: its installer
    /// (the steps of Install.Setup on the test's company) and a serialization document added and read.
    /// </summary>
    public class SerializationJobsTests : IClassFixture<TestCompany>
    {
        /// <summary>
        /// Passed to Setup as each of the five name arguments after the assembly.
        /// </summary>
        private const string DbInstall = "CylaLia.Serialization.DBInstall";
        private readonly TestCompany db;

        public SerializationJobsTests(TestCompany db)
        {
            this.db = db;
            // This runs for every test, since xUnit makes a new instance per test. Installed only
            // updates when the setup reports an update is required.
            Installed(db);
        }

        /// <summary>As Install.Setup: the DBInstall definitions and the item field, when the setup asks for them.</summary>
        private static Setup Installed(TestCompany db)
        {
            // BaseLibInformation is set before IsUpdateRequiredNew and Update are called.
            var setup = new Setup(db.Token, CustomUdoFields.getCustomFields(), false, typeof(SerializationInfo).Assembly, DbInstall, DbInstall, DbInstall, DbInstall, DbInstall);
            setup.BaseLibInformation = new SerializationInfo();
            if (setup.IsUpdateRequiredNew(true))
            {
                var result = setup.Update();
                Assert.True(result.Success, result.ToString());
            }
            return setup;
        }

        [Fact]
        public void InstallerCreatesTheSerializationObjects()
        {
            // CT_SR_Doc_SN must be registered once in OUDO over table CT_SR_OSDS, and its user
            // table @CT_SR_OSDS must carry U_SN. The item table OITM must have gained
            // U_CTSRSerialization.
            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM \"OUDO\" WHERE \"Code\" = @p0 AND \"TableName\" = @p1", "CT_SR_Doc_SN", "CT_SR_OSDS"));
            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_name = @p0 AND column_name = @p1", "@CT_SR_OSDS", "U_SN"));
            Assert.Equal(1L, db.Scalar("SELECT count(*) FROM information_schema.columns WHERE table_name = @p0 AND column_name = @p1", "OITM", "U_CTSRSerialization"));
            // A fresh Setup on the installed company must report that no update is needed.
            Assert.False(Installed(db).IsUpdateRequiredNew(false));
        }

        [Fact]
        public void SerialNumberDocumentIsAddedAndReadBack()
        {
            CoreManager.InitializeLibrary(new SerializationInfo());
            var document = (ITransactionSerialNumber)CoreManager.GetUDO(db.Token, "CT_SR_Doc_SN");
            document.U_ItemCode = "SERIAL-ITEM";
            document.U_Revision = "R1";
            document.U_SN = "SN-0001";
            document.U_Direction = "Out";
            Assert.Equal(0, document.Add());

            var read = (ITransactionSerialNumber)CoreManager.GetUDO(db.Token, "CT_SR_Doc_SN");
            // The Code that document holds after Add is the key the second instance reads it back
            // by.
            Assert.Equal(0, read.GetByKey(document.Code));
            Assert.Equal("SN-0001", read.U_SN);
            Assert.Equal("SERIAL-ITEM", read.U_ItemCode);
            // A second outgoing document for the same serial is refused.
            var again = (ITransactionSerialNumber)CoreManager.GetUDO(db.Token, "CT_SR_Doc_SN");
            again.U_ItemCode = "SERIAL-ITEM";
            again.U_Revision = "R1";
            again.U_SN = "SN-0001";
            again.U_Direction = "Out";
            // The same item, revision, serial and Out direction make the second Add throw a
            // UDOException whose message contains "already exist".
            var refused = Assert.Throws<CylaLia.Core2.Beans.UDOException>(() => again.Add());
            Assert.Contains("already exist", refused.Message);
        }

        [Fact]
        public void ClusterizationStorageUnitKeepsTheCodeItIsAddedWith()
        {
            // The WMS code generator that the document's own storage units take their codes from.
            db.Scalar("CREATE OR REPLACE PROCEDURE \"CT_WMS_CodeGenerator\" (TableName varchar, CodeLength int, INOUT \"Code\" varchar DEFAULT NULL) LANGUAGE plpgsql AS $$ BEGIN \"Code\" := 'WMS-CODE'; END $$");
            CoreManager.InitializeLibrary(new SerializationInfo());
            var unit = (CATransactionStorageUnitHierarchy)CoreManager.GetUDO(db.Token, "CT_SR_CA_Doc_SU");
            // The procedure would give WMS-CODE, yet the row is looked up under SU-COPY, so the
            // Code set here must be the one stored.
            unit.Code = "SU-COPY";
            unit.U_Direction = "In";
            unit.U_SSCC = "SSCC-COPY";
            Assert.Equal(0, unit.Add());
            Assert.Equal("SSCC-COPY", db.Scalar("SELECT \"U_SSCC\" FROM \"@CT_SR_OCAU\" WHERE \"Code\" = 'SU-COPY'"));
        }

        [Fact]
        public void SerializationTransactionNamesItsEmployee()
        {
            // SAP's employees (OHEM).
            db.Scalar("CREATE TABLE IF NOT EXISTS \"OHEM\" (\"empID\" integer PRIMARY KEY, \"firstName\" varchar(50), \"lastName\" varchar(50))");
            // ON CONFLICT DO NOTHING keeps the insert from failing when employee 7 already exists.
            db.Scalar("INSERT INTO \"OHEM\" (\"empID\", \"firstName\", \"lastName\") VALUES (7, 'Anna', 'Berg') ON CONFLICT DO NOTHING");
            CoreManager.InitializeLibrary(new SerializationInfo());
            var transaction = (ISerializationTransactions)CoreManager.GetUDO(db.Token, "CT_SR_Transactions");
            // Setting U_EmplID alone must make both name properties return the OHEM row's names.
            transaction.U_EmplID = 7;
            Assert.Equal("Anna", transaction.DS_EmployeeFirstName);
            Assert.Equal("Berg", transaction.DS_EmployeeLastName);
        }
    }
}
