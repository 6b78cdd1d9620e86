/*
 * Positions and labels settings controls on several tabs, routing every checkbox change to the
 * shared CustomConfigSettingChanged handler.
 */
namespace CustomCofiguration
{
    #region Using
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    #endregion

    public partial class frmMain : Form
    {
        /// <summary>
        /// Three Load buttons share one click handler and are told apart by their Tag values "1",
        /// "2" and "3".
        /// </summary>
        private void InitializeComponentPart7()
        {
            // 
            // chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode
            // 
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.Location = new System.Drawing.Point(25, 138);
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.Name = "chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode";
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.Size = new System.Drawing.Size(638, 36);
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.TabIndex = 35;
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.Text = "Enable adding Items with empty Bin Code field";
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.UseVisualStyleBackColor = true;
            this.chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder
            // 
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.AutoSize = true;
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.Location = new System.Drawing.Point(25, 248);
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.Name = "chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder";
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.Size = new System.Drawing.Size(912, 36);
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.TabIndex = 47;
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.Text = "Forbid receipt of greater quantities than defined on Production Order";
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.UseVisualStyleBackColor = true;
            this.chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionReceiptAllowOnlyOneBatch
            // 
            this.chbSAPProductionReceiptAllowOnlyOneBatch.AutoSize = true;
            this.chbSAPProductionReceiptAllowOnlyOneBatch.Location = new System.Drawing.Point(25, 301);
            this.chbSAPProductionReceiptAllowOnlyOneBatch.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionReceiptAllowOnlyOneBatch.Name = "chbSAPProductionReceiptAllowOnlyOneBatch";
            this.chbSAPProductionReceiptAllowOnlyOneBatch.Size = new System.Drawing.Size(536, 36);
            this.chbSAPProductionReceiptAllowOnlyOneBatch.TabIndex = 45;
            this.chbSAPProductionReceiptAllowOnlyOneBatch.Text = "Permit receipt of each Batch only once";
            this.chbSAPProductionReceiptAllowOnlyOneBatch.UseVisualStyleBackColor = true;
            this.chbSAPProductionReceiptAllowOnlyOneBatch.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionReceiptKeepSelectedBinLocation
            // 
            this.chbSAPProductionReceiptKeepSelectedBinLocation.AutoSize = true;
            this.chbSAPProductionReceiptKeepSelectedBinLocation.Location = new System.Drawing.Point(25, 355);
            this.chbSAPProductionReceiptKeepSelectedBinLocation.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionReceiptKeepSelectedBinLocation.Name = "chbSAPProductionReceiptKeepSelectedBinLocation";
            this.chbSAPProductionReceiptKeepSelectedBinLocation.Size = new System.Drawing.Size(656, 36);
            this.chbSAPProductionReceiptKeepSelectedBinLocation.TabIndex = 24;
            this.chbSAPProductionReceiptKeepSelectedBinLocation.Text = "Keep selected Bin Location after adding an item";
            this.chbSAPProductionReceiptKeepSelectedBinLocation.UseVisualStyleBackColor = true;
            this.chbSAPProductionReceiptKeepSelectedBinLocation.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpSAPProductionIssue
            // 
            this.tbpSAPProductionIssue.Controls.Add(this.chbSAPProductionIssueSkipWarehouseSelection);
            this.tbpSAPProductionIssue.Controls.Add(this.chbSAPProductionIssueBlockIssueMoreThanOnOrder);
            this.tbpSAPProductionIssue.Controls.Add(this.chbProductionReceptEnableTmpDataStore);
            this.tbpSAPProductionIssue.Controls.Add(this.chbSAPProductionIssueScanDocNumBaseDocument);
            this.tbpSAPProductionIssue.Controls.Add(this.btnSAPProdIssuePickQtyExtraFieldSqlQuery);
            this.tbpSAPProductionIssue.Controls.Add(this.lblSAPProdIssuePickQtyExtraFieldSqlQuery);
            this.tbpSAPProductionIssue.Location = new System.Drawing.Point(10, 48);
            this.tbpSAPProductionIssue.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpSAPProductionIssue.Name = "tbpSAPProductionIssue";
            this.tbpSAPProductionIssue.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpSAPProductionIssue.Size = new System.Drawing.Size(3041, 1103);
            this.tbpSAPProductionIssue.TabIndex = 0;
            this.tbpSAPProductionIssue.Text = "SAP Production Issue";
            this.tbpSAPProductionIssue.UseVisualStyleBackColor = true;
            // 
            // chbSAPProductionIssueSkipWarehouseSelection
            // 
            this.chbSAPProductionIssueSkipWarehouseSelection.AutoSize = true;
            this.chbSAPProductionIssueSkipWarehouseSelection.Location = new System.Drawing.Point(16, 14);
            this.chbSAPProductionIssueSkipWarehouseSelection.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionIssueSkipWarehouseSelection.Name = "chbSAPProductionIssueSkipWarehouseSelection";
            this.chbSAPProductionIssueSkipWarehouseSelection.Size = new System.Drawing.Size(381, 36);
            this.chbSAPProductionIssueSkipWarehouseSelection.TabIndex = 1;
            this.chbSAPProductionIssueSkipWarehouseSelection.Text = "Skip Warehouse selection";
            this.chbSAPProductionIssueSkipWarehouseSelection.UseVisualStyleBackColor = true;
            this.chbSAPProductionIssueSkipWarehouseSelection.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionIssueBlockIssueMoreThanOnOrder
            // 
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.AutoSize = true;
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.Location = new System.Drawing.Point(16, 70);
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.Name = "chbSAPProductionIssueBlockIssueMoreThanOnOrder";
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.Size = new System.Drawing.Size(654, 36);
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.TabIndex = 2;
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.Text = "Forbid ordering greater quantities than on Order";
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.UseVisualStyleBackColor = true;
            this.chbSAPProductionIssueBlockIssueMoreThanOnOrder.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbProductionReceptEnableTmpDataStore
            // 
            this.chbProductionReceptEnableTmpDataStore.AutoSize = true;
            this.chbProductionReceptEnableTmpDataStore.Location = new System.Drawing.Point(16, 124);
            this.chbProductionReceptEnableTmpDataStore.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbProductionReceptEnableTmpDataStore.Name = "chbProductionReceptEnableTmpDataStore";
            this.chbProductionReceptEnableTmpDataStore.Size = new System.Drawing.Size(763, 36);
            this.chbProductionReceptEnableTmpDataStore.TabIndex = 3;
            this.chbProductionReceptEnableTmpDataStore.Text = "Enable temporary data storage for SAP Production Issue";
            this.chbProductionReceptEnableTmpDataStore.UseVisualStyleBackColor = true;
            this.chbProductionReceptEnableTmpDataStore.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSAPProductionIssueScanDocNumBaseDocument
            // 
            this.chbSAPProductionIssueScanDocNumBaseDocument.AutoSize = true;
            this.chbSAPProductionIssueScanDocNumBaseDocument.Location = new System.Drawing.Point(16, 178);
            this.chbSAPProductionIssueScanDocNumBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSAPProductionIssueScanDocNumBaseDocument.Name = "chbSAPProductionIssueScanDocNumBaseDocument";
            this.chbSAPProductionIssueScanDocNumBaseDocument.Size = new System.Drawing.Size(703, 36);
            this.chbSAPProductionIssueScanDocNumBaseDocument.TabIndex = 25;
            this.chbSAPProductionIssueScanDocNumBaseDocument.Text = "Scan DocNum on Base Document selection window";
            this.chbSAPProductionIssueScanDocNumBaseDocument.UseVisualStyleBackColor = true;
            this.chbSAPProductionIssueScanDocNumBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnSAPProdIssuePickQtyExtraFieldSqlQuery
            // 
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.Location = new System.Drawing.Point(1120, 231);
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.Name = "btnSAPProdIssuePickQtyExtraFieldSqlQuery";
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.Size = new System.Drawing.Size(263, 54);
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.TabIndex = 28;
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.Text = "Load";
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.UseVisualStyleBackColor = true;
            this.btnSAPProdIssuePickQtyExtraFieldSqlQuery.Click += new System.EventHandler(this.btnSAPProductionIssuePickQtyExtraFieldSqlQuery_Click);
            // 
            // lblSAPProdIssuePickQtyExtraFieldSqlQuery
            // 
            this.lblSAPProdIssuePickQtyExtraFieldSqlQuery.AutoSize = true;
            this.lblSAPProdIssuePickQtyExtraFieldSqlQuery.Location = new System.Drawing.Point(7, 239);
            this.lblSAPProdIssuePickQtyExtraFieldSqlQuery.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblSAPProdIssuePickQtyExtraFieldSqlQuery.Name = "lblSAPProdIssuePickQtyExtraFieldSqlQuery";
            this.lblSAPProdIssuePickQtyExtraFieldSqlQuery.Size = new System.Drawing.Size(553, 32);
            this.lblSAPProdIssuePickQtyExtraFieldSqlQuery.TabIndex = 24;
            this.lblSAPProdIssuePickQtyExtraFieldSqlQuery.Text = "Show extra field on Pick Quantity Workflow";
            // 
            // tbpSerialization
            // 
            this.tbpSerialization.Controls.Add(this.chbSerializationEnable);
            this.tbpSerialization.Controls.Add(this.chbSerializationReUseStorageUnit);
            this.tbpSerialization.Controls.Add(this.chbSerializationShowPrintStorageUnitButton);
            this.tbpSerialization.Controls.Add(this.chbSerializationPossibilityFillUpSSCCCodeManually);
            this.tbpSerialization.Controls.Add(this.chbSerializationPossibilityChangeSSCCCode);
            this.tbpSerialization.Controls.Add(this.chbSerializationAlwaysDoProcessVerification);
            this.tbpSerialization.Controls.Add(this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument);
            this.tbpSerialization.Controls.Add(this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument);
            this.tbpSerialization.Location = new System.Drawing.Point(10, 48);
            this.tbpSerialization.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpSerialization.Name = "tbpSerialization";
            this.tbpSerialization.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpSerialization.Size = new System.Drawing.Size(2571, 1241);
            this.tbpSerialization.TabIndex = 1;
            this.tbpSerialization.Text = "Serialization";
            this.tbpSerialization.UseVisualStyleBackColor = true;
            // 
            // chbSerializationEnable
            // 
            this.chbSerializationEnable.AutoSize = true;
            this.chbSerializationEnable.Location = new System.Drawing.Point(25, 22);
            this.chbSerializationEnable.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationEnable.Name = "chbSerializationEnable";
            this.chbSerializationEnable.Size = new System.Drawing.Size(307, 36);
            this.chbSerializationEnable.TabIndex = 6;
            this.chbSerializationEnable.Text = "Enable Serialization";
            this.chbSerializationEnable.UseVisualStyleBackColor = true;
            this.chbSerializationEnable.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSerializationReUseStorageUnit
            // 
            this.chbSerializationReUseStorageUnit.AutoSize = true;
            this.chbSerializationReUseStorageUnit.Enabled = false;
            this.chbSerializationReUseStorageUnit.Location = new System.Drawing.Point(25, 76);
            this.chbSerializationReUseStorageUnit.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationReUseStorageUnit.Name = "chbSerializationReUseStorageUnit";
            this.chbSerializationReUseStorageUnit.Size = new System.Drawing.Size(292, 36);
            this.chbSerializationReUseStorageUnit.TabIndex = 6;
            this.chbSerializationReUseStorageUnit.Text = "Reuse StorageUnit";
            this.chbSerializationReUseStorageUnit.UseVisualStyleBackColor = true;
            this.chbSerializationReUseStorageUnit.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSerializationShowPrintStorageUnitButton
            // 
            this.chbSerializationShowPrintStorageUnitButton.AutoSize = true;
            this.chbSerializationShowPrintStorageUnitButton.Enabled = false;
            this.chbSerializationShowPrintStorageUnitButton.Location = new System.Drawing.Point(25, 132);
            this.chbSerializationShowPrintStorageUnitButton.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationShowPrintStorageUnitButton.Name = "chbSerializationShowPrintStorageUnitButton";
            this.chbSerializationShowPrintStorageUnitButton.Size = new System.Drawing.Size(546, 36);
            this.chbSerializationShowPrintStorageUnitButton.TabIndex = 6;
            this.chbSerializationShowPrintStorageUnitButton.Text = "Show button printing label Storage Unit";
            this.chbSerializationShowPrintStorageUnitButton.UseVisualStyleBackColor = true;
            this.chbSerializationShowPrintStorageUnitButton.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSerializationPossibilityFillUpSSCCCodeManually
            // 
            this.chbSerializationPossibilityFillUpSSCCCodeManually.AutoSize = true;
            this.chbSerializationPossibilityFillUpSSCCCodeManually.Enabled = false;
            this.chbSerializationPossibilityFillUpSSCCCodeManually.Location = new System.Drawing.Point(25, 186);
            this.chbSerializationPossibilityFillUpSSCCCodeManually.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationPossibilityFillUpSSCCCodeManually.Name = "chbSerializationPossibilityFillUpSSCCCodeManually";
            this.chbSerializationPossibilityFillUpSSCCCodeManually.Size = new System.Drawing.Size(532, 36);
            this.chbSerializationPossibilityFillUpSSCCCodeManually.TabIndex = 6;
            this.chbSerializationPossibilityFillUpSSCCCodeManually.Text = "Possibility fill up SSCC code manually";
            this.chbSerializationPossibilityFillUpSSCCCodeManually.UseVisualStyleBackColor = true;
            this.chbSerializationPossibilityFillUpSSCCCodeManually.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSerializationPossibilityChangeSSCCCode
            // 
            this.chbSerializationPossibilityChangeSSCCCode.AutoSize = true;
            this.chbSerializationPossibilityChangeSSCCCode.Enabled = false;
            this.chbSerializationPossibilityChangeSSCCCode.Location = new System.Drawing.Point(25, 240);
            this.chbSerializationPossibilityChangeSSCCCode.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationPossibilityChangeSSCCCode.Name = "chbSerializationPossibilityChangeSSCCCode";
            this.chbSerializationPossibilityChangeSSCCCode.Size = new System.Drawing.Size(436, 36);
            this.chbSerializationPossibilityChangeSSCCCode.TabIndex = 6;
            this.chbSerializationPossibilityChangeSSCCCode.Text = "Possibility change SSCC code";
            this.chbSerializationPossibilityChangeSSCCCode.UseVisualStyleBackColor = true;
            this.chbSerializationPossibilityChangeSSCCCode.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSerializationAlwaysDoProcessVerification
            // 
            this.chbSerializationAlwaysDoProcessVerification.AutoSize = true;
            this.chbSerializationAlwaysDoProcessVerification.Enabled = false;
            this.chbSerializationAlwaysDoProcessVerification.Location = new System.Drawing.Point(25, 296);
            this.chbSerializationAlwaysDoProcessVerification.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationAlwaysDoProcessVerification.Name = "chbSerializationAlwaysDoProcessVerification";
            this.chbSerializationAlwaysDoProcessVerification.Size = new System.Drawing.Size(432, 36);
            this.chbSerializationAlwaysDoProcessVerification.TabIndex = 6;
            this.chbSerializationAlwaysDoProcessVerification.Text = "Always do process verification";
            this.chbSerializationAlwaysDoProcessVerification.UseVisualStyleBackColor = true;
            this.chbSerializationAlwaysDoProcessVerification.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument
            // 
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.AutoSize = true;
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Enabled = false;
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Location = new System.Drawing.Point(25, 350);
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Name = "chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument";
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Size = new System.Drawing.Size(770, 36);
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.TabIndex = 6;
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Text = "Return from GRPO allow series only from base document";
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument
            // 
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.AutoSize = true;
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Enabled = false;
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Location = new System.Drawing.Point(25, 406);
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Name = "chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument";
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Size = new System.Drawing.Size(790, 36);
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.TabIndex = 6;
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Text = "Return from Delivery allow series only from base document";
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpManager
            // 
            this.tbpManager.Controls.Add(this.cmbManagerWorkManUsersGroup);
            this.tbpManager.Controls.Add(this.btnPackagingInstruction);
            this.tbpManager.Controls.Add(this.chbManagerEnableAdditionalHeaderFields);
            this.tbpManager.Controls.Add(this.cmbManagerHeaderAdditionalFields);
            this.tbpManager.Controls.Add(this.btnManagerHeaderAddtionalFields);
            this.tbpManager.Controls.Add(this.chbManagerEnableNewSUHeader);
            this.tbpManager.Controls.Add(this.cmbManagerEnableNewSUHeader);
            this.tbpManager.Controls.Add(this.btnManagerEnableNewSUHeader);
            this.tbpManager.Controls.Add(this.chbManagerSapLineFields);
            this.tbpManager.Controls.Add(this.cmbManagerSapLineFields);
            this.tbpManager.Controls.Add(this.btnManagerSapLineFields);
            this.tbpManager.Controls.Add(this.cmbUDFSelectTransaction);
            this.tbpManager.Controls.Add(this.chbUDFEnableUDFManager);
            this.tbpManager.Controls.Add(this.btnUDFLoad);
            this.tbpManager.Controls.Add(this.chbManagerWorkflowManagerEnable);
            this.tbpManager.Controls.Add(this.cmbManagerWorkflowManagerUsers);
            this.tbpManager.Controls.Add(this.btnManagerWorkflowManagerSetTemplateForUser);
            this.tbpManager.Controls.Add(this.btnManagerWorkflowManagerLoadTemplateCustomization);
            this.tbpManager.Controls.Add(this.chbManagerSemaphorEnable);
            this.tbpManager.Controls.Add(this.btnManagerSemaphorLoad);
            this.tbpManager.Controls.Add(this.chbManagerSemaphorWaitTime);
            this.tbpManager.Controls.Add(this.numManagerSemaphorWaitTime);
            this.tbpManager.Controls.Add(this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest);
            this.tbpManager.Controls.Add(this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled);
            this.tbpManager.Controls.Add(this.cmbManagerExtraFieldSQLInMainListItemOnTransaction);
            this.tbpManager.Controls.Add(this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne);
            this.tbpManager.Controls.Add(this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo);
            this.tbpManager.Controls.Add(this.chbManagerBatchQueueManagerEnable);
            this.tbpManager.Controls.Add(this.cmbManagerBatchQueueManagerTransactions);
            this.tbpManager.Controls.Add(this.btnManagerBatchQueueManagerLoad);
            this.tbpManager.Controls.Add(this.btnManagerBatchQueueManagerLoadDefaultSettings);
            this.tbpManager.Controls.Add(this.btnManagerBatchQueueManagerSelectTransaction);
            this.tbpManager.Controls.Add(this.lblManagerWorkflowStepSettings);
            this.tbpManager.Controls.Add(this.cmbManagerWorkflowStepSettingsTransaction);
            this.tbpManager.Controls.Add(this.btnManagerWorkflowStepSettingsLoad);
            this.tbpManager.Controls.Add(this.chbManagerCustomQueryEnabled);
            this.tbpManager.Controls.Add(this.cmbManagerCustomQueryTransaction);
            this.tbpManager.Controls.Add(this.btnManagerCustomQueryLoad);
            this.tbpManager.Controls.Add(this.chbManagerCheckPointValidationEnabled);
            this.tbpManager.Controls.Add(this.cmbManagerCheckPointValidationTransaction);
            this.tbpManager.Controls.Add(this.btnManagerCheckPointValidationLoad);
            this.tbpManager.Controls.Add(this.chbManagerPackageInstructionConstantCountLayer);
            this.tbpManager.Controls.Add(this.numManagerPackageInstructionConstanCountLayer);
            this.tbpManager.Controls.Add(this.chbManagerEnableDimensionsSQL);
            this.tbpManager.Controls.Add(this.cmbManagerEnableDimensionsSQL);
            this.tbpManager.Controls.Add(this.btnManagerEnableDimensionsSQLLoad);
            this.tbpManager.Controls.Add(this.chbManagerSignaturedDocument);
            this.tbpManager.Controls.Add(this.btnManagerSignaturedDocumentLoad);
            this.tbpManager.Location = new System.Drawing.Point(10, 48);
            this.tbpManager.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpManager.Name = "tbpManager";
            this.tbpManager.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpManager.Size = new System.Drawing.Size(2571, 1241);
            this.tbpManager.TabIndex = 0;
            this.tbpManager.Text = "Manager";
            this.tbpManager.UseVisualStyleBackColor = true;
			// BEGIN MANAGER SETTINGS
			// Block Semaphore
			this.chbManagerSemaphorEnable.AutoSize = true;
			this.chbManagerSemaphorEnable.Location = new System.Drawing.Point(16, 524);
			this.chbManagerSemaphorEnable.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerSemaphorEnable.Name = "chbManagerSemaphorEnable";
			this.chbManagerSemaphorEnable.Size = new System.Drawing.Size(296, 36);
			this.chbManagerSemaphorEnable.TabIndex = 10;
			this.chbManagerSemaphorEnable.Text = "Enable Semaphore";
			this.chbManagerSemaphorEnable.UseVisualStyleBackColor = true;
			this.chbManagerSemaphorEnable.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.btnManagerSemaphorLoad.Enabled = false;
			this.btnManagerSemaphorLoad.Location = new System.Drawing.Point(763, 518);
			this.btnManagerSemaphorLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerSemaphorLoad.Name = "btnManagerSemaphorLoad";
			this.btnManagerSemaphorLoad.Size = new System.Drawing.Size(480, 54);
			this.btnManagerSemaphorLoad.TabIndex = 28;
			this.btnManagerSemaphorLoad.Text = "Load";
			this.btnManagerSemaphorLoad.UseVisualStyleBackColor = true;
			this.btnManagerSemaphorLoad.Click += new System.EventHandler(this.btnManagerSemaphorLoad_Click);

			this.chbManagerSemaphorWaitTime.AutoSize = true;
			this.chbManagerSemaphorWaitTime.Enabled = false;
			this.chbManagerSemaphorWaitTime.Location = new System.Drawing.Point(16, 592);
			this.chbManagerSemaphorWaitTime.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerSemaphorWaitTime.Name = "chbManagerSemaphorWaitTime";
			this.chbManagerSemaphorWaitTime.Size = new System.Drawing.Size(390, 36);
			this.chbManagerSemaphorWaitTime.TabIndex = 11;
			this.chbManagerSemaphorWaitTime.Text = "Document reservation time";
			this.chbManagerSemaphorWaitTime.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.numManagerSemaphorWaitTime.Enabled = false;
			this.numManagerSemaphorWaitTime.Location = new System.Drawing.Point(763, 592);
			this.numManagerSemaphorWaitTime.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.numManagerSemaphorWaitTime.Maximum = new decimal(new int[] {
			30,
			0,
			0,
			0});
			this.numManagerSemaphorWaitTime.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numManagerSemaphorWaitTime.Name = "numManagerSemaphorWaitTime";
			this.numManagerSemaphorWaitTime.Size = new System.Drawing.Size(251, 38);
			this.numManagerSemaphorWaitTime.TabIndex = 9;
			this.numManagerSemaphorWaitTime.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.numManagerSemaphorWaitTime.ValueChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.AutoSize = true;
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Enabled = false;
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Location = new System.Drawing.Point(16, 651);
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Name = "chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest";
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Size = new System.Drawing.Size(794, 36);
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.TabIndex = 11;
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Text = "Semaphor - Show only first free Inventory Transfer Request";
			this.chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			// Block Extra Fields SQL In Mian List Items
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.AutoSize = true;
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Location = new System.Drawing.Point(16, 143);
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Name = "chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled";
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Size = new System.Drawing.Size(492, 36);
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.TabIndex = 10;
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Text = "Extra SQL fields on Main List Items";
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.UseVisualStyleBackColor = true;
			this.chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.Enabled = false;
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.FormattingEnabled = true;
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.Location = new System.Drawing.Point(763, 138);
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.Name = "cmbManagerExtraFieldSQLInMainListItemOnTransaction";
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.Size = new System.Drawing.Size(800, 39);
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.TabIndex = 26;
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.SelectedIndexChanged += new System.EventHandler(this.cmbManagerExtraFieldSQLInMainListItemOnTransaction_SelectedIndexChanged);
			this.cmbManagerExtraFieldSQLInMainListItemOnTransaction.Click += new System.EventHandler(this.cmbManagerExtraFieldSQLInMainListItemOnTransaction_Click);

			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Enabled = false;
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Location = new System.Drawing.Point(1595, 133);
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Name = "btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne";
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Size = new System.Drawing.Size(327, 54);
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.TabIndex = 28;
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Tag = "1";
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Text = "Load One";
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.UseVisualStyleBackColor = true;
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne.Click += new System.EventHandler(this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoad_Click);

			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Enabled = false;
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Location = new System.Drawing.Point(1938, 133);
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Name = "btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo";
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Size = new System.Drawing.Size(327, 54);
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.TabIndex = 28;
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Tag = "2";
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Text = "Load Two";
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.UseVisualStyleBackColor = true;
			this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo.Click += new System.EventHandler(this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoad_Click);

			// Block Workflow Manager

			this.chbManagerWorkflowManagerEnable.AutoSize = true;
			this.chbManagerWorkflowManagerEnable.Location = new System.Drawing.Point(16, 332);
			this.chbManagerWorkflowManagerEnable.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerWorkflowManagerEnable.Name = "chbManagerWorkflowManagerEnable";
			this.chbManagerWorkflowManagerEnable.Size = new System.Drawing.Size(474, 36);
			this.chbManagerWorkflowManagerEnable.TabIndex = 10;
			this.chbManagerWorkflowManagerEnable.Text = "Enable Interface Design Manager";
			this.chbManagerWorkflowManagerEnable.UseVisualStyleBackColor = true;
			this.chbManagerWorkflowManagerEnable.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.cmbManagerWorkflowManagerUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbManagerWorkflowManagerUsers.Enabled = false;
			this.cmbManagerWorkflowManagerUsers.FormattingEnabled = true;
			this.cmbManagerWorkflowManagerUsers.Location = new System.Drawing.Point(1186, 326);
			this.cmbManagerWorkflowManagerUsers.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.cmbManagerWorkflowManagerUsers.Name = "cmbManagerWorkflowManagerUsers";
			this.cmbManagerWorkflowManagerUsers.Size = new System.Drawing.Size(800, 39);
			this.cmbManagerWorkflowManagerUsers.TabIndex = 26;
			this.cmbManagerWorkflowManagerUsers.Click += new System.EventHandler(this.cmbManagerWorkManUsersGroup_Click);

			this.btnManagerWorkflowManagerSetTemplateForUser.Enabled = false;
			this.btnManagerWorkflowManagerSetTemplateForUser.Location = new System.Drawing.Point(2018, 321);
			this.btnManagerWorkflowManagerSetTemplateForUser.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerWorkflowManagerSetTemplateForUser.Name = "btnManagerWorkflowManagerSetTemplateForUser";
			this.btnManagerWorkflowManagerSetTemplateForUser.Size = new System.Drawing.Size(327, 54);
			this.btnManagerWorkflowManagerSetTemplateForUser.TabIndex = 28;
			this.btnManagerWorkflowManagerSetTemplateForUser.Text = "Set Template";
			this.btnManagerWorkflowManagerSetTemplateForUser.UseVisualStyleBackColor = true;
			this.btnManagerWorkflowManagerSetTemplateForUser.Click += new System.EventHandler(this.btnManagerWorkflowManagerSetTemplateForUser_Click);

			this.btnManagerWorkflowManagerLoadTemplateCustomization.Enabled = false;
			this.btnManagerWorkflowManagerLoadTemplateCustomization.Location = new System.Drawing.Point(2361, 321);
			this.btnManagerWorkflowManagerLoadTemplateCustomization.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerWorkflowManagerLoadTemplateCustomization.Name = "btnManagerWorkflowManagerLoadTemplateCustomization";
			this.btnManagerWorkflowManagerLoadTemplateCustomization.Size = new System.Drawing.Size(327, 54);
			this.btnManagerWorkflowManagerLoadTemplateCustomization.TabIndex = 28;
			this.btnManagerWorkflowManagerLoadTemplateCustomization.Text = "Load Designer";
			this.btnManagerWorkflowManagerLoadTemplateCustomization.UseVisualStyleBackColor = true;
			this.btnManagerWorkflowManagerLoadTemplateCustomization.Click += new System.EventHandler(this.btnManagerWorkflowManagerLoadTemplateCustomization_Click);

			// Block Batch Queue Manager

			this.chbManagerBatchQueueManagerEnable.AutoSize = true;
			this.chbManagerBatchQueueManagerEnable.Location = new System.Drawing.Point(16, 462);
			this.chbManagerBatchQueueManagerEnable.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerBatchQueueManagerEnable.Name = "chbManagerBatchQueueManagerEnable";
			this.chbManagerBatchQueueManagerEnable.Size = new System.Drawing.Size(514, 36);
			this.chbManagerBatchQueueManagerEnable.TabIndex = 0;
			this.chbManagerBatchQueueManagerEnable.Text = "Enable Batch Management Manager";
			this.chbManagerBatchQueueManagerEnable.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.cmbManagerBatchQueueManagerTransactions.DisplayMember = "Value";
			this.cmbManagerBatchQueueManagerTransactions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbManagerBatchQueueManagerTransactions.Enabled = false;
			this.cmbManagerBatchQueueManagerTransactions.Location = new System.Drawing.Point(763, 453);
			this.cmbManagerBatchQueueManagerTransactions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.cmbManagerBatchQueueManagerTransactions.Name = "cmbManagerBatchQueueManagerTransactions";
			this.cmbManagerBatchQueueManagerTransactions.Size = new System.Drawing.Size(473, 39);
			this.cmbManagerBatchQueueManagerTransactions.TabIndex = 0;
			this.cmbManagerBatchQueueManagerTransactions.ValueMember = "Key";
			this.cmbManagerBatchQueueManagerTransactions.Click += new System.EventHandler(this.cmbManagerBatchQueueManagerTransactions_Click);

			this.btnManagerBatchQueueManagerLoad.Enabled = false;
			this.btnManagerBatchQueueManagerLoad.Location = new System.Drawing.Point(1252, 448);
			this.btnManagerBatchQueueManagerLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerBatchQueueManagerLoad.Name = "btnManagerBatchQueueManagerLoad";
			this.btnManagerBatchQueueManagerLoad.Size = new System.Drawing.Size(320, 54);
			this.btnManagerBatchQueueManagerLoad.TabIndex = 0;
			this.btnManagerBatchQueueManagerLoad.Text = "Load";
			this.btnManagerBatchQueueManagerLoad.UseVisualStyleBackColor = true;
			this.btnManagerBatchQueueManagerLoad.Click += new System.EventHandler(this.btnManagerBatchQueueManagerLoad_Click);

			this.btnManagerBatchQueueManagerLoadDefaultSettings.Enabled = false;
			this.btnManagerBatchQueueManagerLoadDefaultSettings.Location = new System.Drawing.Point(1938, 448);
			this.btnManagerBatchQueueManagerLoadDefaultSettings.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerBatchQueueManagerLoadDefaultSettings.Name = "btnManagerBatchQueueManagerLoadDefaultSettings";
			this.btnManagerBatchQueueManagerLoadDefaultSettings.Size = new System.Drawing.Size(327, 54);
			this.btnManagerBatchQueueManagerLoadDefaultSettings.TabIndex = 0;
			this.btnManagerBatchQueueManagerLoadDefaultSettings.Text = "Set Default Settings";
			this.btnManagerBatchQueueManagerLoadDefaultSettings.UseVisualStyleBackColor = true;
			this.btnManagerBatchQueueManagerLoadDefaultSettings.Click += new System.EventHandler(this.btnManagerBatchQueueManagerLoadDefaultSettings_Click);

			this.btnManagerBatchQueueManagerSelectTransaction.Enabled = false;
			this.btnManagerBatchQueueManagerSelectTransaction.Location = new System.Drawing.Point(1595, 448);
			this.btnManagerBatchQueueManagerSelectTransaction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerBatchQueueManagerSelectTransaction.Name = "btnManagerBatchQueueManagerSelectTransaction";
			this.btnManagerBatchQueueManagerSelectTransaction.Size = new System.Drawing.Size(327, 54);
			this.btnManagerBatchQueueManagerSelectTransaction.TabIndex = 0;
			this.btnManagerBatchQueueManagerSelectTransaction.Text = "Set Transactions";
			this.btnManagerBatchQueueManagerSelectTransaction.UseVisualStyleBackColor = true;
			this.btnManagerBatchQueueManagerSelectTransaction.Click += new System.EventHandler(this.btnManagerBatchQueueManagerSelectTransaction_Click);

			this.lblManagerWorkflowStepSettings.AutoSize = true;
			this.lblManagerWorkflowStepSettings.Location = new System.Drawing.Point(16, 17);
			this.lblManagerWorkflowStepSettings.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
			this.lblManagerWorkflowStepSettings.Name = "lblManagerWorkflowStepSettings";
			this.lblManagerWorkflowStepSettings.Size = new System.Drawing.Size(321, 32);
			this.lblManagerWorkflowStepSettings.TabIndex = 34;
			this.lblManagerWorkflowStepSettings.Text = "Workflow Steps Settings";

			this.cmbManagerWorkflowStepSettingsTransaction.DisplayMember = "Value";
			this.cmbManagerWorkflowStepSettingsTransaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbManagerWorkflowStepSettingsTransaction.Location = new System.Drawing.Point(763, 9);
			this.cmbManagerWorkflowStepSettingsTransaction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.cmbManagerWorkflowStepSettingsTransaction.Name = "cmbManagerWorkflowStepSettingsTransaction";
			this.cmbManagerWorkflowStepSettingsTransaction.Size = new System.Drawing.Size(800, 39);
			this.cmbManagerWorkflowStepSettingsTransaction.TabIndex = 0;
			this.cmbManagerWorkflowStepSettingsTransaction.ValueMember = "Key";
			this.cmbManagerWorkflowStepSettingsTransaction.Click += new System.EventHandler(this.cmbManagerWorkflowStepSettingsTransaction_Click);

			this.btnManagerWorkflowStepSettingsLoad.Location = new System.Drawing.Point(1595, 5);
			this.btnManagerWorkflowStepSettingsLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerWorkflowStepSettingsLoad.Name = "btnManagerWorkflowStepSettingsLoad";
			this.btnManagerWorkflowStepSettingsLoad.Size = new System.Drawing.Size(327, 54);
			this.btnManagerWorkflowStepSettingsLoad.TabIndex = 0;
			this.btnManagerWorkflowStepSettingsLoad.Text = "Load";
			this.btnManagerWorkflowStepSettingsLoad.UseVisualStyleBackColor = true;
			this.btnManagerWorkflowStepSettingsLoad.Click += new System.EventHandler(this.btnManagerWorkflowStepSettingsLoad_Click);

			// Block Custom Query Manager
			this.chbManagerCustomQueryEnabled.AutoSize = true;
			this.chbManagerCustomQueryEnabled.Location = new System.Drawing.Point(16, 784);
			this.chbManagerCustomQueryEnabled.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerCustomQueryEnabled.Name = "chbManagerCustomQueryEnabled";
			this.chbManagerCustomQueryEnabled.Size = new System.Drawing.Size(449, 36);
			this.chbManagerCustomQueryEnabled.TabIndex = 0;
			this.chbManagerCustomQueryEnabled.Text = "Enable Custom Query Manager";
			this.chbManagerCustomQueryEnabled.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.cmbManagerCustomQueryTransaction.DisplayMember = "Value";
			this.cmbManagerCustomQueryTransaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbManagerCustomQueryTransaction.Enabled = false;
			this.cmbManagerCustomQueryTransaction.Location = new System.Drawing.Point(763, 780);
			this.cmbManagerCustomQueryTransaction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.cmbManagerCustomQueryTransaction.Name = "cmbManagerCustomQueryTransaction";
			this.cmbManagerCustomQueryTransaction.Size = new System.Drawing.Size(800, 39);
			this.cmbManagerCustomQueryTransaction.TabIndex = 0;
			this.cmbManagerCustomQueryTransaction.ValueMember = "Key";
			this.cmbManagerCustomQueryTransaction.Click += new System.EventHandler(this.cmbManagerCustomQueryTransaction_Click);

			this.btnManagerCustomQueryLoad.Enabled = false;
			this.btnManagerCustomQueryLoad.Location = new System.Drawing.Point(1595, 778);
			this.btnManagerCustomQueryLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerCustomQueryLoad.Name = "btnManagerCustomQueryLoad";
			this.btnManagerCustomQueryLoad.Size = new System.Drawing.Size(327, 54);
			this.btnManagerCustomQueryLoad.TabIndex = 0;
			this.btnManagerCustomQueryLoad.Text = "Load";
			this.btnManagerCustomQueryLoad.UseVisualStyleBackColor = true;
			this.btnManagerCustomQueryLoad.Click += new System.EventHandler(this.btnManagerCustomQueryLoad_Click);

			// Block Check Point Validation

			this.chbManagerCheckPointValidationEnabled.AutoSize = true;
			this.chbManagerCheckPointValidationEnabled.Location = new System.Drawing.Point(16, 849);
			this.chbManagerCheckPointValidationEnabled.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.chbManagerCheckPointValidationEnabled.Name = "chbManagerCheckPointValidationEnabled";
			this.chbManagerCheckPointValidationEnabled.Size = new System.Drawing.Size(437, 36);
			this.chbManagerCheckPointValidationEnabled.TabIndex = 0;
			this.chbManagerCheckPointValidationEnabled.Text = "Enable Check Point Validation";
			this.chbManagerCheckPointValidationEnabled.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);

