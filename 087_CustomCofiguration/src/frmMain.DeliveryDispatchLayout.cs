/*
 * Places the settings-tab controls in their layout grids and routes most edits to
 * CustomConfigSettingChanged.
 */
using CylaLia.Core;
using Resco.Controls.CommonControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Only sets properties, so every control it references must already be constructed.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferUseSalesUoM, 3);
            this.chbStockTransferUseSalesUoM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferUseSalesUoM.Location = new System.Drawing.Point(7, 644);
            this.chbStockTransferUseSalesUoM.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferUseSalesUoM.Name = "chbStockTransferUseSalesUoM";
            this.chbStockTransferUseSalesUoM.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferUseSalesUoM.TabIndex = 33;
            this.chbStockTransferUseSalesUoM.Text = "Use Sales UoM";
            this.chbStockTransferUseSalesUoM.UseVisualStyleBackColor = true;
            this.chbStockTransferUseSalesUoM.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferAskWhenMulitipleItem
            // 
            this.chbStockTransferAskWhenMulitipleItem.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferAskWhenMulitipleItem, 3);
            this.chbStockTransferAskWhenMulitipleItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferAskWhenMulitipleItem.Location = new System.Drawing.Point(7, 697);
            this.chbStockTransferAskWhenMulitipleItem.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferAskWhenMulitipleItem.Name = "chbStockTransferAskWhenMulitipleItem";
            this.chbStockTransferAskWhenMulitipleItem.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferAskWhenMulitipleItem.TabIndex = 33;
            this.chbStockTransferAskWhenMulitipleItem.Text = "Ask to continue scanning when multiple items are over picked";
            this.chbStockTransferAskWhenMulitipleItem.UseVisualStyleBackColor = true;
            this.chbStockTransferAskWhenMulitipleItem.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferDisableAutoFromBinWhenScanning
            // 
            this.chbStockTransferDisableAutoFromBinWhenScanning.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferDisableAutoFromBinWhenScanning, 3);
            this.chbStockTransferDisableAutoFromBinWhenScanning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbStockTransferDisableAutoFromBinWhenScanning.Location = new System.Drawing.Point(7, 750);
            this.chbStockTransferDisableAutoFromBinWhenScanning.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferDisableAutoFromBinWhenScanning.Name = "chbStockTransferDisableAutoFromBinWhenScanning";
            this.chbStockTransferDisableAutoFromBinWhenScanning.Size = new System.Drawing.Size(1263, 37);
            this.chbStockTransferDisableAutoFromBinWhenScanning.TabIndex = 34;
            this.chbStockTransferDisableAutoFromBinWhenScanning.Text = "Disable auto \"From Bin\" assignment (when inventory exists in single bin) while add" +
    "ing item by scanning";
            this.chbStockTransferDisableAutoFromBinWhenScanning.UseVisualStyleBackColor = true;
            this.chbStockTransferDisableAutoFromBinWhenScanning.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferMoveOnlyIndex
            // 
            this.chbStockTransferMoveOnlyIndex.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferMoveOnlyIndex, 3);
            this.chbStockTransferMoveOnlyIndex.Location = new System.Drawing.Point(7, 61);
            this.chbStockTransferMoveOnlyIndex.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferMoveOnlyIndex.Name = "chbStockTransferMoveOnlyIndex";
            this.chbStockTransferMoveOnlyIndex.Size = new System.Drawing.Size(418, 36);
            this.chbStockTransferMoveOnlyIndex.TabIndex = 44;
            this.chbStockTransferMoveOnlyIndex.Text = "Move only indexes by default";
            this.chbStockTransferMoveOnlyIndex.UseVisualStyleBackColor = true;
            this.chbStockTransferMoveOnlyIndex.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferAutoPopulateQtyFromBaseDoc
            // 
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferAutoPopulateQtyFromBaseDoc, 3);
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.Location = new System.Drawing.Point(7, 803);
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.Name = "chbStockTransferAutoPopulateQtyFromBaseDoc";
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.Size = new System.Drawing.Size(1055, 36);
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.TabIndex = 43;
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.Text = "Automatically populate the Quantity field with the value from the base document";
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.UseVisualStyleBackColor = true;
            this.chbStockTransferAutoPopulateQtyFromBaseDoc.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList
            // 
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.AutoSize = true;
            this.tlpStockTransfer.SetColumnSpan(this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList, 4);
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.Location = new System.Drawing.Point(7, 908);
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.Name = "chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList";
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.Size = new System.Drawing.Size(630, 36);
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.TabIndex = 40;
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.Text = "Move fully picked lines to the bottom of the list";
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.UseVisualStyleBackColor = true;
            this.chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpDelivery
            // 
            this.tbpDelivery.Controls.Add(this.tlpDelivery);
            this.tbpDelivery.Location = new System.Drawing.Point(10, 48);
            this.tbpDelivery.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpDelivery.Name = "tbpDelivery";
            this.tbpDelivery.Size = new System.Drawing.Size(2571, 1241);
            this.tbpDelivery.TabIndex = 2;
            this.tbpDelivery.Text = "Delivery";
            this.tbpDelivery.UseVisualStyleBackColor = true;
            this.tbpDelivery.Click += new System.EventHandler(this.tbpDelivery_Click);
            // 
            // tlpDelivery
            // 
            this.tlpDelivery.ColumnCount = 5;
            this.tlpDelivery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpDelivery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpDelivery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tlpDelivery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tlpDelivery.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpDelivery.Controls.Add(this.chbDeliveryEnableAddAttachment, 0, 14);
            this.tlpDelivery.Controls.Add(this.chbDeliveryEnablePackingSlip, 0, 15);
            this.tlpDelivery.Controls.Add(this.chbDeliverySkipStorageUnitDetails, 0, 3);
            this.tlpDelivery.Controls.Add(this.chbDeliveryHideSU, 0, 5);
            this.tlpDelivery.Controls.Add(this.lblDeliveryWorkflow, 0, 0);
            this.tlpDelivery.Controls.Add(this.chbDeliverySkipSAPAllocationQuantity, 4, 3);
            this.tlpDelivery.Controls.Add(this.chbDeliveryWorkflowType, 1, 0);
            this.tlpDelivery.Controls.Add(this.chbDeliveryPartScanBlockCode, 0, 13);
            this.tlpDelivery.Controls.Add(this.chbDeliveryNotAddItemWghenScan, 0, 12);
            this.tlpDelivery.Controls.Add(this.label15, 0, 1);
            this.tlpDelivery.Controls.Add(this.chbDeliveryHideScannedSUOnItemList, 0, 4);
            this.tlpDelivery.Controls.Add(this.label3, 1, 6);
            this.tlpDelivery.Controls.Add(this.chbDeliveryBlockIssueMoreThanOnOrder, 0, 11);
            this.tlpDelivery.Controls.Add(this.cbxDeliverySUValidation, 1, 1);
            this.tlpDelivery.Controls.Add(this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials, 0, 9);
            this.tlpDelivery.Controls.Add(this.tbxDeliveryDefaultProject, 2, 6);
            this.tlpDelivery.Controls.Add(this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches, 0, 10);
            this.tlpDelivery.Controls.Add(this.chbDeliveryProjectSelection, 0, 6);
            this.tlpDelivery.Controls.Add(this.chbDeliveryEnableDrafts, 0, 7);
            this.tlpDelivery.Controls.Add(this.btnDelilveryDefaultProject, 3, 6);
            this.tlpDelivery.Controls.Add(this.chbDeliveryScanDocNumBaseDocument, 0, 8);
            this.tlpDelivery.Controls.Add(this.chbDeliveryEnableDocumentsWithDrafts, 1, 7);
            this.tlpDelivery.Controls.Add(this.chbDeliveryShowCostDimensions, 4, 0);
            this.tlpDelivery.Controls.Add(this.chbDisplaySUOnlyWithItemFromBaseDocument, 0, 2);
            this.tlpDelivery.Controls.Add(this.chbDeliveryUseSalesUoMFromBaseDocument, 4, 2);
            this.tlpDelivery.Controls.Add(this.chbDeliveryHideCustomerRefNo, 4, 1);
            this.tlpDelivery.Controls.Add(this.cmbDeliveryFreightType, 4, 6);
            this.tlpDelivery.Controls.Add(this.chbDeliveryDisableTransaction, 4, 4);
            this.tlpDelivery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDelivery.Location = new System.Drawing.Point(0, 0);
            this.tlpDelivery.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlpDelivery.Name = "tlpDelivery";
            this.tlpDelivery.RowCount = 18;
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tlpDelivery.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tlpDelivery.Size = new System.Drawing.Size(2571, 1241);
            this.tlpDelivery.TabIndex = 40;
            // 
            // chbDeliveryEnableAddAttachment
            // 
            this.chbDeliveryEnableAddAttachment.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryEnableAddAttachment, 3);
            this.chbDeliveryEnableAddAttachment.Location = new System.Drawing.Point(7, 750);
            this.chbDeliveryEnableAddAttachment.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryEnableAddAttachment.Name = "chbDeliveryEnableAddAttachment";
            this.chbDeliveryEnableAddAttachment.Size = new System.Drawing.Size(398, 36);
            this.chbDeliveryEnableAddAttachment.TabIndex = 43;
            this.chbDeliveryEnableAddAttachment.Text = "Enable adding attachments";
            this.chbDeliveryEnableAddAttachment.UseVisualStyleBackColor = true;
            this.chbDeliveryEnableAddAttachment.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryEnablePackingSlip
            // 
            this.chbDeliveryEnablePackingSlip.AutoSize = true;
            this.chbDeliveryEnablePackingSlip.Location = new System.Drawing.Point(12, 806);
            this.chbDeliveryEnablePackingSlip.Margin = new System.Windows.Forms.Padding(12, 11, 12, 11);
            this.chbDeliveryEnablePackingSlip.Name = "chbDeliveryEnablePackingSlip";
            this.chbDeliveryEnablePackingSlip.Size = new System.Drawing.Size(307, 32);
            this.chbDeliveryEnablePackingSlip.TabIndex = 43;
            this.chbDeliveryEnablePackingSlip.Text = "Enable Packing Slip";
            this.chbDeliveryEnablePackingSlip.UseVisualStyleBackColor = true;
            this.chbDeliveryEnablePackingSlip.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliverySkipStorageUnitDetails
            // 
            this.chbDeliverySkipStorageUnitDetails.AutoSize = true;
            this.chbDeliverySkipStorageUnitDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliverySkipStorageUnitDetails.Location = new System.Drawing.Point(7, 167);
            this.chbDeliverySkipStorageUnitDetails.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliverySkipStorageUnitDetails.Name = "chbDeliverySkipStorageUnitDetails";
            this.chbDeliverySkipStorageUnitDetails.Size = new System.Drawing.Size(500, 37);
            this.chbDeliverySkipStorageUnitDetails.TabIndex = 42;
            this.chbDeliverySkipStorageUnitDetails.Text = "Skip Storage unit details";
            this.chbDeliverySkipStorageUnitDetails.UseVisualStyleBackColor = true;
            this.chbDeliverySkipStorageUnitDetails.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryHideSU
            // 
            this.chbDeliveryHideSU.AutoSize = true;
            this.chbDeliveryHideSU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliveryHideSU.Location = new System.Drawing.Point(7, 273);
            this.chbDeliveryHideSU.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryHideSU.Name = "chbDeliveryHideSU";
            this.chbDeliveryHideSU.Size = new System.Drawing.Size(500, 37);
            this.chbDeliveryHideSU.TabIndex = 41;
            this.chbDeliveryHideSU.Text = "Hide SU";
            this.chbDeliveryHideSU.UseVisualStyleBackColor = true;
            this.chbDeliveryHideSU.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblDeliveryWorkflow
            // 
            this.lblDeliveryWorkflow.AutoSize = true;
            this.lblDeliveryWorkflow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDeliveryWorkflow.Location = new System.Drawing.Point(11, 9);
            this.lblDeliveryWorkflow.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.lblDeliveryWorkflow.Name = "lblDeliveryWorkflow";
            this.lblDeliveryWorkflow.Size = new System.Drawing.Size(492, 35);
            this.lblDeliveryWorkflow.TabIndex = 27;
            this.lblDeliveryWorkflow.Text = "Delivery workflow";
            // 
            // chbDeliverySkipSAPAllocationQuantity
            // 
            this.chbDeliverySkipSAPAllocationQuantity.AutoSize = true;
            this.chbDeliverySkipSAPAllocationQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliverySkipSAPAllocationQuantity.Location = new System.Drawing.Point(1295, 168);
            this.chbDeliverySkipSAPAllocationQuantity.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.chbDeliverySkipSAPAllocationQuantity.Name = "chbDeliverySkipSAPAllocationQuantity";
            this.chbDeliverySkipSAPAllocationQuantity.Size = new System.Drawing.Size(1265, 35);
            this.chbDeliverySkipSAPAllocationQuantity.TabIndex = 24;
            this.chbDeliverySkipSAPAllocationQuantity.Text = "Skip SAP Allocation Quantity";
            this.chbDeliverySkipSAPAllocationQuantity.UseVisualStyleBackColor = true;
            this.chbDeliverySkipSAPAllocationQuantity.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryWorkflowType
            // 
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryWorkflowType, 3);
            this.chbDeliveryWorkflowType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliveryWorkflowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chbDeliveryWorkflowType.FormattingEnabled = true;
            this.chbDeliveryWorkflowType.Location = new System.Drawing.Point(521, 8);
            this.chbDeliveryWorkflowType.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryWorkflowType.Name = "chbDeliveryWorkflowType";
            this.chbDeliveryWorkflowType.Size = new System.Drawing.Size(756, 39);
            this.chbDeliveryWorkflowType.TabIndex = 26;
            this.chbDeliveryWorkflowType.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryPartScanBlockCode
            // 
            this.chbDeliveryPartScanBlockCode.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryPartScanBlockCode, 3);
            this.chbDeliveryPartScanBlockCode.Location = new System.Drawing.Point(7, 697);
            this.chbDeliveryPartScanBlockCode.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryPartScanBlockCode.Name = "chbDeliveryPartScanBlockCode";
            this.chbDeliveryPartScanBlockCode.Size = new System.Drawing.Size(496, 36);
            this.chbDeliveryPartScanBlockCode.TabIndex = 35;
            this.chbDeliveryPartScanBlockCode.Text = "Force manual quantity confirmation";
            this.chbDeliveryPartScanBlockCode.UseVisualStyleBackColor = true;
            this.chbDeliveryPartScanBlockCode.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryNotAddItemWghenScan
            // 
            this.chbDeliveryNotAddItemWghenScan.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryNotAddItemWghenScan, 3);
            this.chbDeliveryNotAddItemWghenScan.Location = new System.Drawing.Point(7, 644);
            this.chbDeliveryNotAddItemWghenScan.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryNotAddItemWghenScan.Name = "chbDeliveryNotAddItemWghenScan";
            this.chbDeliveryNotAddItemWghenScan.Size = new System.Drawing.Size(436, 36);
            this.chbDeliveryNotAddItemWghenScan.TabIndex = 35;
            this.chbDeliveryNotAddItemWghenScan.Text = "Block item adding by scanning";
            this.chbDeliveryNotAddItemWghenScan.UseVisualStyleBackColor = true;
            this.chbDeliveryNotAddItemWghenScan.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(11, 62);
            this.label15.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(303, 32);
            this.label15.TabIndex = 32;
            this.label15.Text = "Scanned SU validation";
            // 
            // chbDeliveryHideScannedSUOnItemList
            // 
            this.chbDeliveryHideScannedSUOnItemList.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryHideScannedSUOnItemList, 3);
            this.chbDeliveryHideScannedSUOnItemList.Location = new System.Drawing.Point(7, 220);
            this.chbDeliveryHideScannedSUOnItemList.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryHideScannedSUOnItemList.Name = "chbDeliveryHideScannedSUOnItemList";
            this.chbDeliveryHideScannedSUOnItemList.Size = new System.Drawing.Size(415, 36);
            this.chbDeliveryHideScannedSUOnItemList.TabIndex = 34;
            this.chbDeliveryHideScannedSUOnItemList.Text = "Hide scanned SU on Item list";
            this.chbDeliveryHideScannedSUOnItemList.UseVisualStyleBackColor = true;
            this.chbDeliveryHideScannedSUOnItemList.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(525, 327);
            this.label3.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 35);
            this.label3.TabIndex = 21;
            this.label3.Text = "Default Project";
            // 
            // chbDeliveryBlockIssueMoreThanOnOrder
            // 
            this.chbDeliveryBlockIssueMoreThanOnOrder.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryBlockIssueMoreThanOnOrder, 3);
            this.chbDeliveryBlockIssueMoreThanOnOrder.Location = new System.Drawing.Point(7, 591);
            this.chbDeliveryBlockIssueMoreThanOnOrder.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryBlockIssueMoreThanOnOrder.Name = "chbDeliveryBlockIssueMoreThanOnOrder";
            this.chbDeliveryBlockIssueMoreThanOnOrder.Size = new System.Drawing.Size(654, 36);
            this.chbDeliveryBlockIssueMoreThanOnOrder.TabIndex = 31;
            this.chbDeliveryBlockIssueMoreThanOnOrder.Text = "Forbid ordering greater quantities than on Order";
            this.chbDeliveryBlockIssueMoreThanOnOrder.UseVisualStyleBackColor = true;
            this.chbDeliveryBlockIssueMoreThanOnOrder.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // cbxDeliverySUValidation
            // 
            this.tlpDelivery.SetColumnSpan(this.cbxDeliverySUValidation, 3);
            this.cbxDeliverySUValidation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxDeliverySUValidation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDeliverySUValidation.FormattingEnabled = true;
            this.cbxDeliverySUValidation.Location = new System.Drawing.Point(521, 61);
            this.cbxDeliverySUValidation.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cbxDeliverySUValidation.Name = "cbxDeliverySUValidation";
            this.cbxDeliverySUValidation.Size = new System.Drawing.Size(756, 39);
            this.cbxDeliverySUValidation.TabIndex = 33;
            this.cbxDeliverySUValidation.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryPickOnlyPreSelectedBatchesAndSerials
            // 
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials, 3);
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Location = new System.Drawing.Point(7, 485);
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Name = "chbDeliveryPickOnlyPreSelectedBatchesAndSerials";
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Size = new System.Drawing.Size(581, 36);
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.TabIndex = 25;
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Text = "Pick only preselected Batches and Serials";
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.UseVisualStyleBackColor = true;
            this.chbDeliveryPickOnlyPreSelectedBatchesAndSerials.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbxDeliveryDefaultProject
            // 
            this.tbxDeliveryDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDeliveryDefaultProject.Location = new System.Drawing.Point(782, 327);
            this.tbxDeliveryDefaultProject.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.tbxDeliveryDefaultProject.Name = "tbxDeliveryDefaultProject";
            this.tbxDeliveryDefaultProject.Size = new System.Drawing.Size(363, 38);
            this.tbxDeliveryDefaultProject.TabIndex = 22;
            this.tbxDeliveryDefaultProject.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches
            // 
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches, 3);
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Location = new System.Drawing.Point(7, 538);
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Name = "chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches";
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Size = new System.Drawing.Size(695, 36);
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.TabIndex = 35;
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Text = "Pick only preselected Batches when using Pick List";
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.UseVisualStyleBackColor = true;
            this.chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryProjectSelection
            // 
            this.chbDeliveryProjectSelection.AutoSize = true;
            this.chbDeliveryProjectSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliveryProjectSelection.Location = new System.Drawing.Point(11, 327);
            this.chbDeliveryProjectSelection.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.chbDeliveryProjectSelection.Name = "chbDeliveryProjectSelection";
            this.chbDeliveryProjectSelection.Size = new System.Drawing.Size(492, 35);
            this.chbDeliveryProjectSelection.TabIndex = 12;
            this.chbDeliveryProjectSelection.Text = "Show Project selection";
            this.chbDeliveryProjectSelection.UseVisualStyleBackColor = true;
            this.chbDeliveryProjectSelection.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryEnableDrafts
            // 
            this.chbDeliveryEnableDrafts.AutoSize = true;
            this.chbDeliveryEnableDrafts.Location = new System.Drawing.Point(11, 380);
            this.chbDeliveryEnableDrafts.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.chbDeliveryEnableDrafts.Name = "chbDeliveryEnableDrafts";
            this.chbDeliveryEnableDrafts.Size = new System.Drawing.Size(341, 35);
            this.chbDeliveryEnableDrafts.TabIndex = 9;
            this.chbDeliveryEnableDrafts.Text = "Enable saving to drafts";
            this.chbDeliveryEnableDrafts.UseVisualStyleBackColor = true;
            this.chbDeliveryEnableDrafts.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnDelilveryDefaultProject
            // 
            this.btnDelilveryDefaultProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDelilveryDefaultProject.Location = new System.Drawing.Point(1167, 327);
            this.btnDelilveryDefaultProject.Margin = new System.Windows.Forms.Padding(11, 9, 11, 9);
            this.btnDelilveryDefaultProject.Name = "btnDelilveryDefaultProject";
            this.btnDelilveryDefaultProject.Size = new System.Drawing.Size(106, 35);
            this.btnDelilveryDefaultProject.TabIndex = 23;
            this.btnDelilveryDefaultProject.Text = "-";
            this.btnDelilveryDefaultProject.UseVisualStyleBackColor = true;
            this.btnDelilveryDefaultProject.Click += new System.EventHandler(this.btnDelilveryDefaultProject_Click);
            // 
            // chbDeliveryScanDocNumBaseDocument
            // 
            this.chbDeliveryScanDocNumBaseDocument.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryScanDocNumBaseDocument, 3);
            this.chbDeliveryScanDocNumBaseDocument.Location = new System.Drawing.Point(7, 432);
            this.chbDeliveryScanDocNumBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryScanDocNumBaseDocument.Name = "chbDeliveryScanDocNumBaseDocument";
            this.chbDeliveryScanDocNumBaseDocument.Size = new System.Drawing.Size(703, 36);
            this.chbDeliveryScanDocNumBaseDocument.TabIndex = 25;
            this.chbDeliveryScanDocNumBaseDocument.Text = "Scan DocNum on Base Document selection window";
            this.chbDeliveryScanDocNumBaseDocument.UseVisualStyleBackColor = true;
            this.chbDeliveryScanDocNumBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryEnableDocumentsWithDrafts
            // 
            this.chbDeliveryEnableDocumentsWithDrafts.AutoSize = true;
            this.tlpDelivery.SetColumnSpan(this.chbDeliveryEnableDocumentsWithDrafts, 3);
            this.chbDeliveryEnableDocumentsWithDrafts.Enabled = false;
            this.chbDeliveryEnableDocumentsWithDrafts.Location = new System.Drawing.Point(521, 379);
            this.chbDeliveryEnableDocumentsWithDrafts.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryEnableDocumentsWithDrafts.Name = "chbDeliveryEnableDocumentsWithDrafts";
            this.chbDeliveryEnableDocumentsWithDrafts.Size = new System.Drawing.Size(580, 36);
            this.chbDeliveryEnableDocumentsWithDrafts.TabIndex = 10;
            this.chbDeliveryEnableDocumentsWithDrafts.Text = "Enable saving documents when drafts ON";
            this.chbDeliveryEnableDocumentsWithDrafts.UseVisualStyleBackColor = true;
            this.chbDeliveryEnableDocumentsWithDrafts.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryShowCostDimensions
            // 
            this.chbDeliveryShowCostDimensions.AutoSize = true;
            this.chbDeliveryShowCostDimensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliveryShowCostDimensions.Location = new System.Drawing.Point(1291, 8);
            this.chbDeliveryShowCostDimensions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryShowCostDimensions.Name = "chbDeliveryShowCostDimensions";
            this.chbDeliveryShowCostDimensions.Size = new System.Drawing.Size(1273, 37);
            this.chbDeliveryShowCostDimensions.TabIndex = 24;
            this.chbDeliveryShowCostDimensions.Text = "Show Cost Dimensions";
            this.chbDeliveryShowCostDimensions.UseVisualStyleBackColor = true;
            this.chbDeliveryShowCostDimensions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDisplaySUOnlyWithItemFromBaseDocument
            // 
            this.chbDisplaySUOnlyWithItemFromBaseDocument.AutoSize = true;
            this.chbDisplaySUOnlyWithItemFromBaseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDisplaySUOnlyWithItemFromBaseDocument.Location = new System.Drawing.Point(7, 114);
            this.chbDisplaySUOnlyWithItemFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDisplaySUOnlyWithItemFromBaseDocument.Name = "chbDisplaySUOnlyWithItemFromBaseDocument";
            this.chbDisplaySUOnlyWithItemFromBaseDocument.Size = new System.Drawing.Size(500, 37);
            this.chbDisplaySUOnlyWithItemFromBaseDocument.TabIndex = 39;
            this.chbDisplaySUOnlyWithItemFromBaseDocument.Text = "Display SU Only With Item From BaseDocument";
            this.chbDisplaySUOnlyWithItemFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbDisplaySUOnlyWithItemFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryUseSalesUoMFromBaseDocument
            // 
            this.chbDeliveryUseSalesUoMFromBaseDocument.AutoSize = true;
            this.chbDeliveryUseSalesUoMFromBaseDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliveryUseSalesUoMFromBaseDocument.Location = new System.Drawing.Point(1291, 114);
            this.chbDeliveryUseSalesUoMFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryUseSalesUoMFromBaseDocument.Name = "chbDeliveryUseSalesUoMFromBaseDocument";
            this.chbDeliveryUseSalesUoMFromBaseDocument.Size = new System.Drawing.Size(1273, 37);
            this.chbDeliveryUseSalesUoMFromBaseDocument.TabIndex = 39;
            this.chbDeliveryUseSalesUoMFromBaseDocument.Text = "Use Sales UoM from Base Document";
            this.chbDeliveryUseSalesUoMFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbDeliveryUseSalesUoMFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDeliveryHideCustomerRefNo
            // 
            this.chbDeliveryHideCustomerRefNo.AutoSize = true;
            this.chbDeliveryHideCustomerRefNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDeliveryHideCustomerRefNo.Location = new System.Drawing.Point(1291, 61);
            this.chbDeliveryHideCustomerRefNo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDeliveryHideCustomerRefNo.Name = "chbDeliveryHideCustomerRefNo";
            this.chbDeliveryHideCustomerRefNo.Size = new System.Drawing.Size(1273, 37);
            this.chbDeliveryHideCustomerRefNo.TabIndex = 24;
            this.chbDeliveryHideCustomerRefNo.Text = "Hide Customer Ref. No. for Delivery from base document";
            this.chbDeliveryHideCustomerRefNo.UseVisualStyleBackColor = true;
            this.chbDeliveryHideCustomerRefNo.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // cmbDeliveryFreightType
            // 
            this.cmbDeliveryFreightType.DisplayMember = "Key";
            this.cmbDeliveryFreightType.Dock = System.Windows.Forms.DockStyle.Left;
            this.cmbDeliveryFreightType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeliveryFreightType.FormattingEnabled = true;
            this.cmbDeliveryFreightType.Location = new System.Drawing.Point(1288, 321);
            this.cmbDeliveryFreightType.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cmbDeliveryFreightType.MinimumSize = new System.Drawing.Size(434, 0);
            this.cmbDeliveryFreightType.Name = "cmbDeliveryFreightType";
            this.cmbDeliveryFreightType.Size = new System.Drawing.Size(1279, 39);
            this.cmbDeliveryFreightType.TabIndex = 40;
            this.cmbDeliveryFreightType.ValueMember = "Value";
            this.cmbDeliveryFreightType.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpPickAndPack
            // 
            this.tbpPickAndPack.Controls.Add(this.cmbPickAndPackAfterScanningReturn);
            this.tbpPickAndPack.Controls.Add(this.lblPickAndPackAfterScanningReturn);
            this.tbpPickAndPack.Controls.Add(this.label12);
            this.tbpPickAndPack.Controls.Add(this.cmbPickAndPackWorkflowType);
            this.tbpPickAndPack.Controls.Add(this.chbPickAndPackPickItemOnlyUseScanner);
            this.tbpPickAndPack.Controls.Add(this.chbPickAndPackForceManualQty);
            this.tbpPickAndPack.Controls.Add(this.chbPickAndPackHideSU);
            this.tbpPickAndPack.Location = new System.Drawing.Point(10, 48);
            this.tbpPickAndPack.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpPickAndPack.Name = "tbpPickAndPack";
            this.tbpPickAndPack.Size = new System.Drawing.Size(2571, 1241);
            this.tbpPickAndPack.TabIndex = 8;
            this.tbpPickAndPack.Text = "Pick and Pack";
            this.tbpPickAndPack.UseVisualStyleBackColor = true;
            // 
            // cmbPickAndPackAfterScanningReturn
            // 
            this.cmbPickAndPackAfterScanningReturn.DisplayMember = "Key";
            this.cmbPickAndPackAfterScanningReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPickAndPackAfterScanningReturn.FormattingEnabled = true;
            this.cmbPickAndPackAfterScanningReturn.Location = new System.Drawing.Point(526, 65);
            this.cmbPickAndPackAfterScanningReturn.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.cmbPickAndPackAfterScanningReturn.Name = "cmbPickAndPackAfterScanningReturn";
            this.cmbPickAndPackAfterScanningReturn.Size = new System.Drawing.Size(800, 39);
            this.cmbPickAndPackAfterScanningReturn.TabIndex = 31;
            this.cmbPickAndPackAfterScanningReturn.ValueMember = "Value";
            this.cmbPickAndPackAfterScanningReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblPickAndPackAfterScanningReturn
            // 
            this.lblPickAndPackAfterScanningReturn.AutoSize = true;
            this.lblPickAndPackAfterScanningReturn.Location = new System.Drawing.Point(16, 70);
            this.lblPickAndPackAfterScanningReturn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPickAndPackAfterScanningReturn.Name = "lblPickAndPackAfterScanningReturn";
            this.lblPickAndPackAfterScanningReturn.Size = new System.Drawing.Size(432, 32);
            this.lblPickAndPackAfterScanningReturn.TabIndex = 30;
            this.lblPickAndPackAfterScanningReturn.Text = "After scaning item, auto return to:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(16, 14);
            this.label12.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(310, 32);
            this.label12.TabIndex = 29;
            this.label12.Text = "Pick and Pack workflow";
            // 
            // cmbPickAndPackWorkflowType
            // 
            this.cmbPickAndPackWorkflowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPickAndPackWorkflowType.FormattingEnabled = true;
            this.cmbPickAndPackWorkflowType.Location = new System.Drawing.Point(526, 8);
            this.cmbPickAndPackWorkflowType.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbPickAndPackWorkflowType.Name = "cmbPickAndPackWorkflowType";
            this.cmbPickAndPackWorkflowType.Size = new System.Drawing.Size(800, 39);
            this.cmbPickAndPackWorkflowType.TabIndex = 28;
            this.cmbPickAndPackWorkflowType.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPickAndPackPickItemOnlyUseScanner
            // 
            this.chbPickAndPackPickItemOnlyUseScanner.AutoSize = true;
            this.chbPickAndPackPickItemOnlyUseScanner.Location = new System.Drawing.Point(25, 177);
            this.chbPickAndPackPickItemOnlyUseScanner.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPickAndPackPickItemOnlyUseScanner.Name = "chbPickAndPackPickItemOnlyUseScanner";
            this.chbPickAndPackPickItemOnlyUseScanner.Size = new System.Drawing.Size(400, 36);
            this.chbPickAndPackPickItemOnlyUseScanner.TabIndex = 7;
            this.chbPickAndPackPickItemOnlyUseScanner.Text = "Pick Items only by scanning";
            this.chbPickAndPackPickItemOnlyUseScanner.UseVisualStyleBackColor = true;
            this.chbPickAndPackPickItemOnlyUseScanner.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPickAndPackForceManualQty
            // 
            this.chbPickAndPackForceManualQty.AutoSize = true;
            this.chbPickAndPackForceManualQty.Location = new System.Drawing.Point(25, 229);
            this.chbPickAndPackForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPickAndPackForceManualQty.Name = "chbPickAndPackForceManualQty";
            this.chbPickAndPackForceManualQty.Size = new System.Drawing.Size(496, 36);
            this.chbPickAndPackForceManualQty.TabIndex = 25;
            this.chbPickAndPackForceManualQty.Text = "Force manual quantity confirmation";
            this.chbPickAndPackForceManualQty.UseVisualStyleBackColor = true;
            this.chbPickAndPackForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPickAndPackHideSU
            // 
            this.chbPickAndPackHideSU.AutoSize = true;
            this.chbPickAndPackHideSU.Location = new System.Drawing.Point(25, 121);
            this.chbPickAndPackHideSU.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPickAndPackHideSU.Name = "chbPickAndPackHideSU";
            this.chbPickAndPackHideSU.Size = new System.Drawing.Size(157, 36);
            this.chbPickAndPackHideSU.TabIndex = 25;
            this.chbPickAndPackHideSU.Text = "Hide SU";
            this.chbPickAndPackHideSU.UseVisualStyleBackColor = true;
            this.chbPickAndPackHideSU.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpDispatchControl
            // 
            this.tbpDispatchControl.Controls.Add(this.tlpDispatch);
            this.tbpDispatchControl.Location = new System.Drawing.Point(10, 48);
            this.tbpDispatchControl.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpDispatchControl.Name = "tbpDispatchControl";
            this.tbpDispatchControl.Size = new System.Drawing.Size(2571, 1241);
            this.tbpDispatchControl.TabIndex = 9;
            this.tbpDispatchControl.Text = "Dispatch Control";
            this.tbpDispatchControl.UseVisualStyleBackColor = true;
            // 
            // tlpDispatch
            // 
            this.tlpDispatch.ColumnCount = 10;
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20.68323F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.34161F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.34162F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.170807F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0.9987027F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 29.49827F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10.34161F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.407452F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.170807F));
            this.tlpDispatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2.045875F));
            this.tlpDispatch.Controls.Add(this.labelDispatchControlVDANumberOfScan, 0, 0);
            this.tlpDispatch.Controls.Add(this.btnDispatchControlPackageNumberExtraVieldOfScan, 8, 1);
            this.tlpDispatch.Controls.Add(this.tbxDispatchControlPackageNumberExtraVieldOfScan, 6, 1);
            this.tlpDispatch.Controls.Add(this.tbxDispatchControlVerifyPackageNumberBPs, 6, 3);
            this.tlpDispatch.Controls.Add(this.tbxDispatchControlPackageNumberExtraVieldScanPrefix, 6, 2);
            this.tlpDispatch.Controls.Add(this.lblDispatchControlPackageNumberExtraVieldOfScan, 5, 1);
            this.tlpDispatch.Controls.Add(this.numDispatchControlPackageCodeNumberOfScan, 6, 0);
            this.tlpDispatch.Controls.Add(this.lblDispatchControlPackageNumberExtraFieldScanPrefix, 5, 2);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlBPVerifyPackageNumber, 5, 3);
            this.tlpDispatch.Controls.Add(this.lblDispatchControlPackageCodeNumberOfScan, 5, 0);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU, 5, 4);
            this.tlpDispatch.Controls.Add(this.btnDispatchControlVerifyPartNubersBPs, 3, 3);
            this.tlpDispatch.Controls.Add(this.tbxDispatchControlVerifyPartnumberBPs, 1, 3);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlBPVerifyPartNumbers, 0, 3);
            this.tlpDispatch.Controls.Add(this.labelDispatchControlExtraVieldOfScan, 0, 1);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber, 0, 10);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp, 0, 7);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlCheckOnlyForItem, 0, 9);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlCheckItemViaQuantityPerPackage, 0, 6);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlCheckQuantity, 0, 8);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlScanDocNumDelivery, 0, 5);
            this.tlpDispatch.Controls.Add(this.chbDispatchControlVerificationAllBusinessPartners, 0, 4);
            this.tlpDispatch.Controls.Add(this.lblDispatchControlExtraFieldScanPrefix, 0, 2);
            this.tlpDispatch.Controls.Add(this.numDispatchControlVDANumberOfScan, 1, 0);
            this.tlpDispatch.Controls.Add(this.tbxDispatchControlExtraVieldOfScan, 1, 1);
            this.tlpDispatch.Controls.Add(this.tbxDispatchControlExtraVieldScanPrefix, 1, 2);
            this.tlpDispatch.Controls.Add(this.btnDispatchControlExtraVieldOfScan, 3, 1);
            this.tlpDispatch.Controls.Add(this.btnDispatchControlVerifyPackageNumberBPs, 8, 3);
            this.tlpDispatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpDispatch.Location = new System.Drawing.Point(0, 0);
            this.tlpDispatch.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tlpDispatch.Name = "tlpDispatch";
            this.tlpDispatch.RowCount = 14;
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tlpDispatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tlpDispatch.Size = new System.Drawing.Size(2571, 1241);
            this.tlpDispatch.TabIndex = 28;
            // 
            // labelDispatchControlVDANumberOfScan
            // 
            this.labelDispatchControlVDANumberOfScan.AutoSize = true;
            this.labelDispatchControlVDANumberOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDispatchControlVDANumberOfScan.Location = new System.Drawing.Point(7, 0);
            this.labelDispatchControlVDANumberOfScan.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.labelDispatchControlVDANumberOfScan.Name = "labelDispatchControlVDANumberOfScan";
            this.labelDispatchControlVDANumberOfScan.Size = new System.Drawing.Size(517, 53);
            this.labelDispatchControlVDANumberOfScan.TabIndex = 26;
            this.labelDispatchControlVDANumberOfScan.Text = "No. of Catalog number scans";
            this.labelDispatchControlVDANumberOfScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDispatchControlPackageNumberExtraVieldOfScan
            // 
            this.btnDispatchControlPackageNumberExtraVieldOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDispatchControlPackageNumberExtraVieldOfScan.Location = new System.Drawing.Point(2384, 58);
            this.btnDispatchControlPackageNumberExtraVieldOfScan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDispatchControlPackageNumberExtraVieldOfScan.Name = "btnDispatchControlPackageNumberExtraVieldOfScan";
            this.btnDispatchControlPackageNumberExtraVieldOfScan.Size = new System.Drawing.Size(124, 43);
            this.btnDispatchControlPackageNumberExtraVieldOfScan.TabIndex = 24;
            this.btnDispatchControlPackageNumberExtraVieldOfScan.Text = "-";
            this.btnDispatchControlPackageNumberExtraVieldOfScan.UseVisualStyleBackColor = true;
            this.btnDispatchControlPackageNumberExtraVieldOfScan.Click += new System.EventHandler(this.btnDispatchControlPackageNumberExtraVieldOfScan_Click);
            // 
            // tbxDispatchControlPackageNumberExtraVieldOfScan
            // 
            this.tlpDispatch.SetColumnSpan(this.tbxDispatchControlPackageNumberExtraVieldOfScan, 2);
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.Enabled = false;
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.Location = new System.Drawing.Point(1983, 61);
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.Name = "tbxDispatchControlPackageNumberExtraVieldOfScan";
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.Size = new System.Drawing.Size(390, 38);
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.TabIndex = 23;
            this.tbxDispatchControlPackageNumberExtraVieldOfScan.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbxDispatchControlVerifyPackageNumberBPs
            // 
            this.tlpDispatch.SetColumnSpan(this.tbxDispatchControlVerifyPackageNumberBPs, 2);
            this.tbxDispatchControlVerifyPackageNumberBPs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDispatchControlVerifyPackageNumberBPs.Enabled = false;
            this.tbxDispatchControlVerifyPackageNumberBPs.Location = new System.Drawing.Point(1983, 167);
            this.tbxDispatchControlVerifyPackageNumberBPs.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxDispatchControlVerifyPackageNumberBPs.Name = "tbxDispatchControlVerifyPackageNumberBPs";
            this.tbxDispatchControlVerifyPackageNumberBPs.Size = new System.Drawing.Size(390, 38);
            this.tbxDispatchControlVerifyPackageNumberBPs.TabIndex = 23;
            this.tbxDispatchControlVerifyPackageNumberBPs.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbxDispatchControlPackageNumberExtraVieldScanPrefix
            // 
            this.tbxDispatchControlPackageNumberExtraVieldScanPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDispatchControlPackageNumberExtraVieldScanPrefix.Location = new System.Drawing.Point(1983, 114);
            this.tbxDispatchControlPackageNumberExtraVieldScanPrefix.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxDispatchControlPackageNumberExtraVieldScanPrefix.Name = "tbxDispatchControlPackageNumberExtraVieldScanPrefix";
            this.tbxDispatchControlPackageNumberExtraVieldScanPrefix.Size = new System.Drawing.Size(251, 38);
            this.tbxDispatchControlPackageNumberExtraVieldScanPrefix.TabIndex = 2;
            this.tbxDispatchControlPackageNumberExtraVieldScanPrefix.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblDispatchControlPackageNumberExtraVieldOfScan
            // 
            this.lblDispatchControlPackageNumberExtraVieldOfScan.AutoSize = true;
            this.lblDispatchControlPackageNumberExtraVieldOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDispatchControlPackageNumberExtraVieldOfScan.Location = new System.Drawing.Point(1225, 53);
            this.lblDispatchControlPackageNumberExtraVieldOfScan.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblDispatchControlPackageNumberExtraVieldOfScan.Name = "lblDispatchControlPackageNumberExtraVieldOfScan";
            this.lblDispatchControlPackageNumberExtraVieldOfScan.Size = new System.Drawing.Size(744, 53);
            this.lblDispatchControlPackageNumberExtraVieldOfScan.TabIndex = 26;
            this.lblDispatchControlPackageNumberExtraVieldOfScan.Text = "Extra field for scanning Package Number on confirmation window";
            this.lblDispatchControlPackageNumberExtraVieldOfScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDispatchControlPackageCodeNumberOfScan
            // 
            this.numDispatchControlPackageCodeNumberOfScan.Location = new System.Drawing.Point(1980, 5);
            this.numDispatchControlPackageCodeNumberOfScan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.numDispatchControlPackageCodeNumberOfScan.Name = "numDispatchControlPackageCodeNumberOfScan";
            this.numDispatchControlPackageCodeNumberOfScan.Size = new System.Drawing.Size(257, 38);
            this.numDispatchControlPackageCodeNumberOfScan.TabIndex = 27;
            this.numDispatchControlPackageCodeNumberOfScan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDispatchControlPackageCodeNumberOfScan.ValueChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblDispatchControlPackageNumberExtraFieldScanPrefix
            // 
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.AutoSize = true;
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.Location = new System.Drawing.Point(1225, 106);
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.Name = "lblDispatchControlPackageNumberExtraFieldScanPrefix";
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.Size = new System.Drawing.Size(744, 53);
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.TabIndex = 26;
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.Text = "Extra field for Package Number barcode prefix: ";
            this.lblDispatchControlPackageNumberExtraFieldScanPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbDispatchControlBPVerifyPackageNumber
            // 
            this.chbDispatchControlBPVerifyPackageNumber.AutoSize = true;
            this.chbDispatchControlBPVerifyPackageNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlBPVerifyPackageNumber.Location = new System.Drawing.Point(1225, 167);
            this.chbDispatchControlBPVerifyPackageNumber.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlBPVerifyPackageNumber.Name = "chbDispatchControlBPVerifyPackageNumber";
            this.chbDispatchControlBPVerifyPackageNumber.Size = new System.Drawing.Size(744, 37);
            this.chbDispatchControlBPVerifyPackageNumber.TabIndex = 19;
            this.chbDispatchControlBPVerifyPackageNumber.Text = "Enable checking Package Number for selected BP\'s only";
            this.chbDispatchControlBPVerifyPackageNumber.UseVisualStyleBackColor = true;
            this.chbDispatchControlBPVerifyPackageNumber.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblDispatchControlPackageCodeNumberOfScan
            // 
            this.lblDispatchControlPackageCodeNumberOfScan.AutoSize = true;
            this.lblDispatchControlPackageCodeNumberOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDispatchControlPackageCodeNumberOfScan.Location = new System.Drawing.Point(1225, 0);
            this.lblDispatchControlPackageCodeNumberOfScan.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblDispatchControlPackageCodeNumberOfScan.Name = "lblDispatchControlPackageCodeNumberOfScan";
            this.lblDispatchControlPackageCodeNumberOfScan.Size = new System.Drawing.Size(744, 53);
            this.lblDispatchControlPackageCodeNumberOfScan.TabIndex = 26;
            this.lblDispatchControlPackageCodeNumberOfScan.Text = "No. of Package number scans";
            this.lblDispatchControlPackageCodeNumberOfScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbDispatchControlVerifyBPPartNumberForFirstItemInSU
            // 
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.AutoSize = true;
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Location = new System.Drawing.Point(1225, 220);
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Name = "chbDispatchControlVerifyBPPartNumberForFirstItemInSU";
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Size = new System.Drawing.Size(744, 37);
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.TabIndex = 19;
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Text = "Verify Business Partner part numbers for first Item in SU";
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.UseVisualStyleBackColor = true;
            this.chbDispatchControlVerifyBPPartNumberForFirstItemInSU.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnDispatchControlVerifyPartNubersBPs
            // 
            this.btnDispatchControlVerifyPartNubersBPs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDispatchControlVerifyPartNubersBPs.Enabled = false;
            this.btnDispatchControlVerifyPartNubersBPs.Location = new System.Drawing.Point(1065, 164);
            this.btnDispatchControlVerifyPartNubersBPs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDispatchControlVerifyPartNubersBPs.Name = "btnDispatchControlVerifyPartNubersBPs";
            this.btnDispatchControlVerifyPartNubersBPs.Size = new System.Drawing.Size(124, 43);
            this.btnDispatchControlVerifyPartNubersBPs.TabIndex = 24;
            this.btnDispatchControlVerifyPartNubersBPs.Text = "-";
            this.btnDispatchControlVerifyPartNubersBPs.UseVisualStyleBackColor = true;
            this.btnDispatchControlVerifyPartNubersBPs.Click += new System.EventHandler(this.btnDispatchControlVerifyPartNubersBPs_Click);
            // 
            // tbxDispatchControlVerifyPartnumberBPs
            // 
            this.tlpDispatch.SetColumnSpan(this.tbxDispatchControlVerifyPartnumberBPs, 2);
            this.tbxDispatchControlVerifyPartnumberBPs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDispatchControlVerifyPartnumberBPs.Enabled = false;
            this.tbxDispatchControlVerifyPartnumberBPs.Location = new System.Drawing.Point(538, 167);
            this.tbxDispatchControlVerifyPartnumberBPs.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxDispatchControlVerifyPartnumberBPs.Name = "tbxDispatchControlVerifyPartnumberBPs";
            this.tbxDispatchControlVerifyPartnumberBPs.Size = new System.Drawing.Size(516, 38);
        }
    }
}
