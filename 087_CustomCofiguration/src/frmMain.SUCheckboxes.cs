/*
 * Keeps a group of SU checkboxes in one shared checked state and gives many settings controls on
 * the form their Name strings. HandleSUcheckboxes adds chbSUHideSUOptions to groupOfSUCheckBoxes,
 * wires every member's Click to checkboxFromSUGroup_Click, then attaches CheckedChanged handlers
 * to four boxes through AddAdditionalActionsToSUCheckboxes. A click on any member copies its new
 * Checked value to every member, and each box that actually flips raises CheckedChanged, so those
 * handlers run for direct and synced changes alike. SetNamesForControlls is a flat run of Name
 * assignments grouped by feature area, where the string often differs from the field name.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Wires the group once per call. A second call would append chbSUHideSUOptions to
        /// groupOfSUCheckBoxes again and subscribe Click and the four CheckedChanged handlers
        /// again, so one click would run the sync loop and those handlers more than once.
        /// </summary>
        private void HandleSUcheckboxes()
        {
            // Added before the loop so this box gets the same Click wiring as the members
            // groupOfSUCheckBoxes already holds. If it is already in the collection, it ends up
            // listed twice with two Click subscriptions.
            groupOfSUCheckBoxes.Add(chbSUHideSUOptions);
            foreach (var cb in groupOfSUCheckBoxes)
            {
                // Click is used for the sync rather than CheckedChanged. Setting Checked from code
                // raises CheckedChanged but not Click, so the loop in checkboxFromSUGroup_Click
                // cannot re-enter itself through the members it updates.
                cb.Click += checkboxFromSUGroup_Click;
            }
            // The group sync listens to Click and these handlers listen to CheckedChanged. Because
            // the events differ, doing this step before or after the loop does not change which
            // handler runs first.
            AddAdditionalActionsToSUCheckboxes();
        }
        /// <summary>
        /// By the time Click is raised, a CheckBox with AutoCheck on has already toggled its own
        /// Checked value, so sender holds the new state. The cast assumes the handler is attached
        /// only to CheckBox controls. Example: members A (clicked, false to true), B (false) and C
        /// (true). A is set to true again and raises nothing. B flips to true and raises its
        /// CheckedChanged. C keeps true and raises no event.
        /// </summary>
        private void checkboxFromSUGroup_Click(object sender, EventArgs e)
        {
            foreach (var cb in groupOfSUCheckBoxes)
            {
                // The sender is a member too and is assigned its own current value. The Checked
                // setter raises CheckedChanged only when the value really changes, so this is a
                // no-op for the clicked box.
                cb.Checked = ((CheckBox)sender).Checked;
            }
        }
        /// <summary>
        /// CheckedChanged fires for user clicks and for the programmatic sets in
        /// checkboxFromSUGroup_Click alike. These handlers therefore also run when a box is flipped
        /// because another group member was clicked. On the clicked box itself, CheckedChanged runs
        /// during the toggle, before Click starts the group sync.
        /// </summary>
        private void AddAdditionalActionsToSUCheckboxes()
        {
            // chbSUHideSUOptions is always a group member, so this handler runs whenever a click
            // on any member changes this box's state.
            chbSUHideSUOptions.CheckedChanged += chbSUHideSUOptions_CheckedChanged;
            // The remaining three boxes are not added to groupOfSUCheckBoxes here. Their handlers
            // run on group clicks only if the boxes are already members; otherwise only their own
            // direct changes trigger them.
            chbPFPickReceiptSkipSUOptions.CheckedChanged += chbPFPickReceiptSkipSUOptions_CheckedChanged;
            chbGRPOHideSU.CheckedChanged += ChbGRPOHideSU_CheckedChanged;
            chbDeliveryHideSU.CheckedChanged += ChbDeliveryHideSU_CheckedChanged;
        }
        /// <summary>
        /// Assigns Control.Name for each settings control. In WinForms, key-based lookups such as
        /// Controls.Find or the ControlCollection string indexer match Name, so afterwards such a
        /// lookup needs the string set here, not the field identifier. The statements do not depend
        /// on each other, so their order and position between the region comments has no effect.
        /// Changing a string changes the key that control answers to. The region comments only
        /// group lines for reading.
        /// </summary>
        private void SetNamesForControlls()
        {
            //#region GRPO
            cmbGRPOShowPopUpDateFromBaseDocWithDateToday.Name = "GRPOShowPopUpDateFromBaseDocWithDateToday"; 
            // The assigned string says ShowPopUp while the field says Validation; Name holds the
            // string, not anything derived from the field.
            cmbGRPOValidationAddingNewItemWhenUseBaseDocument.Name = "GRPOShowPopUpAddingNewItemWhenUseBaseDocument";
            chbGRPOEnableAddAttachment.Name = "GRPOEnableAddAttachment";
            tbxGRPODefaultProject.Name = "GRPODefaultProject";
            chbGRPOShowProjects.Name = "ShowGRPOProjectSelection";
            cmbGRPOSelectWorkflowItemDetailsReturn.Name = "GRPOSelectWorkflowItemDetailsReturn";
            // This checkbox and chbGRPODraftOn receive names unrelated to their fields,
            // AllowNoGoodsReceiptDraft and TmpGoodsReceiptPO. The Delivery block uses the same
            // pattern.
            chbGRPOEnableDocumentsWithDrafts.Name = "AllowNoGoodsReceiptDraft";
            chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Name = "GRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument";
            chbGRPOEnableNegativeQuantityForUnmanagedItem.Name = "GRPOEnableNegativeQuantityForUnmanagedItem";
            chbGRPOEnableAddingItemWithEmptyBinCode.Name = "GRPOEnableAddingItemWithEmptyBinCode";
            chbGRPOForceManualQty.Name = "GRPOForceManualQty";
            chbGRPOScanDocNumBaseDocument.Name = "GRPOScanDocNumBaseDocument";
            chbGRPODraftOn.Name = "TmpGoodsReceiptPO";
            chbGRPOShowTaxDate.Name = "GRPOShowTaxDate";
            chbGRPOUsePurchaseUoMFromBaseDocument.Name = "GRPOUsePurchaseUoMFromBaseDocument";
            chbGRPOKeepSelectedBinLocation.Name = "GRPOKeepSelectedBinLocation";
            // Field and string are spelled differently here; only the string matters for a lookup
            // by name.
            chbGRPOHideSupplieerRefNo.Name = "GRPOHideSupplierRefNo";
            // chbGRPOHideSU is one of the four boxes that also get a CheckedChanged handler in
            // AddAdditionalActionsToSUCheckboxes.
            chbGRPOHideSU.Name = "GRPOHideSU";
            chbGRPOSkipStorageUnitDetails.Name = "GRPOSkipStorageUnitDetails";
            cmbGRPOCatchWeightQuantityDifferenceCorrection.Name = "GRPOCatchWeightQuantityDifferenceCorrection";
            chbGRPODoNotClearBatch.Name = "GRPODoNotClearBatch";
            chbGRPOAutoPopulateQtyFromBaseDoc.Name = "GRPOAutoPopulateQtyFromBaseDoc";
            // The field has no GRPO prefix, but the name is given one.
            chbScanQuantityForNoneManagedWithoutOpenForm.Name = "GRPOScanQuantityForNoneManagedWithoutOpenForm";
            chbGRPOShowCostDimensions.Name = "GRPOShowCostDimensions";

            // The blank line before these two GRPO validation combo boxes is layout only; they
            // belong to the same GRPO group.
            cmbGRPOValidationUpQtyItemWhenUseBaseDocument.Name = "GRPOValidationUpQtyItemWhenUseBaseDocument";
            cmbGRPOValidationExpiryDateItem.Name = "GRPOValidationExpiryDateItem";
            //#endregion
            //#region GoodsReceipt
            chbGoodsReceiptKeepSelectedBinLocation.Name = "GoodsReceiptKeepSelectedBinLocation";
            // In this block, field and string disagree on spelling GoodsReceipt in both
            // directions. Here only the string drops the final t; on the next two lines the field
            // drops it instead, and the second of those restores it in the string.
            chbGoodsReceiptShowCostDimensions.Name = "GoodsReceipShowCostDimensions";
            chbGoodsReceipEnableAddingItemWithEmptyBinCode.Name = "GoodsReceipEnableAddingItemWithEmptyBinCode";
            chbGoodsReceipEnableAddingItemDifferentWarehouse.Name = "GoodsReceiptEnableAddingItemDifferentWarehouse";
            chbGoodsReceipForceManualQty.Name = "GoodsReceiptForceManualQty";
            chbGoodsReceiptEnableSaveDocWhenDraftsOn.Name = "GoodsReceiptEnableSaveDocWhenDraftsOn";
            // This combo box and its GRPO, StockCounting, Return and PF counterparts share the
            // SelectWorkflowItemDetailsReturn suffix in their names.
            cmbGoodsReceiptSelectWorkflowItemDetailsReturn.Name = "GoodsReceiptSelectWorkflowItemDetailsReturn";
            chbGoodsReceiptEnableSaveToDraft.Name = "GoodsReceiptEnableSaveToDraft";
            chbGoodsReceiptShowProjectSelection.Name = "GoodsReceiptShowProjectSelection";
            tbxGoodsReceiptDefaultProject.Name = "GoodsReceiptDefaultProject";
            //#endregion
            //#region StockTransfer
            chbStockTransferCannotPickMoreOnTransfer.Name = "StockTransferBlockTransferMoreThanOnRequest";
            chbStockTransferForceManualQty.Name = "StockTransferForceManualQty";
            // This name drops the ST prefix of its field entirely, while the name on the next line
            // keeps ST.
            chbSTDismissInventoryTransferRequestBeforeCloseDocument.Name = "DismissInventoryTransferRequestBeforeCloseDocument";
            chbSTCloseDismissInventoryTransferRequestDocument.Name = "STCloseDismissInventoryTransferRequestDocument";
            chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Name = "StockTransferBlockedAddingNewItemWhenUseBaseDocument";
            chbStockTransferSkipDestinationWhsAndBinSelection.Name = "StockTransferSkipDestinationWhsAndBinSelection";
            chbStockTransferScanDocNumBaseDocument.Name = "StockTransferScanDocNumBaseDocument";
            // These two names keep the chb prefix of their fields, unlike most names in this
            // method.
            chbStockTransferSkipSAPAllocationQuantity.Name = "chbStockTransferSkipSAPAllocationQuantity";
            chbStockTransferSkipPFAllocationQuantity.Name = "chbStockTransferSkipPFAllocationQuantity";
            chbStockTransferShowProjectSelection.Name = "StockTransferShowProjectSelection";
            tbxStockTransferDefaultProject.Name = "StockTransferDefaultProject";
            chbStockTransferShowCostDimensions.Name = "StockTransferShowCostDimensions";
            chbStockTransferUseSalesUoM.Name = "StockTransferUseSalesUoM";
            chbStockTransferAskWhenMulitipleItem.Name = "StockTransferAskWhenMulitipleItem";
            chbStockTransferDisableAutoFromBinWhenScanning.Name = "StockTransferDisableAutoFromBinWhenScanning";
            chbStockTransferAutoPopulateQtyFromBaseDoc.Name = "StockTransferAutoPopulateQtyFromBaseDoc";
            chbStockTransferMoveOnlyIndex.Name = "StockTransferMoveOnlyIndex";
            chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.Name = "StockTransferMoveFullyPickedLinesToTheBottomOfTheList";
            // chbStockTransferHideSU only receives a name here; unlike the GRPO and Delivery
            // HideSU boxes, it gets no CheckedChanged handler in this file.
            chbStockTransferHideSU.Name = "StockTransferHideSU";
            //#endregion
            //#region Delivery
            chbDeliveryNotAddItemWghenScan.Name = "DeliveryPreventAddItemOnScan";
            chbDeliveryHideScannedSUOnItemList.Name = "DeliverySUHideScannedOnItemList";
            cbxDeliverySUValidation.Name = "DeliverySUValidationRule";
            chbDeliveryBlockIssueMoreThanOnOrder.Name = "DeliveryBlockIssueMoreThanOnOrder";
            chbDeliveryWorkflowType.Name = "DeliveryWorkflowType";
            chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Name = "DeliveryPickOnlyPreSelectedBatchesAndSerials";
            tbxDeliveryDefaultProject.Name = "DeliveryDefaultProject";
            chbDeliveryProjectSelection.Name = "ShowDeliveryProjectSelection";
            // This is the same draft pair as GRPO: EnableDocumentsWithDrafts becomes
            // AllowNoDeliveryDraft and EnableDrafts becomes TmpDelivery.
            chbDeliveryEnableDocumentsWithDrafts.Name = "AllowNoDeliveryDraft";
            chbDeliveryEnableDrafts.Name = "TmpDelivery";
            // This name keeps the chb prefix of its field.
            chbDeliveryPartScanBlockCode.Name = "chbDeliveryPartScanBlockCode";
            chbDeliveryEnableScannigItemDifferentWarehouse.Name = "DeliveryEnableScannigItemDifferentWarehouse";
            chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Name = "DeliverycWhenUsingPickListPickOnlyPreSelectedBatches";
            chbDeliveryScanDocNumBaseDocument.Name = "DeliveryScanDocNumBaseDocument";
            chbDeliveryShowCostDimensions.Name = "DeliveryShowCostDimensions";
            chbDeliveryUseSalesUoMFromBaseDocument.Name = "DeliveryUseSalesUoMFromBaseDocument";
            chbDeliverySkipStorageUnitDetails.Name = "DeliverySkipStorageUnitDetails";
            // chbDeliveryHideSU is one of the four boxes that also get a CheckedChanged handler in
            // AddAdditionalActionsToSUCheckboxes.
            chbDeliveryHideSU.Name = "DeliveryHideSU";
            chbDeliveryEnableAddAttachment.Name = "DeliveryEnableAddAttachment";
            chbDeliveryEnablePackingSlip.Name = "DeliveryEnablePackingSlip";
            // Neither the field nor the name carries the Delivery prefix, although the assignment
            // sits in the Delivery group.
            chbDisplaySUOnlyWithItemFromBaseDocument.Name = "DisplaySUOnlyWithItemFromBaseDocument";
            chbDeliveryHideCustomerRefNo.Name = "DeliveryHideCustomerRefNo";
            chbDeliverySkipSAPAllocationQuantity.Name = "DeliverySkipSAPAllocationQuantity";
            cmbDeliveryFreightType.Name = "DeliveryFreightType";        
            // The field starts with chbSU, but the name starts with Delivery and adds Stay. Search
            // by the string when tracing where this setting is read.
            chbSUOnExistingSUListAfterPickingOrScaning.Name = "DeliveryStayOnExistingSUListAfterPickingOrScaning";
            chbDeliveryDisableTransaction.Name = "DeliveryDisableTransaction";
            //#endregion
            //#region PickAndPack
            cmbPickAndPackWorkflowType.Name = "PickAndPackWorkflowType";
            chbPickAndPackPickItemOnlyUseScanner.Name = "PickAndPackPickItemOnlyUseScanner";
            chbPickAndPackForceManualQty.Name = "PickAndPackForceManualQty";
            cmbPickAndPackAfterScanningReturn.Name = "PickAndPackAfterScanningReturn";
            // chbPickAndPackHideSU gets no CheckedChanged handler in this file.
            chbPickAndPackHideSU.Name = "PickAndPackHideSU";

            //#endregion
            //#region DispatchControl
            chbDispatchControlBPVerifyPartNumbers.Name = "DispatchControlCustomerVerifyPartNumbers";
            tbxDispatchControlVerifyPartnumberBPs.Name = "DispatchControlVerifyPartNumbersCardCodes";
            chbDispatchControlVerificationAllBusinessPartners.Name = "DispatchControlVerificationAllBusinessPartners";
            // This name adds chb and Common even though the field has neither; lookups must use
            // this exact string.
            chbDispatchControlScanDocNumDelivery.Name = "chbCommonDispatchControlScanDocNumDelivery";
            numDispatchControlVDANumberOfScan.Name = "DispatchControlVDANumberOfScan";
            tbxDispatchControlExtraVieldOfScan.Name = "DispatchControlExtraVieldOfScan";
            chbDispatchControlCheckItemViaQuantityPerPackage.Name = "DispatchControlCheckItemViaQuantityPerPackage";
            chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Name = "DispatchControlDontCheckItemWhenPackageNumberNotFilledUp";
            chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Name = "DispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber";
            chbDispatchControlCheckOnlyForItem.Name = "DispatchControlCheckOnlyForItem";
            // ExtraVield in the field becomes ExtraField in this string, while the
            // ExtraVieldOfScan name two lines up keeps Vield.
            tbxDispatchControlExtraVieldScanPrefix.Name = "DispatchControlExtraFieldScanPrefix";
            chbDispatchControlCheckQuantity.Name = "DispatchControlCheckQuantity";
            //Dispatch Control SU options
            numDispatchControlPackageCodeNumberOfScan.Name = "DispatchControlPackageCodeNumberOfScan";
            // This name keeps the full tbx field name, unlike its neighbours.
            tbxDispatchControlPackageNumberExtraVieldOfScan.Name = "tbxDispatchControlPackageNumberExtraVieldOfScan";
            tbxDispatchControlPackageNumberExtraVieldScanPrefix.Name = "DispatchControlPackageNumberExtraVieldScanPrefix";
            chbDispatchControlBPVerifyPackageNumber.Name = "DispatchControlBPVerifyPackageNumber";
            tbxDispatchControlVerifyPackageNumberBPs.Name = "DispatchControlVerifyPackageNumbersCardCodes";
            chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Name = "DispatchControlVerifyBPPartNumberForFirstItemInSU";
            //#endregion
            //#region GoodsIssue
            chbGoodsIssueForceManualQty.Name = "GoodsIssueForceManualQuantity";
            chbGoodsIssueShowDimensions.Name = "GoodsIssueShowCostDimensions";
            tbxGoodsIssueDefualtProject.Name = "GoodsIssueDefaultProject";
            chbGoodsIssueProjectSelection.Name = "ShowGoodsIssueProjectSelection";
            chbGoodsIssueHideSU.Name = "GoodsIssueHideSU";
            // These three SU controls sit under the GoodsIssue region comment, but their names
            // carry the SU prefix, not GoodsIssue.
            chbSUAddOnlyContentWhenAddSuToSu.Name = "SUTakeContentWhenAddSUToAnotherSU";
            cmbSUFifiType.Name = "SUFIFIType";
            chbSUShowLocationInfoOnDelivery.Name = "SUShowLocationInfoOnDelivery";
            //#endregion
            //#region SU operations options
                numSUCodeLength.Name = "SUCodeLength";
            chbSUHideContinueSU.Name = "SUHideContinueSU";
            // This is the box HandleSUcheckboxes adds to groupOfSUCheckBoxes. Its name drops the
            // chbSU prefix and becomes HideSUOptions.
            chbSUHideSUOptions.Name = "HideSUOptions";
            chbSUEnableShowAndEditUDFinSUInFo.Name = "SUEnableShowAndEditUDFinSUInFo";
            // This name keeps the chb prefix of its field.
            chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Name = "chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo";
            tbxSUBarCodeExtraFieldScanSUInfo.Name = "SUBarCodeExtraFieldScanSUInfo";
            chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.Name = "SUCopyCardCodeEveryTimeNewGRPOIsAdded";
            cmbSUAfterScanningReturn.Name = "SUAfterScanningReturn";
            chbSUEnableCustomerSelectionOnNewSUInSUOperations.Name = "SUEnableCustomerSelectionOnNewSUInSUOperations";
            tbxSUFIFOAuthorizationOnlyWhs.Name = "SUFIFOAuthorizationOnlyWhs";
            tbxNewSUAttributeSelect.Name = "NewSUAttributeSelect";
            cmbSUChooseWhatSeeInMainListItem.Name = "SUChooseWhatSeeInMainListItem";
            // The two SU FIFO confirmation fields get BatchQueue names rather than SU names.
            chbSUBatchesFIFOConfirmation.Name = "BatchQueueUseAuthorization";
            tbxSUFIFOBreakConfirmationLogin.Name = "BatchQueueBreakconfimationLogin";
            //Pick And Pack operations
            chbSUPickAndPackPickItemOnlyFromBaseDocument.Name = "SUPickAndPackPickItemOnlyFromBaseDocument";
            //setting SU edit options on one place - WHS Info
            chbSUBlockSUEditionOnWHSInfo.Name = "SUBlockSUEditionOnWHSInfo";
            //#endregion
            chbQuickSuTransferSUOnlyByScanning.Name = "QuickSuTransferSUOnlyByScanning";


            //#region Common

            numCommonVDANumberOfScan.Name = "CommonVDANumberOfScan";
            // The field says Varify and BPs; the name says Verify and CardCodes.
            tbxCommonVarifyPartnumberBPs.Name = "CommonVerifyPartNumbersCardCodes";
            // This textbox and the checkbox on the next line both get CommonSUVerifySULabels-style
            // names, with the textbox ending in CardCodes.
            tbxCommonVerifySULabels.Name = "CommonSUVerifySuLabelsCardCodes";
            chbCommonSULabelVerification.Name = "CommonSUVerifySULabels";
            chbCommonBPVerifyPartNumbers.Name = "CommonCustomerVerifyPartNumbers";
            chbPDCSwitch.Name = "PDCSwitch";
            chbCommonLogTimeContent.Name = "CommonLogTimeContent";
            // This checkbox name adds Check in front of the web-address name used by the textbox
            // on the next line. The second web-address checkbox and textbox pair further down
            // repeats this pattern.
            chbCommonWebAdressNorraZo.Name = "CommonCheckWebAdressNorraZo";
            tbxCommonWebAdressNorraZo.Name = "CommonWebAdressNorraZo";
            chbCommonPrinterNameForUserSettingsInSAP.Name = "CommonPrinterNameForUserSettingsInSAP";
            chbCommonSetAvailableQuantityInWorkflowQuantity.Name = "CommonSetAvailableQuantityInWorkflowQuantity";
            chbCommonShowPrintngButtons.Name = "CommonShowPrintngButtons";
            chbCommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty.Name = "CommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty";
            chbCommonVerifyBPPartNumberForFirstItemInSUOnDelivery.Name = "CommonVerifyBPPartNumberForFirstItemInSUOnDelivery";
            chbCommonRequiredChoiceOfThePrinter.Name = "CommonRequiredChoiceOfThePrinter";
            chbCommonGetPrinterNameFromSQLQueryInNorraZoTransaction.Name = "CommonGetPrinterNameFromSQLQueryInNorraZoTransaction";
            chbCommonChoosePrinterOnClientWMSEachTimeNewUserLogin.Name = "CommonChoosePrinterOnClientWMSEachTimeNewUserLogin";
            chbCommonDraftSaveQtyOnlyPickedItems.Name = "CommonDraftSaveQtyOnlyPickedItems";
            chbCommonSetDocumentSeriesOnFirstScreen.Name = "CommonSetDocumentSeriesOnFirstScreen";
            // This is the second checkbox and textbox pair using the Check prefix, as above.
            chbCommonWebAdressCTWeightService.Name = "CommonCheckWebAdressCTWeightService";
            tbxCommonWebAdressCTWeightService.Name = "CommonWebAdressCTWeightService";
            chbCommonDeleteDraftAfterSaveAsDocument.Name = "CommonDeleteDraftAfterSaveAsDocument";
            chbCommonEnableNegativeQtyOnUDF.Name = "CommonEnableNegativeQtyOnUDF";
            chbCommonBlockManualChangeQuantity.Name = "CommonBlockManualChangeQuantity";
            chbCommonWeightScaleAutoCompleteQty.Name = "CommonWeightScaleAutoCompleteQty";
            chbCommonSkipNoneItemAllocationQuantity.Name = "CommonSkipNoneItemAllocationQuantity";
            //#endregion
            tbxCommonClientConncetionTimeOut.Name = "CommonClientConncetionTimeOut";
            // These two textboxes sit after the Common region comment ends, yet both get
            // Common-prefixed names.
            tbxOpenTelemetryEndpointUrl.Name = "CommonOpenTelemetryEndpointUrl";
            //#region ScanningGeneral
            chbScanningGeneralCheckBatchAndSerialWhenScanItem.Name = "CommonCheckBatchOrSerialWhenScanItem";
            chbScanningGeneralPartNumberWhenScanItem.Name = "CommonPartNumberWhenScanItem";
            chbScanningGeneralGS1ScannnerStartTrimZeroWhenUsePrefixGTIN.Name = "CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN";
            chbScanningGeneralConfirmQtyWhenScanData.Name = "CommonConfirmQtyWhenScanData";
            chbScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate.Name = "ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate";
            tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.Name = "ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator";
            chbScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt.Name = "ScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt";
            // The string repeats ScanningGeneral twice; a lookup must use it exactly as written.
            cmbScanningGeneralCopyFieldBatchToEnum.Name = "ScanningGeneralScanningGeneralCopyFieldBatchToEnum";
            // This Manager-prefixed combo box sits in the ScanningGeneral group and keeps its
            // Manager prefix in the name.
            cmbManagerWorkManUsersGroup.Name = "ManagerWorkManUsersGroup";
            chbScanningGeneralMultiSelectOrderByScanning.Name = "ScanningGeneralMultiSelectOrderByScanning";
            tbxScanningTwoDigitYearMax.Name = "ScanningGeneralTwoDigitYearMax";
            chbBatchesEnableChangeStatusBatchInBatchInfo.Name = "BatchesEnableChangeStatusBatchInBatchInfo";
            //#endregion
            //#region StockCounting
            chbStockCountingScanDocNum.Name = "StockCountingScanDocNum";
            cmbStockCountingSelectWorkflowItemDetailsReturn.Name = "StockCountingSelectWorkflowItemDetailsReturn";
            // This name keeps the short SC prefix of its field, while its neighbours use
            // StockCounting.
            chbSCDemonstrateSpecificMessageAfterAddingBatch.Name = "SCDemonstrateSpecificMessageAfterAddingBatch";
            chbStockCountingForceManualQty.Name = "StockCountingForceManualQty";
            chbStockCountingHideInWhsQtyInfo.Name = "StockCountingHideInWhsQtyInfo";
            chbStockCountingAfterUpdateLineMarkAsCounted.Name = "StockCountingAfterUpdateLineMarkAsCounted";
            chbStockCountingCheckAutomaticallyChooseBinForBatch.Name = "StockCountingCheckAutomaticallyChooseBinForBatch";
            chbStockCountingUseOldStockCounting.Name = "StockCountingUseOldStockCounting";
            chbStockCountingAutoAddSUContent.Name = "StockCountingAutoAddSUContent";
            chbStockCountingFillSUContentDuringSavingToSAP.Name = "StockCountingFillSUContentDuringSavingToSAP";
            //#endregion
            //#region Return
            cmbReturnSelectWorkflowItemDetailsReturn.Name = "ReturnSelectWorkflowItemDetailsReturn";
            cmbReturnAutoSelectLocationToReturn.Name = "ReturnAutoSelectLocationToReturn";
            chbReturnEnableAddingItemDifferentWarehouse.Name = "ReturnEnableAddingItemDifferentWarehouse";
            chbReturnForceManualQty.Name = "ReturnForceManualQty";
            chbReturnScanDocNumDelivery.Name = "ReturnScanDocNumDelivery";
            chbReturnItemOnlyFromBaseDocument.Name = "ReturnItemOnlyFromBaseDocument";
            chbReturnItemOnlyFromBaseDocumentOnDrafts.Name = "ReturnItemOnlyFromBaseDocumentOnDrafts";
            chbReturnNewReturnCustomerWarehouse.Name = "ReturnNewReturnCustomerWarehouse";
            chbReturnShowCostDimensions.Name = "ReturnShowCostDimensions";
            chbReturnEnableSaveDocWhenDraft.Name = "ReturnEnableSaveDocWhenDraft";
            chbReturnEnableSaveToDraft.Name = "ReturnEnableSaveToDraft";
            chbReturnEnableAddAttachment.Name = "ReturnEnableAddAttachment";
            cmbReturnDisplayBatches.Name = "ReturnDisplayBatches";

            // The ReturnPO block mirrors the Return block above, but has no
            // AutoSelectLocationToReturn counterpart. It uses GoodsReceiptPO where Return uses
            // Delivery and Supplier where Return uses Customer, and lists DisplayBatches before
            // EnableAddAttachment.
            cmbReturnPOSelectWorkflowItemDetailsReturn.Name = "ReturnPOSelectWorkflowItemDetailsReturn";
            chbReturnPOEnableAddingItemDifferentWarehouse.Name = "ReturnPOEnableAddingItemDifferentWarehouse";
            chbReturnPOForceManualQty.Name = "ReturnPOForceManualQty";
            chbReturnPOScanDocNumGoodsReceiptPO.Name = "ReturnPOScanDocNumGoodsReceiptPO";
            chbReturnPOItemOnlyFromBaseDocument.Name = "ReturnPOItemOnlyFromBaseDocument";
            chbReturnPOItemOnlyFromBaseDocumentOnDrafts.Name = "ReturnPOItemOnlyFromBaseDocumentOnDrafts";
            chbReturnPONewReturnSupplierWarehouse.Name = "ReturnPONewReturnSupplierWarehouse";
            chbReturnPOShowCostDimensions.Name = "ReturnPOShowCostDimensions";
            chbReturnPOEnableSaveDocWhenDraft.Name = "ReturnPOEnableSaveDocWhenDraft";
            chbReturnPOEnableSaveToDraft.Name = "ReturnPOEnableSaveToDraft";
            cmbReturnPODisplayBatches.Name = "ReturnPODisplayBatches";
            chbReturnPOEnableAddAttachment.Name = "ReturnPOEnableAddAttachment";
            //#endregion
            //#region PFReceipt
            chbPFPickReceiptDoNotCreateGoodsReceipt.Name = "PFPickReceiptDoNotCreateGoodsReceipt";
            chbPFPickReceiptForceManualQuantityConfirmation.Name = "PFPickReceiptForceManualQuantityConfirmation";
            // AlwaysDefaultBin in the field becomes AlwaysToDefaultBin in the name.
            chbPFPickReceiptAlwaysDefaultBin.Name = "PFPickReceiptAlwaysToDefaultBin";
            cmbPFPickReceiptSUDefaultAction.Name = "PFPickReceiptSUDefaultAction";
            chbPFEnableReceiptFromProductionOnDataLvl.Name = "PFEnableReceiptFromProductionOnDataLvl";
            chbPFEnableReceiptEnableSelectEmployee.Name = "PFEnableReceiptEnableSelectEmployee";

            chbPickReceiptShowOnlyPickedItems.Name = "PickReceiptShowOnlyPickedItems";
            // The short field chbNoBatchGen gets a long descriptive name without the PF prefix.
            chbNoBatchGen.Name = "DoNotGenBatchOnPickReceiptOnSave";
            chbPFCopyAvailableQuantitiesPickReceipt.Name = "PFCopyAvailableQuantitiesPickReceipt";
            // The field says SelectWorkflowItemDetailsReturn, but the name says
            // AfterScanningReturn and drops the t of Receipt.
            cmbPFPickReceiptSelectWorkflowItemDetailsReturn.Name = "PFPickReceipAfterScanningReturn";
            chbPFPickReceiptCreateNewPickListWhenAddNewMOR.Name = "PFPickReceiptCreateNewPickListWhenAddNewMOR";
            // The field ends in PickBatch, while the name ends in ItemIsPicked.
            chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Name = "PFPickReceiptDontUpdatePickListEachTimeWhenItemIsPicked";
            chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.Name = "PFPickReceiptCleanBatchSerialAndQuantityAfterPick";
            chbPFPickReceiptShowOnlyFinalGoodItem.Name = "PFPickReceiptShowOnlyFinalGoodItem";
            chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.Name = "PFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations";
            chbPFPickReceiptKeepSelectedBinLocation.Name = "PFPickReceiptKeepSelectedBinLocation";
            chbPFBlockCreationNewPickReceipts.Name = "PFBlockCreationNewPickReceipts";
            // chbPFPickReceiptSkipSUOptions is one of the four boxes that also get a
            // CheckedChanged handler in AddAdditionalActionsToSUCheckboxes.
            chbPFPickReceiptSkipSUOptions.Name = "PFPickReceiptSkipSUOptions";
            chbPFPickReceiptScanDocNumBaseDocument.Name = "PFPickReceiptScanDocNumBaseDocument";
            cmbPFPickReceiptPopUpTimerCheckPoint.Name = "PFPickReceiptPopUpTimerCheckPoint";
            chbPFPickReceiptDoNotSaveAfterScan.Name = "PFPickReceiptDoNotSaveAfterScan";
            //#endregion
            //#region PickOrder
            chbPFBlockIssueMoreThanOnOrder.Name = "PFBlockIssueMoreThanOnOrder";
            chbPFPickOrderScanDocNumBaseDocument.Name = "PFPickOrderScanDocNumBaseDocument";
            chbPFCopyAvailableQuantitiesPickOrder.Name = "PFCopyAvailableQuantitiesPickOrder";
            // The PickOrder names follow their fields except for the type prefix; block-creation
            // and copy-quantity options mirror the PickReceipt ones.
            chbPFBlockCreationNewPickOrders.Name = "PFBlockCreationNewPickOrders";
            cmbPFPickOrderAfterScanningReturn.Name = "PFPickOrderAfterScanningReturn";
            cmbPFPickOrderPopUpTimerCheckPoint.Name = "PFPickOrderPopUpTimerCheckPoint";
            chbPFPickOrderEnableSubstitutesItem.Name = "PFPickOrderEnableSubstitutesItem";
            chbPFPickOrderDoNotCreateGoodsIssue.Name = "PFPickOrderDoNotCreateGoodsIssue";
            //#endregion
            //#region SAPProductionReceipt
            cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.Name = "SAPProductionReceiptSelectWorkflowItemDetailsReturn";
            chbSAPProductionReceiptForceManualQty.Name = "SAPProductionReceiptForceManualQty";
            chbSAPProductionReceiptScanDocNumBaseDocument.Name = "SAPProductionReceiptScanDocNumBaseDocument";
            chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.Name = "SAPProductionReceiptEnableAddingItemWithEmptyBinCode";
            // These two names drop the SAP prefix and reword the option, and the second spells
            // Recept.
            chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.Name = "ProductionReceiptDoNotAllowQtyMoreThanOnOrder";
            chbSAPProductionReceiptAllowOnlyOneBatch.Name = "ProductionReceptAllowOnlyOneBatch";
            chbSAPProductionReceiptKeepSelectedBinLocation.Name = "SAPProductionReceiptKeepSelectedBinLocation";
            // Production Issue
            chbSAPProductionIssueSkipWarehouseSelection.Name = "SAPProductionIssueSkipWarehouseSelection";
            chbSAPProductionIssueBlockIssueMoreThanOnOrder.Name = "SAPProductionIssueBlockIssueMoreThanOnOrder";
            // This control sits after the Production Issue comment, but its name is a
            // ProductionReceipt one.
            chbProductionReceptEnableTmpDataStore.Name = "ProductionReceiptEnableTmpDataStore";
            //#endregion
            chbSAPProductionIssueScanDocNumBaseDocument.Name = "SAPProductionIssueScanDocNumBaseDocument";
            //#region Serialization
            chbSerializationEnable.Name = "SerializationEnabled";
            chbSerializationReUseStorageUnit.Name = "SerializationReUseStorageUnit";
            chbSerializationShowPrintStorageUnitButton.Name = "SerializationShowPrintStorageUnitButton";
            chbSerializationPossibilityFillUpSSCCCodeManually.Name = "SerializationPossibilityFillUpSSCCCodeManually";
            chbSerializationPossibilityChangeSSCCCode.Name = "SerializationPossibilityChangeSSCCCode";
            chbSerializationAlwaysDoProcessVerification.Name = "SerializationAlwaysDoProcessVerification";
            chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Name = "SerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument";
            chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Name = "SerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument";
            //#endregion
            //#region Manager
            //#region AdditionalHeaderFields
            chbManagerEnableAdditionalHeaderFields.Name = "ManagerEnableBaseDocHeaderInfoSQL";

            // The field's SapLineFields becomes EnableAdditionalSapLineFields; the header-fields
            // checkbox above is likewise renamed to BaseDocHeaderInfoSQL.
            chbManagerSapLineFields.Name = "ManagerEnableAdditionalSapLineFields";
            chbManagerEnableNewSUHeader.Name = "ManagerEnableNewSUHeader";
            chbUDFEnableUDFManager.Name = "UDFEnableUDFManager";
            //#endregion
            //#region WorkflowManager
            chbManagerWorkflowManagerEnable.Name = "ManagerWorkflowEnable";
            //#endregion
            //#region Semaphor
            chbManagerSemaphorEnable.Name = "ManagerSemaphorEnable";
            // The wait-time checkbox and the numeric control on the next line are told apart only
            // by the Enable and Value suffixes in their names.
            chbManagerSemaphorWaitTime.Name = "ManagerSemaphorWaitTimeEnable";
            numManagerSemaphorWaitTime.Name = "ManagerSemaphorWaitTimeValue";
            chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Name = "ManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest";
            //#endregion
            chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Name = "ManagerExtraFieldSQLInMainListItemOnTransaction";
            // Each of these two names matches its field without the chb prefix.
            chbManagerBatchQueueManagerEnable.Name = "ManagerBatchQueueManagerEnable";
            chbManagerCustomQueryEnabled.Name = "ManagerCustomQueryEnabled";
            //#region SAPAValidation
            chbManagerCheckPointValidationEnabled.Name = "ManagerCheckPointValidationEnabled";
            //#endregion
            //#region DispatchControlManager
            //#region PackageInstruction
            chbManagerPackageInstructionConstantCountLayer.Name = "ManagerPackageInstructionConstantCountLayerChecked";
            numManagerPackageInstructionConstanCountLayer.Name = "ManagerPackageInstructionContantCountLayerValue";
            //#endregion
            //#endregion
            chbManagerEnableDimensionsSQL.Name = "ManagerEnableDimensionsSQL";
            //#endregion
            chbManagerSignaturedDocument.Name = "ManagerEnableSignaturedDocument";
        }
    }
}