			this.cmbManagerCheckPointValidationTransaction.DisplayMember = "Value";
			this.cmbManagerCheckPointValidationTransaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbManagerCheckPointValidationTransaction.Enabled = false;
			this.cmbManagerCheckPointValidationTransaction.Location = new System.Drawing.Point(763, 845);
			this.cmbManagerCheckPointValidationTransaction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.cmbManagerCheckPointValidationTransaction.Name = "cmbManagerCheckPointValidationTransaction";
			this.cmbManagerCheckPointValidationTransaction.Size = new System.Drawing.Size(800, 39);
			this.cmbManagerCheckPointValidationTransaction.TabIndex = 0;
			this.cmbManagerCheckPointValidationTransaction.ValueMember = "Key";
			this.cmbManagerCheckPointValidationTransaction.Click += new System.EventHandler(this.cmbManagerCheckPointValidationTransaction_Click);

			this.btnManagerCheckPointValidationLoad.Enabled = false;
			this.btnManagerCheckPointValidationLoad.Location = new System.Drawing.Point(1595, 842);
			this.btnManagerCheckPointValidationLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
			this.btnManagerCheckPointValidationLoad.Name = "btnManagerCheckPointValidationLoad";
			this.btnManagerCheckPointValidationLoad.Size = new System.Drawing.Size(327, 54);
			this.btnManagerCheckPointValidationLoad.TabIndex = 0;
			this.btnManagerCheckPointValidationLoad.Text = "Load";
			this.btnManagerCheckPointValidationLoad.UseVisualStyleBackColor = true;
            // END MANAGER SETTINGS

