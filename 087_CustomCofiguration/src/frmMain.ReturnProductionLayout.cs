/*
 * Lays out the return and production settings tabs and sends each setting change to one shared
 * handler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {
        private void InitializeComponentPart6()
        {
            chbReturnEnableAddingItemDifferentWarehouse.UseVisualStyleBackColor = true;
            chbReturnEnableAddingItemDifferentWarehouse.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnForceManualQty
            // 
            this.chbReturnForceManualQty.AutoSize = true;
            this.chbReturnForceManualQty.Location = new System.Drawing.Point(16, 291);
            this.chbReturnForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnForceManualQty.Name = "chbReturnForceManualQty";
            this.chbReturnForceManualQty.Size = new System.Drawing.Size(496, 36);
            this.chbReturnForceManualQty.TabIndex = 25;
            this.chbReturnForceManualQty.Text = "Force manual quantity confirmation";
            this.chbReturnForceManualQty.UseVisualStyleBackColor = true;
            this.chbReturnForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnScanDocNumDelivery
            // 
            this.chbReturnScanDocNumDelivery.AutoSize = true;
            this.chbReturnScanDocNumDelivery.Location = new System.Drawing.Point(16, 236);
            this.chbReturnScanDocNumDelivery.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnScanDocNumDelivery.Name = "chbReturnScanDocNumDelivery";
            this.chbReturnScanDocNumDelivery.Size = new System.Drawing.Size(605, 36);
            this.chbReturnScanDocNumDelivery.TabIndex = 25;
            this.chbReturnScanDocNumDelivery.Text = "Scan DocNum on Delivery selection window";
            this.chbReturnScanDocNumDelivery.UseVisualStyleBackColor = true;
            this.chbReturnScanDocNumDelivery.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnItemOnlyFromBaseDocument
            // 
            this.chbReturnItemOnlyFromBaseDocument.AutoSize = true;
            this.chbReturnItemOnlyFromBaseDocument.Location = new System.Drawing.Point(16, 400);
            this.chbReturnItemOnlyFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnItemOnlyFromBaseDocument.Name = "chbReturnItemOnlyFromBaseDocument";
            this.chbReturnItemOnlyFromBaseDocument.Size = new System.Drawing.Size(536, 36);
            this.chbReturnItemOnlyFromBaseDocument.TabIndex = 25;
            this.chbReturnItemOnlyFromBaseDocument.Text = "Return Items only from base document";
            this.chbReturnItemOnlyFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbReturnItemOnlyFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnNewReturnCustomerWarehouse
            // 
            this.chbReturnNewReturnCustomerWarehouse.AutoSize = true;
            this.chbReturnNewReturnCustomerWarehouse.Location = new System.Drawing.Point(16, 448);
            this.chbReturnNewReturnCustomerWarehouse.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnNewReturnCustomerWarehouse.Name = "chbReturnNewReturnCustomerWarehouse";
            this.chbReturnNewReturnCustomerWarehouse.Size = new System.Drawing.Size(608, 36);
            this.chbReturnNewReturnCustomerWarehouse.TabIndex = 25;
            this.chbReturnNewReturnCustomerWarehouse.Text = "New Return: Customer-Warehouse workflow";
            this.chbReturnNewReturnCustomerWarehouse.UseVisualStyleBackColor = true;
            this.chbReturnNewReturnCustomerWarehouse.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnShowCostDimensions
            // 
            this.chbReturnShowCostDimensions.AutoSize = true;
            this.chbReturnShowCostDimensions.Location = new System.Drawing.Point(16, 504);
            this.chbReturnShowCostDimensions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnShowCostDimensions.Name = "chbReturnShowCostDimensions";
            this.chbReturnShowCostDimensions.Size = new System.Drawing.Size(344, 36);
            this.chbReturnShowCostDimensions.TabIndex = 24;
            this.chbReturnShowCostDimensions.Text = "Show Cost Dimensions";
            this.chbReturnShowCostDimensions.UseVisualStyleBackColor = true;
            this.chbReturnShowCostDimensions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnEnableSaveDocWhenDraft
            // 
            this.chbReturnEnableSaveDocWhenDraft.AutoSize = true;
            this.chbReturnEnableSaveDocWhenDraft.Enabled = false;
            this.chbReturnEnableSaveDocWhenDraft.Location = new System.Drawing.Point(496, 181);
            this.chbReturnEnableSaveDocWhenDraft.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnEnableSaveDocWhenDraft.Name = "chbReturnEnableSaveDocWhenDraft";
            this.chbReturnEnableSaveDocWhenDraft.Size = new System.Drawing.Size(580, 36);
            this.chbReturnEnableSaveDocWhenDraft.TabIndex = 4;
            this.chbReturnEnableSaveDocWhenDraft.Text = "Enable saving documents when drafts ON";
            this.chbReturnEnableSaveDocWhenDraft.UseVisualStyleBackColor = true;
            this.chbReturnEnableSaveDocWhenDraft.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnEnableSaveToDraft
            // 
            this.chbReturnEnableSaveToDraft.AutoSize = true;
            this.chbReturnEnableSaveToDraft.Location = new System.Drawing.Point(16, 181);
            this.chbReturnEnableSaveToDraft.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnEnableSaveToDraft.Name = "chbReturnEnableSaveToDraft";
            this.chbReturnEnableSaveToDraft.Size = new System.Drawing.Size(341, 36);
            this.chbReturnEnableSaveToDraft.TabIndex = 3;
            this.chbReturnEnableSaveToDraft.Text = "Enable saving to drafts";
            this.chbReturnEnableSaveToDraft.UseVisualStyleBackColor = true;
            this.chbReturnEnableSaveToDraft.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpReturnPO
            // 
            this.tbpReturnPO.Controls.Add(this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts);
            this.tbpReturnPO.Controls.Add(this.lblReturnPOSelectWorkflowItemDetailsReturn);
            this.tbpReturnPO.Controls.Add(this.cmbReturnPOSelectWorkflowItemDetailsReturn);
            this.tbpReturnPO.Controls.Add(this.chbReturnPOEnableAddingItemDifferentWarehouse);
            this.tbpReturnPO.Controls.Add(this.chbReturnPOForceManualQty);
            this.tbpReturnPO.Controls.Add(this.chbReturnPOScanDocNumGoodsReceiptPO);
            this.tbpReturnPO.Controls.Add(this.chbReturnPOItemOnlyFromBaseDocument);
            this.tbpReturnPO.Controls.Add(this.chbReturnPONewReturnSupplierWarehouse);
            this.tbpReturnPO.Controls.Add(this.chbReturnPOShowCostDimensions);
            this.tbpReturnPO.Controls.Add(this.chbReturnPOEnableSaveDocWhenDraft);
            this.tbpReturnPO.Controls.Add(this.chbReturnPOEnableSaveToDraft);
            this.tbpReturnPO.Controls.Add(this.lblReturnPODisplayBatches);
            this.tbpReturnPO.Controls.Add(this.cmbReturnPODisplayBatches);
            this.tbpReturnPO.Location = new System.Drawing.Point(10, 48);
            this.tbpReturnPO.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpReturnPO.Name = "tbpReturnPO";
            this.tbpReturnPO.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpReturnPO.Size = new System.Drawing.Size(2571, 1241);
            this.tbpReturnPO.TabIndex = 0;
            this.tbpReturnPO.Text = "Return GRPO";
            this.tbpReturnPO.UseVisualStyleBackColor = true;
            // 
            // chbReturnPOItemOnlyFromBaseDocumentOnDrafts
            // 
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.AutoSize = true;
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.Location = new System.Drawing.Point(16, 395);
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.Name = "chbReturnPOItemOnlyFromBaseDocumentOnDrafts";
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.Size = new System.Drawing.Size(653, 36);
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.TabIndex = 36;
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.Text = "Return Items only from base document on drafts";
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.UseVisualStyleBackColor = true;
            this.chbReturnPOItemOnlyFromBaseDocumentOnDrafts.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblReturnPOSelectWorkflowItemDetailsReturn
            // 
            this.lblReturnPOSelectWorkflowItemDetailsReturn.AutoSize = true;
            this.lblReturnPOSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(7, 14);
            this.lblReturnPOSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblReturnPOSelectWorkflowItemDetailsReturn.Name = "lblReturnPOSelectWorkflowItemDetailsReturn";
            this.lblReturnPOSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(362, 32);
            this.lblReturnPOSelectWorkflowItemDetailsReturn.TabIndex = 24;
            this.lblReturnPOSelectWorkflowItemDetailsReturn.Text = "After picking, auto return to:";
            // 
            // cmbReturnPOSelectWorkflowItemDetailsReturn
            // 
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.FormattingEnabled = true;
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(715, 8);
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.Name = "cmbReturnPOSelectWorkflowItemDetailsReturn";
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(751, 39);
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.TabIndex = 26;
            this.cmbReturnPOSelectWorkflowItemDetailsReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPOEnableAddingItemDifferentWarehouse
            // 
            this.chbReturnPOEnableAddingItemDifferentWarehouse.AutoSize = true;
            this.chbReturnPOEnableAddingItemDifferentWarehouse.Location = new System.Drawing.Point(16, 291);
            this.chbReturnPOEnableAddingItemDifferentWarehouse.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPOEnableAddingItemDifferentWarehouse.Name = "chbReturnPOEnableAddingItemDifferentWarehouse";
            this.chbReturnPOEnableAddingItemDifferentWarehouse.Size = new System.Drawing.Size(651, 36);
            this.chbReturnPOEnableAddingItemDifferentWarehouse.TabIndex = 35;
            this.chbReturnPOEnableAddingItemDifferentWarehouse.Text = "Enable adding Items from different Warehouses";
            this.chbReturnPOEnableAddingItemDifferentWarehouse.UseVisualStyleBackColor = true;
            this.chbReturnPOEnableAddingItemDifferentWarehouse.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPOForceManualQty
            // 
            this.chbReturnPOForceManualQty.AutoSize = true;
            this.chbReturnPOForceManualQty.Location = new System.Drawing.Point(16, 236);
            this.chbReturnPOForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPOForceManualQty.Name = "chbReturnPOForceManualQty";
            this.chbReturnPOForceManualQty.Size = new System.Drawing.Size(496, 36);
            this.chbReturnPOForceManualQty.TabIndex = 25;
            this.chbReturnPOForceManualQty.Text = "Force manual quantity confirmation";
            this.chbReturnPOForceManualQty.UseVisualStyleBackColor = true;
            this.chbReturnPOForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPOScanDocNumGoodsReceiptPO
            // 
            this.chbReturnPOScanDocNumGoodsReceiptPO.AutoSize = true;
            this.chbReturnPOScanDocNumGoodsReceiptPO.Location = new System.Drawing.Point(16, 181);
            this.chbReturnPOScanDocNumGoodsReceiptPO.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPOScanDocNumGoodsReceiptPO.Name = "chbReturnPOScanDocNumGoodsReceiptPO";
            this.chbReturnPOScanDocNumGoodsReceiptPO.Size = new System.Drawing.Size(738, 36);
            this.chbReturnPOScanDocNumGoodsReceiptPO.TabIndex = 25;
            this.chbReturnPOScanDocNumGoodsReceiptPO.Text = "Scan DocNum on Goods Receipt PO selection window";
            this.chbReturnPOScanDocNumGoodsReceiptPO.UseVisualStyleBackColor = true;
            this.chbReturnPOScanDocNumGoodsReceiptPO.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPOItemOnlyFromBaseDocument
            // 
            this.chbReturnPOItemOnlyFromBaseDocument.AutoSize = true;
            this.chbReturnPOItemOnlyFromBaseDocument.Location = new System.Drawing.Point(16, 346);
            this.chbReturnPOItemOnlyFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPOItemOnlyFromBaseDocument.Name = "chbReturnPOItemOnlyFromBaseDocument";
            this.chbReturnPOItemOnlyFromBaseDocument.Size = new System.Drawing.Size(536, 36);
            this.chbReturnPOItemOnlyFromBaseDocument.TabIndex = 0;
            this.chbReturnPOItemOnlyFromBaseDocument.Text = "Return Items only from base document";
            this.chbReturnPOItemOnlyFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbReturnPOItemOnlyFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPONewReturnSupplierWarehouse
            // 
            this.chbReturnPONewReturnSupplierWarehouse.AutoSize = true;
            this.chbReturnPONewReturnSupplierWarehouse.Location = new System.Drawing.Point(16, 446);
            this.chbReturnPONewReturnSupplierWarehouse.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPONewReturnSupplierWarehouse.Name = "chbReturnPONewReturnSupplierWarehouse";
            this.chbReturnPONewReturnSupplierWarehouse.Size = new System.Drawing.Size(640, 36);
            this.chbReturnPONewReturnSupplierWarehouse.TabIndex = 0;
            this.chbReturnPONewReturnSupplierWarehouse.Text = "New Return PO: Supplier-Warehouse workflow";
            this.chbReturnPONewReturnSupplierWarehouse.UseVisualStyleBackColor = true;
            this.chbReturnPONewReturnSupplierWarehouse.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPOShowCostDimensions
            // 
            this.chbReturnPOShowCostDimensions.AutoSize = true;
            this.chbReturnPOShowCostDimensions.Location = new System.Drawing.Point(16, 501);
            this.chbReturnPOShowCostDimensions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPOShowCostDimensions.Name = "chbReturnPOShowCostDimensions";
            this.chbReturnPOShowCostDimensions.Size = new System.Drawing.Size(344, 36);
            this.chbReturnPOShowCostDimensions.TabIndex = 24;
            this.chbReturnPOShowCostDimensions.Text = "Show Cost Dimensions";
            this.chbReturnPOShowCostDimensions.UseVisualStyleBackColor = true;
            this.chbReturnPOShowCostDimensions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPOEnableSaveDocWhenDraft
            // 
            this.chbReturnPOEnableSaveDocWhenDraft.AutoSize = true;
            this.chbReturnPOEnableSaveDocWhenDraft.Enabled = false;
            this.chbReturnPOEnableSaveDocWhenDraft.Location = new System.Drawing.Point(496, 127);
            this.chbReturnPOEnableSaveDocWhenDraft.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPOEnableSaveDocWhenDraft.Name = "chbReturnPOEnableSaveDocWhenDraft";
            this.chbReturnPOEnableSaveDocWhenDraft.Size = new System.Drawing.Size(580, 36);
            this.chbReturnPOEnableSaveDocWhenDraft.TabIndex = 4;
            this.chbReturnPOEnableSaveDocWhenDraft.Text = "Enable saving documents when drafts ON";
            this.chbReturnPOEnableSaveDocWhenDraft.UseVisualStyleBackColor = true;
            this.chbReturnPOEnableSaveDocWhenDraft.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbReturnPOEnableSaveToDraft
            // 
            this.chbReturnPOEnableSaveToDraft.AutoSize = true;
            this.chbReturnPOEnableSaveToDraft.Location = new System.Drawing.Point(16, 127);
            this.chbReturnPOEnableSaveToDraft.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbReturnPOEnableSaveToDraft.Name = "chbReturnPOEnableSaveToDraft";
            this.chbReturnPOEnableSaveToDraft.Size = new System.Drawing.Size(341, 36);
            this.chbReturnPOEnableSaveToDraft.TabIndex = 3;
            this.chbReturnPOEnableSaveToDraft.Text = "Enable saving to drafts";
            this.chbReturnPOEnableSaveToDraft.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblReturnPODisplayBatches
            // 
            this.lblReturnPODisplayBatches.AutoSize = true;
            this.lblReturnPODisplayBatches.Location = new System.Drawing.Point(7, 71);
            this.lblReturnPODisplayBatches.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblReturnPODisplayBatches.Name = "lblReturnPODisplayBatches";
            this.lblReturnPODisplayBatches.Size = new System.Drawing.Size(346, 32);
            this.lblReturnPODisplayBatches.TabIndex = 25;
            this.lblReturnPODisplayBatches.Text = "Display Delivered Batches";
            // 
            // cmbReturnPODisplayBatches
            // 
            this.cmbReturnPODisplayBatches.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReturnPODisplayBatches.FormattingEnabled = true;
            this.cmbReturnPODisplayBatches.Location = new System.Drawing.Point(715, 71);
            this.cmbReturnPODisplayBatches.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbReturnPODisplayBatches.Name = "cmbReturnPODisplayBatches";
            this.cmbReturnPODisplayBatches.Size = new System.Drawing.Size(751, 39);
            this.cmbReturnPODisplayBatches.TabIndex = 26;
            this.cmbReturnPODisplayBatches.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpProduction
            // 
            this.tbpProduction.Controls.Add(this.tbcProduction);
            this.tbpProduction.Location = new System.Drawing.Point(10, 48);
            this.tbpProduction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpProduction.Name = "tbpProduction";
            this.tbpProduction.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpProduction.Size = new System.Drawing.Size(2571, 1241);
            this.tbpProduction.TabIndex = 0;
            this.tbpProduction.Text = "Production";
            this.tbpProduction.UseVisualStyleBackColor = true;
            // 
            // tbcProduction
            // 
            this.tbcProduction.Controls.Add(this.tbpPickReceipt);
            this.tbcProduction.Controls.Add(this.tbpPickOrder);
            this.tbcProduction.Controls.Add(this.tbpSAPProductionReceipt);
            this.tbcProduction.Controls.Add(this.tbpSAPProductionIssue);
            this.tbcProduction.Location = new System.Drawing.Point(0, 0);
            this.tbcProduction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbcProduction.Name = "tbcProduction";
            this.tbcProduction.SelectedIndex = 0;
            this.tbcProduction.Size = new System.Drawing.Size(3061, 1161);
            this.tbcProduction.TabIndex = 7;
            // 
            // tbpPickReceipt
            // 
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptDoNotSaveAfterScan);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptDoNotCreateGoodsReceipt);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptForceManualQuantityConfirmation);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptAlwaysDefaultBin);
            this.tbpPickReceipt.Controls.Add(this.lblPFPickReceiptSUDefaulltAction);
            this.tbpPickReceipt.Controls.Add(this.cmbPFPickReceiptSUDefaultAction);
            this.tbpPickReceipt.Controls.Add(this.chbPFEnableReceiptFromProductionOnDataLvl);
            this.tbpPickReceipt.Controls.Add(this.chbPFEnableReceiptEnableSelectEmployee);
            this.tbpPickReceipt.Controls.Add(this.chbPickReceiptShowOnlyPickedItems);
            this.tbpPickReceipt.Controls.Add(this.chbNoBatchGen);
            this.tbpPickReceipt.Controls.Add(this.chbPFCopyAvailableQuantitiesPickReceipt);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch);
            this.tbpPickReceipt.Controls.Add(this.lblPickReceiptPickBatchExtraFieldSqlQuery);
            this.tbpPickReceipt.Controls.Add(this.btnPickReceiptPickBatchExtraFieldSqlQuery);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptShowOnlyFinalGoodItem);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptKeepSelectedBinLocation);
            this.tbpPickReceipt.Controls.Add(this.chbPFBlockCreationNewPickReceipts);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptSkipSUOptions);
            this.tbpPickReceipt.Controls.Add(this.chbPFPickReceiptScanDocNumBaseDocument);
            this.tbpPickReceipt.Controls.Add(this.lblPFPickReceiptPopUpTimer);
            this.tbpPickReceipt.Controls.Add(this.cmbPFPickReceiptPopUpTimerCheckPoint);
            this.tbpPickReceipt.Controls.Add(this.btnPFPickReceiptPopUpTimerLoadSQL);
            this.tbpPickReceipt.Controls.Add(this.lblPFPickReceiptSelectWorkflowItemDetailsReturn);
            this.tbpPickReceipt.Controls.Add(this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn);
            this.tbpPickReceipt.Location = new System.Drawing.Point(10, 48);
            this.tbpPickReceipt.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpPickReceipt.Name = "tbpPickReceipt";
            this.tbpPickReceipt.Size = new System.Drawing.Size(3041, 1103);
            this.tbpPickReceipt.TabIndex = 7;
            this.tbpPickReceipt.Text = "PF Pick Receipt";
            this.tbpPickReceipt.UseVisualStyleBackColor = true;
            // 
            // chbPFPickReceiptDoNotSaveAfterScan
            // 
            this.chbPFPickReceiptDoNotSaveAfterScan.AutoSize = true;
            this.chbPFPickReceiptDoNotSaveAfterScan.Location = new System.Drawing.Point(1561, 181);
            this.chbPFPickReceiptDoNotSaveAfterScan.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chbPFPickReceiptDoNotSaveAfterScan.Name = "chbPFPickReceiptDoNotSaveAfterScan";
            this.chbPFPickReceiptDoNotSaveAfterScan.Size = new System.Drawing.Size(588, 36);
            this.chbPFPickReceiptDoNotSaveAfterScan.TabIndex = 38;
            this.chbPFPickReceiptDoNotSaveAfterScan.Text = "Do not save every scan to the Pick Receipt";
            this.chbPFPickReceiptDoNotSaveAfterScan.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptDoNotSaveAfterScan.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptDoNotCreateGoodsReceipt
            // 
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.AutoSize = true;
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.Location = new System.Drawing.Point(1561, 17);
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.Name = "chbPFPickReceiptDoNotCreateGoodsReceipt";
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.Size = new System.Drawing.Size(774, 36);
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.TabIndex = 39;
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.Text = "Do not create Goods Receipt at the end of the transaction";
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptDoNotCreateGoodsReceipt.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptForceManualQuantityConfirmation
            // 
            this.chbPFPickReceiptForceManualQuantityConfirmation.AutoSize = true;
            this.chbPFPickReceiptForceManualQuantityConfirmation.Location = new System.Drawing.Point(16, 628);
            this.chbPFPickReceiptForceManualQuantityConfirmation.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptForceManualQuantityConfirmation.Name = "chbPFPickReceiptForceManualQuantityConfirmation";
            this.chbPFPickReceiptForceManualQuantityConfirmation.Size = new System.Drawing.Size(496, 36);
            this.chbPFPickReceiptForceManualQuantityConfirmation.TabIndex = 39;
            this.chbPFPickReceiptForceManualQuantityConfirmation.Text = "Force manual quantity confirmation";
            this.chbPFPickReceiptForceManualQuantityConfirmation.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptForceManualQuantityConfirmation.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptAlwaysDefaultBin
            // 
            this.chbPFPickReceiptAlwaysDefaultBin.AutoSize = true;
            this.chbPFPickReceiptAlwaysDefaultBin.Location = new System.Drawing.Point(16, 736);
            this.chbPFPickReceiptAlwaysDefaultBin.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptAlwaysDefaultBin.Name = "chbPFPickReceiptAlwaysDefaultBin";
            this.chbPFPickReceiptAlwaysDefaultBin.Size = new System.Drawing.Size(749, 36);
            this.chbPFPickReceiptAlwaysDefaultBin.TabIndex = 38;
            this.chbPFPickReceiptAlwaysDefaultBin.Text = "Receipt From Production always to default Bin Location";
            this.chbPFPickReceiptAlwaysDefaultBin.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptAlwaysDefaultBin.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblPFPickReceiptSUDefaulltAction
            // 
            this.lblPFPickReceiptSUDefaulltAction.AutoSize = true;
            this.lblPFPickReceiptSUDefaulltAction.Location = new System.Drawing.Point(7, 462);
            this.lblPFPickReceiptSUDefaulltAction.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblPFPickReceiptSUDefaulltAction.Name = "lblPFPickReceiptSUDefaulltAction";
            this.lblPFPickReceiptSUDefaulltAction.Size = new System.Drawing.Size(446, 32);
            this.lblPFPickReceiptSUDefaulltAction.TabIndex = 37;
            this.lblPFPickReceiptSUDefaulltAction.Text = "Set Storage Unit default action to: ";
            // 
            // cmbPFPickReceiptSUDefaultAction
            // 
            this.cmbPFPickReceiptSUDefaultAction.DisplayMember = "Key";
            this.cmbPFPickReceiptSUDefaultAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPFPickReceiptSUDefaultAction.FormattingEnabled = true;
            this.cmbPFPickReceiptSUDefaultAction.Location = new System.Drawing.Point(587, 453);
            this.cmbPFPickReceiptSUDefaultAction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbPFPickReceiptSUDefaultAction.Name = "cmbPFPickReceiptSUDefaultAction";
            this.cmbPFPickReceiptSUDefaultAction.Size = new System.Drawing.Size(484, 39);
            this.cmbPFPickReceiptSUDefaultAction.TabIndex = 36;
            this.cmbPFPickReceiptSUDefaultAction.ValueMember = "Value";
            this.cmbPFPickReceiptSUDefaultAction.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFEnableReceiptFromProductionOnDataLvl
            // 
            this.chbPFEnableReceiptFromProductionOnDataLvl.AutoSize = true;
            this.chbPFEnableReceiptFromProductionOnDataLvl.Location = new System.Drawing.Point(1561, 71);
            this.chbPFEnableReceiptFromProductionOnDataLvl.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFEnableReceiptFromProductionOnDataLvl.Name = "chbPFEnableReceiptFromProductionOnDataLvl";
            this.chbPFEnableReceiptFromProductionOnDataLvl.Size = new System.Drawing.Size(738, 36);
            this.chbPFEnableReceiptFromProductionOnDataLvl.TabIndex = 35;
            this.chbPFEnableReceiptFromProductionOnDataLvl.Text = "Enable receipt from production only on data entry level";
            this.chbPFEnableReceiptFromProductionOnDataLvl.UseVisualStyleBackColor = true;
            this.chbPFEnableReceiptFromProductionOnDataLvl.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFEnableReceiptEnableSelectEmployee
            // 
            this.chbPFEnableReceiptEnableSelectEmployee.AutoSize = true;
            this.chbPFEnableReceiptEnableSelectEmployee.Location = new System.Drawing.Point(1561, 127);
            this.chbPFEnableReceiptEnableSelectEmployee.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFEnableReceiptEnableSelectEmployee.Name = "chbPFEnableReceiptEnableSelectEmployee";
            this.chbPFEnableReceiptEnableSelectEmployee.Size = new System.Drawing.Size(358, 36);
            this.chbPFEnableReceiptEnableSelectEmployee.TabIndex = 37;
            this.chbPFEnableReceiptEnableSelectEmployee.Text = "Enable select Employee";
            this.chbPFEnableReceiptEnableSelectEmployee.UseVisualStyleBackColor = true;
            this.chbPFEnableReceiptEnableSelectEmployee.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPickReceiptShowOnlyPickedItems
            // 
            this.chbPickReceiptShowOnlyPickedItems.AutoSize = true;
            this.chbPickReceiptShowOnlyPickedItems.Location = new System.Drawing.Point(16, 178);
            this.chbPickReceiptShowOnlyPickedItems.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPickReceiptShowOnlyPickedItems.Name = "chbPickReceiptShowOnlyPickedItems";
            this.chbPickReceiptShowOnlyPickedItems.Size = new System.Drawing.Size(599, 36);
            this.chbPickReceiptShowOnlyPickedItems.TabIndex = 10;
            this.chbPickReceiptShowOnlyPickedItems.Text = "Show only picked items from all pick receipt";
            this.chbPickReceiptShowOnlyPickedItems.UseVisualStyleBackColor = true;
            this.chbPickReceiptShowOnlyPickedItems.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbNoBatchGen
            // 
            this.chbNoBatchGen.AutoSize = true;
            this.chbNoBatchGen.Location = new System.Drawing.Point(16, 902);
            this.chbNoBatchGen.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbNoBatchGen.Name = "chbNoBatchGen";
            this.chbNoBatchGen.Size = new System.Drawing.Size(736, 36);
            this.chbNoBatchGen.TabIndex = 9;
            this.chbNoBatchGen.Text = "No automatic Batch generation on saving Pick Receipt";
            this.chbNoBatchGen.UseVisualStyleBackColor = true;
            this.chbNoBatchGen.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFCopyAvailableQuantitiesPickReceipt
            // 
            this.chbPFCopyAvailableQuantitiesPickReceipt.AutoSize = true;
            this.chbPFCopyAvailableQuantitiesPickReceipt.Location = new System.Drawing.Point(16, 570);
            this.chbPFCopyAvailableQuantitiesPickReceipt.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFCopyAvailableQuantitiesPickReceipt.Name = "chbPFCopyAvailableQuantitiesPickReceipt";
            this.chbPFCopyAvailableQuantitiesPickReceipt.Size = new System.Drawing.Size(546, 36);
            this.chbPFCopyAvailableQuantitiesPickReceipt.TabIndex = 10;
            this.chbPFCopyAvailableQuantitiesPickReceipt.Text = "Copy available quantity to Quantity box";
            this.chbPFCopyAvailableQuantitiesPickReceipt.UseVisualStyleBackColor = true;
            this.chbPFCopyAvailableQuantitiesPickReceipt.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptCreateNewPickListWhenAddNewMOR
            // 
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.AutoSize = true;
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.Location = new System.Drawing.Point(16, 344);
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.Name = "chbPFPickReceiptCreateNewPickListWhenAddNewMOR";
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.Size = new System.Drawing.Size(900, 36);
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.TabIndex = 10;
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.Text = "Create new Pick Receipt when a new Manufacturing Order is added";
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptCreateNewPickListWhenAddNewMOR.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch
            // 
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.AutoSize = true;
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Location = new System.Drawing.Point(16, 953);
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Name = "chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch";
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Size = new System.Drawing.Size(743, 36);
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.TabIndex = 10;
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Text = "Do not update Pick Receipt each time an item is picked";
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblPickReceiptPickBatchExtraFieldSqlQuery
            // 
            this.lblPickReceiptPickBatchExtraFieldSqlQuery.AutoSize = true;
            this.lblPickReceiptPickBatchExtraFieldSqlQuery.Location = new System.Drawing.Point(7, 515);
            this.lblPickReceiptPickBatchExtraFieldSqlQuery.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblPickReceiptPickBatchExtraFieldSqlQuery.Name = "lblPickReceiptPickBatchExtraFieldSqlQuery";
            this.lblPickReceiptPickBatchExtraFieldSqlQuery.Size = new System.Drawing.Size(528, 32);
            this.lblPickReceiptPickBatchExtraFieldSqlQuery.TabIndex = 24;
            this.lblPickReceiptPickBatchExtraFieldSqlQuery.Text = "Show extra field on Pick Batch WorkFlow";
            // 
            // btnPickReceiptPickBatchExtraFieldSqlQuery
            // 
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.Location = new System.Drawing.Point(1120, 508);
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.Name = "btnPickReceiptPickBatchExtraFieldSqlQuery";
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.Size = new System.Drawing.Size(263, 54);
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.TabIndex = 28;
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.Text = "Load";
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.UseVisualStyleBackColor = true;
            this.btnPickReceiptPickBatchExtraFieldSqlQuery.Click += new System.EventHandler(this.btnPickReceiptPickBatchExtraFieldSqlQuery_Click);
            // 
            // chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick
            // 
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.AutoSize = true;
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.Location = new System.Drawing.Point(16, 845);
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.Name = "chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick";
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.Size = new System.Drawing.Size(858, 36);
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.TabIndex = 46;
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.Text = "Do not clear Batch, Serial, and quantity box after picking an item";
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptShowOnlyFinalGoodItem
            // 
            this.chbPFPickReceiptShowOnlyFinalGoodItem.AutoSize = true;
            this.chbPFPickReceiptShowOnlyFinalGoodItem.Location = new System.Drawing.Point(16, 234);
            this.chbPFPickReceiptShowOnlyFinalGoodItem.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptShowOnlyFinalGoodItem.Name = "chbPFPickReceiptShowOnlyFinalGoodItem";
            this.chbPFPickReceiptShowOnlyFinalGoodItem.Size = new System.Drawing.Size(391, 36);
            this.chbPFPickReceiptShowOnlyFinalGoodItem.TabIndex = 46;
            this.chbPFPickReceiptShowOnlyFinalGoodItem.Text = "Show only Final Good Item";
            this.chbPFPickReceiptShowOnlyFinalGoodItem.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptShowOnlyFinalGoodItem.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations
            // 
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.AutoSize = true;
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.Location = new System.Drawing.Point(16, 679);
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.Name = "chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations";
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.Size = new System.Drawing.Size(471, 36);
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.TabIndex = 46;
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.Text = "Overwrite already picked batches";
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptKeepSelectedBinLocation
            // 
            this.chbPFPickReceiptKeepSelectedBinLocation.AutoSize = true;
            this.chbPFPickReceiptKeepSelectedBinLocation.Location = new System.Drawing.Point(16, 792);
            this.chbPFPickReceiptKeepSelectedBinLocation.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptKeepSelectedBinLocation.Name = "chbPFPickReceiptKeepSelectedBinLocation";
            this.chbPFPickReceiptKeepSelectedBinLocation.Size = new System.Drawing.Size(656, 36);
            this.chbPFPickReceiptKeepSelectedBinLocation.TabIndex = 46;
            this.chbPFPickReceiptKeepSelectedBinLocation.Text = "Keep selected Bin Location after adding an item";
            this.chbPFPickReceiptKeepSelectedBinLocation.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptKeepSelectedBinLocation.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFBlockCreationNewPickReceipts
            // 
            this.chbPFBlockCreationNewPickReceipts.AutoSize = true;
            this.chbPFBlockCreationNewPickReceipts.Location = new System.Drawing.Point(16, 287);
            this.chbPFBlockCreationNewPickReceipts.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFBlockCreationNewPickReceipts.Name = "chbPFBlockCreationNewPickReceipts";
            this.chbPFBlockCreationNewPickReceipts.Size = new System.Drawing.Size(500, 36);
            this.chbPFBlockCreationNewPickReceipts.TabIndex = 46;
            this.chbPFBlockCreationNewPickReceipts.Text = "Block creation of new Pick Receipts";
            this.chbPFBlockCreationNewPickReceipts.UseVisualStyleBackColor = true;
            this.chbPFBlockCreationNewPickReceipts.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptSkipSUOptions
            // 
            this.chbPFPickReceiptSkipSUOptions.AutoSize = true;
            this.chbPFPickReceiptSkipSUOptions.Location = new System.Drawing.Point(1120, 462);
            this.chbPFPickReceiptSkipSUOptions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptSkipSUOptions.Name = "chbPFPickReceiptSkipSUOptions";
            this.chbPFPickReceiptSkipSUOptions.Size = new System.Drawing.Size(373, 36);
            this.chbPFPickReceiptSkipSUOptions.TabIndex = 46;
            this.chbPFPickReceiptSkipSUOptions.Text = "Skip Storage Unit options";
            this.chbPFPickReceiptSkipSUOptions.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptSkipSUOptions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickReceiptScanDocNumBaseDocument
            // 
            this.chbPFPickReceiptScanDocNumBaseDocument.AutoSize = true;
            this.chbPFPickReceiptScanDocNumBaseDocument.Location = new System.Drawing.Point(16, 121);
            this.chbPFPickReceiptScanDocNumBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickReceiptScanDocNumBaseDocument.Name = "chbPFPickReceiptScanDocNumBaseDocument";
            this.chbPFPickReceiptScanDocNumBaseDocument.Size = new System.Drawing.Size(480, 36);
            this.chbPFPickReceiptScanDocNumBaseDocument.TabIndex = 46;
            this.chbPFPickReceiptScanDocNumBaseDocument.Text = "Scan DocNum on Base Document";
            this.chbPFPickReceiptScanDocNumBaseDocument.UseVisualStyleBackColor = true;
            this.chbPFPickReceiptScanDocNumBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblPFPickReceiptPopUpTimer
            // 
            this.lblPFPickReceiptPopUpTimer.AutoSize = true;
            this.lblPFPickReceiptPopUpTimer.Location = new System.Drawing.Point(7, 70);
            this.lblPFPickReceiptPopUpTimer.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblPFPickReceiptPopUpTimer.Name = "lblPFPickReceiptPopUpTimer";
            this.lblPFPickReceiptPopUpTimer.Size = new System.Drawing.Size(532, 32);
            this.lblPFPickReceiptPopUpTimer.TabIndex = 15;
            this.lblPFPickReceiptPopUpTimer.Text = "PF Pick Receipt PopUp Timer checkpoint";
            // 
            // cmbPFPickReceiptPopUpTimerCheckPoint
            // 
            this.cmbPFPickReceiptPopUpTimerCheckPoint.DisplayMember = "Key";
            this.cmbPFPickReceiptPopUpTimerCheckPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPFPickReceiptPopUpTimerCheckPoint.FormattingEnabled = true;
            this.cmbPFPickReceiptPopUpTimerCheckPoint.Location = new System.Drawing.Point(587, 59);
            this.cmbPFPickReceiptPopUpTimerCheckPoint.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbPFPickReceiptPopUpTimerCheckPoint.Name = "cmbPFPickReceiptPopUpTimerCheckPoint";
            this.cmbPFPickReceiptPopUpTimerCheckPoint.Size = new System.Drawing.Size(484, 39);
            this.cmbPFPickReceiptPopUpTimerCheckPoint.TabIndex = 36;
            this.cmbPFPickReceiptPopUpTimerCheckPoint.ValueMember = "Value";
            this.cmbPFPickReceiptPopUpTimerCheckPoint.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnPFPickReceiptPopUpTimerLoadSQL
            // 
            this.btnPFPickReceiptPopUpTimerLoadSQL.Location = new System.Drawing.Point(1120, 59);
            this.btnPFPickReceiptPopUpTimerLoadSQL.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnPFPickReceiptPopUpTimerLoadSQL.Name = "btnPFPickReceiptPopUpTimerLoadSQL";
            this.btnPFPickReceiptPopUpTimerLoadSQL.Size = new System.Drawing.Size(263, 54);
            this.btnPFPickReceiptPopUpTimerLoadSQL.TabIndex = 28;
            this.btnPFPickReceiptPopUpTimerLoadSQL.Text = "Load";
            this.btnPFPickReceiptPopUpTimerLoadSQL.UseVisualStyleBackColor = true;
            this.btnPFPickReceiptPopUpTimerLoadSQL.Click += new System.EventHandler(this.btnPFPickReceiptPopUpTimerLoadSQL_Click);
            // 
            // lblPFPickReceiptSelectWorkflowItemDetailsReturn
            // 
            this.lblPFPickReceiptSelectWorkflowItemDetailsReturn.AutoSize = true;
            this.lblPFPickReceiptSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(7, 19);
            this.lblPFPickReceiptSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblPFPickReceiptSelectWorkflowItemDetailsReturn.Name = "lblPFPickReceiptSelectWorkflowItemDetailsReturn";
            this.lblPFPickReceiptSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(423, 32);
            this.lblPFPickReceiptSelectWorkflowItemDetailsReturn.TabIndex = 47;
            this.lblPFPickReceiptSelectWorkflowItemDetailsReturn.Text = "After picking Item, auto return to:";
            // 
            // cmbPFPickReceiptSelectWorkflowItemDetailsReturn
            // 
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.FormattingEnabled = true;
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(587, 17);
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.Name = "cmbPFPickReceiptSelectWorkflowItemDetailsReturn";
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(800, 39);
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.TabIndex = 48;
            this.cmbPFPickReceiptSelectWorkflowItemDetailsReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpPickOrder
            // 
            this.tbpPickOrder.Controls.Add(this.lblPFPickOrderAfterScanningReturn);
            this.tbpPickOrder.Controls.Add(this.cmbPFPickOrderAfterScanningReturn);
            this.tbpPickOrder.Controls.Add(this.chbPFBlockIssueMoreThanOnOrder);
            this.tbpPickOrder.Controls.Add(this.chbPFPickOrderScanDocNumBaseDocument);
            this.tbpPickOrder.Controls.Add(this.chbPFCopyAvailableQuantitiesPickOrder);
            this.tbpPickOrder.Controls.Add(this.chbPFBlockCreationNewPickOrders);
            this.tbpPickOrder.Controls.Add(this.lblPFPickOrderPopUpTimer);
            this.tbpPickOrder.Controls.Add(this.cmbPFPickOrderPopUpTimerCheckPoint);
            this.tbpPickOrder.Controls.Add(this.btnPFPickOrderPopUpTimerLoadSQL);
            this.tbpPickOrder.Controls.Add(this.chbPFPickOrderEnableSubstitutesItem);
            this.tbpPickOrder.Controls.Add(this.chbPFPickOrderDoNotCreateGoodsIssue);
            this.tbpPickOrder.Location = new System.Drawing.Point(10, 48);
            this.tbpPickOrder.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpPickOrder.Name = "tbpPickOrder";
            this.tbpPickOrder.Size = new System.Drawing.Size(3041, 1103);
            this.tbpPickOrder.TabIndex = 7;
            this.tbpPickOrder.Text = "PF Pick Order";
            this.tbpPickOrder.UseVisualStyleBackColor = true;
            // 
            // lblPFPickOrderAfterScanningReturn
            // 
            this.lblPFPickOrderAfterScanningReturn.AutoSize = true;
            this.lblPFPickOrderAfterScanningReturn.Location = new System.Drawing.Point(14, 22);
            this.lblPFPickOrderAfterScanningReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblPFPickOrderAfterScanningReturn.Name = "lblPFPickOrderAfterScanningReturn";
            this.lblPFPickOrderAfterScanningReturn.Size = new System.Drawing.Size(432, 32);
            this.lblPFPickOrderAfterScanningReturn.TabIndex = 49;
            this.lblPFPickOrderAfterScanningReturn.Text = "After scaning item, auto return to:";
            this.lblPFPickOrderAfterScanningReturn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPFPickOrderAfterScanningReturn
            // 
            this.cmbPFPickOrderAfterScanningReturn.DisplayMember = "Key";
            this.cmbPFPickOrderAfterScanningReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPFPickOrderAfterScanningReturn.FormattingEnabled = true;
            this.cmbPFPickOrderAfterScanningReturn.Location = new System.Drawing.Point(581, 17);
            this.cmbPFPickOrderAfterScanningReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbPFPickOrderAfterScanningReturn.Name = "cmbPFPickOrderAfterScanningReturn";
            this.cmbPFPickOrderAfterScanningReturn.Size = new System.Drawing.Size(484, 39);
            this.cmbPFPickOrderAfterScanningReturn.TabIndex = 50;
            this.cmbPFPickOrderAfterScanningReturn.ValueMember = "Value";
            this.cmbPFPickOrderAfterScanningReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFBlockIssueMoreThanOnOrder
            // 
            this.chbPFBlockIssueMoreThanOnOrder.AutoSize = true;
            this.chbPFBlockIssueMoreThanOnOrder.Location = new System.Drawing.Point(1685, 183);
            this.chbPFBlockIssueMoreThanOnOrder.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFBlockIssueMoreThanOnOrder.Name = "chbPFBlockIssueMoreThanOnOrder";
            this.chbPFBlockIssueMoreThanOnOrder.Size = new System.Drawing.Size(465, 36);
            this.chbPFBlockIssueMoreThanOnOrder.TabIndex = 47;
            this.chbPFBlockIssueMoreThanOnOrder.Text = "Block issuing more than on order";
            this.chbPFBlockIssueMoreThanOnOrder.UseVisualStyleBackColor = true;
            this.chbPFBlockIssueMoreThanOnOrder.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickOrderScanDocNumBaseDocument
            // 
            this.chbPFPickOrderScanDocNumBaseDocument.AutoSize = true;
            this.chbPFPickOrderScanDocNumBaseDocument.Location = new System.Drawing.Point(1685, 132);
            this.chbPFPickOrderScanDocNumBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickOrderScanDocNumBaseDocument.Name = "chbPFPickOrderScanDocNumBaseDocument";
            this.chbPFPickOrderScanDocNumBaseDocument.Size = new System.Drawing.Size(480, 36);
            this.chbPFPickOrderScanDocNumBaseDocument.TabIndex = 46;
            this.chbPFPickOrderScanDocNumBaseDocument.Text = "Scan DocNum on Base Document";
            this.chbPFPickOrderScanDocNumBaseDocument.UseVisualStyleBackColor = true;
            this.chbPFPickOrderScanDocNumBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFCopyAvailableQuantitiesPickOrder
            // 
            this.chbPFCopyAvailableQuantitiesPickOrder.AutoSize = true;
            this.chbPFCopyAvailableQuantitiesPickOrder.Location = new System.Drawing.Point(16, 150);
            this.chbPFCopyAvailableQuantitiesPickOrder.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFCopyAvailableQuantitiesPickOrder.Name = "chbPFCopyAvailableQuantitiesPickOrder";
            this.chbPFCopyAvailableQuantitiesPickOrder.Size = new System.Drawing.Size(739, 36);
            this.chbPFCopyAvailableQuantitiesPickOrder.TabIndex = 10;
            this.chbPFCopyAvailableQuantitiesPickOrder.Text = "Copy available quantities to Quantity box in Pick Order";
            this.chbPFCopyAvailableQuantitiesPickOrder.UseVisualStyleBackColor = true;
            this.chbPFCopyAvailableQuantitiesPickOrder.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFBlockCreationNewPickOrders
            // 
            this.chbPFBlockCreationNewPickOrders.AutoSize = true;
            this.chbPFBlockCreationNewPickOrders.Location = new System.Drawing.Point(1685, 76);
            this.chbPFBlockCreationNewPickOrders.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFBlockCreationNewPickOrders.Name = "chbPFBlockCreationNewPickOrders";
            this.chbPFBlockCreationNewPickOrders.Size = new System.Drawing.Size(707, 36);
            this.chbPFBlockCreationNewPickOrders.TabIndex = 46;
            this.chbPFBlockCreationNewPickOrders.Text = "Block adding items from other Manufacturing Orders";
            this.chbPFBlockCreationNewPickOrders.UseVisualStyleBackColor = true;
            this.chbPFBlockCreationNewPickOrders.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblPFPickOrderPopUpTimer
            // 
            this.lblPFPickOrderPopUpTimer.AutoSize = true;
            this.lblPFPickOrderPopUpTimer.Location = new System.Drawing.Point(7, 85);
            this.lblPFPickOrderPopUpTimer.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblPFPickOrderPopUpTimer.Name = "lblPFPickOrderPopUpTimer";
            this.lblPFPickOrderPopUpTimer.Size = new System.Drawing.Size(507, 32);
            this.lblPFPickOrderPopUpTimer.TabIndex = 15;
            this.lblPFPickOrderPopUpTimer.Text = "PF Pick Order PopUp Timer checkpoint";
            // 
            // cmbPFPickOrderPopUpTimerCheckPoint
            // 
            this.cmbPFPickOrderPopUpTimerCheckPoint.DisplayMember = "Key";
            this.cmbPFPickOrderPopUpTimerCheckPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPFPickOrderPopUpTimerCheckPoint.FormattingEnabled = true;
            this.cmbPFPickOrderPopUpTimerCheckPoint.Location = new System.Drawing.Point(581, 76);
            this.cmbPFPickOrderPopUpTimerCheckPoint.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbPFPickOrderPopUpTimerCheckPoint.Name = "cmbPFPickOrderPopUpTimerCheckPoint";
            this.cmbPFPickOrderPopUpTimerCheckPoint.Size = new System.Drawing.Size(484, 39);
            this.cmbPFPickOrderPopUpTimerCheckPoint.TabIndex = 36;
            this.cmbPFPickOrderPopUpTimerCheckPoint.ValueMember = "Value";
            this.cmbPFPickOrderPopUpTimerCheckPoint.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnPFPickOrderPopUpTimerLoadSQL
            // 
            this.btnPFPickOrderPopUpTimerLoadSQL.Location = new System.Drawing.Point(1088, 76);
            this.btnPFPickOrderPopUpTimerLoadSQL.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnPFPickOrderPopUpTimerLoadSQL.Name = "btnPFPickOrderPopUpTimerLoadSQL";
            this.btnPFPickOrderPopUpTimerLoadSQL.Size = new System.Drawing.Size(398, 54);
            this.btnPFPickOrderPopUpTimerLoadSQL.TabIndex = 28;
            this.btnPFPickOrderPopUpTimerLoadSQL.Text = "Load";
            this.btnPFPickOrderPopUpTimerLoadSQL.UseVisualStyleBackColor = true;
            this.btnPFPickOrderPopUpTimerLoadSQL.Click += new System.EventHandler(this.btnPFPickOrderPopUpTimerLoadSQL_Click);
            // 
            // chbPFPickOrderEnableSubstitutesItem
            // 
            this.chbPFPickOrderEnableSubstitutesItem.AutoSize = true;
            this.chbPFPickOrderEnableSubstitutesItem.Location = new System.Drawing.Point(16, 205);
            this.chbPFPickOrderEnableSubstitutesItem.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickOrderEnableSubstitutesItem.Name = "chbPFPickOrderEnableSubstitutesItem";
            this.chbPFPickOrderEnableSubstitutesItem.Size = new System.Drawing.Size(536, 36);
            this.chbPFPickOrderEnableSubstitutesItem.TabIndex = 46;
            this.chbPFPickOrderEnableSubstitutesItem.Text = "Enable Substitutes Items in Pick Order";
            this.chbPFPickOrderEnableSubstitutesItem.UseVisualStyleBackColor = true;
            this.chbPFPickOrderEnableSubstitutesItem.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPFPickOrderDoNotCreateGoodsIssue
            // 
            this.chbPFPickOrderDoNotCreateGoodsIssue.AutoSize = true;
            this.chbPFPickOrderDoNotCreateGoodsIssue.Location = new System.Drawing.Point(1685, 240);
            this.chbPFPickOrderDoNotCreateGoodsIssue.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPFPickOrderDoNotCreateGoodsIssue.Name = "chbPFPickOrderDoNotCreateGoodsIssue";
            this.chbPFPickOrderDoNotCreateGoodsIssue.Size = new System.Drawing.Size(744, 36);
            this.chbPFPickOrderDoNotCreateGoodsIssue.TabIndex = 48;
            this.chbPFPickOrderDoNotCreateGoodsIssue.Text = "Do not create Goods Issue at the end of the transaction";
            this.chbPFPickOrderDoNotCreateGoodsIssue.UseVisualStyleBackColor = true;
            this.chbPFPickOrderDoNotCreateGoodsIssue.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpSAPProductionReceipt
            // 
            this.tbpSAPProductionReceipt.Controls.Add(this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn);
            this.tbpSAPProductionReceipt.Controls.Add(this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn);
            this.tbpSAPProductionReceipt.Controls.Add(this.chbSAPProductionReceiptForceManualQty);
            this.tbpSAPProductionReceipt.Controls.Add(this.chbSAPProductionReceiptScanDocNumBaseDocument);
            this.tbpSAPProductionReceipt.Controls.Add(this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode);
            this.tbpSAPProductionReceipt.Controls.Add(this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder);
            this.tbpSAPProductionReceipt.Controls.Add(this.chbSAPProductionReceiptAllowOnlyOneBatch);
            this.tbpSAPProductionReceipt.Controls.Add(this.chbSAPProductionReceiptKeepSelectedBinLocation);
            this.tbpSAPProductionReceipt.Location = new System.Drawing.Point(10, 48);
            this.tbpSAPProductionReceipt.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpSAPProductionReceipt.Name = "tbpSAPProductionReceipt";
            this.tbpSAPProductionReceipt.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpSAPProductionReceipt.Size = new System.Drawing.Size(3041, 1103);
            this.tbpSAPProductionReceipt.TabIndex = 0;
            this.tbpSAPProductionReceipt.Text = "SAP Production Receipt";
            this.tbpSAPProductionReceipt.UseVisualStyleBackColor = true;
            // 
            // lblSAPProductionReceiptSelectWorkflowItemDetailsReturn
            // 
            this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn.AutoSize = true;
            this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(16, 22);
            this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn.Name = "lblSAPProductionReceiptSelectWorkflowItemDetailsReturn";
            this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(362, 32);
            this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn.TabIndex = 24;
            this.lblSAPProductionReceiptSelectWorkflowItemDetailsReturn.Text = "After picking, auto return to:";
            // 
            // cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn
            // 
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.DisplayMember = "Key";
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.FormattingEnabled = true;
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.Location = new System.Drawing.Point(708, 14);
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.Name = "cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn";
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.Size = new System.Drawing.Size(786, 39);
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.TabIndex = 26;
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.ValueMember = "Value";
            this.cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionReceiptForceManualQty
            // 
            this.chbSAPProductionReceiptForceManualQty.AutoSize = true;
            this.chbSAPProductionReceiptForceManualQty.Location = new System.Drawing.Point(25, 84);
            this.chbSAPProductionReceiptForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionReceiptForceManualQty.Name = "chbSAPProductionReceiptForceManualQty";
            this.chbSAPProductionReceiptForceManualQty.Size = new System.Drawing.Size(496, 36);
            this.chbSAPProductionReceiptForceManualQty.TabIndex = 25;
            this.chbSAPProductionReceiptForceManualQty.Text = "Force manual quantity confirmation";
            this.chbSAPProductionReceiptForceManualQty.UseVisualStyleBackColor = true;
            this.chbSAPProductionReceiptForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionReceiptScanDocNumBaseDocument
            // 
            this.chbSAPProductionReceiptScanDocNumBaseDocument.AutoSize = true;
            this.chbSAPProductionReceiptScanDocNumBaseDocument.Location = new System.Drawing.Point(25, 194);
            this.chbSAPProductionReceiptScanDocNumBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionReceiptScanDocNumBaseDocument.Name = "chbSAPProductionReceiptScanDocNumBaseDocument";
            this.chbSAPProductionReceiptScanDocNumBaseDocument.Size = new System.Drawing.Size(703, 36);
            this.chbSAPProductionReceiptScanDocNumBaseDocument.TabIndex = 25;
            this.chbSAPProductionReceiptScanDocNumBaseDocument.Text = "Scan DocNum on Base Document selection window";
            this.chbSAPProductionReceiptScanDocNumBaseDocument.UseVisualStyleBackColor = true;
            this.chbSAPProductionReceiptScanDocNumBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode
            // 
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.AutoSize = true;
        }
    }
}
