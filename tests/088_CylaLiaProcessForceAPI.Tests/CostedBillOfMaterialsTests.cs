using CylaLia.Core.Connection;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials;
using Xunit;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// The costed bill of materials (@CT_PF_OCBM) through 088's own object: what it takes to be saved.
    /// </summary>
    [Collection("company")]
    public class CostedBillOfMaterialsTests
    {
        private readonly TestCompany db;

        public CostedBillOfMaterialsTests(TestCompany db)
        {
            this.db = db;
            LicenceGate.BehindTheGate();
        }

        [Fact]
        public void CostedBillOfMaterialsWithoutACostCategoryIsNotSaved()
        {
            // The costed bill's object is installed in the shared company before one can be
            // created.
            PfObjects.Install(ConnectionHolder.GetCompany(db.Token), "CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials.CostedBillOfMaterials");

            // Only item and revision are set and no cost category, so Add must throw rather than
            // return an error code.
            var costed = (ICostedBillOfMaterials)db.Company.CreatePFObject(ObjectTypes.CostedBillOfMaterials);
            costed.U_ItemCode = "CBMFG";
            costed.U_RevCode = "code00";
            Assert.Throws<UDOException>(() => costed.Add());

            // The refusal must leave no row behind.
            Assert.Equal(0L, db.Scalar("SELECT count(*) FROM \"@CT_PF_OCBM\" WHERE \"U_ItemCode\" = 'CBMFG'"));
        }
    }
}
