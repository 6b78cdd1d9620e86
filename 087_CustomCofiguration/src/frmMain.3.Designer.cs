using System.Windows.Forms;

namespace CustomCofiguration
{
    partial class frmMain
    {
        private void InitializeComponentPart4()
        {
            this.tbxDispatchControlVerifyPartnumberBPs.TabIndex = 23;
            this.tbxDispatchControlVerifyPartnumberBPs.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDispatchControlBPVerifyPartNumbers
            // 
            this.chbDispatchControlBPVerifyPartNumbers.AutoSize = true;
            this.chbDispatchControlBPVerifyPartNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlBPVerifyPartNumbers.Location = new System.Drawing.Point(7, 167);
            this.chbDispatchControlBPVerifyPartNumbers.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlBPVerifyPartNumbers.Name = "chbDispatchControlBPVerifyPartNumbers";
            this.chbDispatchControlBPVerifyPartNumbers.Size = new System.Drawing.Size(517, 37);
            this.chbDispatchControlBPVerifyPartNumbers.TabIndex = 19;
            this.chbDispatchControlBPVerifyPartNumbers.Text = "Enable Dispatch Control for Selected BP\'s only";
            this.chbDispatchControlBPVerifyPartNumbers.UseVisualStyleBackColor = true;
            this.chbDispatchControlBPVerifyPartNumbers.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // labelDispatchControlExtraVieldOfScan
            // 
            this.labelDispatchControlExtraVieldOfScan.AutoSize = true;
            this.labelDispatchControlExtraVieldOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDispatchControlExtraVieldOfScan.Location = new System.Drawing.Point(7, 53);
            this.labelDispatchControlExtraVieldOfScan.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.labelDispatchControlExtraVieldOfScan.Name = "labelDispatchControlExtraVieldOfScan";
            this.labelDispatchControlExtraVieldOfScan.Size = new System.Drawing.Size(517, 53);
            this.labelDispatchControlExtraVieldOfScan.TabIndex = 26;
            this.labelDispatchControlExtraVieldOfScan.Text = "Extra field for scanning VDA on confirmation window";
            this.labelDispatchControlExtraVieldOfScan.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber
            // 
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.AutoSize = true;
            this.tlpDispatch.SetColumnSpan(this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber, 10);
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Location = new System.Drawing.Point(7, 538);
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Name = "chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber";
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Size = new System.Drawing.Size(2557, 37);
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.TabIndex = 25;
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Text = "Use Oddete Scanner BarCode when scanning Business PartNumber";
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.UseVisualStyleBackColor = true;
            this.chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp
            // 
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.AutoSize = true;
            this.tlpDispatch.SetColumnSpan(this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp, 10);
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Location = new System.Drawing.Point(7, 379);
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Name = "chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp";
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Size = new System.Drawing.Size(2557, 37);
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.TabIndex = 25;
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Text = "Don\'t check Item when Package Number Not Filled Up";
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.UseVisualStyleBackColor = true;
            this.chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDispatchControlCheckOnlyForItem
            // 
            this.chbDispatchControlCheckOnlyForItem.AutoSize = true;
            this.tlpDispatch.SetColumnSpan(this.chbDispatchControlCheckOnlyForItem, 10);
            this.chbDispatchControlCheckOnlyForItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlCheckOnlyForItem.Location = new System.Drawing.Point(7, 485);
            this.chbDispatchControlCheckOnlyForItem.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlCheckOnlyForItem.Name = "chbDispatchControlCheckOnlyForItem";
            this.chbDispatchControlCheckOnlyForItem.Size = new System.Drawing.Size(2557, 37);
            this.chbDispatchControlCheckOnlyForItem.TabIndex = 25;
            this.chbDispatchControlCheckOnlyForItem.Text = "Enable scanning by Item";
            this.chbDispatchControlCheckOnlyForItem.UseVisualStyleBackColor = true;
            this.chbDispatchControlCheckOnlyForItem.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDispatchControlCheckItemViaQuantityPerPackage
            // 
            this.chbDispatchControlCheckItemViaQuantityPerPackage.AutoSize = true;
            this.tlpDispatch.SetColumnSpan(this.chbDispatchControlCheckItemViaQuantityPerPackage, 10);
            this.chbDispatchControlCheckItemViaQuantityPerPackage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlCheckItemViaQuantityPerPackage.Location = new System.Drawing.Point(7, 326);
            this.chbDispatchControlCheckItemViaQuantityPerPackage.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlCheckItemViaQuantityPerPackage.Name = "chbDispatchControlCheckItemViaQuantityPerPackage";
            this.chbDispatchControlCheckItemViaQuantityPerPackage.Size = new System.Drawing.Size(2557, 37);
            this.chbDispatchControlCheckItemViaQuantityPerPackage.TabIndex = 25;
            this.chbDispatchControlCheckItemViaQuantityPerPackage.Text = "Check Items by quantity per package";
            this.chbDispatchControlCheckItemViaQuantityPerPackage.UseVisualStyleBackColor = true;
            this.chbDispatchControlCheckItemViaQuantityPerPackage.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDispatchControlCheckQuantity
            // 
            this.chbDispatchControlCheckQuantity.AutoSize = true;
            this.tlpDispatch.SetColumnSpan(this.chbDispatchControlCheckQuantity, 10);
            this.chbDispatchControlCheckQuantity.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlCheckQuantity.Location = new System.Drawing.Point(7, 432);
            this.chbDispatchControlCheckQuantity.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlCheckQuantity.Name = "chbDispatchControlCheckQuantity";
            this.chbDispatchControlCheckQuantity.Size = new System.Drawing.Size(2557, 37);
            this.chbDispatchControlCheckQuantity.TabIndex = 25;
            this.chbDispatchControlCheckQuantity.Text = "Check Quantity";
            this.chbDispatchControlCheckQuantity.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDispatchControlScanDocNumDelivery
            // 
            this.chbDispatchControlScanDocNumDelivery.AutoSize = true;
            this.tlpDispatch.SetColumnSpan(this.chbDispatchControlScanDocNumDelivery, 10);
            this.chbDispatchControlScanDocNumDelivery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlScanDocNumDelivery.Location = new System.Drawing.Point(7, 273);
            this.chbDispatchControlScanDocNumDelivery.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlScanDocNumDelivery.Name = "chbDispatchControlScanDocNumDelivery";
            this.chbDispatchControlScanDocNumDelivery.Size = new System.Drawing.Size(2557, 37);
            this.chbDispatchControlScanDocNumDelivery.TabIndex = 25;
            this.chbDispatchControlScanDocNumDelivery.Text = "Enable DocNum scanning on Delivery selection window";
            this.chbDispatchControlScanDocNumDelivery.UseVisualStyleBackColor = true;
            this.chbDispatchControlScanDocNumDelivery.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbDispatchControlVerificationAllBusinessPartners
            // 
            this.chbDispatchControlVerificationAllBusinessPartners.AutoSize = true;
            this.tlpDispatch.SetColumnSpan(this.chbDispatchControlVerificationAllBusinessPartners, 5);
            this.chbDispatchControlVerificationAllBusinessPartners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbDispatchControlVerificationAllBusinessPartners.Location = new System.Drawing.Point(7, 220);
            this.chbDispatchControlVerificationAllBusinessPartners.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbDispatchControlVerificationAllBusinessPartners.Name = "chbDispatchControlVerificationAllBusinessPartners";
            this.chbDispatchControlVerificationAllBusinessPartners.Size = new System.Drawing.Size(1204, 37);
            this.chbDispatchControlVerificationAllBusinessPartners.TabIndex = 25;
            this.chbDispatchControlVerificationAllBusinessPartners.Text = "Enable Dispatch Control for all Business Partners";
            this.chbDispatchControlVerificationAllBusinessPartners.UseVisualStyleBackColor = true;
            this.chbDispatchControlVerificationAllBusinessPartners.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblDispatchControlExtraFieldScanPrefix
            // 
            this.lblDispatchControlExtraFieldScanPrefix.AutoSize = true;
            this.lblDispatchControlExtraFieldScanPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDispatchControlExtraFieldScanPrefix.Location = new System.Drawing.Point(7, 106);
            this.lblDispatchControlExtraFieldScanPrefix.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblDispatchControlExtraFieldScanPrefix.Name = "lblDispatchControlExtraFieldScanPrefix";
            this.lblDispatchControlExtraFieldScanPrefix.Size = new System.Drawing.Size(517, 53);
            this.lblDispatchControlExtraFieldScanPrefix.TabIndex = 26;
            this.lblDispatchControlExtraFieldScanPrefix.Text = "Extra field for barcode prefix: ";
            this.lblDispatchControlExtraFieldScanPrefix.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numDispatchControlVDANumberOfScan
            // 
            this.numDispatchControlVDANumberOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numDispatchControlVDANumberOfScan.Location = new System.Drawing.Point(538, 8);
            this.numDispatchControlVDANumberOfScan.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.numDispatchControlVDANumberOfScan.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numDispatchControlVDANumberOfScan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDispatchControlVDANumberOfScan.Name = "numDispatchControlVDANumberOfScan";
            this.numDispatchControlVDANumberOfScan.Size = new System.Drawing.Size(251, 38);
            this.numDispatchControlVDANumberOfScan.TabIndex = 27;
            this.numDispatchControlVDANumberOfScan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numDispatchControlVDANumberOfScan.ValueChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbxDispatchControlExtraVieldOfScan
            // 
            this.tlpDispatch.SetColumnSpan(this.tbxDispatchControlExtraVieldOfScan, 2);
            this.tbxDispatchControlExtraVieldOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDispatchControlExtraVieldOfScan.Enabled = false;
            this.tbxDispatchControlExtraVieldOfScan.Location = new System.Drawing.Point(538, 61);
            this.tbxDispatchControlExtraVieldOfScan.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxDispatchControlExtraVieldOfScan.Name = "tbxDispatchControlExtraVieldOfScan";
            this.tbxDispatchControlExtraVieldOfScan.Size = new System.Drawing.Size(516, 38);
            this.tbxDispatchControlExtraVieldOfScan.TabIndex = 23;
            this.tbxDispatchControlExtraVieldOfScan.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbxDispatchControlExtraVieldScanPrefix
            // 
            this.tbxDispatchControlExtraVieldScanPrefix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxDispatchControlExtraVieldScanPrefix.Location = new System.Drawing.Point(538, 114);
            this.tbxDispatchControlExtraVieldScanPrefix.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxDispatchControlExtraVieldScanPrefix.Name = "tbxDispatchControlExtraVieldScanPrefix";
            this.tbxDispatchControlExtraVieldScanPrefix.Size = new System.Drawing.Size(251, 38);
            this.tbxDispatchControlExtraVieldScanPrefix.TabIndex = 2;
            this.tbxDispatchControlExtraVieldScanPrefix.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnDispatchControlExtraVieldOfScan
            // 
            this.btnDispatchControlExtraVieldOfScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDispatchControlExtraVieldOfScan.Location = new System.Drawing.Point(1065, 58);
            this.btnDispatchControlExtraVieldOfScan.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDispatchControlExtraVieldOfScan.Name = "btnDispatchControlExtraVieldOfScan";
            this.btnDispatchControlExtraVieldOfScan.Size = new System.Drawing.Size(124, 43);
            this.btnDispatchControlExtraVieldOfScan.TabIndex = 24;
            this.btnDispatchControlExtraVieldOfScan.Text = "-";
            this.btnDispatchControlExtraVieldOfScan.UseVisualStyleBackColor = true;
            this.btnDispatchControlExtraVieldOfScan.Click += new System.EventHandler(this.btnDispatchControlExtraVieldOfScan_Click);
            // 
            // btnDispatchControlVerifyPackageNumberBPs
            // 
            this.btnDispatchControlVerifyPackageNumberBPs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDispatchControlVerifyPackageNumberBPs.Enabled = false;
            this.btnDispatchControlVerifyPackageNumberBPs.Location = new System.Drawing.Point(2384, 164);
            this.btnDispatchControlVerifyPackageNumberBPs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnDispatchControlVerifyPackageNumberBPs.Name = "btnDispatchControlVerifyPackageNumberBPs";
            this.btnDispatchControlVerifyPackageNumberBPs.Size = new System.Drawing.Size(124, 43);
            this.btnDispatchControlVerifyPackageNumberBPs.TabIndex = 24;
            this.btnDispatchControlVerifyPackageNumberBPs.Text = "-";
            this.btnDispatchControlVerifyPackageNumberBPs.UseVisualStyleBackColor = true;
            this.btnDispatchControlVerifyPackageNumberBPs.Click += new System.EventHandler(this.btnDispatchControlVerifyPackageNumberBPs_Click);
            // 
            // tbpGoodsissue
            // 
            this.tbpGoodsissue.Controls.Add(this.chbGoodsIssueHideSU);
            this.tbpGoodsissue.Controls.Add(this.chbGoodsIssueForceManualQty);
            this.tbpGoodsissue.Controls.Add(this.chbGoodsIssueShowDimensions);
            this.tbpGoodsissue.Controls.Add(this.btnGoodsIssueDefaultProject);
            this.tbpGoodsissue.Controls.Add(this.tbxGoodsIssueDefualtProject);
            this.tbpGoodsissue.Controls.Add(this.label4);
            this.tbpGoodsissue.Controls.Add(this.chbGoodsIssueProjectSelection);
            this.tbpGoodsissue.Location = new System.Drawing.Point(10, 48);
            this.tbpGoodsissue.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpGoodsissue.Name = "tbpGoodsissue";
            this.tbpGoodsissue.Size = new System.Drawing.Size(2571, 1241);
            this.tbpGoodsissue.TabIndex = 5;
            this.tbpGoodsissue.Text = "Goods Issue";
            this.tbpGoodsissue.UseVisualStyleBackColor = true;
            // 
            // chbGoodsIssueHideSU
            // 
            this.chbGoodsIssueHideSU.AutoSize = true;
            this.chbGoodsIssueHideSU.Location = new System.Drawing.Point(16, 241);
            this.chbGoodsIssueHideSU.Name = "chbGoodsIssueHideSU";
            this.chbGoodsIssueHideSU.Size = new System.Drawing.Size(157, 36);
            this.chbGoodsIssueHideSU.TabIndex = 26;
            this.chbGoodsIssueHideSU.Text = "Hide SU";
            this.chbGoodsIssueHideSU.UseVisualStyleBackColor = true;
            this.chbGoodsIssueHideSU.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsIssueForceManualQty
            // 
            this.chbGoodsIssueForceManualQty.AutoSize = true;
            this.chbGoodsIssueForceManualQty.Location = new System.Drawing.Point(16, 181);
            this.chbGoodsIssueForceManualQty.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsIssueForceManualQty.Name = "chbGoodsIssueForceManualQty";
            this.chbGoodsIssueForceManualQty.Size = new System.Drawing.Size(496, 36);
            this.chbGoodsIssueForceManualQty.TabIndex = 25;
            this.chbGoodsIssueForceManualQty.Text = "Force manual quantity confirmation";
            this.chbGoodsIssueForceManualQty.UseVisualStyleBackColor = true;
            this.chbGoodsIssueForceManualQty.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbGoodsIssueShowDimensions
            // 
            this.chbGoodsIssueShowDimensions.AutoSize = true;
            this.chbGoodsIssueShowDimensions.Location = new System.Drawing.Point(16, 127);
            this.chbGoodsIssueShowDimensions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsIssueShowDimensions.Name = "chbGoodsIssueShowDimensions";
            this.chbGoodsIssueShowDimensions.Size = new System.Drawing.Size(344, 36);
            this.chbGoodsIssueShowDimensions.TabIndex = 24;
            this.chbGoodsIssueShowDimensions.Text = "Show Cost Dimensions";
            this.chbGoodsIssueShowDimensions.UseVisualStyleBackColor = true;
            this.chbGoodsIssueShowDimensions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnGoodsIssueDefaultProject
            // 
            this.btnGoodsIssueDefaultProject.Location = new System.Drawing.Point(1084, 5);
            this.btnGoodsIssueDefaultProject.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnGoodsIssueDefaultProject.Name = "btnGoodsIssueDefaultProject";
            this.btnGoodsIssueDefaultProject.Size = new System.Drawing.Size(100, 54);
            this.btnGoodsIssueDefaultProject.TabIndex = 23;
            this.btnGoodsIssueDefaultProject.Text = "-";
            this.btnGoodsIssueDefaultProject.UseVisualStyleBackColor = true;
            this.btnGoodsIssueDefaultProject.Click += new System.EventHandler(this.btnGoodsIssueDefaultProject_Click);
            // 
            // tbxGoodsIssueDefualtProject
            // 
            this.tbxGoodsIssueDefualtProject.Location = new System.Drawing.Point(416, 9);
            this.tbxGoodsIssueDefualtProject.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxGoodsIssueDefualtProject.Name = "tbxGoodsIssueDefualtProject";
            this.tbxGoodsIssueDefualtProject.Size = new System.Drawing.Size(648, 38);
            this.tbxGoodsIssueDefualtProject.TabIndex = 22;
            this.tbxGoodsIssueDefualtProject.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 17);
            this.label4.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(201, 32);
            this.label4.TabIndex = 21;
            this.label4.Text = "Default Project";
            // 
            // chbGoodsIssueProjectSelection
            // 
            this.chbGoodsIssueProjectSelection.AutoSize = true;
            this.chbGoodsIssueProjectSelection.Location = new System.Drawing.Point(16, 71);
            this.chbGoodsIssueProjectSelection.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbGoodsIssueProjectSelection.Name = "chbGoodsIssueProjectSelection";
            this.chbGoodsIssueProjectSelection.Size = new System.Drawing.Size(340, 36);
            this.chbGoodsIssueProjectSelection.TabIndex = 13;
            this.chbGoodsIssueProjectSelection.Text = "Show Project selection";
            this.chbGoodsIssueProjectSelection.UseVisualStyleBackColor = true;
            this.chbGoodsIssueProjectSelection.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpSU
            // 
            this.tbpSU.Controls.Add(this.btnNewSUAttributeSelect);
            this.tbpSU.Controls.Add(this.tbxNewSUAttributeSelect);
            this.tbpSU.Controls.Add(this.lblNewSUAttributeSelect);
            this.tbpSU.Controls.Add(this.chbSUAddOnlyContentWhenAddSuToSu);
            this.tbpSU.Controls.Add(this.cmbSUFifiType);
            this.tbpSU.Controls.Add(this.label20);
            this.tbpSU.Controls.Add(this.chbSUShowLocationInfoOnDelivery);
            this.tbpSU.Controls.Add(this.numSUCodeLength);
            this.tbpSU.Controls.Add(this.lblSUCodeLength);
            this.tbpSU.Controls.Add(this.chbSUHideContinueSU);
            this.tbpSU.Controls.Add(this.chbSUHideSUOptions);
            this.tbpSU.Controls.Add(this.chbSUEnableShowAndEditUDFinSUInFo);
            this.tbpSU.Controls.Add(this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo);
            this.tbpSU.Controls.Add(this.tbxSUBarCodeExtraFieldScanSUInfo);
            this.tbpSU.Controls.Add(this.btnSUBarCodeExtraFieldScanSUInfo);
            this.tbpSU.Controls.Add(this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded);
            this.tbpSU.Controls.Add(this.chbSUEnableCustomerSelectionOnNewSUInSUOperations);
            this.tbpSU.Controls.Add(this.lblSUFIFOAuthorizationOnlyWhs);
            this.tbpSU.Controls.Add(this.tbxSUFIFOAuthorizationOnlyWhs);
            this.tbpSU.Controls.Add(this.btnSUFIFOAuthorizationOnlyWhs);
            this.tbpSU.Controls.Add(this.lblSUChooseWhatSeeInMainListItem);
            this.tbpSU.Controls.Add(this.cmbSUChooseWhatSeeInMainListItem);
            this.tbpSU.Controls.Add(this.chbSUBatchesFIFOConfirmation);
            this.tbpSU.Controls.Add(this.lblSUBreakConfirmationLogin);
            this.tbpSU.Controls.Add(this.tbxSUFIFOBreakConfirmationLogin);
            this.tbpSU.Controls.Add(this.chbSUPickAndPackPickItemOnlyFromBaseDocument);
            this.tbpSU.Controls.Add(this.chbSUBlockSUEditionOnWHSInfo);
            this.tbpSU.Controls.Add(this.chbSUOnExistingSUListAfterPickingOrScaning);
            this.tbpSU.Controls.Add(this.lblSUAfterScanningReturn);
            this.tbpSU.Controls.Add(this.cmbSUAfterScanningReturn);
            this.tbpSU.Location = new System.Drawing.Point(10, 48);
            this.tbpSU.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpSU.Name = "tbpSU";
            this.tbpSU.Size = new System.Drawing.Size(2571, 1241);
            this.tbpSU.TabIndex = 4;
            this.tbpSU.Text = "SU";
            this.tbpSU.UseVisualStyleBackColor = true;
            // 
            // btnNewSUAttributeSelect
            // 
            this.btnNewSUAttributeSelect.Location = new System.Drawing.Point(1445, 384);
            this.btnNewSUAttributeSelect.Margin = new System.Windows.Forms.Padding(5);
            this.btnNewSUAttributeSelect.Name = "btnNewSUAttributeSelect";
            this.btnNewSUAttributeSelect.Size = new System.Drawing.Size(167, 48);
            this.btnNewSUAttributeSelect.TabIndex = 53;
            this.btnNewSUAttributeSelect.Text = "-";
            this.btnNewSUAttributeSelect.UseVisualStyleBackColor = true;
            this.btnNewSUAttributeSelect.Click += new System.EventHandler(this.btnNewSUAttributeSelect_Click);
            // 
            // tbxNewSUAttributeSelect
            // 
            this.tbxNewSUAttributeSelect.Enabled = false;
            this.tbxNewSUAttributeSelect.Location = new System.Drawing.Point(592, 389);
            this.tbxNewSUAttributeSelect.Margin = new System.Windows.Forms.Padding(5);
            this.tbxNewSUAttributeSelect.Name = "tbxNewSUAttributeSelect";
            this.tbxNewSUAttributeSelect.Size = new System.Drawing.Size(832, 38);
            this.tbxNewSUAttributeSelect.TabIndex = 52;
            this.tbxNewSUAttributeSelect.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblNewSUAttributeSelect
            // 
            this.lblNewSUAttributeSelect.AutoSize = true;
            this.lblNewSUAttributeSelect.Location = new System.Drawing.Point(14, 398);
            this.lblNewSUAttributeSelect.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblNewSUAttributeSelect.Name = "lblNewSUAttributeSelect";
            this.lblNewSUAttributeSelect.Size = new System.Drawing.Size(319, 32);
            this.lblNewSUAttributeSelect.TabIndex = 51;
            this.lblNewSUAttributeSelect.Text = "New SU menu attributes";
            // 
            // chbSUAddOnlyContentWhenAddSuToSu
            // 
            this.chbSUAddOnlyContentWhenAddSuToSu.AutoSize = true;
            this.chbSUAddOnlyContentWhenAddSuToSu.Location = new System.Drawing.Point(18, 823);
            this.chbSUAddOnlyContentWhenAddSuToSu.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUAddOnlyContentWhenAddSuToSu.Name = "chbSUAddOnlyContentWhenAddSuToSu";
            this.chbSUAddOnlyContentWhenAddSuToSu.Size = new System.Drawing.Size(738, 36);
            this.chbSUAddOnlyContentWhenAddSuToSu.TabIndex = 30;
            this.chbSUAddOnlyContentWhenAddSuToSu.Text = "Take only content when add existing SU to another SU";
            this.chbSUAddOnlyContentWhenAddSuToSu.UseVisualStyleBackColor = true;
            this.chbSUAddOnlyContentWhenAddSuToSu.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // cmbSUFifiType
            // 
            this.cmbSUFifiType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSUFifiType.FormattingEnabled = true;
            this.cmbSUFifiType.Location = new System.Drawing.Point(668, 132);
            this.cmbSUFifiType.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbSUFifiType.Name = "cmbSUFifiType";
            this.cmbSUFifiType.Size = new System.Drawing.Size(495, 39);
            this.cmbSUFifiType.TabIndex = 28;
            this.cmbSUFifiType.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(7, 136);
            this.label20.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(184, 32);
            this.label20.TabIndex = 27;
            this.label20.Text = "SU FIFO type";
            // 
            // chbSUShowLocationInfoOnDelivery
            // 
            this.chbSUShowLocationInfoOnDelivery.AutoSize = true;
            this.chbSUShowLocationInfoOnDelivery.Location = new System.Drawing.Point(18, 663);
            this.chbSUShowLocationInfoOnDelivery.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUShowLocationInfoOnDelivery.Name = "chbSUShowLocationInfoOnDelivery";
            this.chbSUShowLocationInfoOnDelivery.Size = new System.Drawing.Size(1027, 36);
            this.chbSUShowLocationInfoOnDelivery.TabIndex = 10;
            this.chbSUShowLocationInfoOnDelivery.Text = "Show SU location info on Delivery, Goods Issue and SU Operations (New SU)";
            this.chbSUShowLocationInfoOnDelivery.UseVisualStyleBackColor = true;
            this.chbSUShowLocationInfoOnDelivery.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // numSUCodeLength
            // 
            this.numSUCodeLength.Location = new System.Drawing.Point(668, 183);
            this.numSUCodeLength.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.numSUCodeLength.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numSUCodeLength.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numSUCodeLength.Name = "numSUCodeLength";
            this.numSUCodeLength.Size = new System.Drawing.Size(135, 38);
            this.numSUCodeLength.TabIndex = 9;
            this.numSUCodeLength.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numSUCodeLength.ValueChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblSUCodeLength
            // 
            this.lblSUCodeLength.AutoSize = true;
            this.lblSUCodeLength.Location = new System.Drawing.Point(7, 189);
            this.lblSUCodeLength.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblSUCodeLength.Name = "lblSUCodeLength";
            this.lblSUCodeLength.Size = new System.Drawing.Size(214, 32);
            this.lblSUCodeLength.TabIndex = 8;
            this.lblSUCodeLength.Text = "SU Code length";
            // 
            // chbSUHideContinueSU
            // 
            this.chbSUHideContinueSU.AutoSize = true;
            this.chbSUHideContinueSU.Location = new System.Drawing.Point(18, 553);
            this.chbSUHideContinueSU.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUHideContinueSU.Name = "chbSUHideContinueSU";
            this.chbSUHideContinueSU.Size = new System.Drawing.Size(366, 36);
            this.chbSUHideContinueSU.TabIndex = 7;
            this.chbSUHideContinueSU.Text = "Hide Continue SU button";
            this.chbSUHideContinueSU.UseVisualStyleBackColor = true;
            this.chbSUHideContinueSU.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUHideSUOptions
            // 
            this.chbSUHideSUOptions.AutoSize = true;
            this.chbSUHideSUOptions.Location = new System.Drawing.Point(18, 499);
            this.chbSUHideSUOptions.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUHideSUOptions.Name = "chbSUHideSUOptions";
            this.chbSUHideSUOptions.Size = new System.Drawing.Size(263, 36);
            this.chbSUHideSUOptions.TabIndex = 6;
            this.chbSUHideSUOptions.Text = "Hide SU Options";
            this.chbSUHideSUOptions.UseVisualStyleBackColor = true;
            this.chbSUHideSUOptions.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUEnableShowAndEditUDFinSUInFo
            // 
            this.chbSUEnableShowAndEditUDFinSUInFo.AutoSize = true;
            this.chbSUEnableShowAndEditUDFinSUInFo.Location = new System.Drawing.Point(18, 608);
            this.chbSUEnableShowAndEditUDFinSUInFo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUEnableShowAndEditUDFinSUInFo.Name = "chbSUEnableShowAndEditUDFinSUInFo";
            this.chbSUEnableShowAndEditUDFinSUInFo.Size = new System.Drawing.Size(597, 36);
            this.chbSUEnableShowAndEditUDFinSUInFo.TabIndex = 4;
            this.chbSUEnableShowAndEditUDFinSUInFo.Text = "Turn on UDF lookup/modification in SU info";
            this.chbSUEnableShowAndEditUDFinSUInFo.UseVisualStyleBackColor = true;
            this.chbSUEnableShowAndEditUDFinSUInFo.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo
            // 
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.AutoSize = true;
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Location = new System.Drawing.Point(18, 446);
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Name = "chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo";
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Size = new System.Drawing.Size(814, 36);
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.TabIndex = 4;
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Text = "Enable and set custom barcode to extra field in Scan SU Info";
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.UseVisualStyleBackColor = true;
            this.chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbxSUBarCodeExtraFieldScanSUInfo
            // 
            this.tbxSUBarCodeExtraFieldScanSUInfo.Enabled = false;
            this.tbxSUBarCodeExtraFieldScanSUInfo.Location = new System.Drawing.Point(903, 442);
            this.tbxSUBarCodeExtraFieldScanSUInfo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxSUBarCodeExtraFieldScanSUInfo.Name = "tbxSUBarCodeExtraFieldScanSUInfo";
            this.tbxSUBarCodeExtraFieldScanSUInfo.Size = new System.Drawing.Size(521, 38);
            this.tbxSUBarCodeExtraFieldScanSUInfo.TabIndex = 5;
            this.tbxSUBarCodeExtraFieldScanSUInfo.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnSUBarCodeExtraFieldScanSUInfo
            // 
            this.btnSUBarCodeExtraFieldScanSUInfo.Location = new System.Drawing.Point(1445, 437);
            this.btnSUBarCodeExtraFieldScanSUInfo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnSUBarCodeExtraFieldScanSUInfo.Name = "btnSUBarCodeExtraFieldScanSUInfo";
            this.btnSUBarCodeExtraFieldScanSUInfo.Size = new System.Drawing.Size(167, 48);
            this.btnSUBarCodeExtraFieldScanSUInfo.TabIndex = 23;
            this.btnSUBarCodeExtraFieldScanSUInfo.Text = "-";
            this.btnSUBarCodeExtraFieldScanSUInfo.UseVisualStyleBackColor = true;
            this.btnSUBarCodeExtraFieldScanSUInfo.Click += new System.EventHandler(this.btnSUBarCodeExtraFieldScanSUInfo_Click);
            // 
            // chbSUCopyCardCodeEveryTimeNewGRPOIsAdded
            // 
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.AutoSize = true;
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.Location = new System.Drawing.Point(18, 718);
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.Name = "chbSUCopyCardCodeEveryTimeNewGRPOIsAdded";
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.Size = new System.Drawing.Size(741, 36);
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.TabIndex = 7;
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.Text = "Copy CardCode for SU every time new GRPO is added";
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.UseVisualStyleBackColor = true;
            this.chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUEnableCustomerSelectionOnNewSUInSUOperations
            // 
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.AutoSize = true;
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.Location = new System.Drawing.Point(18, 772);
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.Name = "chbSUEnableCustomerSelectionOnNewSUInSUOperations";
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.Size = new System.Drawing.Size(768, 36);
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.TabIndex = 7;
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.Text = "Enable Customer Selection on New SU in SU Operations";
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.UseVisualStyleBackColor = true;
            this.chbSUEnableCustomerSelectionOnNewSUInSUOperations.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblSUFIFOAuthorizationOnlyWhs
            // 
            this.lblSUFIFOAuthorizationOnlyWhs.AutoSize = true;
            this.lblSUFIFOAuthorizationOnlyWhs.Location = new System.Drawing.Point(7, 344);
            this.lblSUFIFOAuthorizationOnlyWhs.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblSUFIFOAuthorizationOnlyWhs.Name = "lblSUFIFOAuthorizationOnlyWhs";
            this.lblSUFIFOAuthorizationOnlyWhs.Size = new System.Drawing.Size(521, 32);
            this.lblSUFIFOAuthorizationOnlyWhs.TabIndex = 0;
            this.lblSUFIFOAuthorizationOnlyWhs.Text = "SU FIFO authorization only Warehouses";
            // 
            // tbxSUFIFOAuthorizationOnlyWhs
            // 
            this.tbxSUFIFOAuthorizationOnlyWhs.Enabled = false;
            this.tbxSUFIFOAuthorizationOnlyWhs.Location = new System.Drawing.Point(592, 336);
            this.tbxSUFIFOAuthorizationOnlyWhs.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxSUFIFOAuthorizationOnlyWhs.Name = "tbxSUFIFOAuthorizationOnlyWhs";
            this.tbxSUFIFOAuthorizationOnlyWhs.Size = new System.Drawing.Size(832, 38);
            this.tbxSUFIFOAuthorizationOnlyWhs.TabIndex = 1;
            this.tbxSUFIFOAuthorizationOnlyWhs.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // btnSUFIFOAuthorizationOnlyWhs
            // 
            this.btnSUFIFOAuthorizationOnlyWhs.Location = new System.Drawing.Point(1445, 329);
            this.btnSUFIFOAuthorizationOnlyWhs.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.btnSUFIFOAuthorizationOnlyWhs.Name = "btnSUFIFOAuthorizationOnlyWhs";
            this.btnSUFIFOAuthorizationOnlyWhs.Size = new System.Drawing.Size(167, 48);
            this.btnSUFIFOAuthorizationOnlyWhs.TabIndex = 23;
            this.btnSUFIFOAuthorizationOnlyWhs.Text = "-";
            this.btnSUFIFOAuthorizationOnlyWhs.UseVisualStyleBackColor = true;
            this.btnSUFIFOAuthorizationOnlyWhs.Click += new System.EventHandler(this.btnSUFIFOAuthorizationOnlyWhs_Click);
            // 
            // lblSUChooseWhatSeeInMainListItem
            // 
            this.lblSUChooseWhatSeeInMainListItem.AutoSize = true;
            this.lblSUChooseWhatSeeInMainListItem.Location = new System.Drawing.Point(7, 81);
            this.lblSUChooseWhatSeeInMainListItem.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblSUChooseWhatSeeInMainListItem.Name = "lblSUChooseWhatSeeInMainListItem";
            this.lblSUChooseWhatSeeInMainListItem.Size = new System.Drawing.Size(467, 32);
            this.lblSUChooseWhatSeeInMainListItem.TabIndex = 8;
            this.lblSUChooseWhatSeeInMainListItem.Text = "Quantity showed on WMS Item Lists";
            // 
            // cmbSUChooseWhatSeeInMainListItem
            // 
            this.cmbSUChooseWhatSeeInMainListItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSUChooseWhatSeeInMainListItem.FormattingEnabled = true;
            this.cmbSUChooseWhatSeeInMainListItem.Location = new System.Drawing.Point(668, 74);
            this.cmbSUChooseWhatSeeInMainListItem.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbSUChooseWhatSeeInMainListItem.Name = "cmbSUChooseWhatSeeInMainListItem";
            this.cmbSUChooseWhatSeeInMainListItem.Size = new System.Drawing.Size(495, 39);
            this.cmbSUChooseWhatSeeInMainListItem.TabIndex = 26;
            this.cmbSUChooseWhatSeeInMainListItem.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUBatchesFIFOConfirmation
            // 
            this.chbSUBatchesFIFOConfirmation.AutoSize = true;
            this.chbSUBatchesFIFOConfirmation.Location = new System.Drawing.Point(16, 240);
            this.chbSUBatchesFIFOConfirmation.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUBatchesFIFOConfirmation.Name = "chbSUBatchesFIFOConfirmation";
            this.chbSUBatchesFIFOConfirmation.Size = new System.Drawing.Size(333, 36);
            this.chbSUBatchesFIFOConfirmation.TabIndex = 2;
            this.chbSUBatchesFIFOConfirmation.Text = "SU FIFO authorization";
            this.chbSUBatchesFIFOConfirmation.UseVisualStyleBackColor = true;
            this.chbSUBatchesFIFOConfirmation.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblSUBreakConfirmationLogin
            // 
            this.lblSUBreakConfirmationLogin.AutoSize = true;
            this.lblSUBreakConfirmationLogin.Location = new System.Drawing.Point(7, 288);
            this.lblSUBreakConfirmationLogin.Margin = new System.Windows.Forms.Padding(7, 0, 7, 0);
            this.lblSUBreakConfirmationLogin.Name = "lblSUBreakConfirmationLogin";
            this.lblSUBreakConfirmationLogin.Size = new System.Drawing.Size(527, 32);
            this.lblSUBreakConfirmationLogin.TabIndex = 0;
            this.lblSUBreakConfirmationLogin.Text = "SU FIFO authorization confirmation login";
            // 
            // tbxSUFIFOBreakConfirmationLogin
            // 
            this.tbxSUFIFOBreakConfirmationLogin.Enabled = false;
            this.tbxSUFIFOBreakConfirmationLogin.Location = new System.Drawing.Point(592, 282);
            this.tbxSUFIFOBreakConfirmationLogin.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbxSUFIFOBreakConfirmationLogin.Name = "tbxSUFIFOBreakConfirmationLogin";
            this.tbxSUFIFOBreakConfirmationLogin.Size = new System.Drawing.Size(832, 38);
            this.tbxSUFIFOBreakConfirmationLogin.TabIndex = 1;
            this.tbxSUFIFOBreakConfirmationLogin.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUPickAndPackPickItemOnlyFromBaseDocument
            // 
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.AutoSize = true;
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.Location = new System.Drawing.Point(18, 876);
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.Name = "chbSUPickAndPackPickItemOnlyFromBaseDocument";
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.Size = new System.Drawing.Size(738, 36);
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.TabIndex = 13;
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.Text = "SU Pick and Pack: Pick Item only from Base Document";
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.UseVisualStyleBackColor = true;
            this.chbSUPickAndPackPickItemOnlyFromBaseDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUBlockSUEditionOnWHSInfo
            // 
            this.chbSUBlockSUEditionOnWHSInfo.AutoSize = true;
            this.chbSUBlockSUEditionOnWHSInfo.Location = new System.Drawing.Point(18, 927);
            this.chbSUBlockSUEditionOnWHSInfo.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUBlockSUEditionOnWHSInfo.Name = "chbSUBlockSUEditionOnWHSInfo";
            this.chbSUBlockSUEditionOnWHSInfo.Size = new System.Drawing.Size(590, 36);
            this.chbSUBlockSUEditionOnWHSInfo.TabIndex = 14;
            this.chbSUBlockSUEditionOnWHSInfo.Text = "Block quantity changes on Warehouse Info";
            this.chbSUBlockSUEditionOnWHSInfo.UseVisualStyleBackColor = true;
            this.chbSUBlockSUEditionOnWHSInfo.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbSUOnExistingSUListAfterPickingOrScaning
            // 
            this.chbSUOnExistingSUListAfterPickingOrScaning.AutoSize = true;
            this.chbSUOnExistingSUListAfterPickingOrScaning.Location = new System.Drawing.Point(18, 980);
            this.chbSUOnExistingSUListAfterPickingOrScaning.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbSUOnExistingSUListAfterPickingOrScaning.Name = "chbSUOnExistingSUListAfterPickingOrScaning";
            this.chbSUOnExistingSUListAfterPickingOrScaning.Size = new System.Drawing.Size(707, 36);
            this.chbSUOnExistingSUListAfterPickingOrScaning.TabIndex = 15;
            this.chbSUOnExistingSUListAfterPickingOrScaning.Text = "Stay on Existing SU List after picking/scanning a SU";
            this.chbSUOnExistingSUListAfterPickingOrScaning.UseVisualStyleBackColor = true;
            this.chbSUOnExistingSUListAfterPickingOrScaning.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // lblSUAfterScanningReturn
            // 
            this.lblSUAfterScanningReturn.AutoSize = true;
            this.lblSUAfterScanningReturn.Location = new System.Drawing.Point(14, 28);
            this.lblSUAfterScanningReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.lblSUAfterScanningReturn.Name = "lblSUAfterScanningReturn";
            this.lblSUAfterScanningReturn.Size = new System.Drawing.Size(650, 32);
            this.lblSUAfterScanningReturn.TabIndex = 49;
            this.lblSUAfterScanningReturn.Text = "After scanning an item into New SU, auto return to:";
            this.lblSUAfterScanningReturn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbSUAfterScanningReturn
            // 
            this.cmbSUAfterScanningReturn.DisplayMember = "Key";
            this.cmbSUAfterScanningReturn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSUAfterScanningReturn.FormattingEnabled = true;
            this.cmbSUAfterScanningReturn.Location = new System.Drawing.Point(668, 23);
            this.cmbSUAfterScanningReturn.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.cmbSUAfterScanningReturn.Name = "cmbSUAfterScanningReturn";
            this.cmbSUAfterScanningReturn.Size = new System.Drawing.Size(495, 39);
            this.cmbSUAfterScanningReturn.TabIndex = 50;
            this.cmbSUAfterScanningReturn.ValueMember = "Value";
            this.cmbSUAfterScanningReturn.SelectedIndexChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbpCommon
            // 
            this.tbpCommon.Controls.Add(this.tableLayoutPanel1);
            this.tbpCommon.Location = new System.Drawing.Point(10, 48);
            this.tbpCommon.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.tbpCommon.Name = "tbpCommon";
            this.tbpCommon.Size = new System.Drawing.Size(2571, 1241);
            this.tbpCommon.TabIndex = 3;
            this.tbpCommon.Text = "Common";
            this.tbpCommon.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.68421F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.15789F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.578947F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 6.578947F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.68421F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.15789F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13.15789F));
            this.tableLayoutPanel1.Controls.Add(this.chbCommonWebAdressCTWeightService, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonEnableNegativeQtyOnUDF, 0, 18);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonLogTimeContent, 0, 17);
            this.tableLayoutPanel1.Controls.Add(this.chbPDCSwitch, 0, 15);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonDeleteDraftAfterSaveAsDocument, 0, 16);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonBPVerifyPartNumbers, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.tbxCommonVarifyPartnumberBPs, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonSetDocumentSeriesOnFirstScreen, 0, 14);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonDraftSaveQtyOnlyPickedItems, 0, 13);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonSetAvailableQuantityInWorkflowQuantity, 0, 12);
            this.tableLayoutPanel1.Controls.Add(this.btnCommonVerifyPartNubersBPs, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonVerifyBPPartNumberForFirstItemInSUOnDelivery, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.numCommonVDANumberOfScan, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.tbxOpenTelemetryEndpointUrl, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnCommonSULabelVerificationCarcodes, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.label16, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.tbxCommonVerifySULabels, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.tbxCommonWebAdressCTWeightService, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonSULabelVerification, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lbOtlExporterEndpoint, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnCommonConnectCTWeightService, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonWeightScaleAutoCompleteQty, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonBlockManualChangeQuantity, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCommonBlockManualChangeQuantity, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonWebAdressNorraZo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbxCommonWebAdressNorraZo, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCommonConnectNorraZoServer, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonRequiredChoiceOfThePrinter, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonShowPrintngButtons, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCommonClientConncetionTimeOut, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbxCommonClientConncetionTimeOut, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonChoosePrinterOnClientWMSEachTimeNewUserLogin, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonGetPrinterNameFromSQLQueryInNorraZoTransaction, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonPrinterNameForUserSettingsInSAP, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chbCommonSkipNoneItemAllocationQuantity, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbBatchSerialGenerators, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.btLoadBatchSerialGenerators, 5, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 20;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(2571, 1241);
            this.tableLayoutPanel1.TabIndex = 30;
            // 
            // chbCommonWebAdressCTWeightService
            // 
            this.chbCommonWebAdressCTWeightService.AutoSize = true;
            this.chbCommonWebAdressCTWeightService.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbCommonWebAdressCTWeightService.Location = new System.Drawing.Point(7, 8);
            this.chbCommonWebAdressCTWeightService.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbCommonWebAdressCTWeightService.Name = "chbCommonWebAdressCTWeightService";
            this.chbCommonWebAdressCTWeightService.Size = new System.Drawing.Size(594, 41);
            this.chbCommonWebAdressCTWeightService.TabIndex = 6;
            this.chbCommonWebAdressCTWeightService.Text = "CylaLia Weight Service web address";
            this.chbCommonWebAdressCTWeightService.UseVisualStyleBackColor = true;
            this.chbCommonWebAdressCTWeightService.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbCommonEnableNegativeQtyOnUDF
            // 
            this.chbCommonEnableNegativeQtyOnUDF.AutoSize = true;
            this.chbCommonEnableNegativeQtyOnUDF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbCommonEnableNegativeQtyOnUDF.Location = new System.Drawing.Point(7, 1034);
            this.chbCommonEnableNegativeQtyOnUDF.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbCommonEnableNegativeQtyOnUDF.Name = "chbCommonEnableNegativeQtyOnUDF";
            this.chbCommonEnableNegativeQtyOnUDF.Size = new System.Drawing.Size(594, 41);
            this.chbCommonEnableNegativeQtyOnUDF.TabIndex = 9;
            this.chbCommonEnableNegativeQtyOnUDF.Text = "Enable negative quantity on UDF fields";
            this.chbCommonEnableNegativeQtyOnUDF.UseVisualStyleBackColor = true;
            this.chbCommonEnableNegativeQtyOnUDF.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbCommonLogTimeContent
            // 
            this.chbCommonLogTimeContent.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chbCommonLogTimeContent, 2);
            this.chbCommonLogTimeContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbCommonLogTimeContent.Location = new System.Drawing.Point(7, 977);
            this.chbCommonLogTimeContent.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbCommonLogTimeContent.Name = "chbCommonLogTimeContent";
            this.chbCommonLogTimeContent.Size = new System.Drawing.Size(932, 41);
            this.chbCommonLogTimeContent.TabIndex = 18;
            this.chbCommonLogTimeContent.Text = "TimeLog: Collect data about action arguments";
            this.chbCommonLogTimeContent.UseVisualStyleBackColor = true;
            this.chbCommonLogTimeContent.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbPDCSwitch
            // 
            this.chbPDCSwitch.AutoSize = true;
            this.chbPDCSwitch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbPDCSwitch.Location = new System.Drawing.Point(7, 863);
            this.chbPDCSwitch.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbPDCSwitch.Name = "chbPDCSwitch";
            this.chbPDCSwitch.Size = new System.Drawing.Size(594, 41);
            this.chbPDCSwitch.TabIndex = 7;
            this.chbPDCSwitch.Text = "Display switch to PDC button";
            this.chbPDCSwitch.UseVisualStyleBackColor = true;
            this.chbPDCSwitch.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbCommonDeleteDraftAfterSaveAsDocument
            // 
            this.chbCommonDeleteDraftAfterSaveAsDocument.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chbCommonDeleteDraftAfterSaveAsDocument, 3);
            this.chbCommonDeleteDraftAfterSaveAsDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbCommonDeleteDraftAfterSaveAsDocument.Location = new System.Drawing.Point(7, 920);
            this.chbCommonDeleteDraftAfterSaveAsDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbCommonDeleteDraftAfterSaveAsDocument.Name = "chbCommonDeleteDraftAfterSaveAsDocument";
            this.chbCommonDeleteDraftAfterSaveAsDocument.Size = new System.Drawing.Size(1101, 41);
            this.chbCommonDeleteDraftAfterSaveAsDocument.TabIndex = 9;
            this.chbCommonDeleteDraftAfterSaveAsDocument.Text = "Delete draft document after document save (default document will be closed)";
            this.chbCommonDeleteDraftAfterSaveAsDocument.UseVisualStyleBackColor = true;
            this.chbCommonDeleteDraftAfterSaveAsDocument.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbCommonBPVerifyPartNumbers
            // 
            this.chbCommonBPVerifyPartNumbers.AutoSize = true;
            this.chbCommonBPVerifyPartNumbers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbCommonBPVerifyPartNumbers.Location = new System.Drawing.Point(7, 521);
            this.chbCommonBPVerifyPartNumbers.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbCommonBPVerifyPartNumbers.Name = "chbCommonBPVerifyPartNumbers";
            this.chbCommonBPVerifyPartNumbers.Size = new System.Drawing.Size(594, 41);
            this.chbCommonBPVerifyPartNumbers.TabIndex = 19;
            this.chbCommonBPVerifyPartNumbers.Text = "Verify Business Partner part numbers";
            this.chbCommonBPVerifyPartNumbers.UseVisualStyleBackColor = true;
            this.chbCommonBPVerifyPartNumbers.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // tbxCommonVarifyPartnumberBPs
            // 
            this.tbxCommonVarifyPartnumberBPs.Enabled = false;
            this.tbxCommonVarifyPartnumberBPs.Location = new System.Drawing.Point(612, 518);
            this.tbxCommonVarifyPartnumberBPs.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbxCommonVarifyPartnumberBPs.Name = "tbxCommonVarifyPartnumberBPs";
            this.tbxCommonVarifyPartnumberBPs.Size = new System.Drawing.Size(330, 38);
            this.tbxCommonVarifyPartnumberBPs.TabIndex = 23;
            this.tbxCommonVarifyPartnumberBPs.TextChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbCommonSetDocumentSeriesOnFirstScreen
            // 
            this.chbCommonSetDocumentSeriesOnFirstScreen.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chbCommonSetDocumentSeriesOnFirstScreen, 3);
            this.chbCommonSetDocumentSeriesOnFirstScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chbCommonSetDocumentSeriesOnFirstScreen.Location = new System.Drawing.Point(7, 806);
            this.chbCommonSetDocumentSeriesOnFirstScreen.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.chbCommonSetDocumentSeriesOnFirstScreen.Name = "chbCommonSetDocumentSeriesOnFirstScreen";
            this.chbCommonSetDocumentSeriesOnFirstScreen.Size = new System.Drawing.Size(1101, 41);
            this.chbCommonSetDocumentSeriesOnFirstScreen.TabIndex = 25;
            this.chbCommonSetDocumentSeriesOnFirstScreen.Text = "Document Numbering Series selection on first window";
            this.chbCommonSetDocumentSeriesOnFirstScreen.UseVisualStyleBackColor = true;
            this.chbCommonSetDocumentSeriesOnFirstScreen.CheckedChanged += new System.EventHandler(this.CustomConfigSettingChanged);
            // 
            // chbCommonDraftSaveQtyOnlyPickedItems
            // 
            this.chbCommonDraftSaveQtyOnlyPickedItems.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.chbCommonDraftSaveQtyOnlyPickedItems, 3);
        }
    }
}
