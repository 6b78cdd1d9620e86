using System.Windows.Forms;
using CustomCofiguration.PackagingSettings;
using CustomCofiguration.PackagingSettings.Model;
using CylaLia.Base.Packaging;
using Xunit;

namespace CustomCofiguration.Tests
{
    /// <summary>The packaging rules form on a company with the WMS tables.</summary>
    public class PackagingRulesFormTests : IClassFixture<WmsCompany>
    {
        private readonly WmsCompany _company;

        public PackagingRulesFormTests(WmsCompany company)
        {
            _company = company;
        }

        [Fact]
        public void AStoredRuleOpensWithItsWarehouseAndKeepsItOnSave()
        {
            // The rule is stored before the form opens, so the grid loads it; the test expects it
            // as the first row.
            _company.Connection.SaveMasterDataUdo(new PackagingRulesModel { Code = "RULEWHS", Name = "RULEWHS", ItemCode = "BOXED", WhsCode = "WHS01", PackId = "PACK01", Type = "I" });
            using (var form = new PackagingRulesForm(_company.Connection))
            {
                form.Show();
                // Show raises Load, but messages posted during it (such as Shown) wait on the
                // loop; DoEvents runs them before the grid is read.
                Application.DoEvents();
                var grid = Ui.Field<DataGridView>(form, "dataGridView1");
                Assert.Equal("WHS01", grid.Rows[0].Cells["ColWhsCode"].Value);
                // Saving the loaded rows back checks that the warehouse survives the round trip,
                // not only the display.
                Ui.Click(form, "btnSave_Click");
            }
            Assert.Equal("WHS01", _company.Scalar("SELECT \"U_WhsCode\" FROM \"@CT_WMS_OPCR\" WHERE \"Code\" = 'RULEWHS'"));
        }
    }
}
