namespace CustomCofiguration
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart2()
        {
            this.tlpGRPO.SetColumnSpan(this.cmbGRPOSelectWorkflowItemDetailsReturn, 2);
            this.cmbGRPOSelectWorkflowItemDetailsReturn.DisplayMember = "Key";
            this.cmbGRPOSelectWorkflowItemDetailsReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGRPOSelectWorkflowItemDetailsReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGRPOSelectWorkflowItemDetailsReturn.FormattingEnabled = true;
            this.cmbGRPOSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(698, 8);
            this.cmbGRPOSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbGRPOSelectWorkflowItemDetailsReturn.Name = "cmbGRPOSelectWorkflowItemDetailsReturn";
            this.cmbGRPOSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(562, 39);
            this.cmbGRPOSelectWorkflowItemDetailsReturn.TabIndex = 26;
            this.cmbGRPOSelectWorkflowItemDetailsReturn.ValueMember = "Value";
            this.cmbGRPOSelectWorkflowItemDetailsReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(468, 61);
            this.label1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(216, 37);
            this.label1.TabIndex = 15;
            this.label1.Text = "Default Project:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbGRPOEnableDocumentsWithDrafts
            // 
            this.chbGRPOEnableDocumentsWithDrafts.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOEnableDocumentsWithDrafts, 2);
            this.chbGRPOEnableDocumentsWithDrafts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOEnableDocumentsWithDrafts.Enabled = false;
            this.chbGRPOEnableDocumentsWithDrafts.Location = new System.Drawing.Point(468, 114);
            this.chbGRPOEnableDocumentsWithDrafts.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOEnableDocumentsWithDrafts.Name = "chbGRPOEnableDocumentsWithDrafts";
            this.chbGRPOEnableDocumentsWithDrafts.Size = new System.Drawing.Size(677, 37);
            this.chbGRPOEnableDocumentsWithDrafts.TabIndex = 4;
            this.chbGRPOEnableDocumentsWithDrafts.Text = "Enable saving documents when drafts ON";
            this.chbGRPOEnableDocumentsWithDrafts.UseVisualStyleBackColor = true;
            this.chbGRPOEnableDocumentsWithDrafts.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument
            // 
            this.tlpGRPO.SetColumnSpan(this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument, 4);
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Location = new System.Drawing.Point(7, 167);
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Name = "chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument";
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Size = new System.Drawing.Size(1253, 37);
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.TabIndex = 21;
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Text = "GRPO SU creator: Allow selection of only one item per SU";
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOEnableNegativeQuantityForUnmanagedItem
            // 
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOEnableNegativeQuantityForUnmanagedItem, 8);
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.Location = new System.Drawing.Point(7, 379);
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.Name = "chbGRPOEnableNegativeQuantityForUnmanagedItem";
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.TabIndex = 35;
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.Text = "Enable negative quantities for Items not managed by batch/serial number";
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.UseVisualStyleBackColor = true;
            this.chbGRPOEnableNegativeQuantityForUnmanagedItem.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOEnableAddingItemWithEmptyBinCode
            // 
            this.chbGRPOEnableAddingItemWithEmptyBinCode.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOEnableAddingItemWithEmptyBinCode, 8);
            this.chbGRPOEnableAddingItemWithEmptyBinCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOEnableAddingItemWithEmptyBinCode.Location = new System.Drawing.Point(7, 326);
            this.chbGRPOEnableAddingItemWithEmptyBinCode.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOEnableAddingItemWithEmptyBinCode.Name = "chbGRPOEnableAddingItemWithEmptyBinCode";
            this.chbGRPOEnableAddingItemWithEmptyBinCode.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOEnableAddingItemWithEmptyBinCode.TabIndex = 35;
            this.chbGRPOEnableAddingItemWithEmptyBinCode.Text = "Enable adding Items with empty Bin Code field";
            this.chbGRPOEnableAddingItemWithEmptyBinCode.UseVisualStyleBackColor = true;
            this.chbGRPOEnableAddingItemWithEmptyBinCode.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOForceManualQty
            // 
            this.chbGRPOForceManualQty.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOForceManualQty, 8);
            this.chbGRPOForceManualQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOForceManualQty.Location = new System.Drawing.Point(7, 273);
            this.chbGRPOForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOForceManualQty.Name = "chbGRPOForceManualQty";
            this.chbGRPOForceManualQty.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOForceManualQty.TabIndex = 25;
            this.chbGRPOForceManualQty.Text = "Force manual quantity confirmation";
            this.chbGRPOForceManualQty.UseVisualStyleBackColor = true;
            this.chbGRPOForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOScanDocNumBaseDocument
            // 
            this.chbGRPOScanDocNumBaseDocument.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOScanDocNumBaseDocument, 4);
            this.chbGRPOScanDocNumBaseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOScanDocNumBaseDocument.Location = new System.Drawing.Point(7, 220);
            this.chbGRPOScanDocNumBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOScanDocNumBaseDocument.Name = "chbGRPOScanDocNumBaseDocument";
            this.chbGRPOScanDocNumBaseDocument.Size = new System.Drawing.Size(1253, 37);
            this.chbGRPOScanDocNumBaseDocument.TabIndex = 25;
            this.chbGRPOScanDocNumBaseDocument.Text = "Scan DocNum on Base Document selection window";
            this.chbGRPOScanDocNumBaseDocument.UseVisualStyleBackColor = true;
            this.chbGRPOScanDocNumBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPODraftOn
            // 
            this.chbGRPODraftOn.AutoSize = true;
            this.chbGRPODraftOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPODraftOn.Location = new System.Drawing.Point(7, 114);
            this.chbGRPODraftOn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPODraftOn.Name = "chbGRPODraftOn";
            this.chbGRPODraftOn.Size = new System.Drawing.Size(447, 37);
            this.chbGRPODraftOn.TabIndex = 3;
            this.chbGRPODraftOn.Text = "Enable saving to drafts";
            this.chbGRPODraftOn.UseVisualStyleBackColor = true;
            this.chbGRPODraftOn.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOShowTaxDate
            // 
            this.chbGRPOShowTaxDate.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOShowTaxDate, 8);
            this.chbGRPOShowTaxDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOShowTaxDate.Location = new System.Drawing.Point(7, 485);
            this.chbGRPOShowTaxDate.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOShowTaxDate.Name = "chbGRPOShowTaxDate";
            this.chbGRPOShowTaxDate.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOShowTaxDate.TabIndex = 37;
            this.chbGRPOShowTaxDate.Text = "Enable setting Tax Date";
            this.chbGRPOShowTaxDate.UseVisualStyleBackColor = true;
            this.chbGRPOShowTaxDate.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOUsePurchaseUoMFromBaseDocument
            // 
            this.chbGRPOUsePurchaseUoMFromBaseDocument.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOUsePurchaseUoMFromBaseDocument, 8);
            this.chbGRPOUsePurchaseUoMFromBaseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOUsePurchaseUoMFromBaseDocument.Location = new System.Drawing.Point(7, 697);
            this.chbGRPOUsePurchaseUoMFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOUsePurchaseUoMFromBaseDocument.Name = "chbGRPOUsePurchaseUoMFromBaseDocument";
            this.chbGRPOUsePurchaseUoMFromBaseDocument.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOUsePurchaseUoMFromBaseDocument.TabIndex = 37;
            this.chbGRPOUsePurchaseUoMFromBaseDocument.Text = "Use Purchase UoM from Base Document";
            this.chbGRPOUsePurchaseUoMFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbGRPOUsePurchaseUoMFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOKeepSelectedBinLocation
            // 
            this.chbGRPOKeepSelectedBinLocation.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOKeepSelectedBinLocation, 8);
            this.chbGRPOKeepSelectedBinLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOKeepSelectedBinLocation.Location = new System.Drawing.Point(7, 591);
            this.chbGRPOKeepSelectedBinLocation.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOKeepSelectedBinLocation.Name = "chbGRPOKeepSelectedBinLocation";
            this.chbGRPOKeepSelectedBinLocation.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOKeepSelectedBinLocation.TabIndex = 24;
            this.chbGRPOKeepSelectedBinLocation.Text = "Keep selected Bin Location after adding an item";
            this.chbGRPOKeepSelectedBinLocation.UseVisualStyleBackColor = true;
            this.chbGRPOKeepSelectedBinLocation.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOHideSupplieerRefNo
            // 
            this.chbGRPOHideSupplieerRefNo.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOHideSupplieerRefNo, 8);
            this.chbGRPOHideSupplieerRefNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOHideSupplieerRefNo.Location = new System.Drawing.Point(7, 644);
            this.chbGRPOHideSupplieerRefNo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOHideSupplieerRefNo.Name = "chbGRPOHideSupplieerRefNo";
            this.chbGRPOHideSupplieerRefNo.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOHideSupplieerRefNo.TabIndex = 24;
            this.chbGRPOHideSupplieerRefNo.Text = "Hide Supplier Ref. No. for GRPO from base document";
            this.chbGRPOHideSupplieerRefNo.UseVisualStyleBackColor = true;
            this.chbGRPOHideSupplieerRefNo.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOShowCostDimensions
            // 
            this.chbGRPOShowCostDimensions.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOShowCostDimensions, 8);
            this.chbGRPOShowCostDimensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGRPOShowCostDimensions.Location = new System.Drawing.Point(7, 538);
            this.chbGRPOShowCostDimensions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOShowCostDimensions.Name = "chbGRPOShowCostDimensions";
            this.chbGRPOShowCostDimensions.Size = new System.Drawing.Size(2543, 37);
            this.chbGRPOShowCostDimensions.TabIndex = 24;
            this.chbGRPOShowCostDimensions.Text = "Show Cost Dimensions";
            this.chbGRPOShowCostDimensions.UseVisualStyleBackColor = true;
            this.chbGRPOShowCostDimensions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnGRPOValidationExpiryDateItemSqlQuery
            // 
            this.btnGRPOValidationExpiryDateItemSqlQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGRPOValidationExpiryDateItemSqlQuery.Location = new System.Drawing.Point(2325, 164);
            this.btnGRPOValidationExpiryDateItemSqlQuery.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGRPOValidationExpiryDateItemSqlQuery.Name = "btnGRPOValidationExpiryDateItemSqlQuery";
            this.btnGRPOValidationExpiryDateItemSqlQuery.Size = new System.Drawing.Size(228, 43);
            this.btnGRPOValidationExpiryDateItemSqlQuery.TabIndex = 28;
            this.btnGRPOValidationExpiryDateItemSqlQuery.Text = "Load";
            this.btnGRPOValidationExpiryDateItemSqlQuery.UseVisualStyleBackColor = true;
            this.btnGRPOValidationExpiryDateItemSqlQuery.Click += new System.EventHandler(this.btnGRPOValidationExpiryDateItemSqlQuery_Click);
            // 
            // chbGRPOHideSU
            // 
            this.chbGRPOHideSU.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOHideSU, 8);
            this.chbGRPOHideSU.Location = new System.Drawing.Point(7, 803);
            this.chbGRPOHideSU.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOHideSU.Name = "chbGRPOHideSU";
            this.chbGRPOHideSU.Size = new System.Drawing.Size(157, 36);
            this.chbGRPOHideSU.TabIndex = 39;
            this.chbGRPOHideSU.Text = "Hide SU";
            this.chbGRPOHideSU.UseVisualStyleBackColor = true;
            this.chbGRPOHideSU.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOSkipStorageUnitDetails
            // 
            this.chbGRPOSkipStorageUnitDetails.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOSkipStorageUnitDetails, 8);
            this.chbGRPOSkipStorageUnitDetails.Location = new System.Drawing.Point(7, 750);
            this.chbGRPOSkipStorageUnitDetails.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOSkipStorageUnitDetails.Name = "chbGRPOSkipStorageUnitDetails";
            this.chbGRPOSkipStorageUnitDetails.Size = new System.Drawing.Size(360, 36);
            this.chbGRPOSkipStorageUnitDetails.TabIndex = 40;
            this.chbGRPOSkipStorageUnitDetails.Text = "Skip Storage unit details";
            this.chbGRPOSkipStorageUnitDetails.UseVisualStyleBackColor = true;
            this.chbGRPOSkipStorageUnitDetails.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPODoNotClearBatch
            // 
            this.chbGRPODoNotClearBatch.AutoSize = true;
            this.chbGRPODoNotClearBatch.Location = new System.Drawing.Point(7, 856);
            this.chbGRPODoNotClearBatch.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPODoNotClearBatch.Name = "chbGRPODoNotClearBatch";
            this.chbGRPODoNotClearBatch.Size = new System.Drawing.Size(281, 36);
            this.chbGRPODoNotClearBatch.TabIndex = 41;
            this.chbGRPODoNotClearBatch.Text = "Do not clear batch";
            this.chbGRPODoNotClearBatch.UseVisualStyleBackColor = true;
            this.chbGRPODoNotClearBatch.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGRPOAutoPopulateQtyFromBaseDoc
            // 
            this.chbGRPOAutoPopulateQtyFromBaseDoc.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbGRPOAutoPopulateQtyFromBaseDoc, 3);
            this.chbGRPOAutoPopulateQtyFromBaseDoc.Location = new System.Drawing.Point(7, 909);
            this.chbGRPOAutoPopulateQtyFromBaseDoc.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGRPOAutoPopulateQtyFromBaseDoc.Name = "chbGRPOAutoPopulateQtyFromBaseDoc";
            this.chbGRPOAutoPopulateQtyFromBaseDoc.Size = new System.Drawing.Size(1055, 36);
            this.chbGRPOAutoPopulateQtyFromBaseDoc.TabIndex = 42;
            this.chbGRPOAutoPopulateQtyFromBaseDoc.Text = "Automatically populate the Quantity field with the value from the base document";
            this.chbGRPOAutoPopulateQtyFromBaseDoc.UseVisualStyleBackColor = true;
            this.chbGRPOAutoPopulateQtyFromBaseDoc.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbScanQuantityForNoneManagedWithoutOpenForm
            // 
            this.chbScanQuantityForNoneManagedWithoutOpenForm.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.chbScanQuantityForNoneManagedWithoutOpenForm, 3);
            this.chbScanQuantityForNoneManagedWithoutOpenForm.Location = new System.Drawing.Point(7, 962);
            this.chbScanQuantityForNoneManagedWithoutOpenForm.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbScanQuantityForNoneManagedWithoutOpenForm.Name = "chbScanQuantityForNoneManagedWithoutOpenForm";
            this.chbScanQuantityForNoneManagedWithoutOpenForm.Size = new System.Drawing.Size(609, 36);
            this.chbScanQuantityForNoneManagedWithoutOpenForm.TabIndex = 42;
            this.chbScanQuantityForNoneManagedWithoutOpenForm.Text = "Scan Non managed items without open form";
            this.chbScanQuantityForNoneManagedWithoutOpenForm.UseVisualStyleBackColor = true;
            this.chbScanQuantityForNoneManagedWithoutOpenForm.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lbGRPOMoveCatchWeightQuantityDifferenceTo
            // 
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.AutoSize = true;
            this.tlpGRPO.SetColumnSpan(this.lbGRPOMoveCatchWeightQuantityDifferenceTo, 2);
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.Location = new System.Drawing.Point(1272, 220);
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.Margin = new System.Windows.Forms.Padding(5, 8, 5, 8);
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.Name = "lbGRPOMoveCatchWeightQuantityDifferenceTo";
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.Size = new System.Drawing.Size(583, 37);
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.TabIndex = 44;
            this.lbGRPOMoveCatchWeightQuantityDifferenceTo.Text = "Move CatchWeight quantity difference to";
            // 
            // cmbGRPOCatchWeightQuantityDifferenceCorrection
            // 
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.DisplayMember = "Key";
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.FormattingEnabled = true;
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.Location = new System.Drawing.Point(1865, 220);
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.Margin = new System.Windows.Forms.Padding(5, 8, 5, 8);
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.Name = "cmbGRPOCatchWeightQuantityDifferenceCorrection";
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.Size = new System.Drawing.Size(451, 39);
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.TabIndex = 43;
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.ValueMember = "Value";
            this.cmbGRPOCatchWeightQuantityDifferenceCorrection.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpGoodsReceipt
            // 
            this.tbpGoodsReceipt.Controls.Add(this.tlpGoodsReceipt);
            this.tbpGoodsReceipt.Location = new System.Drawing.Point(10, 48);
            this.tbpGoodsReceipt.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpGoodsReceipt.Name = "tbpGoodsReceipt";
            this.tbpGoodsReceipt.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpGoodsReceipt.Size = new System.Drawing.Size(2571, 1241);
            this.tbpGoodsReceipt.TabIndex = 0;
            this.tbpGoodsReceipt.Text = "Goods Receipt";
            this.tbpGoodsReceipt.UseVisualStyleBackColor = true;
            // 
            // tlpGoodsReceipt
            // 
            this.tlpGoodsReceipt.ColumnCount = 5;
            this.tlpGoodsReceipt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.13396F));
            this.tlpGoodsReceipt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 9.198594F));
            this.tlpGoodsReceipt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.13396F));
            this.tlpGoodsReceipt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.533489F));
            this.tlpGoodsReceipt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpGoodsReceipt.Controls.Add(this.lblGoodsReceiptSelectWorkflowItemDetailsReturn, 0, 0);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceiptKeepSelectedBinLocation, 0, 7);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceiptShowCostDimensions, 0, 6);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceipEnableAddingItemWithEmptyBinCode, 0, 5);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceipEnableAddingItemDifferentWarehouse, 0, 4);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceipForceManualQty, 0, 3);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceiptEnableSaveDocWhenDraftsOn, 1, 2);
            this.tlpGoodsReceipt.Controls.Add(this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn, 2, 0);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceiptEnableSaveToDraft, 0, 2);
            this.tlpGoodsReceipt.Controls.Add(this.chbGoodsReceiptShowProjectSelection, 0, 1);
            this.tlpGoodsReceipt.Controls.Add(this.btnGoodsReceiptDefaultProject, 3, 1);
            this.tlpGoodsReceipt.Controls.Add(this.tbxGoodsReceiptDefaultProject, 2, 1);
            this.tlpGoodsReceipt.Controls.Add(this.lblGoodsReceiptDefaultProject, 1, 1);
            this.tlpGoodsReceipt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpGoodsReceipt.Location = new System.Drawing.Point(7, 8);
            this.tlpGoodsReceipt.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlpGoodsReceipt.Name = "tlpGoodsReceipt";
            this.tlpGoodsReceipt.RowCount = 9;
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpGoodsReceipt.Size = new System.Drawing.Size(2557, 1225);
            this.tlpGoodsReceipt.TabIndex = 36;
            // 
            // lblGoodsReceiptSelectWorkflowItemDetailsReturn
            // 
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.AutoSize = true;
            this.tlpGoodsReceipt.SetColumnSpan(this.lblGoodsReceiptSelectWorkflowItemDetailsReturn, 2);
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(7, 8);
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.Name = "lblGoodsReceiptSelectWorkflowItemDetailsReturn";
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(684, 37);
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.TabIndex = 24;
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.Text = "After picking Item, auto return to:";
            this.lblGoodsReceiptSelectWorkflowItemDetailsReturn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbGoodsReceiptKeepSelectedBinLocation
            // 
            this.chbGoodsReceiptKeepSelectedBinLocation.AutoSize = true;
            this.tlpGoodsReceipt.SetColumnSpan(this.chbGoodsReceiptKeepSelectedBinLocation, 5);
            this.chbGoodsReceiptKeepSelectedBinLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceiptKeepSelectedBinLocation.Location = new System.Drawing.Point(7, 379);
            this.chbGoodsReceiptKeepSelectedBinLocation.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceiptKeepSelectedBinLocation.Name = "chbGoodsReceiptKeepSelectedBinLocation";
            this.chbGoodsReceiptKeepSelectedBinLocation.Size = new System.Drawing.Size(2543, 37);
            this.chbGoodsReceiptKeepSelectedBinLocation.TabIndex = 24;
            this.chbGoodsReceiptKeepSelectedBinLocation.Text = "Keep selected Bin Location after adding an item";
            this.chbGoodsReceiptKeepSelectedBinLocation.UseVisualStyleBackColor = true;
            this.chbGoodsReceiptKeepSelectedBinLocation.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsReceiptShowCostDimensions
            // 
            this.chbGoodsReceiptShowCostDimensions.AutoSize = true;
            this.tlpGoodsReceipt.SetColumnSpan(this.chbGoodsReceiptShowCostDimensions, 5);
            this.chbGoodsReceiptShowCostDimensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceiptShowCostDimensions.Location = new System.Drawing.Point(7, 326);
            this.chbGoodsReceiptShowCostDimensions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceiptShowCostDimensions.Name = "chbGoodsReceiptShowCostDimensions";
            this.chbGoodsReceiptShowCostDimensions.Size = new System.Drawing.Size(2543, 37);
            this.chbGoodsReceiptShowCostDimensions.TabIndex = 24;
            this.chbGoodsReceiptShowCostDimensions.Text = "Show Cost Dimensions";
            this.chbGoodsReceiptShowCostDimensions.UseVisualStyleBackColor = true;
            this.chbGoodsReceiptShowCostDimensions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsReceipEnableAddingItemWithEmptyBinCode
            // 
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.AutoSize = true;
            this.tlpGoodsReceipt.SetColumnSpan(this.chbGoodsReceipEnableAddingItemWithEmptyBinCode, 5);
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.Location = new System.Drawing.Point(7, 273);
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.Name = "chbGoodsReceipEnableAddingItemWithEmptyBinCode";
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.Size = new System.Drawing.Size(2543, 37);
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.TabIndex = 35;
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.Text = "Enable adding Items with empty Bin Code field";
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.UseVisualStyleBackColor = true;
            this.chbGoodsReceipEnableAddingItemWithEmptyBinCode.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsReceipEnableAddingItemDifferentWarehouse
            // 
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.AutoSize = true;
            this.tlpGoodsReceipt.SetColumnSpan(this.chbGoodsReceipEnableAddingItemDifferentWarehouse, 5);
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.Location = new System.Drawing.Point(7, 220);
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.Name = "chbGoodsReceipEnableAddingItemDifferentWarehouse";
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.Size = new System.Drawing.Size(2543, 37);
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.TabIndex = 35;
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.Text = "Enable adding Items from multiple Warehouses";
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.UseVisualStyleBackColor = true;
            this.chbGoodsReceipEnableAddingItemDifferentWarehouse.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsReceipForceManualQty
            // 
            this.chbGoodsReceipForceManualQty.AutoSize = true;
            this.tlpGoodsReceipt.SetColumnSpan(this.chbGoodsReceipForceManualQty, 5);
            this.chbGoodsReceipForceManualQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceipForceManualQty.Location = new System.Drawing.Point(7, 167);
            this.chbGoodsReceipForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceipForceManualQty.Name = "chbGoodsReceipForceManualQty";
            this.chbGoodsReceipForceManualQty.Size = new System.Drawing.Size(2543, 37);
            this.chbGoodsReceipForceManualQty.TabIndex = 25;
            this.chbGoodsReceipForceManualQty.Text = "Force manual quantity confirmation";
            this.chbGoodsReceipForceManualQty.UseVisualStyleBackColor = true;
            this.chbGoodsReceipForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsReceiptEnableSaveDocWhenDraftsOn
            // 
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.AutoSize = true;
            this.tlpGoodsReceipt.SetColumnSpan(this.chbGoodsReceiptEnableSaveDocWhenDraftsOn, 4);
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.Enabled = false;
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.Location = new System.Drawing.Point(470, 114);
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.Name = "chbGoodsReceiptEnableSaveDocWhenDraftsOn";
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.Size = new System.Drawing.Size(2080, 37);
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.TabIndex = 4;
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.Text = "Enable saving documents when drafts ON";
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.UseVisualStyleBackColor = true;
            this.chbGoodsReceiptEnableSaveDocWhenDraftsOn.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // cmbGoodsReceiptSelectWorkflowItemDetailsReturn
            // 
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.DisplayMember = "Key";
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.FormattingEnabled = true;
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(705, 8);
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.Name = "cmbGoodsReceiptSelectWorkflowItemDetailsReturn";
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(449, 39);
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.TabIndex = 26;
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.ValueMember = "Value";
            this.cmbGoodsReceiptSelectWorkflowItemDetailsReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsReceiptEnableSaveToDraft
            // 
            this.chbGoodsReceiptEnableSaveToDraft.AutoSize = true;
            this.chbGoodsReceiptEnableSaveToDraft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceiptEnableSaveToDraft.Location = new System.Drawing.Point(7, 114);
            this.chbGoodsReceiptEnableSaveToDraft.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceiptEnableSaveToDraft.Name = "chbGoodsReceiptEnableSaveToDraft";
            this.chbGoodsReceiptEnableSaveToDraft.Size = new System.Drawing.Size(449, 37);
            this.chbGoodsReceiptEnableSaveToDraft.TabIndex = 3;
            this.chbGoodsReceiptEnableSaveToDraft.Text = "Enable saving to drafts";
            this.chbGoodsReceiptEnableSaveToDraft.UseVisualStyleBackColor = true;
            this.chbGoodsReceiptEnableSaveToDraft.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsReceiptShowProjectSelection
            // 
            this.chbGoodsReceiptShowProjectSelection.AutoSize = true;
            this.chbGoodsReceiptShowProjectSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbGoodsReceiptShowProjectSelection.Location = new System.Drawing.Point(7, 61);
            this.chbGoodsReceiptShowProjectSelection.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsReceiptShowProjectSelection.Name = "chbGoodsReceiptShowProjectSelection";
            this.chbGoodsReceiptShowProjectSelection.Size = new System.Drawing.Size(449, 37);
            this.chbGoodsReceiptShowProjectSelection.TabIndex = 7;
            this.chbGoodsReceiptShowProjectSelection.Text = "Show Project selection";
            this.chbGoodsReceiptShowProjectSelection.UseVisualStyleBackColor = true;
            this.chbGoodsReceiptShowProjectSelection.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnGoodsReceiptDefaultProject
            // 
            this.btnGoodsReceiptDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnGoodsReceiptDefaultProject.Location = new System.Drawing.Point(1165, 58);
            this.btnGoodsReceiptDefaultProject.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnGoodsReceiptDefaultProject.Name = "btnGoodsReceiptDefaultProject";
            this.btnGoodsReceiptDefaultProject.Size = new System.Drawing.Size(107, 43);
            this.btnGoodsReceiptDefaultProject.TabIndex = 10;
            this.btnGoodsReceiptDefaultProject.Text = "-";
            this.btnGoodsReceiptDefaultProject.UseVisualStyleBackColor = true;
            this.btnGoodsReceiptDefaultProject.Click += new System.EventHandler(this.btnGoodsReceiptDefaultProject_Click);
            // 
            // tbxGoodsReceiptDefaultProject
            // 
            this.tbxGoodsReceiptDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxGoodsReceiptDefaultProject.Location = new System.Drawing.Point(705, 61);
            this.tbxGoodsReceiptDefaultProject.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxGoodsReceiptDefaultProject.Name = "tbxGoodsReceiptDefaultProject";
            this.tbxGoodsReceiptDefaultProject.Size = new System.Drawing.Size(449, 38);
            this.tbxGoodsReceiptDefaultProject.TabIndex = 9;
            this.tbxGoodsReceiptDefaultProject.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblGoodsReceiptDefaultProject
            // 
            this.lblGoodsReceiptDefaultProject.AutoSize = true;
            this.lblGoodsReceiptDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblGoodsReceiptDefaultProject.Location = new System.Drawing.Point(470, 61);
            this.lblGoodsReceiptDefaultProject.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblGoodsReceiptDefaultProject.Name = "lblGoodsReceiptDefaultProject";
            this.lblGoodsReceiptDefaultProject.Size = new System.Drawing.Size(221, 37);
            this.lblGoodsReceiptDefaultProject.TabIndex = 8;
            this.lblGoodsReceiptDefaultProject.Text = "Default Project:";
            this.lblGoodsReceiptDefaultProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbpST
            // 
            this.tbpST.Controls.Add(this.tlpStockTransfer);
            this.tbpST.Location = new System.Drawing.Point(10, 48);
            this.tbpST.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpST.Name = "tbpST";
            this.tbpST.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpST.Size = new System.Drawing.Size(2571, 1241);
            this.tbpST.TabIndex = 1;
            this.tbpST.Text = "Stock Transfer";
            this.tbpST.UseVisualStyleBackColor = true;
            // 
            // tlpStockTransfer
            // 
            this.tlpStockTransfer.ColumnCount = 5;
            this.tlpStockTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpStockTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpStockTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpStockTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpStockTransfer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferHideSU, 0, 18);
            this.tlpStockTransfer.Controls.Add(this.chbQuickSuTransferSUOnlyByScanning, 0, 15);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferShowProjectSelection, 0, 0);
            this.tlpStockTransfer.Controls.Add(this.btnStockTransferDefaultProject, 3, 0);
            this.tlpStockTransfer.Controls.Add(this.tbxStockTransferDefaultProject, 2, 0);
            this.tlpStockTransfer.Controls.Add(this.lblStockTransferDefaultProject, 1, 0);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferScanDocNumBaseDocument, 0, 1);
            this.tlpStockTransfer.Controls.Add(this.chbSTDismissInventoryTransferRequestBeforeCloseDocument, 0, 2);
            this.tlpStockTransfer.Controls.Add(this.chbSTCloseDismissInventoryTransferRequestDocument, 0, 3);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferSkipPFAllocationQuantity, 0, 10);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferSkipSAPAllocationQuantity, 0, 10);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferShowCostDimensions, 0, 9);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferCannotPickMoreOnTransfer, 0, 7);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument, 0, 4);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferForceManualQty, 0, 6);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferSkipDestinationWhsAndBinSelection, 0, 5);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferUseSalesUoM, 0, 11);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferAskWhenMulitipleItem, 0, 12);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferDisableAutoFromBinWhenScanning, 0, 13);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferMoveOnlyIndex, 4, 0);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferAutoPopulateQtyFromBaseDoc, 0, 14);
            this.tlpStockTransfer.Controls.Add(this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList, 0, 17);
            this.tlpStockTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpStockTransfer.Location = new System.Drawing.Point(7, 8);
            this.tlpStockTransfer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlpStockTransfer.Name = "tlpStockTransfer";
            this.tlpStockTransfer.RowCount = 20;
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpStockTransfer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpStockTransfer.Size = new System.Drawing.Size(2557, 1225);
            this.tlpStockTransfer.TabIndex = 33;
            // 
            // chbStockTransferHideSU
            // 
            this.chbStockTransferHideSU.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferHideSU, 3);
            this.chbStockTransferHideSU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferHideSU.Location = new System.Drawing.Point(7, 965);
            this.chbStockTransferHideSU.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferHideSU.Name = "chbStockTransferHideSU";
            this.chbStockTransferHideSU.Size = new System.Drawing.Size(1263, 39);
            this.chbStockTransferHideSU.TabIndex = 45;
            this.chbStockTransferHideSU.Text = "Hide SU";
            this.chbStockTransferHideSU.UseVisualStyleBackColor = true;
            this.chbStockTransferHideSU.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbQuickSuTransferSUOnlyByScanning
            // 
            this.chbQuickSuTransferSUOnlyByScanning.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbQuickSuTransferSUOnlyByScanning, 4);
            this.chbQuickSuTransferSUOnlyByScanning.Location = new System.Drawing.Point(7, 856);
            this.chbQuickSuTransferSUOnlyByScanning.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbQuickSuTransferSUOnlyByScanning.Name = "chbQuickSuTransferSUOnlyByScanning";
            this.chbQuickSuTransferSUOnlyByScanning.Size = new System.Drawing.Size(651, 36);
            this.chbQuickSuTransferSUOnlyByScanning.TabIndex = 39;
            this.chbQuickSuTransferSUOnlyByScanning.Text = "Quick SU Transfer - Select SU only by scanning";
            this.chbQuickSuTransferSUOnlyByScanning.UseVisualStyleBackColor = true;
            this.chbQuickSuTransferSUOnlyByScanning.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferShowProjectSelection
            // 
            this.chbStockTransferShowProjectSelection.AutoSize = true;
            this.chbStockTransferShowProjectSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferShowProjectSelection.Location = new System.Drawing.Point(7, 8);
            this.chbStockTransferShowProjectSelection.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferShowProjectSelection.Name = "chbStockTransferShowProjectSelection";
            this.chbStockTransferShowProjectSelection.Size = new System.Drawing.Size(497, 37);
            this.chbStockTransferShowProjectSelection.TabIndex = 7;
            this.chbStockTransferShowProjectSelection.Text = "Show Project selection";
            this.chbStockTransferShowProjectSelection.UseVisualStyleBackColor = true;
            this.chbStockTransferShowProjectSelection.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnStockTransferDefaultProject
            // 
            this.btnStockTransferDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStockTransferDefaultProject.Location = new System.Drawing.Point(1281, 5);
            this.btnStockTransferDefaultProject.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnStockTransferDefaultProject.Name = "btnStockTransferDefaultProject";
            this.btnStockTransferDefaultProject.Size = new System.Drawing.Size(119, 43);
            this.btnStockTransferDefaultProject.TabIndex = 10;
            this.btnStockTransferDefaultProject.Text = "-";
            this.btnStockTransferDefaultProject.UseVisualStyleBackColor = true;
            this.btnStockTransferDefaultProject.Click += new System.EventHandler(this.btnStockTransferDefaultProject_Click);
            // 
            // tbxStockTransferDefaultProject
            // 
            this.tbxStockTransferDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxStockTransferDefaultProject.Location = new System.Drawing.Point(773, 8);
            this.tbxStockTransferDefaultProject.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxStockTransferDefaultProject.Name = "tbxStockTransferDefaultProject";
            this.tbxStockTransferDefaultProject.Size = new System.Drawing.Size(497, 38);
            this.tbxStockTransferDefaultProject.TabIndex = 9;
            this.tbxStockTransferDefaultProject.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblStockTransferDefaultProject
            // 
            this.lblStockTransferDefaultProject.AutoSize = true;
            this.lblStockTransferDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStockTransferDefaultProject.Location = new System.Drawing.Point(518, 0);
            this.lblStockTransferDefaultProject.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblStockTransferDefaultProject.Name = "lblStockTransferDefaultProject";
            this.lblStockTransferDefaultProject.Size = new System.Drawing.Size(241, 53);
            this.lblStockTransferDefaultProject.TabIndex = 8;
            this.lblStockTransferDefaultProject.Text = "Default Project:";
            this.lblStockTransferDefaultProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbStockTransferScanDocNumBaseDocument
            // 
            this.chbStockTransferScanDocNumBaseDocument.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferScanDocNumBaseDocument, 3);
            this.chbStockTransferScanDocNumBaseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferScanDocNumBaseDocument.Location = new System.Drawing.Point(7, 114);
            this.chbStockTransferScanDocNumBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferScanDocNumBaseDocument.Name = "chbStockTransferScanDocNumBaseDocument";
            this.chbStockTransferScanDocNumBaseDocument.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferScanDocNumBaseDocument.TabIndex = 25;
            this.chbStockTransferScanDocNumBaseDocument.Text = "Scan DocNum on Base Document selection window";
            this.chbStockTransferScanDocNumBaseDocument.UseVisualStyleBackColor = true;
            this.chbStockTransferScanDocNumBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSTDismissInventoryTransferRequestBeforeCloseDocument
            // 
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbSTDismissInventoryTransferRequestBeforeCloseDocument, 3);
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.Location = new System.Drawing.Point(7, 167);
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.Name = "chbSTDismissInventoryTransferRequestBeforeCloseDocument";
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.Size = new System.Drawing.Size(1263, 37);
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.TabIndex = 11;
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.Text = "Enable dismiss Inventory Transfer Request before closing document";
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.UseVisualStyleBackColor = true;
            this.chbSTDismissInventoryTransferRequestBeforeCloseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSTCloseDismissInventoryTransferRequestDocument
            // 
            this.chbSTCloseDismissInventoryTransferRequestDocument.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbSTCloseDismissInventoryTransferRequestDocument, 3);
            this.chbSTCloseDismissInventoryTransferRequestDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbSTCloseDismissInventoryTransferRequestDocument.Enabled = false;
            this.chbSTCloseDismissInventoryTransferRequestDocument.Location = new System.Drawing.Point(7, 220);
            this.chbSTCloseDismissInventoryTransferRequestDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSTCloseDismissInventoryTransferRequestDocument.Name = "chbSTCloseDismissInventoryTransferRequestDocument";
            this.chbSTCloseDismissInventoryTransferRequestDocument.Size = new System.Drawing.Size(1263, 37);
            this.chbSTCloseDismissInventoryTransferRequestDocument.TabIndex = 11;
            this.chbSTCloseDismissInventoryTransferRequestDocument.Text = "Cancelling document releases Transfer Request document";
            this.chbSTCloseDismissInventoryTransferRequestDocument.UseVisualStyleBackColor = true;
            this.chbSTCloseDismissInventoryTransferRequestDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferSkipPFAllocationQuantity
            // 
            this.chbStockTransferSkipPFAllocationQuantity.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferSkipPFAllocationQuantity, 3);
            this.chbStockTransferSkipPFAllocationQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferSkipPFAllocationQuantity.Location = new System.Drawing.Point(7, 591);
            this.chbStockTransferSkipPFAllocationQuantity.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferSkipPFAllocationQuantity.Name = "chbStockTransferSkipPFAllocationQuantity";
            this.chbStockTransferSkipPFAllocationQuantity.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferSkipPFAllocationQuantity.TabIndex = 24;
            this.chbStockTransferSkipPFAllocationQuantity.Text = "Skip ProcessForce Allocation Quantity";
            this.chbStockTransferSkipPFAllocationQuantity.UseVisualStyleBackColor = true;
            this.chbStockTransferSkipPFAllocationQuantity.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferSkipSAPAllocationQuantity
            // 
            this.chbStockTransferSkipSAPAllocationQuantity.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferSkipSAPAllocationQuantity, 3);
            this.chbStockTransferSkipSAPAllocationQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferSkipSAPAllocationQuantity.Location = new System.Drawing.Point(7, 538);
            this.chbStockTransferSkipSAPAllocationQuantity.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferSkipSAPAllocationQuantity.Name = "chbStockTransferSkipSAPAllocationQuantity";
            this.chbStockTransferSkipSAPAllocationQuantity.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferSkipSAPAllocationQuantity.TabIndex = 24;
            this.chbStockTransferSkipSAPAllocationQuantity.Text = "Skip SAP Allocation Quantity";
            this.chbStockTransferSkipSAPAllocationQuantity.UseVisualStyleBackColor = true;
            this.chbStockTransferSkipSAPAllocationQuantity.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferShowCostDimensions
            // 
            this.chbStockTransferShowCostDimensions.AutoSize = true;
            this.chbStockTransferShowCostDimensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferShowCostDimensions.Location = new System.Drawing.Point(7, 485);
            this.chbStockTransferShowCostDimensions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferShowCostDimensions.Name = "chbStockTransferShowCostDimensions";
            this.chbStockTransferShowCostDimensions.Size = new System.Drawing.Size(497, 37);
            this.chbStockTransferShowCostDimensions.TabIndex = 24;
            this.chbStockTransferShowCostDimensions.Text = "Show Cost Dimensions";
            this.chbStockTransferShowCostDimensions.UseVisualStyleBackColor = true;
            this.chbStockTransferShowCostDimensions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferCannotPickMoreOnTransfer
            // 
            this.chbStockTransferCannotPickMoreOnTransfer.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferCannotPickMoreOnTransfer, 3);
            this.chbStockTransferCannotPickMoreOnTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferCannotPickMoreOnTransfer.Location = new System.Drawing.Point(7, 432);
            this.chbStockTransferCannotPickMoreOnTransfer.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferCannotPickMoreOnTransfer.Name = "chbStockTransferCannotPickMoreOnTransfer";
            this.chbStockTransferCannotPickMoreOnTransfer.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferCannotPickMoreOnTransfer.TabIndex = 32;
            this.chbStockTransferCannotPickMoreOnTransfer.Text = "Forbid picking more than is on Transfer Request";
            this.chbStockTransferCannotPickMoreOnTransfer.UseVisualStyleBackColor = true;
            this.chbStockTransferCannotPickMoreOnTransfer.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferBlockedAddingNewItemWhenUseBaseDocument
            // 
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument, 3);
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Location = new System.Drawing.Point(7, 273);
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Name = "chbStockTransferBlockedAddingNewItemWhenUseBaseDocument";
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.TabIndex = 21;
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Text = "Block adding Items to base documents";
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.UseVisualStyleBackColor = true;
            this.chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferForceManualQty
            // 
            this.chbStockTransferForceManualQty.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferForceManualQty, 3);
            this.chbStockTransferForceManualQty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferForceManualQty.Location = new System.Drawing.Point(7, 379);
            this.chbStockTransferForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferForceManualQty.Name = "chbStockTransferForceManualQty";
            this.chbStockTransferForceManualQty.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferForceManualQty.TabIndex = 26;
            this.chbStockTransferForceManualQty.Text = "Force manual quantity confirmation";
            this.chbStockTransferForceManualQty.UseVisualStyleBackColor = true;
            this.chbStockTransferForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferSkipDestinationWhsAndBinSelection
            // 
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferSkipDestinationWhsAndBinSelection, 3);
            this.chbStockTransferSkipDestinationWhsAndBinSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferSkipDestinationWhsAndBinSelection.Location = new System.Drawing.Point(7, 326);
            this.chbStockTransferSkipDestinationWhsAndBinSelection.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferSkipDestinationWhsAndBinSelection.Name = "chbStockTransferSkipDestinationWhsAndBinSelection";
            this.chbStockTransferSkipDestinationWhsAndBinSelection.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferSkipDestinationWhsAndBinSelection.TabIndex = 21;
            this.chbStockTransferSkipDestinationWhsAndBinSelection.Text = "Skip destination Warehouse and Bin Location selection";
            this.chbStockTransferSkipDestinationWhsAndBinSelection.UseVisualStyleBackColor = true;
            this.chbStockTransferSkipDestinationWhsAndBinSelection.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferUseSalesUoM
            // 
            this.chbStockTransferUseSalesUoM.AutoSize = true;
        }
    }
}
