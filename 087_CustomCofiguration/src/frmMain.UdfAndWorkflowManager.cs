/*
 * Event handlers for the main configuration form wire its WinForms controls to stored settings.
 * Most combo boxes are filled on first use, and the entries depend on connection.IsPFInstalled (PF
 * or SAP variants). Check boxes enable, disable or force dependent controls. Buttons open editor
 * dialogs such as QuerySQLForm, UDFManagerForm and the workflow template forms, and save the
 * result through _configWriter or ExtraFieldConfigReader. The handlers share _configReader,
 * _configWriter, _connection, SettingsToSave, _batchManagerModel and the _beforeInit flag, so the
 * order in which the form sets these up matters.
 */
using CylaLia.License.Client;
using CylaLia.License.Client.Models;
using CylaLia.WebAPI.Model;
using CustomCofiguration.Forms;
using Microsoft.AspNet.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Http.Headers;
using System.Net.Http;
using CylaLia.Tools;
using CylaLia.ConfigurationWMS;
using Microsoft.CSharp.RuntimeBinder;
using CylaLia.Base.Extensions;
using CylaLia.Base.UDF;
using CylaLia.Base.Managers;
using CylaLia.Tools.ExtraFieldSQL;
using ExtraFieldSQL = CylaLia.Tools.ExtraFieldSQL;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.Tools.BatchManager;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Fills the copy-field combo only on its first click, while DataSource is still null, so
        /// later clicks keep the user's choice. The enum type depends on connection.IsPFInstalled,
        /// but both branches read the stored value under the same configuration key.
        /// </summary>
        private void cmbScanningGeneralCopyFieldBatchToEnum_Click(object sender, EventArgs e)
        {
            if (cmbScanningGeneralCopyFieldBatchToEnum.DataSource is null)
            {
                // With no connection the combo stays unbound, so the next click tries again.
                var connection = GetConnection();
                if (connection is null)
                {
                    return;
                }
                if (connection.IsPFInstalled)
                {
                    cmbScanningGeneralCopyFieldBatchToEnum.DataSource = EnumUtils<CylaLia.Tools.Documents.Enums.PFScannerCopyFieldBatchToEnum>.GetDescriptionsWithValues<CylaLia.Tools.Documents.Enums.PFScannerCopyFieldBatchToEnum>();
                    // SelectedValue is set after DataSource so that the stored enum, cast to its
                    // int value, can select the matching entry among the description/value pairs.
                    cmbScanningGeneralCopyFieldBatchToEnum.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Tools.Documents.Enums.PFScannerCopyFieldBatchToEnum>("ScanningGeneralScanningGeneralCopyFieldBatchToEnum");
                }
                else
                {
                    cmbScanningGeneralCopyFieldBatchToEnum.DataSource = EnumUtils<CylaLia.Tools.Documents.Enums.SAPScannerCopyFieldBatchToEnum>.GetDescriptionsWithValues<CylaLia.Tools.Documents.Enums.SAPScannerCopyFieldBatchToEnum>();
                    cmbScanningGeneralCopyFieldBatchToEnum.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Tools.Documents.Enums.SAPScannerCopyFieldBatchToEnum>("ScanningGeneralScanningGeneralCopyFieldBatchToEnum");
                }
            }


        }

        /// <summary>
        /// Rebuilds the workflow users list from the chosen group. "WMS USERS", compared ignoring
        /// case, reads terminal users from the license server. Any other non-empty text queries SAP
        /// user codes from OUSR. An empty group text leaves the users combo unchanged.
        /// </summary>
        private void cmbManagerWorkManUsersGroup_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbManagerWorkManUsersGroup.Text))
            {
                return;
            }

            var connection = GetConnection();
            if (connection is null)
            {
                return;
            }
            var lstItems = new List<string>();

            if (cmbManagerWorkManUsersGroup.Text.Equals("WMS USERS", StringComparison.InvariantCultureIgnoreCase))
            {
                var licenseServerAddress = CylaLia.ConfigurationWMS.WMSConfiguration.Manager.LicenseServerCylaLia;
                var service = new LicenseServiceWmsPdcClient("http://" + licenseServerAddress);
                TerminalUserInfo[] users = (from item in service.GetTerminalsUsers() select item).ToArray();
                foreach (var user in users)
                {
                    // Each terminal user adds its EmployeeName, in the order the service returns
                    // them.
                    lstItems.Add(user.EmployeeName.ToString());
                }
            }
            else
            {
                // The codes come back sorted by USER_CODE. The row count from the out parameter is
                // not used.
                var usersList = connection.ExecuteList("SELECT \"USER_CODE\" FROM \"OUSR\" ORDER BY \"USER_CODE\"", out int count);

                foreach (SimpleBusinessItem item in usersList)
                {
                    lstItems.Add(item.Header["USER_CODE"]);
                }
            }
            // Assigning a new list replaces the previous binding, so each click on a group swaps
            // the whole user list.
            cmbManagerWorkflowManagerUsers.DataSource = lstItems;
        }

        /// <summary>
        /// Any default action other than 0 forces Skip SU options on and locks it. Value 0 only
        /// unlocks it again and leaves its checked state as it was. The cast requires SelectedValue
        /// to hold an int.
        /// </summary>
        private void cmbPFPickReceiptSUDefaultAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((int)cmbPFPickReceiptSUDefaultAction.SelectedValue != 0)
            {
                chbPFPickReceiptSkipSUOptions.Checked = true;
                chbPFPickReceiptSkipSUOptions.Enabled = false;
            }
            else
            {
                chbPFPickReceiptSkipSUOptions.Enabled = true;
                chbSUHideSUOptions.Enabled = true;
            }
        }

        /// <summary>
        /// Turning off goods receipt creation resets the default action to 0 and locks it, and
        /// forces Skip SU options checked and locked.
        /// </summary>
        private void chbPFPickReceiptDoNotCreateGoodsReceipt_CheckedChanged(object sender, EventArgs e)
        {
            if (chbPFPickReceiptDoNotCreateGoodsReceipt.Checked)
            {
                // If this assignment raises the SelectedIndexChanged handler above, that handler
                // re-enables the checkbox, so the two lines after it are needed to lock it again.
                cmbPFPickReceiptSUDefaultAction.SelectedValue = 0;
                cmbPFPickReceiptSUDefaultAction.Enabled = false;
                chbPFPickReceiptSkipSUOptions.Checked = true;
                chbPFPickReceiptSkipSUOptions.Enabled = false;
            }
            else
            {
                // Unchecking only unlocks the controls; the checkbox keeps the checked state
                // forced earlier.
                cmbPFPickReceiptSUDefaultAction.Enabled = true;
                chbPFPickReceiptSkipSUOptions.Enabled = true;
            }
        }

        /// <summary>
        /// Always using the default bin forces Keep selected bin location on and locks it.
        /// Unchecking only unlocks it.
        /// </summary>
        private void chbPFPickReceiptAlwaysDefaultBin_CheckChanged(object sender, EventArgs e)
        {
            if (chbPFPickReceiptAlwaysDefaultBin.Checked)
            {
                chbPFPickReceiptKeepSelectedBinLocation.Checked = true;
                chbPFPickReceiptKeepSelectedBinLocation.Enabled = false;
            }
            else
            {
                chbPFPickReceiptKeepSelectedBinLocation.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the SQL editor for the GRPO expiry-date validation query. The editor is preloaded
        /// with the stored query and the parameter names shown to the user.
        /// </summary>
        private void btnGRPOValidationExpiryDateItemSqlQuery_Click(object sender, EventArgs e)
        {
            var qsfForm = new QuerySQLForm();
            string sqlText = _configReader.ReadValue("GRPOValidationExpiryDateItemSqlQuery");
            // These parameters belong only to this validation. They are name/description pairs
            // listed after the shared ExtraFieldSQL parameters.
            var additextitonalParameters = new KeyValuePair<string, string>("@BinCode", "BinCode location from OBIN");
            var additextitonalParameters2 = new KeyValuePair<string, string>("@Quantity", "Quantity to pick");
            var additextitonalParameters3 = new KeyValuePair<string, string>("@ExpDate", "ExpiryDate");

            var parameters = new List<KeyValuePair<string, string>>();
            parameters.Add(ExtraFieldSQL.Parameters.ItemCode);
            parameters.Add(ExtraFieldSQL.Parameters.CardCode);
            parameters.Add(ExtraFieldSQL.Parameters.WhsCode);
            parameters.Add(ExtraFieldSQL.Parameters.BaseDocEntry);
            parameters.Add(ExtraFieldSQL.Parameters.BaseDocLineNum);
            parameters.Add(additextitonalParameters);
            parameters.Add(additextitonalParameters2);
            parameters.Add(additextitonalParameters3);

            qsfForm.SqlQueryText = sqlText;
            qsfForm.ParametersAndDescription.AddRange(parameters);
            qsfForm.Description = "If query result is empty validation will not be display, else display pop-up with message with returning sql query";
            // Only an OK result writes the edited text back. SetValue followed by Update stores
            // it, and any other result discards the edit.
            qsfForm.LoadDataForm();
            if (qsfForm.DialogResult == DialogResult.OK)
            {
                _configWriter.SetValue("GRPOValidationExpiryDateItemSqlQuery", qsfForm.SqlQueryText);
                _configWriter.Update();
            }
        }

        /// <summary>
        /// The edit button for the manual quantity-change query is usable only while this option is
        /// checked.
        /// </summary>
        private void chbCommonBlockManualChangeQuantity_CheckedChanged(object sender, EventArgs e)
        {
            if (chbCommonBlockManualChangeQuantity.Checked)
            {
                btnCommonBlockManualChangeQuantity.Enabled = true;
            }
            else
            {
                btnCommonBlockManualChangeQuantity.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same editor pattern as the GRPO query, with guid, transaction, user and device
        /// parameters. The result is stored under CommonBlockManualChangeQuantitySQL.
        /// </summary>
        private void btnCommonBlockManualChangeQuantity_Click(object sender, EventArgs e)
        {
            var qsfForm = new QuerySQLForm();
            string sqlText = _configReader.ReadValue("CommonBlockManualChangeQuantitySQL");
            var parameters = new List<KeyValuePair<string, string>>();
            parameters.Add(ExtraFieldSQL.Parameters.Guid);
            parameters.Add(ExtraFieldSQL.Parameters.TransactionWMS);
            parameters.Add(ExtraFieldSQL.Parameters.UserId);
            parameters.Add(ExtraFieldSQL.Parameters.UserNameSAP);
            parameters.Add(ExtraFieldSQL.Parameters.UserNameWMS);
            parameters.Add(ExtraFieldSQL.Parameters.DeviceId);

            qsfForm.SqlQueryText = sqlText;
            qsfForm.ParametersAndDescription.AddRange(parameters);
            qsfForm.Description = "Please return 'True' or 'False' as NVARCHAR. If query result is the empty result will be set 'TRUE' ";
            qsfForm.LoadDataForm();
            if (qsfForm.DialogResult == DialogResult.OK)
            {
                _configWriter.SetValue("CommonBlockManualChangeQuantitySQL", qsfForm.SqlQueryText);
                _configWriter.Update();
            }
        }

        /// <summary>
        /// Shared change handler that records the control's current value in SettingsToSave under
        /// the control's Name. A later change to the same control overwrites its earlier entry, and
        /// control types not listed here are ignored.
        /// </summary>
        private void CustomConfigSettingChanged(object sender, EventArgs e)
        {
            // While _beforeInit is true, changes are ignored, so values set while the form is
            // being filled are not recorded as edits.
            if (_beforeInit)
            {
                return;
            }

            if (sender is CheckBox checkbox)
            {
                // bool.ToString gives "True" or "False".
                SettingsToSave[checkbox.Name] = checkbox.Checked.ToString();
            }
            else if (sender is TextBox textBox)
            {
                SettingsToSave[textBox.Name] = textBox.Text;
            }
            else if (sender is NumericUpDown numericUpDown)
            {
                // decimal.ToString uses the current culture, so 2.5 may be stored as "2,5" on some
                // systems.
                SettingsToSave[numericUpDown.Name] = numericUpDown.Value.ToString();
            }
            else if (sender is ComboBox comboBox && comboBox.SelectedValue != null)
            {
                SettingsToSave[comboBox.Name] = comboBox.SelectedValue.ToString();
            }
        }

        /// <summary>
        /// Keeps the timeout text a whole number of at least 30. Text that does not parse, such as
        /// "abc", is cleared. Any value up to 30, such as "5" or "-10", becomes "30", while "45"
        /// stays as typed.
        /// </summary>
        private void tbxCommonClientConncetionTimeOut_Changed(object sender, EventArgs e)
        {
            if (!int.TryParse(tbxCommonClientConncetionTimeOut.Text, out int timeout))
            {
                tbxCommonClientConncetionTimeOut.Text = "";
                return;
            }
            if (timeout <= 30)
            {
                tbxCommonClientConncetionTimeOut.Text = "30";
            }

        }
        private bool AutoReceiptEnabled()
        {
            var query = "SELECT TOP 1 \"U_AutoReceipt\" FROM \"@CT_PF_CONFIG\"";
            return GetConnection().ExecuteScalar<string>(query).Equals("Y");
        }

        /// <summary>
        /// Same check as AutoReceiptEnabled, for the auto-issue column.
        /// </summary>
        private bool AutoIssueEnabled()
        {
            var query = "SELECT TOP 1 \"U_AutoIssue\" FROM \"@CT_PF_CONFIG\"";
            return GetConnection().ExecuteScalar<string>(query).Equals("Y");
        }

        private bool ValidateOpenTelemetryEndpointAddress()
        {
            bool result = true;
            string endpointValue = tbxOpenTelemetryEndpointUrl.Text;
            if (!String.IsNullOrEmpty(endpointValue))
            {
                Uri uriResult;
                if (!Uri.TryCreate(endpointValue, UriKind.Absolute, out uriResult))
                {
                    return false;
                }
            }
            return result;
        }

        /// <summary>
        /// Hiding SU options disables the continue-SU checkbox, and showing them enables it again.
        /// The checked state is not changed.
        /// </summary>
        private void chbSUHideSUOptions_CheckedChanged(object sender, EventArgs e)
        {
            chbSUHideContinueSU.Enabled = !chbSUHideSUOptions.Checked;
        }

        /// <summary>
        /// Same inverse link between hiding SUs and skipping SU details, for GRPO.
        /// </summary>
        private void ChbGRPOHideSU_CheckedChanged(object sender, EventArgs e)
        {
            chbGRPOSkipStorageUnitDetails.Enabled = !chbGRPOHideSU.Checked;
        }

        /// <summary>
        /// Same inverse link, for delivery.
        /// </summary>
        private void ChbDeliveryHideSU_CheckedChanged(object sender, EventArgs e)
        {
            chbDeliverySkipStorageUnitDetails.Enabled = !chbDeliveryHideSU.Checked;
        }

        private void chbPFPickReceiptSkipSUOptions_CheckedChanged(object sender, EventArgs e)
        {
        }

        #region UDFManager Methods

        /// <summary>
        /// The transaction selector and the load button follow this checkbox's state.
        /// </summary>
        private void chbUDFEnableUDFManager_CheckedChanged(object sender, EventArgs e)
        {
            if (chbUDFEnableUDFManager.Checked)
            {
                cmbUDFSelectTransaction.Enabled = true;
                btnUDFLoad.Enabled = true;
            }
            else
            {
                cmbUDFSelectTransaction.Enabled = false;
                btnUDFLoad.Enabled = false;
            }
        }

        /// <summary>
        /// Binds the UDF transaction list on the first click only. With PF installed, entries whose
        /// text contains "SAP" are removed unless EnableStandardFunctionalitySapProductionMenu
        /// returns true. Without PF, "PF" entries are removed and the PF batch entry is replaced
        /// with the SAP batch table. The Contains checks are case-sensitive.
        /// </summary>
        private void cmbUDFSelectTransaction_Click(object sender, EventArgs e)
        {
            if (cmbUDFSelectTransaction.DataSource is null)
            {
                var connection = GetConnection();
                if (connection is null)
                {
                    return;
                }
                // A new UDFConfigReader supplies the list, and the RemoveAll calls below change
                // that list in place.
                var listTransaction = new UDFConfigReader().ListTransaction;
                if (connection.IsPFInstalled == true)
                {
                    if (connection.EnableStandardFunctionalitySapProductionMenu() == false)
                    {
                        listTransaction.RemoveAll(prp => prp.Value.Contains("SAP"));
                    }
                }
                else
                {
                    listTransaction.RemoveAll(prp => prp.Value.Contains("PF"));
                    ChangeBatchInfoToSAP(listTransaction);
                }

                // Key is passed to UDFManagerForm, and Value is the display text that
                // GetObjectCodeUDF turns into an object code.
                cmbUDFSelectTransaction.ValueMember = "Key";
                cmbUDFSelectTransaction.DisplayMember = "Value";

                cmbUDFSelectTransaction.DataSource = listTransaction;
            }
        }

        private static void ChangeBatchInfoToSAP(List<KeyValuePair<string, string>> listTransaction)
        {
            var pfBatch = listTransaction.Where(k => k.Key.Equals("@CT_PF_OABT")).FirstOrDefault();
            var index = listTransaction.IndexOf(pfBatch);
            listTransaction.Remove(pfBatch);
            var newItem = new KeyValuePair<string, string>("OBTN", "Batch Info");
            listTransaction.Insert(index, newItem);
        }

        /// <summary>
        /// If the list is not bound yet, this click only binds it and returns; the user must choose
        /// a transaction and press Load again.
        /// </summary>
        private void btnUDFLoad_Click(object sender, EventArgs e)
        {
            if (cmbUDFSelectTransaction.DataSource is null)
            {
                cmbUDFSelectTransaction_Click(null, new EventArgs());
                return;
            }

            // SelectedItem is one of the KeyValuePair entries bound in
            // cmbUDFSelectTransaction_Click.
            var keyValue = (KeyValuePair<string, string>)cmbUDFSelectTransaction.SelectedItem;
            var udfForm = new UDFManagerForm(keyValue.Key, GetObjectCodeUDF(keyValue.Value), GetConnection());
            if (udfForm.ShowDialog() == DialogResult.OK)
            {
                MessageBox.Show("Save successfully");
            }
        }
        #endregion

        /// <summary>
        /// Maps a UDF transaction's display text to its object code. Several lines and documents
        /// share one code: "Goods Issue Line" and "Goods Issue Document" both give "GoodsIssue".
        /// Matching is exact and case-sensitive, and any text not listed returns an empty string.
        /// </summary>
        private string GetObjectCodeUDF(string description)
        {
            switch (description)
            {
                case "Goods Issue Line":
                case "Goods Issue Document":
                    return "GoodsIssue";

                case "Goods Receipt Line":
                case "Goods Receipt Document":
                case "Goods Receipt Batch Creation":
                case "Goods Receipt Serial Creation":
                    return "GoodsReceipt";

                case "PF Pick Receipt Batch Creation":
                    return "PFReceiptBatch";
                case "PF Pick Receipt Serial Creation":
                    return "PFReceiptSerial";

                case "SAP Receipt from Production Serial Creation":
                    return "SAPProductionReceipt";

                case "Inventory Transfer MOR Request Line":
                case "Inventory Transfer MOR Request Document":
                    return "MOR";

                case "Goods Receipt PO SU Header":
                    return "GRPO";
                case "SU Pick And Pack SU Header":
                    return "SUPickAndPack";
                case "Delivery SU Header":
                    return "Delivery";
                case "SU Creation SU Header":
                    return "SUCreation";
                case "New SU Header":
                    return "NewSU";
                case "SU Wizard SU Header":
                    return "SUWizard";
                default:
                    return "";
            }
        }

        #region ManagerExtraField

        /// <summary>
        /// Binds the extra-field transaction combo on the first click only. When PF is installed,
        /// entries whose text contains "SAP" are removed; otherwise "PF" entries are removed. The
        /// list from ExtraFieldConfigReader.Manager is filtered in place.
        /// </summary>
        private void cmbManagerExtraFieldSQLInMainListItemOnTransaction_Click(object sender, EventArgs e)
        {
            if (cmbManagerExtraFieldSQLInMainListItemOnTransaction.DataSource is null)
            {
                var connection = GetConnection();
                if (connection is null)
                {
                    return;
                }

                var listTransaction = ExtraFieldConfigReader.Manager.ListTransaction;
                if (connection.IsPFInstalled == true)
                {
                    listTransaction.RemoveAll(prp => prp.Value.Contains("SAP"));
                }
                else
                {
                    listTransaction.RemoveAll(prp => prp.Value.Contains("PF"));
                }
                cmbManagerExtraFieldSQLInMainListItemOnTransaction.ValueMember = "Key";
                cmbManagerExtraFieldSQLInMainListItemOnTransaction.DisplayMember = "Value";
                cmbManagerExtraFieldSQLInMainListItemOnTransaction.DataSource = listTransaction;
            }
        }
        /// <summary>
        /// The combo and both load buttons follow this checkbox's state.
        /// </summary>
        private void chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Checked)
            {
                cmbManagerExtraFieldSQLInMainListItemOnTransaction.Enabled = true;
                btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Enabled = true;
                btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Enabled = true;
            }
            else
            {
                cmbManagerExtraFieldSQLInMainListItemOnTransaction.Enabled = false;
                btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Enabled = false;
                btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Enabled = false;
            }
        }
        /// <summary>
        /// Shared load handler where the button's Tag chooses the query kind. Tag 3 edits the
        /// base-document header query chosen in cmbManagerHeaderAdditionalFields. Any other Tag
        /// edits the list-item query chosen in the transaction combo.
        /// </summary>
        private void btnManagerExtraFieldSQLInMainListItemOnTransactionLoad_Click(object sender, EventArgs e)
        {
            var method = Convert.ToInt32((sender as Button).Tag);
            // If the needed combo is unbound it is bound first. If it is still unbound, for
            // example with no connection, the handler returns without opening the editor.
            if (method != 3 && cmbManagerExtraFieldSQLInMainListItemOnTransaction.DataSource is null)
            {
                cmbManagerExtraFieldSQLInMainListItemOnTransaction_Click(null, new EventArgs());
                if (cmbManagerExtraFieldSQLInMainListItemOnTransaction.DataSource is null) return;
            }
            else if (method == 3 && cmbManagerHeaderAdditionalFields.DataSource is null)
            {
                chbManagerHeaderAdditionalFields_Click(null, new EventArgs());
                if (cmbManagerHeaderAdditionalFields.DataSource is null) return;
            }
            var key = "";
            if (method == 3)
            {
                // SelectedValue is the Key of the chosen pair, because ValueMember is "Key".
                key = cmbManagerHeaderAdditionalFields.SelectedValue.ToString();
            }
            else
            {
                key = cmbManagerExtraFieldSQLInMainListItemOnTransaction.SelectedValue.ToString();
            }
            var fieldConfigReader = new ExtraFieldConfigReader();
            var qsfForm = new QuerySQLForm();
            // The stored query for this key and method is read through the _connection field, not
            // through GetConnection.
            qsfForm.SqlQueryText = fieldConfigReader.GetSQLQueryForTransaction(_connection, key, method);
            if (method == 3)
            {
                qsfForm.ParametersAndDescription.Add(new KeyValuePair<string, string>("@DocEntry", "Base Document Doc Entry"));
                // For StockCounting while the old stock counting is not used, the @DocEntry
                // parameter is swapped for @Code.
                if (key.EqualsICIC("StockCounting") && chbStockCountingUseOldStockCounting.Checked == false)
                {
                    qsfForm.ParametersAndDescription.Clear();
                    qsfForm.ParametersAndDescription.Add(new KeyValuePair<string, string>("@Code", "WMS Inventory Counting Header Code"));
                }
            }
            else
            {
                // Other methods take their parameter list from the reader, based on the
                // transaction key.
                qsfForm.ParametersAndDescription.AddRange(fieldConfigReader.PrepareListParametersToUseInSQLQuery(key));
            }
            qsfForm.LoadDataForm();
            if (qsfForm.DialogResult == DialogResult.OK)
            {
                // The query is saved with the same connection, key and method used to load it, so
                // the edit goes back to the same slot.
                fieldConfigReader.SaveSQLQueryForTransaction(_connection, key, method, qsfForm.SqlQueryText);
                MessageBox.Show("Save successfully");
            }
        }

        /// <summary>
        /// Same first-click binding and PF/SAP filtering as the transaction combo, but from
        /// ListTransactionForBaseDoc.
        /// </summary>
        private void chbManagerHeaderAdditionalFields_Click(object sender, EventArgs e)
        {
            if (cmbManagerHeaderAdditionalFields.DataSource is null)
            {
                var connection = GetConnection();
                if (connection is null)
                {
                    return;
                }

                var listTransaction = ExtraFieldConfigReader.Manager.ListTransactionForBaseDoc;
                if (connection.IsPFInstalled == true)
                {
                    listTransaction.RemoveAll(prp => prp.Value.Contains("SAP"));
                }
                else
                {
                    listTransaction.RemoveAll(prp => prp.Value.Contains("PF"));
                }
                cmbManagerHeaderAdditionalFields.ValueMember = "Key";
                cmbManagerHeaderAdditionalFields.DisplayMember = "Value";
                cmbManagerHeaderAdditionalFields.DataSource = listTransaction;
            }
        }
        /// <summary>
        /// The combo and the button are enabled exactly while the checkbox is checked.
        /// </summary>
        private void chbManagerEnableAdditionalHeaderFields_CheckedChanged(object sender, EventArgs e)
        {
            cmbManagerHeaderAdditionalFields.Enabled = chbManagerEnableAdditionalHeaderFields.Checked;
            btnManagerHeaderAddtionalFields.Enabled = chbManagerEnableAdditionalHeaderFields.Checked;
        }

        /// <summary>
        /// Same link as above, for the new SU header controls.
        /// </summary>
        private void chbManagerEnableNewSUHeader_CheckedChanged(object sender, EventArgs e)
        {
            cmbManagerEnableNewSUHeader.Enabled = chbManagerEnableNewSUHeader.Checked;
            btnManagerEnableNewSUHeader.Enabled = chbManagerEnableNewSUHeader.Checked;
        }
        #endregion

        #region WorkflowManager
        /// <summary>
        /// Enabling unlocks the workflow controls and, on first use, fills the group combo with
        /// "SAP USERS" and "WMS USERS". The users combo is filled later by
        /// cmbManagerWorkManUsersGroup_Click. Without a connection the group combo stays unbound,
        /// so enabling again retries. Disabling only locks the controls and keeps their data.
        /// </summary>
        private void chbManagerWorkflowManagerEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (chbManagerWorkflowManagerEnable.Checked)
            {
                chbManagerWorkflowManagerEnable.Checked = true;
                cmbManagerWorkflowManagerUsers.Enabled = true;
                cmbManagerWorkManUsersGroup.Enabled = true;
                btnManagerWorkflowManagerSetTemplateForUser.Enabled = true;
                btnManagerWorkflowManagerLoadTemplateCustomization.Enabled = true;
                if (cmbManagerWorkManUsersGroup.DataSource is null)
                {
                    if (GetConnection() is null)
                    {
                        return;
                    }
                    cmbManagerWorkManUsersGroup.DataSource = new List<string>() { "SAP USERS", "WMS USERS" };
                }
            }
            else
            {
                cmbManagerWorkflowManagerUsers.Enabled = false;
                btnManagerWorkflowManagerSetTemplateForUser.Enabled = false;
                btnManagerWorkflowManagerLoadTemplateCustomization.Enabled = false;
                cmbManagerWorkManUsersGroup.Enabled = false;
            }
        }
        /// <summary>
        /// If the users combo is unbound, this click loads users for the current group and returns,
        /// so another click is needed. That load does nothing when the group text is empty.
        /// </summary>
        private void btnManagerWorkflowManagerSetTemplateForUser_Click(object sender, EventArgs e)
        {
            if (cmbManagerWorkflowManagerUsers.DataSource is null)
            {
                cmbManagerWorkManUsersGroup_Click(null, new EventArgs());
                return;
            }
            // The users combo is bound to a List<string>, so SelectedItem is the user's name or
            // code.
            var selectedUser = (string)cmbManagerWorkflowManagerUsers.SelectedItem;
            var templateName = WorkflowTemplateManager.Manager.GetTemplateNameForUser(_connection);
            var selectTemplateForm = new WorkflowManager.SelectTemplateForUserForm(_connection, templateName);
            selectTemplateForm.ShowDialog();

            if (selectTemplateForm.DialogResult == DialogResult.OK)
            {
                // The template is saved under a per-user key. For example, user "USER01" gives
                // "TemplateWorkflowUser-USER01", holding the template picked in the dialog.
                _configWriter.SetValue(string.Concat("TemplateWorkflowUser-", selectedUser), selectTemplateForm.GetTemplateName());
                _configWriter.Update();
                MessageBox.Show("Save successfully");
            }
        }
        /// <summary>
        /// Shows two dialogs in turn. The template editor opens only if template selection closes
        /// with OK. Any exception from either dialog is shown as its message instead of being
        /// passed on.
        /// </summary>
        private void btnManagerWorkflowManagerLoadTemplateCustomization_Click(object sender, EventArgs e)
        {
            try
            {

                var selectTemplateForm = new WorkflowManager.SelectTemplateForm(_connection);
                selectTemplateForm.ShowDialog();
                if (selectTemplateForm.DialogResult == DialogResult.OK)
                {
                    var workflowManageForm = new WorkflowManager.WorkflowManagerForm(_connection, selectTemplateForm.TemplateName);
                    workflowManageForm.ShowDialog();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }

        }
        #endregion

        /// <summary>
        /// Applies _batchManagerModel.DefaultSettings to the batch queue controls, and only while
        /// the feature is enabled. When AllTransaction is true, the transaction selection button is
        /// locked.
        /// </summary>
        private void LoadBehaviorControlFromDefaultSettingsBatchQueueManager()
        {
            if (chbManagerBatchQueueManagerEnable.Checked)
            {
                //Transactions
                if (_batchManagerModel.DefaultSettings.AllTransaction)
                {
                    btnManagerBatchQueueManagerSelectTransaction.Enabled = false;
                }
                else
                {
                    btnManagerBatchQueueManagerSelectTransaction.Enabled = true;
                }
                // The transactions combo is rebound before the warehouse/bin check, so that check
                // can still clear it.
                LoadDataSourceToCmbManagerBatchQueueManagerTransactions();
                //WHSAndBIn
                if (_batchManagerModel.DefaultSettings.CopyAllWhsAndBin)
                {
                    // CopyAllWhsAndBin disables per-transaction loading and unbinds the combo that
                    // was just filled.
                    btnManagerBatchQueueManagerLoad.Enabled = false;
                    cmbManagerBatchQueueManagerTransactions.Enabled = false;
                    cmbManagerBatchQueueManagerTransactions.DataSource = null;
                }
                else
                {
                    btnManagerBatchQueueManagerLoad.Enabled = true;
                    cmbManagerBatchQueueManagerTransactions.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Builds the transaction list from a copy of ListSupportedTransaction, so RemoveAll does
        /// not change the shared list. Filtering is by enabled transactions and by the PF/SAP
        /// display text. Nothing happens while _connection is null.
        /// </summary>
        private void LoadDataSourceToCmbManagerBatchQueueManagerTransactions()
        {
            if (_connection != null)
            {
                var listTransaction = BatchManagerSupported.Manager.ListSupportedTransaction;
                var removableList = new List<KeyValuePair<CylaLia.Tools.Documents.TransactionWMS, string>>();
                removableList.AddRange(listTransaction);
                if (_batchManagerModel.DefaultSettings.AllTransaction == false)
                {
                    // When not every transaction is enabled, only entries whose TransactionWMS
                    // name, from ToString, appears in ListEnableTransaction are kept.
                    removableList.RemoveAll(prp => !_batchManagerModel.ListEnableTransaction.Contains(prp.Key.ToString()));
                }
                if (_connection.IsPFInstalled)
                {
                    removableList.RemoveAll(prp => prp.Value.Contains("SAP"));
                }
                else
                {
                    removableList.RemoveAll(prp => prp.Value.Contains("PF"));
                }
                cmbManagerBatchQueueManagerTransactions.ValueMember = "Key";
                cmbManagerBatchQueueManagerTransactions.DisplayMember = "Value";
                cmbManagerBatchQueueManagerTransactions.DataSource = removableList;
            }
        }
        /// <summary>
        /// Enabling unlocks the defaults button and applies the defaults. Disabling locks every
        /// batch queue control and unbinds the transactions combo.
        /// </summary>
        private void chbManagerBatchQueueManagerEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (chbManagerBatchQueueManagerEnable.Checked)
            {
                btnManagerBatchQueueManagerLoadDefaultSettings.Enabled = true;
                LoadBehaviorControlFromDefaultSettingsBatchQueueManager();
            }
            else
            {
                cmbManagerBatchQueueManagerTransactions.Enabled = false;
                cmbManagerBatchQueueManagerTransactions.DataSource = null;
                btnManagerBatchQueueManagerSelectTransaction.Enabled = false;
                btnManagerBatchQueueManagerLoadDefaultSettings.Enabled = false;
                btnManagerBatchQueueManagerLoad.Enabled = false;
            }
        }
        /// <summary>
        /// Binds the transactions combo on the first click only.
        /// </summary>
        private void cmbManagerBatchQueueManagerTransactions_Click(object sender, EventArgs e)
        {
            if (cmbManagerBatchQueueManagerTransactions.DataSource is null)
            {
                if (_connection == null)
                    GetConnection();
                LoadDataSourceToCmbManagerBatchQueueManagerTransactions();
            }
        }
    }
}
