namespace CustomCofiguration
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        private void InitializeComponentPart8()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));

            this.btnManagerCheckPointValidationLoad.Click += new System.EventHandler(this.btnManagerCheckPointValidationLoad_Click);

            chbManagerPackageInstructionConstantCountLayer.AutoSize = true;
            chbManagerPackageInstructionConstantCountLayer.Location = new System.Drawing.Point(16, 1037);
            chbManagerPackageInstructionConstantCountLayer.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            chbManagerPackageInstructionConstantCountLayer.Name = "chbManagerPackageInstructionConstantCountLayer";
            chbManagerPackageInstructionConstantCountLayer.Size = new System.Drawing.Size(583, 36);
            chbManagerPackageInstructionConstantCountLayer.TabIndex = 0;
            chbManagerPackageInstructionConstantCountLayer.Text = "Package Instruction Constant Count Layer";
            chbManagerPackageInstructionConstantCountLayer.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            numManagerPackageInstructionConstanCountLayer.Location = new System.Drawing.Point(763, 1031);
            numManagerPackageInstructionConstanCountLayer.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            numManagerPackageInstructionConstanCountLayer.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            numManagerPackageInstructionConstanCountLayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numManagerPackageInstructionConstanCountLayer.Name = "numManagerPackageInstructionConstanCountLayer";
            numManagerPackageInstructionConstanCountLayer.Size = new System.Drawing.Size(347, 38);
            numManagerPackageInstructionConstanCountLayer.TabIndex = 33;
            numManagerPackageInstructionConstanCountLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            numManagerPackageInstructionConstanCountLayer.ValueChanged += new System.EventHandler(CustomConfigSettingChanged);

            chbManagerEnableDimensionsSQL.AutoSize = true;
            chbManagerEnableDimensionsSQL.Location = new System.Drawing.Point(16, 394);
            chbManagerEnableDimensionsSQL.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            chbManagerEnableDimensionsSQL.Name = "chbManagerEnableDimensionsSQL";
            chbManagerEnableDimensionsSQL.Size = new System.Drawing.Size(362, 36);
            chbManagerEnableDimensionsSQL.TabIndex = 29;
            chbManagerEnableDimensionsSQL.Text = "Enable SQL Dimensions";
            chbManagerEnableDimensionsSQL.UseVisualStyleBackColor = true;
            chbManagerEnableDimensionsSQL.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            cmbManagerEnableDimensionsSQL.DisplayMember = "Value";
            cmbManagerEnableDimensionsSQL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbManagerEnableDimensionsSQL.Enabled = false;
            cmbManagerEnableDimensionsSQL.FormattingEnabled = true;
            cmbManagerEnableDimensionsSQL.Location = new System.Drawing.Point(763, 389);
            cmbManagerEnableDimensionsSQL.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            cmbManagerEnableDimensionsSQL.Name = "cmbManagerEnableDimensionsSQL";
            cmbManagerEnableDimensionsSQL.Size = new System.Drawing.Size(800, 39);
            cmbManagerEnableDimensionsSQL.TabIndex = 30;
            cmbManagerEnableDimensionsSQL.ValueMember = "Key";

            btnManagerEnableDimensionsSQLLoad.Enabled = false;
            btnManagerEnableDimensionsSQLLoad.Location = new System.Drawing.Point(1595, 384);
            btnManagerEnableDimensionsSQLLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            btnManagerEnableDimensionsSQLLoad.Name = "btnManagerEnableDimensionsSQLLoad";
            btnManagerEnableDimensionsSQLLoad.Size = new System.Drawing.Size(327, 54);
            btnManagerEnableDimensionsSQLLoad.TabIndex = 31;
            btnManagerEnableDimensionsSQLLoad.Text = "Load";
            btnManagerEnableDimensionsSQLLoad.UseVisualStyleBackColor = true;
            btnManagerEnableDimensionsSQLLoad.Click += new System.EventHandler(btnManagerEnableDimensionsSQLLoad_Click);

            chbManagerSignaturedDocument.AutoSize = true;
            chbManagerSignaturedDocument.Location = new System.Drawing.Point(16, 913);
            chbManagerSignaturedDocument.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            chbManagerSignaturedDocument.Name = "chbManagerSignaturedDocument";
            chbManagerSignaturedDocument.Size = new System.Drawing.Size(382, 36);
            chbManagerSignaturedDocument.TabIndex = 29;
            chbManagerSignaturedDocument.Text = "Enable Signing Document";
            chbManagerSignaturedDocument.UseVisualStyleBackColor = true;
            chbManagerSignaturedDocument.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            btnManagerSignaturedDocumentLoad.Enabled = false;
            btnManagerSignaturedDocumentLoad.Location = new System.Drawing.Point(761, 902);
            btnManagerSignaturedDocumentLoad.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            btnManagerSignaturedDocumentLoad.Name = "btnManagerSignaturedDocumentLoad";
            btnManagerSignaturedDocumentLoad.Size = new System.Drawing.Size(480, 54);
            btnManagerSignaturedDocumentLoad.TabIndex = 31;
            btnManagerSignaturedDocumentLoad.Text = "Load";
            btnManagerSignaturedDocumentLoad.UseVisualStyleBackColor = true;
            btnManagerSignaturedDocumentLoad.Click += new System.EventHandler(btnSignaturedDocument_Click);

            chbDeliveryEnableScannigItemDifferentWarehouse.AutoSize = true;
            chbDeliveryEnableScannigItemDifferentWarehouse.Location = new System.Drawing.Point(6, 446);
            chbDeliveryEnableScannigItemDifferentWarehouse.Margin = new System.Windows.Forms.Padding(6);
            chbDeliveryEnableScannigItemDifferentWarehouse.Name = "chbDeliveryEnableScannigItemDifferentWarehouse";
            chbDeliveryEnableScannigItemDifferentWarehouse.Size = new System.Drawing.Size(562, 28);
            chbDeliveryEnableScannigItemDifferentWarehouse.TabIndex = 35;
            chbDeliveryEnableScannigItemDifferentWarehouse.Text = "Enable scanning and adding Items from distinct Warehouses";
            chbDeliveryEnableScannigItemDifferentWarehouse.UseVisualStyleBackColor = true;
            chbDeliveryEnableScannigItemDifferentWarehouse.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            chbDeliveryNewDeliveryCustomerWarehouse.AutoSize = true;
            chbDeliveryNewDeliveryCustomerWarehouse.Dock = System.Windows.Forms.DockStyle.Fill;
            chbDeliveryNewDeliveryCustomerWarehouse.Location = new System.Drawing.Point(1057, 6);
            chbDeliveryNewDeliveryCustomerWarehouse.Margin = new System.Windows.Forms.Padding(6);
            chbDeliveryNewDeliveryCustomerWarehouse.Name = "chbDeliveryNewDeliveryCustomerWarehouse";
            chbDeliveryNewDeliveryCustomerWarehouse.Size = new System.Drawing.Size(1043, 28);
            chbDeliveryNewDeliveryCustomerWarehouse.TabIndex = 39;
            chbDeliveryNewDeliveryCustomerWarehouse.Text = "New Delivery: Customer-Warehouse workflow";
            chbDeliveryNewDeliveryCustomerWarehouse.UseVisualStyleBackColor = true;
            chbDeliveryNewDeliveryCustomerWarehouse.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            chbReturnEnableAddAttachment.AutoSize = true;
            chbReturnEnableAddAttachment.Dock = System.Windows.Forms.DockStyle.Fill;
            chbReturnEnableAddAttachment.Location = new System.Drawing.Point(11, 437);
            chbReturnEnableAddAttachment.Margin = new System.Windows.Forms.Padding(6);
            chbReturnEnableAddAttachment.Name = "chbReturnEnableAddAttachment";
            chbReturnEnableAddAttachment.Size = new System.Drawing.Size(2100, 28);
            chbReturnEnableAddAttachment.TabIndex = 0;
            chbReturnEnableAddAttachment.Text = "Enable adding attachments";
            chbReturnEnableAddAttachment.UseVisualStyleBackColor = true;
            chbReturnEnableAddAttachment.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            chbReturnPOEnableAddAttachment.AutoSize = true;
            chbReturnPOEnableAddAttachment.Location = new System.Drawing.Point(11, 395);
            chbReturnPOEnableAddAttachment.Margin = new System.Windows.Forms.Padding(6);
            chbReturnPOEnableAddAttachment.Name = "chbReturnPOEnableAddAttachment";
            chbReturnPOEnableAddAttachment.Size = new System.Drawing.Size(2100, 28);
            chbReturnPOEnableAddAttachment.TabIndex = 27;
            chbReturnPOEnableAddAttachment.Text = "Enable adding attachments";
            chbReturnPOEnableAddAttachment.UseVisualStyleBackColor = true;
            chbReturnPOEnableAddAttachment.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            tlpMain.ColumnCount = 4;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 313F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 313F));
            tlpMain.Controls.Add(this.btnClose, 3, 1);
            tlpMain.Controls.Add(this.tabControl1, 0, 0);
            tlpMain.Controls.Add(this.btnSave, 0, 1);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 0);
            tlpMain.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            tlpMain.Size = new System.Drawing.Size(2605, 1396);
            tlpMain.TabIndex = 8;

            chbDeliveryDisableTransaction.AutoSize = true;
            chbDeliveryDisableTransaction.Dock = System.Windows.Forms.DockStyle.Fill;
            chbDeliveryDisableTransaction.Location = new System.Drawing.Point(1057, 170);
            chbDeliveryDisableTransaction.Margin = new System.Windows.Forms.Padding(6);
            chbDeliveryDisableTransaction.Name = "chbDeliveryDisableTransaction";
            chbDeliveryDisableTransaction.Size = new System.Drawing.Size(1043, 29);
            chbDeliveryDisableTransaction.TabIndex = 44;
            chbDeliveryDisableTransaction.Text = "Disable transaction during save";
            chbDeliveryDisableTransaction.UseVisualStyleBackColor = true;
            chbDeliveryDisableTransaction.CheckedChanged += new System.EventHandler(CustomConfigSettingChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(2605, 1396);
            this.Controls.Add(tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "WMS Custom Configuration";

            tabControl1.ResumeLayout(false);
            tbpGRPO.ResumeLayout(false);
            tlpGRPO.ResumeLayout(false);
            tlpGRPO.PerformLayout();
            tbpGoodsReceipt.ResumeLayout(false);
            tlpGoodsReceipt.ResumeLayout(false);
            tlpGoodsReceipt.PerformLayout();
            tbpST.ResumeLayout(false);
            tlpStockTransfer.ResumeLayout(false);
            tlpStockTransfer.PerformLayout();
            tbpDelivery.ResumeLayout(false);
            tlpDelivery.ResumeLayout(false);
            tlpDelivery.PerformLayout();
            tbpPickAndPack.ResumeLayout(false);
            tbpPickAndPack.PerformLayout();
            tbpDispatchControl.ResumeLayout(false);
            tlpDispatch.ResumeLayout(false);
            tlpDispatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDispatchControlPackageCodeNumberOfScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDispatchControlVDANumberOfScan)).EndInit();
            tbpGoodsissue.ResumeLayout(false);
            tbpGoodsissue.PerformLayout();
            tbpSU.ResumeLayout(false);
            tbpSU.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSUCodeLength)).EndInit();
            tbpCommon.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCommonVDANumberOfScan)).EndInit();
            tbpScanningGeneral.ResumeLayout(false);
            tbpScanningGeneral.PerformLayout();
            tbpBatches.ResumeLayout(false);
            tbpBatches.PerformLayout();
            tbpStockCounting.ResumeLayout(false);
            tbpStockCounting.PerformLayout();
            gbOldStockCounting.ResumeLayout(false);
            gbOldStockCounting.PerformLayout();
            tbpReturn.ResumeLayout(false);
            tbpReturn.PerformLayout();
            tbpReturnPO.ResumeLayout(false);
            tbpReturnPO.PerformLayout();
            tbpProduction.ResumeLayout(false);
            tbcProduction.ResumeLayout(false);
            tbpPickReceipt.ResumeLayout(false);
            tbpPickReceipt.PerformLayout();
            tbpPickOrder.ResumeLayout(false);
            tbpPickOrder.PerformLayout();
            tbpSAPProductionReceipt.ResumeLayout(false);
            tbpSAPProductionReceipt.PerformLayout();
            tbpSAPProductionIssue.ResumeLayout(false);
            tbpSAPProductionIssue.PerformLayout();
            tbpSerialization.ResumeLayout(false);
            tbpSerialization.PerformLayout();
            tbpManager.ResumeLayout(false);
            tbpManager.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numManagerSemaphorWaitTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numManagerPackageInstructionConstanCountLayer)).EndInit();
            tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
