using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomCofiguration.Tests
{
    /// <summary>frmMain on a company with the WMS tables, through its own handlers.</summary>
    public class FrmMainTests : IClassFixture<WmsCompany>
    {
        private readonly WmsCompany _company;

        public FrmMainTests(WmsCompany company)
        {
            _company = company;
        }

        private frmMain Open()
        {
            frmMain.SettingsToSave.Clear();
            var form = new frmMain(_company.Connection);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private string Stored(string key) =>
            (string)_company.Scalar("SELECT \"U_Value\" FROM \"@CT_WMS_OCCT\" WHERE \"U_Key\" = @p0", key);

        [Fact]
        public void AnOptionOfATransactionTabIsSavedToTheConfigTableAndShownOnTheNextOpening()
        {
            using (var form = Open())
            {
                var draft = Ui.Field<CheckBox>(form, "chbGRPODraftOn");
                Assert.False(draft.Checked);
                draft.Checked = true;
                var messages = Ui.Click(form, "btnSave_Click");
                Assert.True(Ui.Pump(() => frmMain.SettingsToSave.Count == 0, 5000));
                Assert.Contains("Save successfully", messages);
                Assert.Equal("True", Stored(draft.Name));
            }
            using (var form = Open())
                Assert.True(Ui.Field<CheckBox>(form, "chbGRPODraftOn").Checked);
        }
    }
}