            // BEGIN CustomCofiguration SETTINGS
            // 
            // btnPackagingInstruction
            // 
            this.btnPackagingInstruction.Location = new System.Drawing.Point(1157, 1026);
            this.btnPackagingInstruction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnPackagingInstruction.Name = "btnPackagingInstruction";
            this.btnPackagingInstruction.Size = new System.Drawing.Size(412, 54);
            this.btnPackagingInstruction.TabIndex = 39;
            this.btnPackagingInstruction.Text = "Packaging Instruction";
            this.btnPackagingInstruction.UseVisualStyleBackColor = true;
            this.btnPackagingInstruction.Click += new System.EventHandler(this.btnPackagingInstruction_Click);

            //
            // chbManagerEnableAdditionalHeaderFields
            //
            this.chbManagerEnableAdditionalHeaderFields.AutoSize = true;
            this.chbManagerEnableAdditionalHeaderFields.Location = new System.Drawing.Point(16, 721);
            this.chbManagerEnableAdditionalHeaderFields.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbManagerEnableAdditionalHeaderFields.Name = "chbManagerEnableAdditionalHeaderFields";
            this.chbManagerEnableAdditionalHeaderFields.Size = new System.Drawing.Size(547, 36);
            this.chbManagerEnableAdditionalHeaderFields.TabIndex = 36;
            this.chbManagerEnableAdditionalHeaderFields.Text = "Enable base document header remarks";
            this.chbManagerEnableAdditionalHeaderFields.UseVisualStyleBackColor = true;
            this.chbManagerEnableAdditionalHeaderFields.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // cmbManagerHeaderAdditionalFields
            // 
            this.cmbManagerHeaderAdditionalFields.DisplayMember = "Value";
            this.cmbManagerHeaderAdditionalFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManagerHeaderAdditionalFields.Enabled = false;
            this.cmbManagerHeaderAdditionalFields.FormattingEnabled = true;
            this.cmbManagerHeaderAdditionalFields.Location = new System.Drawing.Point(763, 716);
            this.cmbManagerHeaderAdditionalFields.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbManagerHeaderAdditionalFields.Name = "cmbManagerHeaderAdditionalFields";
            this.cmbManagerHeaderAdditionalFields.Size = new System.Drawing.Size(800, 39);
            this.cmbManagerHeaderAdditionalFields.TabIndex = 37;
            this.cmbManagerHeaderAdditionalFields.ValueMember = "Key";
            this.cmbManagerHeaderAdditionalFields.Click += new System.EventHandler(this.chbManagerHeaderAdditionalFields_Click);
            // 
            // btnManagerHeaderAddtionalFields
            // 
            this.btnManagerHeaderAddtionalFields.Enabled = false;
            this.btnManagerHeaderAddtionalFields.Location = new System.Drawing.Point(1595, 710);
            this.btnManagerHeaderAddtionalFields.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnManagerHeaderAddtionalFields.Name = "btnManagerHeaderAddtionalFields";
            this.btnManagerHeaderAddtionalFields.Size = new System.Drawing.Size(327, 54);
            this.btnManagerHeaderAddtionalFields.TabIndex = 38;
            this.btnManagerHeaderAddtionalFields.Tag = "3";
            this.btnManagerHeaderAddtionalFields.Text = "Load";
            this.btnManagerHeaderAddtionalFields.UseVisualStyleBackColor = true;
            this.btnManagerHeaderAddtionalFields.Click += new System.EventHandler(this.btnManagerExtraFieldSQLInMainListItemOnTransactionLoad_Click);
            // 
            // chbManagerEnableNewSUHeader
            // 
            this.chbManagerEnableNewSUHeader.AutoSize = true;
            this.chbManagerEnableNewSUHeader.Location = new System.Drawing.Point(16, 205);
            this.chbManagerEnableNewSUHeader.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbManagerEnableNewSUHeader.Name = "chbManagerEnableNewSUHeader";
            this.chbManagerEnableNewSUHeader.Size = new System.Drawing.Size(351, 36);
            this.chbManagerEnableNewSUHeader.TabIndex = 29;
            this.chbManagerEnableNewSUHeader.Text = "Enable New SU Header";
            this.chbManagerEnableNewSUHeader.UseVisualStyleBackColor = true;
            this.chbManagerEnableNewSUHeader.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // cmbManagerEnableNewSUHeader
            // 
            this.cmbManagerEnableNewSUHeader.DisplayMember = "Value";
            this.cmbManagerEnableNewSUHeader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManagerEnableNewSUHeader.Enabled = false;
            this.cmbManagerEnableNewSUHeader.FormattingEnabled = true;
            this.cmbManagerEnableNewSUHeader.Location = new System.Drawing.Point(763, 200);
            this.cmbManagerEnableNewSUHeader.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbManagerEnableNewSUHeader.Name = "cmbManagerEnableNewSUHeader";
            this.cmbManagerEnableNewSUHeader.Size = new System.Drawing.Size(800, 39);
            this.cmbManagerEnableNewSUHeader.TabIndex = 30;
            this.cmbManagerEnableNewSUHeader.ValueMember = "Key";
            this.cmbManagerEnableNewSUHeader.SelectedIndexChanged += new System.EventHandler(this.cmbManagerEnableNewSUHeader_SelectedIndexChanged);
            this.cmbManagerEnableNewSUHeader.Click += new System.EventHandler(this.cmbManagerEnableNewSUHeader_Click);
            // 
            // btnManagerEnableNewSUHeader
            // 
            this.btnManagerEnableNewSUHeader.Enabled = false;
            this.btnManagerEnableNewSUHeader.Location = new System.Drawing.Point(1595, 195);
            this.btnManagerEnableNewSUHeader.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnManagerEnableNewSUHeader.Name = "btnManagerEnableNewSUHeader";
            this.btnManagerEnableNewSUHeader.Size = new System.Drawing.Size(327, 54);
            this.btnManagerEnableNewSUHeader.TabIndex = 31;
            this.btnManagerEnableNewSUHeader.Text = "Load";
            this.btnManagerEnableNewSUHeader.UseVisualStyleBackColor = true;
            this.btnManagerEnableNewSUHeader.Click += new System.EventHandler(this.btnManagerEnableNewSUHeader_Click);
            // 
            // chbManagerSapLineFields
            // 
            this.chbManagerSapLineFields.AutoSize = true;
            this.chbManagerSapLineFields.Location = new System.Drawing.Point(16, 265);
            this.chbManagerSapLineFields.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbManagerSapLineFields.Name = "chbManagerSapLineFields";
            this.chbManagerSapLineFields.Size = new System.Drawing.Size(334, 36);
            this.chbManagerSapLineFields.TabIndex = 29;
            this.chbManagerSapLineFields.Text = "Enable SAP line fields";
            this.chbManagerSapLineFields.UseVisualStyleBackColor = true;
            this.chbManagerSapLineFields.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // cmbManagerSapLineFields
            // 
            this.cmbManagerSapLineFields.DisplayMember = "Value";
            this.cmbManagerSapLineFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManagerSapLineFields.Enabled = false;
            this.cmbManagerSapLineFields.FormattingEnabled = true;
            this.cmbManagerSapLineFields.Location = new System.Drawing.Point(763, 260);
            this.cmbManagerSapLineFields.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbManagerSapLineFields.Name = "cmbManagerSapLineFields";
            this.cmbManagerSapLineFields.Size = new System.Drawing.Size(800, 39);
            this.cmbManagerSapLineFields.TabIndex = 30;
            this.cmbManagerSapLineFields.ValueMember = "Key";
            this.cmbManagerSapLineFields.SelectedIndexChanged += new System.EventHandler(this.cmbManagerSapLineFields_SelectedIndexChanged);
            // 
            // btnManagerSapLineFields
            // 
            this.btnManagerSapLineFields.Enabled = false;
            this.btnManagerSapLineFields.Location = new System.Drawing.Point(1595, 256);
            this.btnManagerSapLineFields.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnManagerSapLineFields.Name = "btnManagerSapLineFields";
            this.btnManagerSapLineFields.Size = new System.Drawing.Size(327, 54);
            this.btnManagerSapLineFields.TabIndex = 31;
            this.btnManagerSapLineFields.Text = "Load";
            this.btnManagerSapLineFields.UseVisualStyleBackColor = true;
            this.btnManagerSapLineFields.Click += new System.EventHandler(this.btnManagerSapLineFields_Click);
            // 
            // cmbUDFSelectTransaction
            // 
            this.cmbUDFSelectTransaction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUDFSelectTransaction.FormattingEnabled = true;
            this.cmbUDFSelectTransaction.Location = new System.Drawing.Point(763, 74);
            this.cmbUDFSelectTransaction.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbUDFSelectTransaction.Name = "cmbUDFSelectTransaction";
            this.cmbUDFSelectTransaction.Size = new System.Drawing.Size(800, 39);
            this.cmbUDFSelectTransaction.TabIndex = 26;
            this.cmbUDFSelectTransaction.Click += new System.EventHandler(this.cmbUDFSelectTransaction_Click);
            // 
            // chbUDFEnableUDFManager
            // 
            this.chbUDFEnableUDFManager.AutoSize = true;
            this.chbUDFEnableUDFManager.Location = new System.Drawing.Point(16, 79);
            this.chbUDFEnableUDFManager.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbUDFEnableUDFManager.Name = "chbUDFEnableUDFManager";
            this.chbUDFEnableUDFManager.Size = new System.Drawing.Size(325, 36);
            this.chbUDFEnableUDFManager.TabIndex = 10;
            this.chbUDFEnableUDFManager.Text = "Enable UDF Manager";
            this.chbUDFEnableUDFManager.UseVisualStyleBackColor = true;
            this.chbUDFEnableUDFManager.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnUDFLoad
            // 
            this.btnUDFLoad.Location = new System.Drawing.Point(1595, 70);
            this.btnUDFLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnUDFLoad.Name = "btnUDFLoad";
            this.btnUDFLoad.Size = new System.Drawing.Size(327, 54);
            this.btnUDFLoad.TabIndex = 28;
            this.btnUDFLoad.Text = "Load";
            this.btnUDFLoad.UseVisualStyleBackColor = true;
            this.btnUDFLoad.Click += new System.EventHandler(this.btnUDFLoad_Click);
            // 
            // cmbManagerWorkManUsersGroup
            // 
            this.cmbManagerWorkManUsersGroup.DisplayMember = "Value";
            this.cmbManagerWorkManUsersGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbManagerWorkManUsersGroup.Enabled = false;
            this.cmbManagerWorkManUsersGroup.Location = new System.Drawing.Point(761, 326);
            this.cmbManagerWorkManUsersGroup.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbManagerWorkManUsersGroup.Name = "cmbManagerWorkManUsersGroup";
            this.cmbManagerWorkManUsersGroup.Size = new System.Drawing.Size(408, 39);
            this.cmbManagerWorkManUsersGroup.TabIndex = 40;
            this.cmbManagerWorkManUsersGroup.ValueMember = "Value";
            this.cmbManagerWorkManUsersGroup.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            this.cmbManagerWorkManUsersGroup.Click += new System.EventHandler(this.cmbManagerWorkManUsersGroup_Click);
            // END CustomCofiguration SETTINGS
        }
    }
}
