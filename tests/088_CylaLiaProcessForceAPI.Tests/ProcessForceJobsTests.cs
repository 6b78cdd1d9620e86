using CylaLia.Core.Connection;
using CylaLia.Core.Licencing;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Wordbook;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// The ProcessForce API's jobs through its own classes on the stand-in company: the company connected by
    /// token, a ProcessForce transaction, and the licence gate in front of the licensed objects.
    /// </summary>
    [Collection("company")]
    public class ProcessForceJobsTests
    {
        private readonly TestCompany db;

        public ProcessForceJobsTests(TestCompany db)
        {
            this.db = db;
            LicenceGate.BehindTheGate();
        }

        [Fact]
        public void CompanyConnectsByToken()
        {
            Assert.True(db.Company.IsConnected);
            Assert.Equal(db.Token, db.Company.Token);
            Assert.Same(ConnectionHolder.GetCompany(db.Token), db.Company.SapCompany);
        }

        [Fact]
        public void WorkInAProcessForceTransactionIsRolledBack()
        {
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
            Assert.Equal(0L, db.Scalar("SELECT count(*) FROM \"@CT_PF_OWRD\" WHERE \"U_WordCode\" = 'ROLLED'"));
        }

        [Fact]
        public void LicensedObjectIsRefusedWithoutALicenceAndReadBehindTheGate()
        {
            LicenceGate.ServerRefuses();
            Assert.Throws<NoLicenceException>(() => db.Company.CreatePFObject(ObjectTypes.Wordbook));

            LicenceGate.BehindTheGate();
            var word = (IWordbook)db.Company.CreatePFObject(ObjectTypes.Wordbook);
            word.U_WordCode = "GATE";
            word.U_WordName = "Behind the gate";
            Assert.Equal(0, word.Add());
            var read = (IWordbook)db.Company.CreatePFObject(ObjectTypes.Wordbook);
            Assert.Equal(0, read.GetByKey(word.Code));
            Assert.Equal("Behind the gate", read.U_WordName);
        }
    }
}
