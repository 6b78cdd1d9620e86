/*
 * Keeps dependent setting controls enabled, disabled or cleared in step with their parent options,
 * checks a four-digit year field and saves the pending settings of the main configuration form.
 * btnSave_Click runs ValidateSettings, copies each entry of SettingsToSave into _configWriter,
 * runs Update on a worker thread behind a progress form, and clears SettingsToSave only after
 * Update returns without throwing. The handlers wired in SetAdditionalEvents mostly follow one
 * pattern: a child option is usable only while its parent is checked, and unchecking the parent
 * also unchecks the child. ShowColumnsSelection, SelectProject and SelectCardCode build picker
 * dialogs from text files and database queries obtained through GetConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Configuration;
using System.Windows.Forms;
using CustomCofiguration.Forms;
using CustomCofiguration.Forms.DataStructures;
using CylaLia.Connection;
using Microsoft.CSharp.RuntimeBinder;
using System.Drawing;
using System.Threading.Tasks;
namespace CustomCofiguration
{
    public partial class frmMain : Form
    {
        #region PrintingSettings

        /// <summary>
        /// Attaches the handlers that keep dependent controls consistent. State set on the controls
        /// before this runs does not fire these handlers, and subscribing twice would make each
        /// handler run twice per change.
        /// </summary>
        private void SetAdditionalEvents()
        {
            chbGRPODraftOn.CheckedChanged += chbGRPODraftOn_CheckedChanged;
            chbGoodsReceiptEnableSaveToDraft.CheckedChanged += chbGoodsReceiptEnableSaveToDraft_CheckedChanged;
            chbSTDismissInventoryTransferRequestBeforeCloseDocument.CheckedChanged += chbSTDismissInventoryTransferRequestBeforeCloseDocument_CheckedChanged;
            chbDeliveryPickOnlyPreSelectedBatchesAndSerials.CheckedChanged += chbDeliveryPickOnlyPreSelectedBatchesAndSerials_CheckedChanged;
            chbDeliveryEnableDrafts.CheckedChanged += chbDeliveryEnableDrafts_CheckedChanged;
            chbDispatchControlBPVerifyPartNumbers.CheckedChanged += chbDispatchControlBPVerifyPartNumbers_CheckedChanged;
            chbDispatchControlBPVerifyPackageNumber.CheckedChanged += chbDispatchControlBPVerifyPackageNumber_CheckedChanged;
            numSUCodeLength.ValueChanged += numericUpDown1_ValueChanged;
            chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.CheckedChanged += chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo_CheckedChanged;
            chbSUBatchesFIFOConfirmation.CheckedChanged += chbSUBatchesFIFOConfirmation_CheckedChanged;
            chbCommonSULabelVerification.CheckedChanged += chbCommonSULabelVerification_CheckedChanged;
            chbCommonBPVerifyPartNumbers.CheckedChanged += chbCommonBPVerifyPartNumbers_CheckedChanged;
            chbCommonWebAdressNorraZo.CheckedChanged += chbCommonWebAdressNorraZo_CheckedChanged;
            chbCommonRequiredChoiceOfThePrinter.CheckedChanged += chbCommonRequiredChoiceOfThePrinter_CheckedChange;
            chbCommonWebAdressCTWeightService.CheckedChanged += chbCommonWebAdressCTWeightService_CheckedChanged;
            chbCommonBlockManualChangeQuantity.CheckedChanged += chbCommonBlockManualChangeQuantity_CheckedChanged;
            chbScanningGeneralCheckBatchAndSerialWhenScanItem.CheckedChanged += chbScanningGeneralCheckBatchAndSerialWhenScanItem_CheckedChanged;
            chbScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate.CheckedChanged += chbScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate_CheckedChanged;
            tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.TextChanged += tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator_TextChanged;
            // Validating fires when focus leaves the box, so the check runs once per edit rather
            // than on every keystroke.
            tbxScanningTwoDigitYearMax.Validating += tbxScanningTwoDigitYearMax_Validating;
            chbScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt.CheckedChanged += chbScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt_CheckedChanged;
            chbSCDemonstrateSpecificMessageAfterAddingBatch.CheckedChanged += chbSCDemonstrateSpecificMessageAfterAddingBatch_CheckedChanged;
            chbReturnEnableSaveToDraft.CheckedChanged += chbReturnEnableSaveToDraft_CheckedChanged;
            chbReturnPOEnableSaveToDraft.CheckedChanged += chbReturnPOEnableSaveToDraft_CheckedChanged;
            chbStockCountingUseOldStockCounting.CheckedChanged += chbStockCountingUseOldStockCounting_CheckedChanged;
            chbPFPickReceiptDoNotCreateGoodsReceipt.CheckedChanged += chbPFPickReceiptDoNotCreateGoodsReceipt_CheckedChanged;
            chbStockCountingAutoAddSUContent.CheckedChanged += chbStockCountingAutoAddSUContent_CheckedChanged;

            chbPFPickReceiptAlwaysDefaultBin.CheckedChanged += chbPFPickReceiptAlwaysDefaultBin_CheckChanged;

            cmbPFPickReceiptSUDefaultAction.SelectedIndexChanged += cmbPFPickReceiptSUDefaultAction_SelectedIndexChanged;
            chbSerializationEnable.CheckedChanged += chbSerializationEnable_CheckedChange;

            chbManagerEnableAdditionalHeaderFields.CheckedChanged += chbManagerEnableAdditionalHeaderFields_CheckedChanged;
            chbManagerEnableNewSUHeader.CheckedChanged += chbManagerEnableNewSUHeader_CheckedChanged;
            chbManagerSapLineFields.CheckedChanged += chbManagerSapLineFields_CheckedChanged;

            chbUDFEnableUDFManager.CheckedChanged += chbUDFEnableUDFManager_CheckedChanged;
            chbManagerWorkflowManagerEnable.CheckedChanged += chbManagerWorkflowManagerEnable_CheckedChanged;
            chbManagerSemaphorEnable.CheckedChanged += chbManagerSemaphorEnable_CheckedChanged;
            chbManagerSemaphorWaitTime.CheckedChanged += chbManagerSemaphorWaitTime_CheckedChanged;
            chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.CheckedChanged += chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled_CheckedChanged;
            chbManagerBatchQueueManagerEnable.CheckedChanged += chbManagerBatchQueueManagerEnable_CheckedChanged;
            chbManagerCustomQueryEnabled.CheckedChanged += chbManagerCustomQueryEnable_CheckedChanged;
            chbManagerCheckPointValidationEnabled.CheckedChanged += chbManagerCheckPointValidationEnabled_CheckedChanged;
            chbManagerEnableDimensionsSQL.CheckedChanged += chbManagerEnableDimensionsSQL_CheckedChanged;
            chbManagerSignaturedDocument.CheckedChanged += chbSignaturedDocumentEnable_CheckedChanged;

            chbPFPickReceiptDoNotSaveAfterScan.CheckedChanged += PFPickReceiptDoNotSaveAfterScan_CheckedChanged;
            cmbPFPickReceiptSelectWorkflowItemDetailsReturn.SelectedIndexChanged += CmbPFPickReceiptSelectWorkflowItemDetailsReturn_SelectedIndexChanged;
        }

        /// <summary>
        /// Index 2 of this combo and the "do not save after scan" box exclude each other. The two
        /// handlers do not loop: setting index 0 in the other handler re-enters here, but 0 is not
        /// 2, and unchecking the box here does nothing there because it acts only when checked.
        /// </summary>
        private void CmbPFPickReceiptSelectWorkflowItemDetailsReturn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((ComboBox)sender).SelectedIndex.Equals(2))
                chbPFPickReceiptDoNotSaveAfterScan.Checked = false;
        }
        private void PFPickReceiptDoNotSaveAfterScan_CheckedChanged(object sender, EventArgs e)
        {
            if (chbPFPickReceiptDoNotSaveAfterScan.Checked)
                cmbPFPickReceiptSelectWorkflowItemDetailsReturn.SelectedIndex = 0;
        }

        /// <summary>
        /// On bad input, cancelling the event keeps focus in the box and selecting all of its text
        /// lets the next keystrokes replace it before the message is shown.
        /// </summary>
        private void tbxScanningTwoDigitYearMax_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string errorMsg;
            if (!ValidTwoDigitYearMax(tbxScanningTwoDigitYearMax.Text, out errorMsg))
            {
                e.Cancel = true;
                tbxScanningTwoDigitYearMax.Select(0, tbxScanningTwoDigitYearMax.Text.Length);
                MessageBox.Show(this, errorMsg);
            }
        }

        /// <summary>
        /// Empty or null text is accepted and leaves the setting blank. Otherwise the text must
        /// parse as an int between 1000 and 9999 inclusive: "2049" passes, "49" fails the range and
        /// "20x9" fails parsing. int.TryParse also accepts surrounding whitespace and a leading
        /// sign, so " +2049" passes.
        /// </summary>
        private bool ValidTwoDigitYearMax(string text, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            int val;
            if (int.TryParse(text, out val) && val >= 1000 && val <= 9999)
            {
                return true;
            }
            errorMsg = "Enter a year as 4 digit number";
            return false;
        }

        /// <summary>
        /// The save runs on a worker thread so the form stays responsive while the progress form is
        /// shown. If Update throws, the progress form is hidden, the error is shown and
        /// SettingsToSave is not cleared.
        /// </summary>
        private async void btnSave_Click(object sender, EventArgs e)
        {
            // Validation runs before anything is copied to the writer, so a failed check leaves
            // _configWriter untouched.
            if (!ValidateSettings())
            {
                return;
            }
            // Pending values go to the writer before Update. Because SettingsToSave is kept when
            // Update throws, a second click reapplies the same values.
            PrepareConfigWriterDataToSave();
            ProgressBarForm progressForm = new ProgressBarForm();
            progressForm.Show(this);
            try
            {
                // Task.Run keeps the UI thread free while the progress form is up. The await
                // resumes on the UI thread, so the Hide and MessageBox calls below touch controls
                // from the right thread, and an exception from Update is rethrown here and caught
                // below.
                await Task.Run(() => { _configWriter.Update(); });
            }
            catch (Exception ex)
            {
                // The progress form is hidden before the error is shown so the message is not left
                // behind it.
                progressForm.Hide();
                MessageBox.Show(this, ex.Message);
                return;
            }
            progressForm.Hide();
            MessageBox.Show(this, "Save successfully");
            // Clearing happens only on success, so the next save sends only settings changed after
            // this one.
            SettingsToSave.Clear();
        }

        /// <summary>
        /// The only check is the Open Telemetry endpoint. On failure the message is shown here and
        /// false returned, otherwise result is still true.
        /// </summary>
        private bool ValidateSettings()
        {
            bool result = true;
            if (!ValidateOpenTelemetryEndpointAddress())
            {
                MessageBox.Show(this, "Incorrect Open Telemetry Endpoint address");
                return false;
            }
            return result;
        }

        /// <summary>
        /// Each entry is handed to SetValue in enumeration order. Nothing is written to storage
        /// until _configWriter.Update runs.
        /// </summary>
        private void PrepareConfigWriterDataToSave()
        {
            foreach (KeyValuePair<string, string> keyValuePair in SettingsToSave)
            {
                _configWriter.SetValue(keyValuePair.Key, keyValuePair.Value);
            }
        }
        /// <summary>
        /// When the connection reports serialization is not installed, the whole tab page is
        /// removed so its settings cannot be edited.
        /// </summary>
        private void CheckIsSerializationInstalled()
        {
            if (!_connection.IsSerializationInstalled)
                tabControl1.TabPages.Remove(tbpSerialization);
        }

        /// <summary>
        /// The rule itself lives in StockCountingFillSUContentDuringSavingToSAPStatus so it can be
        /// applied from other places too.
        /// </summary>
        private void chbStockCountingAutoAddSUContent_CheckedChanged(object sender, EventArgs e)
        {
            StockCountingFillSUContentDuringSavingToSAPStatus();
        }

        /// <summary>
        /// Serialization enables or disables its sub-options and shows or hides the
        /// packaging-instruction controls. Unlike the draft handlers, it does not uncheck the
        /// sub-options, so their values are kept while they are disabled.
        /// </summary>
        private void chbSerializationEnable_CheckedChange(object sender, EventArgs e)
        {
            if (chbSerializationEnable.Checked)
            {
                chbSerializationAlwaysDoProcessVerification.Enabled = true;
                chbSerializationPossibilityChangeSSCCCode.Enabled = true;
                chbSerializationPossibilityFillUpSSCCCodeManually.Enabled = true;
                chbSerializationReUseStorageUnit.Enabled = true;
                chbSerializationShowPrintStorageUnitButton.Enabled = true;
                chbManagerPackageInstructionConstantCountLayer.Visible = true;
                numManagerPackageInstructionConstanCountLayer.Visible = true;
                btnPackagingInstruction.Visible = true;
                chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Enabled = true;
                chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Enabled = true;
            }
            else
            {
                chbSerializationAlwaysDoProcessVerification.Enabled = false;
                chbSerializationPossibilityChangeSSCCCode.Enabled = false;
                chbSerializationPossibilityFillUpSSCCCodeManually.Enabled = false;
                chbSerializationReUseStorageUnit.Enabled = false;
                chbSerializationShowPrintStorageUnitButton.Enabled = false;
                chbManagerPackageInstructionConstantCountLayer.Visible = false;
                numManagerPackageInstructionConstanCountLayer.Visible = false;
                btnPackagingInstruction.Visible = false;
                chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Enabled = false;
                chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Enabled = false;
            }
        }

        /// <summary>
        /// Every NorraZo-dependent control follows the checkbox's state through Enabled only. Their
        /// Checked values are left as they were.
        /// </summary>
        private void chbCommonWebAdressNorraZo_CheckedChanged(object sender, EventArgs e)
        {
            btnCommonConnectNorraZoServer.Enabled = chbCommonWebAdressNorraZo.Checked;
            tbxCommonWebAdressNorraZo.Enabled = chbCommonWebAdressNorraZo.Checked;
            chbCommonPrinterNameForUserSettingsInSAP.Enabled = chbCommonWebAdressNorraZo.Checked;
            chbCommonRequiredChoiceOfThePrinter.Enabled = chbCommonWebAdressNorraZo.Checked;
            chbCommonShowPrintngButtons.Enabled = chbCommonWebAdressNorraZo.Checked;
            chbCommonGetPrinterNameFromSQLQueryInNorraZoTransaction.Enabled = chbCommonWebAdressNorraZo.Checked;
        }

        /// <summary>
        /// When the printer choice is not required, the per-login choice is both disabled and
        /// unchecked, so it cannot stay on while greyed out.
        /// </summary>
        private void chbCommonRequiredChoiceOfThePrinter_CheckedChange(object sender, EventArgs e)
        {
            if (chbCommonRequiredChoiceOfThePrinter.Checked)
                chbCommonChoosePrinterOnClientWMSEachTimeNewUserLogin.Enabled = true;
            else
            {
                chbCommonChoosePrinterOnClientWMSEachTimeNewUserLogin.Enabled = false;
                chbCommonChoosePrinterOnClientWMSEachTimeNewUserLogin.Checked = false;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The result message is shown without an owner window, unlike the save messages.
        /// </summary>
        private void btnCommonConnectNorraZoServer_Click(object sender, EventArgs e)
        {
            if (TestConnectNorraZo())
                MessageBox.Show("Connected successfully");
            else
                MessageBox.Show("Connection error");
        }

        /// <summary>
        /// The child option is usable only while drafts are on. Unchecking the parent also clears
        /// the child so a disabled box never keeps a checked value. The draft, return and
        /// transfer-request handlers below repeat this rule.
        /// </summary>
        private void chbGRPODraftOn_CheckedChanged(object sender, EventArgs e)
        {
            chbGRPOEnableDocumentsWithDrafts.Enabled = chbGRPODraftOn.Checked;
            if (!chbGRPODraftOn.Checked) chbGRPOEnableDocumentsWithDrafts.Checked = false;

        }

        private void chbGoodsReceiptEnableSaveToDraft_CheckedChanged(object sender, EventArgs e)
        {
            chbGoodsReceiptEnableSaveDocWhenDraftsOn.Enabled = chbGoodsReceiptEnableSaveToDraft.Checked;
            if (!chbGoodsReceiptEnableSaveToDraft.Checked) chbGoodsReceiptEnableSaveDocWhenDraftsOn.Checked = false;
        }

        private void chbReturnPOEnableSaveToDraft_CheckedChanged(object sender, EventArgs e)
        {
            chbReturnPOEnableSaveDocWhenDraft.Enabled = chbReturnPOEnableSaveToDraft.Checked;
            if (!chbReturnPOEnableSaveToDraft.Checked) chbReturnPOEnableSaveDocWhenDraft.Checked = false;
        }

        private void chbReturnEnableSaveToDraft_CheckedChanged(object sender, EventArgs e)
        {
            chbReturnEnableSaveDocWhenDraft.Enabled = chbReturnEnableSaveToDraft.Checked;
            if (!chbReturnEnableSaveToDraft.Checked) chbReturnEnableSaveDocWhenDraft.Checked = false;
        }

        private void chbDeliveryEnableDrafts_CheckedChanged(object sender, EventArgs e)
        {
            chbDeliveryEnableDocumentsWithDrafts.Enabled = chbDeliveryEnableDrafts.Checked;
            if (!chbDeliveryEnableDrafts.Checked) chbDeliveryEnableDocumentsWithDrafts.Checked = false;
        }

        /// <summary>
        /// This rule is inverted: the pick-list option is usable only while the parent is
        /// unchecked, and checking the parent clears it.
        /// </summary>
        private void chbDeliveryPickOnlyPreSelectedBatchesAndSerials_CheckedChanged(object sender, EventArgs e)
        {
            chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Enabled = !chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Checked;
            if (chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Checked) chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Checked = false;
        }

        private void chbSTDismissInventoryTransferRequestBeforeCloseDocument_CheckedChanged(object sender, EventArgs e)
        {
            chbSTCloseDismissInventoryTransferRequestDocument.Enabled = chbSTDismissInventoryTransferRequestBeforeCloseDocument.Checked;
            if (!chbSTDismissInventoryTransferRequestBeforeCloseDocument.Checked) chbSTCloseDismissInventoryTransferRequestDocument.Checked = false;

        }

        private void chbStockCountingUseOldStockCounting_CheckedChanged(object sender, EventArgs e)
        {
            StockCountingSetEnabledControls();
        }

        /// <summary>
        /// These three options apply only to old stock counting. When it is off they are disabled
        /// but keep their checked values.
        /// </summary>
        private void StockCountingSetEnabledControls()
        {
            if (chbStockCountingUseOldStockCounting.Checked)
            {
                chbStockCountingCheckAutomaticallyChooseBinForBatch.Enabled = true;
                chbStockCountingScanDocNum.Enabled = true;
                chbStockCountingForceManualQty.Enabled = true;
            }
            else
            {
                chbStockCountingCheckAutomaticallyChooseBinForBatch.Enabled = false;
                chbStockCountingScanDocNum.Enabled = false;
                chbStockCountingForceManualQty.Enabled = false;
            }
        }
        /// <summary>
        /// Filling SU content while saving is offered only when auto-add is on. Turning auto-add
        /// off disables the option and unchecks it.
        /// </summary>
        private void StockCountingFillSUContentDuringSavingToSAPStatus()
        {
            if (chbStockCountingAutoAddSUContent.Checked)
            {
                chbStockCountingFillSUContentDuringSavingToSAP.Enabled = true;
            }
            else
            {
                chbStockCountingFillSUContentDuringSavingToSAP.Enabled = false;
                chbStockCountingFillSUContentDuringSavingToSAP.Checked = false;
            }
        }
        #endregion

        /// <summary>
        /// Candidate columns come from Data/{columnsFileName} (one name per line), then from the
        /// table header when showAllFieldTable is set, then from columnsList. Names in
        /// UDFDataNoShow/{columnsFileNameUDF} go to a separate no-show list. Returns display and
        /// search fields each joined with ";", or null when there is no connection or the dialog is
        /// cancelled.
        /// </summary>
        internal Tuple<string, string> ShowColumnsSelection(string columnsFileName, string tableName, string formLabel, string[] displayColumns, string[] searchColumns, bool showDisplay = true, bool showSearch = true, string columnsFileNameUDF = "", int widthForm = 0, int heightForm = 0, List<ColumnSelectionData> columnsList = null, bool showNameColumn = true, bool showDescColumn = true, string overwriteSearchNameCol = "", bool showAllFieldTable = false, string defColumnName = "")
        {
            WMSConnection connection = null;
            List<ColumnSelectionData> columnSelectionDatas = new List<ColumnSelectionData>();
            List<ColumnSelectionData> columnSelectionDatasUDFNoShow = new List<ColumnSelectionData>();

            // A null list is replaced so the AddRange call below has something to add.
            if (columnsList == null)
            {
                columnsList = new List<ColumnSelectionData>();
            }

            ColumnSelectionForm form;
            try
            {
                // The wait cursor covers the file and database work. DoEvents lets it repaint, and
                // the finally block restores it even on the early return or an exception.
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();

                var dic = CylaLia.Tools.FileTools.GetApplicationDirectory();
                // The path is relative to the application directory. A missing file leaves the
                // list empty instead of failing.
                var filePath = System.IO.Path.Combine(dic, $"Data/{columnsFileName}");
                if (System.IO.File.Exists(filePath))
                {
                    using (var file = new System.IO.StreamReader(filePath))
                    {
                        while (!file.EndOfStream)
                        {
                            string line = file.ReadLine();
                            // Each line becomes both the name and the description of a column.
                            // Blank lines are added as well.
                            columnSelectionDatas.Add(new ColumnSelectionData(line, line, false, false));
                        }
                    }
                }


                // With the default empty columnsFileNameUDF this path is the folder itself.
                // File.Exists is false for a directory, so the no-show list stays empty.
                var filePathUDF = System.IO.Path.Combine(dic, $"UDFDataNoShow/{columnsFileNameUDF}");
                if (System.IO.File.Exists(filePathUDF))
                {
                    using (var file = new System.IO.StreamReader(filePathUDF))
                    {
                        while (!file.EndOfStream)
                        {
                            string line = file.ReadLine();
                            columnSelectionDatasUDFNoShow.Add(new ColumnSelectionData(line, line, false, false));
                        }
                    }
                }

                // Returning null here looks the same to the caller as a cancelled dialog. The
                // finally block still runs first.
                connection = GetConnection();
                if (connection == null)
                    return null;

                if (showAllFieldTable)
                {
                    // Embedded double quotes are doubled so the name stays one quoted identifier,
                    // and null becomes empty. For example, a"b becomes "a""b".
                    string quotedTableName = (tableName ?? string.Empty).Replace("\"", "\"\"");
                    // Only the result header is read. TOP 1 keeps the query to at most one row
                    // while still returning every column name.
                    foreach (var prop in connection.ExecuteMultiFieldQuery("SELECT TOP 1 * FROM \"" + quotedTableName + "\" ").Header)
                    {
                        // Columns whose names start with U_, compared case-insensitively, are
                        // skipped and not added from the table.
                        if (prop.Name.StartsWith("U_", StringComparison.InvariantCultureIgnoreCase))
                            continue;
                        columnSelectionDatas.Add(new ColumnSelectionData(prop.Name, prop.Name, false, false));
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                Application.DoEvents();
            }

            form = new ColumnSelectionForm();
            form.ShowSearch = showSearch;
            form.ShowDisplay = showDisplay;
            form.ShowNameColumn = showNameColumn;
            form.ShowDescColumn = showDescColumn;
            form.Text = formLabel;

            // Defaults are added in a fixed order: file columns, table columns, then the caller's
            // columnsList. Duplicates are not removed.
            form.DefaultColumns.AddRange(columnSelectionDatas);

            form.DefaultColumns.AddRange(columnsList);

            form.ColumnsUDFNoShow.AddRange(columnSelectionDatasUDFNoShow);

            form.StartPosition = FormStartPosition.CenterParent;
            form.Connection = connection;
            form.TableName = tableName;
            form.OverwriteSearchNameCol = overwriteSearchNameCol;
            if (!string.IsNullOrEmpty(defColumnName)) form.SearchColumnHeader = defColumnName;

            // The Display and Search preselection below is applied to DataColumns only after
            // LoadDataForm has run.
            form.LoadDataForm();

            // A custom size applies only when both values are non-zero. For example, 800 by 0
            // keeps the form's own size.
            if (widthForm != 0 && heightForm != 0)
            {
                form.Size = new Size(widthForm, heightForm);
            }

            // Names are matched exactly and case-sensitively, and only set Display to true.
            // Columns that are not listed keep whatever flag they already have.
            if (displayColumns != null && displayColumns.Length > 0)
            {
                form.DataColumns.ForEach(a =>
                {
                    if (displayColumns.Contains(a.Name))
                        a.Display = true;
                });
            }

            if (searchColumns != null && searchColumns.Length > 0)
            {
                form.DataColumns.ForEach(t =>
                {
                    if (searchColumns.Contains(t.Name))
                        t.Search = true;
                });
            }
            // Any result other than Cancel counts as acceptance. Display fields "ItemCode" and
            // "ItemName" come back as "ItemCode;ItemName".
            if ((form.ShowDialog() != DialogResult.Cancel))
            {
                var resultDisp = form.DisplayFields;
                var resultSearch = form.SearchFields;
                return new Tuple<string, string>(string.Join(";", resultDisp), string.Join(";", resultSearch));
            }
            return null;

        }

        private void btnGRPODefaultProject_Click(object sender, EventArgs e)
        {
            tbxGRPODefaultProject.Text = SelectProject(tbxGRPODefaultProject.Text);
        }

        /// <summary>
        /// Offers every project from OPRJ as code/name pairs. The old value is kept when there is
        /// no connection or the dialog does not end with OK.
        /// </summary>
        private string SelectProject(string oldValue)
        {
            var connection = GetConnection();
            if (connection != null)
            {
                string query = "SELECT \"PrjCode\", \"PrjName\" FROM \"OPRJ\"";
                int count;

                var querySites = connection.ExecuteList(query, out count);
                ListSelectionForm form = new ListSelectionForm();
                form.Datasource = querySites.Select(bi => new KeyValuePair<string, string>(bi.Header["PrjCode"], bi.Header["PrjName"]));
                if (form.ShowDialog() == DialogResult.OK)
                    return form.Result;
            }

            return oldValue;
        }

        /// <summary>
        /// Same flow as SelectProject over OCRD, limited to rows with validFor = 'Y'. Multiline is
        /// switched on and form.Result is returned as the form builds it.
        /// </summary>
        private string SelectCardCode(string oldValue)
        {
            var connection = GetConnection();
            if (connection != null)
            {
                string query = "SELECT \"CardCode\", \"CardName\" FROM \"OCRD\" WHERE \"validFor\" = 'Y'";
                int count;

                var querySites = connection.ExecuteList(query, out count);
                ListSelectionForm form = new ListSelectionForm();
                form.Multiline = true;
                form.Datasource = querySites.Select(bi => new KeyValuePair<string, string>(bi.Header["CardCode"], bi.Header["CardName"]));
                if (form.ShowDialog() == DialogResult.OK)
                    return form.Result;
            }

            return oldValue;
        }
    }
}
