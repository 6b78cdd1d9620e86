/*
 * Lets the user choose a company from a server list and applies the choice. After confirming that
 * the server reports a version, it builds a company picker whose list is filled from the
 * CompanyList endpoint using the given credentials. It then shows the popup modally, and on OK
 * passes the selected company, database and server to CompanyManager. When CompanyManager reports
 * that a reset is needed, the server connection is logged out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CylaLia.Connection;
using CylaLia.Controls.Datasources;
using CylaLia.Tools.CF;
using CylaLia.Tools.Common.Tools;
using CylaLia.WebAPI.Model.UI.AppDescription;
using OpenNETCF.IoC;
using Resco.Controls.AdvancedList;
using Resco.Controls.MessageBox;

namespace CylaLia.Controls.Tools
{
    public class CompanyTools
    {
        private CTComboPicker PreparingForm(string userNameWMS, string passwordWMS)
        {
            CTComboPicker ctComboPickerCompany = new CTComboPicker("Select Company");
            // Keeps the picker open when focus moves away, so only a selection or Cancel ends it.
            ctComboPickerCompany.DisableDeactive = true;
            ctComboPickerCompany.CTList = new CTList();
            ctComboPickerCompany.CTList.RowHeight = 56;
            // Four columns are drawn inside a 56 px row; ServerName is the first visible column,
            // so it becomes the picker's text.
            ctComboPickerCompany.CTList.Columns = new[]
            {
                new DisplayColumn {Alias = "ServerName", ColumnType = 0, Visible = true, FontSize = 9, Bounds = "0,0,115,20"},
                new DisplayColumn {Alias = "Version", ColumnType = 0, Visible = true, Bounds = "125,0,-1,15", ContentAlignment = 1},
                new DisplayColumn {Alias = "CompanyName", ColumnType = 0, Visible = true, FontSize = 9, Bounds = "0,17,240,20"},
                new DisplayColumn {Alias = "DatabaseName", ColumnType = 0, Visible = true, Bounds = "0,34,240,20" }
            };
            // Called after Columns is set, since the list UI is built from these column
            // definitions.
            ctComboPickerCompany.CTList.InitUI();
            ctComboPickerCompany.CTList.ValueField = "DatabaseName";
            // Null credentials are sent as empty strings, and both are escaped so they stay valid
            // inside the query string.
            ctComboPickerCompany.CTList.DataConnector = new RemoteDataSource(String.Format("api/CompanyList?userNameWMS={0}&passwordWMS={1}",Uri.EscapeDataString(userNameWMS ?? String.Empty), Uri.EscapeDataString(passwordWMS ?? String.Empty)),
                new string[] { "CompanyName", "Version","DatabaseName","ServerName"},
                new String[] { },
                "DatabaseName");
            // Data is loaded at construction, because the popup is shown directly below without
            // going through the picker's Reload.
            ctComboPickerCompany.CTList.LoadData();
            return ctComboPickerCompany;
        }

        private bool CheckConnectionServer()
        {
            // An empty server version is treated as no connection, and the user sees a translated
            // error instead of the picker.
            if (string.IsNullOrEmpty(RootWorkItem.Items.GetOrCreate<ServerConnection>("Connection").GetServerInfo().ServerVersion))
            {
                MessageBoxEx.Show(Translator.CurrentTranslator.Translate("Connection server error"));
                return false;
            }

            return true;
        }
        public void ShowSelectionCompanyForm(string userNameWMS, string passwordWMS)
        {
            if (!CheckConnectionServer()) { return; }

            CTComboPicker ctCompanyPickerForm = PreparingForm(userNameWMS,passwordWMS);
            // The popup is shown directly; its OK result comes from the picker's selection
            // handler.
            if (ctCompanyPickerForm.FormComboPickerList.ShowDialog() == DialogResult.OK)
            {
                bool reset = false ;
                // The dictionary keys are the column aliases defined in PreparingForm.
                CylaLia.Tools.Common.Tools.CompanyManager.Manager.SetCompany(ctCompanyPickerForm.ResultColumn["CompanyName"], ctCompanyPickerForm.ResultColumn["DatabaseName"], ctCompanyPickerForm.ResultColumn["ServerName"],out reset);
                if (reset ) RootWorkItem.Items.GetOrCreate<CylaLia.Connection.ServerConnection>("Connection").LogOut();
            }
        }
    }
}
