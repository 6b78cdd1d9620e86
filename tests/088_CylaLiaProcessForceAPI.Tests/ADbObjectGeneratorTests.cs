using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Other_.ActionFacts;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// The statements a bean over a user table of no object (an AutoIncrementUDOBean) is written by: an action fact
    /// whose text holds braces is inserted and updated as it is.
    /// </summary>
    [Collection("company")]
    public class ADbObjectGeneratorTests
    {
        private readonly TestCompany db;

        public ADbObjectGeneratorTests(TestCompany db)
        {
            this.db = db;
            LicenceGate.BehindTheGate();
        }

        [Fact]
        public void TextWithBracesIsInsertedAndUpdated()
        {
            PfObjects.Install(ConnectionHolder.GetCompany(db.Token), "CylaLia.ProcessForce.API.Documents._Other_.ActionFacts.ActionFact");
            // ProcessForce's installer numbers the table by its sequence; its Code is the bean's number.
            db.Scalar("CREATE SEQUENCE \"@CT_PF_OFCT_S\"");
            db.Scalar("ALTER TABLE \"@CT_PF_OFCT\" ALTER COLUMN \"Code\" TYPE integer USING \"Code\"::integer");

            var fact = (IActionFact)db.Company.CreatePFObject(ObjectTypes.ActionFact);
            fact.U_ActionID = "Step {1} of {2}";
            Assert.Equal(0, fact.Add());
            Assert.Equal("Step {1} of {2}", db.Scalar("SELECT \"U_ActionID\" FROM \"@CT_PF_OFCT\" WHERE \"Code\" = @p0", fact.Code));

            fact.U_ActionID = "Step {2} of {2}";
            Assert.Equal(0, fact.Update());
            Assert.Equal("Step {2} of {2}", db.Scalar("SELECT \"U_ActionID\" FROM \"@CT_PF_OFCT\" WHERE \"Code\" = @p0", fact.Code));
        }
    }
}
