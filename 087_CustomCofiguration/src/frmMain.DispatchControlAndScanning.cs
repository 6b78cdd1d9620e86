/*
 * Event handlers for the configuration main form, covering dispatch control, scanning, storage
 * unit (SU), semaphore and manager settings. Checkbox handlers turn dependent controls on or off.
 * Button handlers open picker or editor dialogs and write the result back into a textbox, into the
 * config through _configReader and _configWriter, or into the line fields through
 * _lineFieldsManager. The picker helpers query the database through the connection from
 * GetConnection and return the caller's old value when there is no connection or the dialog is not
 * confirmed. Because of that, a caller can always assign the return value straight back to its
 * textbox.
 */
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CustomCofiguration.Forms;
using CustomCofiguration.Forms.DataStructures;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Tools;
using CylaLia.WebAPI.Model;
using CylaLia.Tools.SemaphorManager;
using System.Net.Http;
using CustomCofiguration.NewSUAttributes;
using CylaLia.Base.UDF;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {
        #region Button select SP Code


        /// <summary>
        /// Lists active business partners (validFor = 'Y') sorted by CardCode in a multi-select
        /// list and returns the list form's Result on OK. On cancel, or when GetConnection yields
        /// null, it returns oldValue unchanged.
        /// </summary>
        private string SelectCardCode(string oldValue, string bpType)
        {
            WMSConnection connection = GetConnection();

            if (connection != null)
            {
                string query = "SELECT \"CardCode\", \"CardName\" FROM \"OCRD\" WHERE \"validFor\" = 'Y'";

                // A null or empty bpType adds no type filter, so every active partner is listed;
                // for example, bpType "C" appends AND "CardType" = 'C'.
                if (!String.IsNullOrEmpty(bpType))
                {
                    // Apostrophes are doubled so the value stays inside its SQL string literal;
                    // for example, O'X becomes 'O''X'.
                    query += " AND \"CardType\" = '" + bpType.Replace("'", "''") + "'";
                }

                query += " ORDER BY \"CardCode\"";
                int count;
                List<SimpleBusinessItem> bpList = connection.ExecuteList(query, out count);

                ListSelectionForm selectBPForm = new ListSelectionForm();
                selectBPForm.Multiline = true;
                // Each row becomes a pair with CardCode as key and CardName as value; the query
                // selects both columns, so the Header lookups find them.
                selectBPForm.Datasource = bpList.Select(bi => new KeyValuePair<string,string>(bi.Header["CardCode"], bi.Header["CardName"])).ToList();

                if (selectBPForm.ShowDialog() == DialogResult.OK)
                {
                    return selectBPForm.Result;
                }
                else
                {
                    // Returning the old value lets callers assign the result to their textbox
                    // without a separate cancel check.
                    return oldValue;
                }
            }
            else
            {
                return oldValue;
            }
        }

        #endregion

        #region btn Select project

        /// <summary>
        /// Each project button writes back into its own textbox whatever SelectProject returns for
        /// that textbox's current text.
        /// </summary>
        private void btnGoodsReceiptDefaultProject_Click(object sender, EventArgs e)
        {
            tbxGoodsReceiptDefaultProject.Text = SelectProject(tbxGoodsReceiptDefaultProject.Text);
        }

        private void btnDelilveryDefaultProject_Click(object sender, EventArgs e)
        {
            tbxDeliveryDefaultProject.Text = SelectProject(tbxDeliveryDefaultProject.Text);
        }

        private void btnStockTransferDefaultProject_Click(object sender, EventArgs e)
        {
            tbxStockTransferDefaultProject.Text = SelectProject(tbxStockTransferDefaultProject.Text);
        }

        private void btnGoodsIssueDefaultProject_Click(object sender, EventArgs e)
        {
            tbxGoodsIssueDefualtProject.Text = SelectProject(tbxGoodsIssueDefualtProject.Text);
        }



        #endregion

        /// <summary>
        /// Unchecking also clears the login, so a disabled box never keeps an old value that would
        /// still be saved.
        /// </summary>
        private void chbSUBatchesFIFOConfirmation_CheckedChanged(object sender, EventArgs e)
        {
            if (chbSUBatchesFIFOConfirmation.Checked)
            {
                tbxSUFIFOBreakConfirmationLogin.Enabled = true;
            }
            else
            {
                tbxSUFIFOBreakConfirmationLogin.Enabled = false;
                tbxSUFIFOBreakConfirmationLogin.Text = "";
            }
        }

        private void tbpDelivery_Click(object sender, EventArgs e)
        {

        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void chbCommonSULabelVerification_CheckedChanged(object sender, EventArgs e)
        {
            // The carcode button is usable only while label verification is checked.
            btnCommonSULabelVerificationCarcodes.Enabled = chbCommonSULabelVerification.Checked;           
        }

        private void btnCommonSULabelVerificationCarcodes_Click(object sender, EventArgs e)
        {
            // The textbox is overwritten with whatever the SelectCardCode call returns for its
            // current text.
            tbxCommonVerifySULabels.Text = SelectCardCode(tbxCommonVerifySULabels.Text);
        }

        private void chbCommonBPVerifyPartNumbers_CheckedChanged(object sender, EventArgs e)
        {
            // All three dependent controls follow the same checkbox, so turning part-number
            // verification off disables the two first-item options as well.
            btnCommonVerifyPartNubersBPs.Enabled = chbCommonBPVerifyPartNumbers.Checked;
            chbCommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty.Enabled = chbCommonBPVerifyPartNumbers.Checked;
            chbCommonVerifyBPPartNumberForFirstItemInSUOnDelivery.Enabled=chbCommonBPVerifyPartNumbers.Checked;
        }

        private void btnCommonVerifyPartNubersBPs_Click(object sender, EventArgs e)
        {
            tbxCommonVarifyPartnumberBPs.Text = SelectCardCode(tbxCommonVarifyPartnumberBPs.Text);
        }

        #region Mobile Label
        /// <summary>
        /// Tests the label-print web address by parsing the textbox as an absolute URI and sending
        /// a blocking GET to the status endpoint with requestID 0. It returns true only for a
        /// success status code. A malformed URL shows a message and returns false. Any thrown error
        /// returns false without a message, including network failures, the AggregateException from
        /// .Result, and the exception EnsureSuccessStatusCode throws for non-success codes.
        /// </summary>
        private bool TestConnectNorraZo()
        {
            try
            {
              
                HttpClient httpClient = new HttpClient();
                Uri uriResult;
                if (Uri.TryCreate(tbxCommonWebAdressNorraZo.Text, UriKind.Absolute, out uriResult))
                {
                    httpClient.BaseAddress = uriResult;
                    httpClient.GetAsync(String.Format("api/LabelPrint/CheckRequestStatus?requestID={0}",0)).Result.EnsureSuccessStatusCode();
                    return true;
                }
                else
                {
                    MessageBox.Show("Incorrect URL format");
                    return false;
                }
            }
            catch(Exception)
            {
                
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Unchecking batch/serial checking both disables and unchecks the bin option, so the bin
        /// choice cannot stay on without its parent.
        /// </summary>
        private void chbScanningGeneralCheckBatchAndSerialWhenScanItem_CheckedChanged(object sender, EventArgs e)
        {
            if(chbScanningGeneralCheckBatchAndSerialWhenScanItem.Checked)
            {
                chbStockCountingCheckAutomaticallyChooseBinForBatch.Enabled = true;
            }
            else
            {
                chbStockCountingCheckAutomaticallyChooseBinForBatch.Enabled = false;
                chbStockCountingCheckAutomaticallyChooseBinForBatch.Checked = false;
            }
        }

        private void chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the batch/serial handler above, this one only disables the button and leaves
            // the textbox value as it is.
            if(chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Checked)
            {
                btnSUBarCodeExtraFieldScanSUInfo.Enabled = true;
            }
            else
            {
                btnSUBarCodeExtraFieldScanSUInfo.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the combo selection dialog with the live connection and stores its two-part result
        /// as "Item1,Item2"; for example, values X and Y become "X,Y". Nothing happens when there
        /// is no connection.
        /// </summary>
        private void btnSUBarCodeExtraFieldScanSUInfo_Click(object sender, EventArgs e)
        {
            WMSConnection conn = GetConnection();
            if (conn != null)
            {
                ComboBoxSelectionForm form = new ComboBoxSelectionForm();
                form.Connection = conn;
                form.ShowDialog();
                // Any result other than Cancel is accepted, and closing the window with its close
                // button gives Cancel in WinForms.
                if (form.DialogResult != DialogResult.Cancel)
                {
                    tbxSUBarCodeExtraFieldScanSUInfo.Text = string.Format("{0},{1}", form.ValueToSave.Item1, form.ValueToSave.Item2);
                }
            }
        }

        /// <summary>
        /// Edits the SQL query stored under PFPickReceiptPickBatchExtraFieldSqlQuery in the query
        /// editor, offering six named parameters with descriptions.
        /// </summary>
        private void btnPickReceiptPickBatchExtraFieldSqlQuery_Click(object sender, EventArgs e)
        {
            QuerySQLForm form = new QuerySQLForm();
            string sqlQuery = _configReader.ReadValue("PFPickReceiptPickBatchExtraFieldSqlQuery");

            KeyValuePair<string, string> p = new KeyValuePair<string, string>("@ItemCode", "Item Code");
            KeyValuePair<string, string> p1 = new KeyValuePair<string, string>("@MorDocEntry", "Manufacture Order Doc Entry");
            KeyValuePair<string, string> p2 = new KeyValuePair<string, string>("@MorLineNum", "Manufacture Order Line Num");
            KeyValuePair<string, string> p3 = new KeyValuePair<string, string>("@DocEntry", "Pick Receipt Doc Entry");
            KeyValuePair<string, string> p4 = new KeyValuePair<string, string>("@LineNum", "Pick Receipt Line Num");
            KeyValuePair<string, string> p5 = new KeyValuePair<string, string>("@PickedQuantity", "Picked Quantity");

            List<KeyValuePair<string, string>> pars = new List<KeyValuePair<string, string>>();
            pars.Add(p);
            pars.Add(p1);
            pars.Add(p2);
            pars.Add(p3);
            pars.Add(p4);
            pars.Add(p5);

            form.SqlQueryText = sqlQuery;
            form.ParametersAndDescription.AddRange(pars);
            form.Description = "You can use parameters from UDF with #." + Environment.NewLine + "Example: #U_Value or #Value";
            // DialogResult is read after LoadDataForm returns, so that call is what gives the form
            // its result.
            form.LoadDataForm();

            // Only OK writes the edited text back under the same key it was read from, followed by
            // Update; any other result leaves the stored query as it was.
            if (form.DialogResult == DialogResult.OK)
            {
                _configWriter.SetValue("PFPickReceiptPickBatchExtraFieldSqlQuery", form.SqlQueryText);
                _configWriter.Update();
            }
        }

        /// <summary>
        /// Follows the same read, edit and save-on-OK pattern under
        /// SAPProdIssuePickQtyExtraFieldSqlQuery, with three parameters for the SAP production
        /// line.
        /// </summary>
        private void btnSAPProductionIssuePickQtyExtraFieldSqlQuery_Click(object sender, EventArgs e)
        {
            QuerySQLForm form = new QuerySQLForm();
            string sqlQuery = _configReader.ReadValue("SAPProdIssuePickQtyExtraFieldSqlQuery");
            KeyValuePair<string, string> p1 = new KeyValuePair<string, string>("@ItemCode", "Item Code");
            KeyValuePair<string, string> p2 = new KeyValuePair<string, string>("@DocEntry", "SAP Production Doc Entry");
            KeyValuePair<string, string> p3 = new KeyValuePair<string, string>("@LineNum", "SAP Production Line Num");

            List<KeyValuePair<string, string>> pars = new List<KeyValuePair<string, string>>();
            pars.Add(p1);
            pars.Add(p2);
            pars.Add(p3);
            form.SqlQueryText = sqlQuery;
            form.ParametersAndDescription.AddRange(pars);
            form.Description = "You can use parameters from UDF with #." + Environment.NewLine + "Example: #U_Value or #Value";
            form.LoadDataForm();
            if (form.DialogResult == DialogResult.OK)
            {
                _configWriter.SetValue("SAPProdIssuePickQtyExtraFieldSqlQuery", form.SqlQueryText);
                _configWriter.Update();
            }
        }

        #region Manager Semaphor

        /// <summary>
        /// Enabling the semaphore turns on its load button, its wait-time checkbox and its
        /// inventory-transfer option. The wait-time number is turned on only if its own checkbox is
        /// already checked.
        /// </summary>
        private void chbManagerSemaphorEnable_CheckedChanged(object sender, EventArgs e)
        {
            if(chbManagerSemaphorEnable.Checked)
            {                
                btnManagerSemaphorLoad.Enabled = true;
                chbManagerSemaphorWaitTime.Enabled = true;
                chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Enabled = true;
                if (chbManagerSemaphorWaitTime.Checked)
                {
                    numManagerSemaphorWaitTime.Enabled = true;
                }
            }
            else
            {
                
                // Disabling leaves each checkbox's Checked state as it is, so re-enabling restores
                // the previous choices.
                btnManagerSemaphorLoad.Enabled = false;
                chbManagerSemaphorWaitTime.Enabled = false;
                numManagerSemaphorWaitTime.Enabled = false;
                chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Enabled = false;
            }
        }

        private void chbManagerSemaphorWaitTime_CheckedChanged(object sender, EventArgs e)
        {
            if(chbManagerSemaphorWaitTime.Checked)
            {
                // Copying the checkbox's Enabled instead of writing true keeps the number disabled
                // when the checkbox is checked but the master semaphore option is off.
                numManagerSemaphorWaitTime.Enabled = chbManagerSemaphorWaitTime.Enabled;
            }
            else
            {
                numManagerSemaphorWaitTime.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a new list on every read from the semaphore manager for _connection. Each
        /// transaction becomes a ColumnSelectionData with its Name as text, its Description and two
        /// false flags.
        /// </summary>
        private List<ColumnSelectionData> ListSemaphorTransactions
        {
            get
            {
                List<ColumnSelectionData> convert = new List<ColumnSelectionData>();
                foreach (SemaphorTransaction transaction in CylaLia.Base.Managers.SemaphorManager.Manager(_connection).SemaphorTransactions)
                {
                    convert.Add(new ColumnSelectionData(transaction.Name.ToString(), transaction.Description, false, false));
                }
                return convert;
            }
        }

        #endregion
     
        #region Tab Manager

        /// <summary>
        /// This handler toggles the two controls instead of copying Checked, so they match the
        /// checkbox only if their Enabled state matched it before the first change.
        /// </summary>
        private void chbManagerSapLineFields_CheckedChanged(object sender, EventArgs e)
        {            
            cmbManagerSapLineFields.Enabled = !cmbManagerSapLineFields.Enabled;
            btnManagerSapLineFields.Enabled = !btnManagerSapLineFields.Enabled;
        }

        private void btnManagerSapLineFields_Click(object sender, EventArgs e)
        {                     
            // Loads the fields currently stored for the selected combo value and passes them to
            // the column selection dialog.
            var no = _lineFieldsManager.GetFields(_connection, cmbManagerSapLineFields.SelectedValue.ToString()).ToArray();
            Tuple<string, string> result = ShowColumnsSelection("DocumentLinesTemplate/DocumentLineFields.txt", "", "", no, null, true, false, "", 0, 0, null, true, true);
            // A null result means nothing to save. Otherwise Item1 is stored for the same combo
            // value, the whole manager is saved through _connection, and a confirmation is shown.
            if (result != null)
            {
                _lineFieldsManager.SetFields(_connection, cmbManagerSapLineFields.SelectedValue.ToString(), result.Item1);
                _lineFieldsManager.Save(_connection);                
                MessageBox.Show("Save successfully");
            }
        }

        #endregion

        #region Tab SU

        private void btnSUFIFOAuthorizationOnlyWhs_Click(object sender, EventArgs e)
        {
            tbxSUFIFOAuthorizationOnlyWhs.Text = SelectWhsCode(tbxSUFIFOAuthorizationOnlyWhs.Text);
        }

        /// <summary>
        /// Works like SelectCardCode but lists every warehouse from OWHS with no filter and no
        /// ORDER BY, so the order is whatever the database returns.
        /// </summary>
        private string SelectWhsCode(string oldValue)
        {
            WMSConnection connection = GetConnection();

            if (connection != null)
            {
                string query = "SELECT \"WhsCode\" , \"WhsName\" FROM OWHS";

                int count;
                List<SimpleBusinessItem> bpList = connection.ExecuteList(query, out count);

                ListSelectionForm selectBPForm = new ListSelectionForm();
                selectBPForm.Multiline = true;
                selectBPForm.Datasource = bpList.Select(bi => new KeyValuePair<string, string>(bi.Header["WhsCode"], bi.Header["WhsName"])).ToList();

                if (selectBPForm.ShowDialog() == DialogResult.OK)
                {
                    return selectBPForm.Result;
                }
                else
                {
                    return oldValue;
                }
            }
            else
            {
                return oldValue;
            }
        }

        private void btnNewSUAttributeSelect_Click(object sender, EventArgs e)
        {
            tbxNewSUAttributeSelect.Text = SelectNewSUAttributes(tbxNewSUAttributeSelect.Text);
        }

        /// <summary>
        /// Opens the attribute dialog with the full attribute list and the entries already chosen
        /// in the semicolon-separated oldValue. It returns the dialog's Result on OK, otherwise
        /// oldValue.
        /// </summary>
        private string SelectNewSUAttributes(string oldValue)
        {
            NewSUAttributes.NewSUAttributes newSUAttributes = new NewSUAttributes.NewSUAttributes();
         
            // An empty stored value is passed to the dialog as a selectAll flag.
            bool selectAll= String.IsNullOrEmpty(oldValue);
            var newSUAttributeList = newSUAttributes.GetNewSUAttributes();
            var selectedTransactions = oldValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // The selection keeps the order of the known attribute list and drops unknown names;
            // for example, "A;;C;Z" against the list [A, B, C] gives [A, C], because the empty
            // entry is removed by the split and Z is not in the list.
            var selected = newSUAttributeList.Where(value => selectedTransactions.Contains(value)).ToList();
            NewSUAttForm newSUAttForm = new NewSUAttForm(newSUAttributeList,selected, selectAll);
            if (newSUAttForm.ShowDialog() == DialogResult.OK)
            {
                return newSUAttForm.Result();
            }
            else
            {
                return oldValue;
            }
        }

        #endregion


        /// <summary>
        /// Uses the stored semicolon list of semaphore transactions as the current selection in a
        /// 665 by 570 column dialog filled from ListSemaphorTransactions. A non-null result's Item1
        /// replaces the stored list.
        /// </summary>
        private void btnManagerSemaphorLoad_Click(object sender, EventArgs e)
        {
            var nativeList = _configReader.ReadValue("ManagerSemaphorTransactions").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            Tuple<string, string> result = ShowColumnsSelection("", "", "Semaphor Transactions", nativeList, null, true, false, "", 665, 570, ListSemaphorTransactions);
            if (result != null)
            {
                _configWriter.SetValue("ManagerSemaphorTransactions", result.Item1);
                _configWriter.Update();
                MessageBox.Show("Save successfully");
            }
        }

        private void chbSCDemonstrateSpecificMessageAfterAddingBatch_CheckedChanged(object sender, EventArgs e)
        {
            // The message button is usable only while its checkbox is checked.
            if(chbSCDemonstrateSpecificMessageAfterAddingBatch.Checked)
            {
                btnSCDemonstrateSpecificMessageAfterAddingBatch.Enabled = true;
            }
            else
            {
                btnSCDemonstrateSpecificMessageAfterAddingBatch.Enabled = false;
            }
        }

        /// <summary>
        /// Uses the same query-editor pattern under SCSpecificMessageAfterAddingBatchSqlQuery, with
        /// four stock-counting parameters and no Description text.
        /// </summary>
        private void btnSCDemonstrateSpecificMessageAfterAddingBatch_Click(object sender, EventArgs e)
        {
            QuerySQLForm form = new QuerySQLForm();
            string sqlQuery = _configReader.ReadValue("SCSpecificMessageAfterAddingBatchSqlQuery");

            KeyValuePair<string, string> p = new KeyValuePair<string, string>("@ItemCode", "Item Code");
            KeyValuePair<string, string> p1 = new KeyValuePair<string, string>("@DistNumber", "Dist Number");
            KeyValuePair<string, string> p2 = new KeyValuePair<string, string>("@DocEntry", "Stock Counting Doc Entry");
            KeyValuePair<string, string> p3 = new KeyValuePair<string, string>("@LineNum", "Stock Counting Line Num");
          

            List<KeyValuePair<string, string>> pars = new List<KeyValuePair<string, string>>();
            pars.Add(p);
            pars.Add(p1);
            pars.Add(p2);
            pars.Add(p3);
           
            form.SqlQueryText = sqlQuery;
            form.ParametersAndDescription.AddRange(pars);
            form.LoadDataForm();

            if (form.DialogResult == DialogResult.OK)
            {
                _configWriter.SetValue("SCSpecificMessageAfterAddingBatchSqlQuery", form.SqlQueryText);
                _configWriter.Update();
            }
        }

        private void chbDispatchControlBPVerifyPartNumbers_CheckedChanged(object sender, EventArgs e)
        {
            // The part-number partner button follows its checkbox.
            btnDispatchControlVerifyPartNubersBPs.Enabled = chbDispatchControlBPVerifyPartNumbers.Checked;
        }

        private void btnDispatchControlVerifyPartNubersBPs_Click(object sender, EventArgs e)
        {
            tbxDispatchControlVerifyPartnumberBPs.Text = SelectCardCode(tbxDispatchControlVerifyPartnumberBPs.Text);
        }

        private void chbDispatchControlBPVerifyPackageNumber_CheckedChanged(object sender, EventArgs e)
        {
            // The package-number partner button follows its checkbox.
            btnDispatchControlVerifyPackageNumberBPs.Enabled = chbDispatchControlBPVerifyPackageNumber.Checked;
        }

        private void btnDispatchControlVerifyPackageNumberBPs_Click(object sender, EventArgs e)
        {
            tbxDispatchControlVerifyPackageNumberBPs.Text = SelectCardCode(tbxDispatchControlVerifyPackageNumberBPs.Text);
        }

        /// <summary>
        /// Both extra-field buttons share one loader and differ only in the textbox they read from
        /// and write to.
        /// </summary>
        private void btnDispatchControlExtraVieldOfScan_Click(object sender, EventArgs e)
        {
            var before = tbxDispatchControlExtraVieldOfScan.Text;
            tbxDispatchControlExtraVieldOfScan.Text = LoadDispatchControlExtraVieldOfScan(before);
        }

        private void btnDispatchControlPackageNumberExtraVieldOfScan_Click(object sender, EventArgs e)
        {
            var before = tbxDispatchControlPackageNumberExtraVieldOfScan.Text;
            tbxDispatchControlPackageNumberExtraVieldOfScan.Text = LoadDispatchControlExtraVieldOfScan(before);
        }

        private string LoadDispatchControlExtraVieldOfScan(string oldValue)
        {
            var listNoShowUDF = new List<string>();
            WMSConnection conn = GetConnection();
            if (conn != null)
            {
                int count;
                // The table name is a literal inside the SQL string, and string.Format receives no
                // arguments here.
                var query = string.Format(@"SELECT ""AliasID"", ""Descr"" FROM  ""CUFD"" WHERE ""TableID"" = '@CT_WMS_OVDA'");
                var UDFList = conn.ExecuteList(query, out count);

                UDFConfigReader reader = new UDFConfigReader();
                // The no-show file name comes from the dispatch-control entry and is looked up
                // under UDFDataNoShow in the application directory.
                string filePath = reader.GetFileUDFNoShow(UDFConfigReader.ConfigTransactionType.UDFDispatchControl.ToString());
                string folderAppPath = Path.Combine(FileTools.GetApplicationDirectory(), string.Format("UDFDataNoShow/{0}", filePath));
                // If the file does not exist, the exclusion list stays empty and every field is
                // offered.
                if (File.Exists(folderAppPath))
                {
                    using (StreamReader sr = new StreamReader(folderAppPath))
                    {
                        while (!sr.EndOfStream)
                        {
                            // Each line of the file is taken as one alias to hide.
                            string data = sr.ReadLine();
                            listNoShowUDF.Add(data);
                        }
                    }
                }

                // Matching compares whole strings exactly and case-sensitively, so a line with
                // extra spaces or different case hides nothing.
                UDFList.RemoveAll(prp => listNoShowUDF.Contains(prp.Header["AliasID"]));

                ListSelectionForm form = new ListSelectionForm();
                form.Datasource = UDFList.Select(bi => new KeyValuePair<string, string>(bi.Header["AliasID"], bi.Header["Descr"])).ToList();

                if (form.ShowDialog() == DialogResult.OK)
                {
                    return form.Result;
                }
            }
            return oldValue;
        }

        private void tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator_TextChanged(object sender, EventArgs e)
        {
            // Every apostrophe is stripped and a warning is shown. Setting Text fires TextChanged
            // again, but the second pass finds no apostrophe, so it stops there.
            if (tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.Text.IndexOf('\'') >= 0)
            {
                tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.Text = tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.Text.Replace("'", string.Empty);
                MessageBox.Show("Seperator has forbidden character");
            }
        }

        private void chbScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate_CheckedChanged(object sender, EventArgs e)
        {
            // The separator textbox is editable only while batch-and-expiry joining is on, but its
            // text is kept when disabled.
            if (chbScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate.Checked)
            {
                tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.Enabled = true;
            }
            else
            {
                tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.Enabled = false;
            }
        }

        private void chbScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt_CheckedChanged(object sender, EventArgs e)
        {
            // The copy-field combo is enabled only while copying the batch number to the
            // manufacturer serial is checked.
            if (chbScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt.Checked)
            {
                cmbScanningGeneralCopyFieldBatchToEnum.Enabled = true;
            }
            else
            {
                cmbScanningGeneralCopyFieldBatchToEnum.Enabled = false;
            }
        }
    }
}
