/*
 * Loads every stored configuration value into the form's controls when the form is built, and
 * writes nothing back. Each setting is fetched by key from the configuration reader the
 * constructor creates: checkboxes take ReadBoolValue, text boxes take ReadValue as is, and most
 * combos are bound to a Key/Value list of an enum's descriptions and then selected with the stored
 * enum cast to int. Numeric fields parse their text and fall back to a fixed default when parsing
 * fails or the number is out of range. Enabled states that depend on other settings are set only
 * after those settings are loaded, and a few helper methods run last to align the dependent
 * controls.
 */
using System;
using System.Windows.Forms;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;
using CylaLia.Tools;
using Tools = CylaLia.Tools;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs once from the constructor while _beforeInit is still true, so any handler already
        /// attached to these controls fires as each Checked, Text or SelectedValue is set and can
        /// use that flag to ignore load-time changes. Statements within a section can be reordered
        /// only where no later Enabled line reads the control being moved.
        /// </summary>
        private void InitUI()
        {
            // "TmpGoodsReceiptPO" is the drafts switch for goods receipt PO. The key names do not
            // always follow the checkbox names, so keep each key as it is stored.
            chbGRPODraftOn.Checked = _configReader.ReadBoolValue("TmpGoodsReceiptPO");
            // The control speaks of enabling documents with drafts, but the stored key is
            // AllowNoGoodsReceiptDraft, so the pairing between control and key must come from this
            // line and not from the names.
            chbGRPOEnableDocumentsWithDrafts.Checked =
                _configReader.ReadBoolValue("AllowNoGoodsReceiptDraft");
            // Every boolean read goes straight into Checked. Nothing in this method supplies its
            // own default, so whatever ReadBoolValue returns for a key that was never saved
            // becomes the initial state.
            chbGRPOShowProjects.Checked = _configReader.ReadBoolValue("ShowGRPOProjectSelection");
            // The project code is shown exactly as ReadValue returns it, with no trimming or
            // validation. An empty result leaves the text box empty.
            tbxGRPODefaultProject.Text = _configReader.ReadValue("GRPODefaultProject");
            // The key is identical to the control name without its "chb" prefix, which is the
            // usual pairing in this method. The lines that break this pattern are the ones to
            // check when adding or renaming a setting.
            chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument.Checked =
                _configReader.ReadBoolValue("GRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument");
            // Each boolean option is read once, here, and ReadBoolValue is called once for every
            // such line.
            chbGRPOForceManualQty.Checked =
                _configReader.ReadBoolValue("GRPOForceManualQty");
            // Several transactions have their own ScanDocNumBaseDocument key (GRPO, Delivery,
            // StockTransfer, PF pick receipt and order, production issue and receipt). They are
            // stored separately, so one checkbox never drives another.
            chbGRPOScanDocNumBaseDocument.Checked = _configReader.ReadBoolValue("GRPOScanDocNumBaseDocument");
            chbGRPOEnableAddingItemWithEmptyBinCode.Checked = _configReader.ReadBoolValue("GRPOEnableAddingItemWithEmptyBinCode");
            chbGRPOEnableNegativeQuantityForUnmanagedItem.Checked = _configReader.ReadBoolValue("GRPOEnableNegativeQuantityForUnmanagedItem");

            // This method assigns no DisplayMember or ValueMember to this combo before binding, so
            // the int selected on the next statement is matched through whatever members the combo
            // already holds.
            cmbGRPOSelectWorkflowItemDetailsReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.ReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.ReturnWorkflowEnum>(); ;
            // The enum read from the configuration is cast to int because the bound items expose
            // their values as int. An uncast enum would not match any item.
            cmbGRPOSelectWorkflowItemDetailsReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.ReturnWorkflowEnum>("GRPOSelectWorkflowItemDetailsReturn");
            // The four combos from here down share PopUpActionOptionsEnum as their item list, but
            // each reads its own key, so every combo keeps an independent saved choice.
            cmbGRPOShowPopUpDateFromBaseDocWithDateToday.DataSource = Tools.EnumUtils<PopUpActionOptionsEnum>.GetDescriptionsWithValues<PopUpActionOptionsEnum>();
            cmbGRPOShowPopUpDateFromBaseDocWithDateToday.SelectedValue = (int)_configReader.ReadEnumValue<PopUpActionOptionsEnum>("GRPOShowPopUpDateFromBaseDocWithDateToday");
            // The combo is named for validation, but its key is
            // GRPOShowPopUpAddingNewItemWhenUseBaseDocument. The key is what connects it to the
            // stored value.
            cmbGRPOValidationAddingNewItemWhenUseBaseDocument.DataSource = Tools.EnumUtils<PopUpActionOptionsEnum>.GetDescriptionsWithValues<PopUpActionOptionsEnum>();
            cmbGRPOValidationAddingNewItemWhenUseBaseDocument.SelectedValue = (int)_configReader.ReadEnumValue<PopUpActionOptionsEnum>("GRPOShowPopUpAddingNewItemWhenUseBaseDocument");
            cmbGRPOValidationUpQtyItemWhenUseBaseDocument.DataSource = Tools.EnumUtils<PopUpActionOptionsEnum>.GetDescriptionsWithValues<PopUpActionOptionsEnum>();
            cmbGRPOValidationUpQtyItemWhenUseBaseDocument.SelectedValue = (int)_configReader.ReadEnumValue<PopUpActionOptionsEnum>("GRPOValidationUpQtyItemWhenUseBaseDocument");
            cmbGRPOValidationExpiryDateItem.DataSource = Tools.EnumUtils<PopUpActionOptionsEnum>.GetDescriptionsWithValues<PopUpActionOptionsEnum>();
            cmbGRPOValidationExpiryDateItem.SelectedValue = (int)_configReader.ReadEnumValue<PopUpActionOptionsEnum>("GRPOValidationExpiryDateItem");
            // Attachment options are per transaction. This one is the GRPO switch, and the
            // delivery, return and return PO variants read their own keys further down.
            chbGRPOEnableAddAttachment.Checked = _configReader.ReadBoolValue("GRPOEnableAddAttachment");
            chbGRPOShowTaxDate.Checked = _configReader.ReadBoolValue("GRPOShowTaxDate");
            chbGRPOShowCostDimensions.Checked = _configReader.ReadBoolValue("GRPOShowCostDimensions");
            chbGRPOKeepSelectedBinLocation.Checked = _configReader.ReadBoolValue("GRPOKeepSelectedBinLocation");
            chbGRPOUsePurchaseUoMFromBaseDocument.Checked = _configReader.ReadBoolValue("GRPOUsePurchaseUoMFromBaseDocument");
            // The stored key is spelled GRPOHideSupplierRefNo, not as in the control name, so the
            // key string must stay as written.
            chbGRPOHideSupplieerRefNo.Checked = _configReader.ReadBoolValue("GRPOHideSupplierRefNo");
            // This value is read again later to decide whether chbGRPOSkipStorageUnitDetails can
            // be edited. While hiding storage units is on, the skip option is disabled.
            chbGRPOHideSU.Checked = _configReader.ReadBoolValue("GRPOHideSU");
            chbGRPODoNotClearBatch.Checked = _configReader.ReadBoolValue("GRPODoNotClearBatch");
            chbGRPOAutoPopulateQtyFromBaseDoc.Checked = _configReader.ReadBoolValue("GRPOAutoPopulateQtyFromBaseDoc");
            // The control name has no GRPO prefix but the key does, so this control belongs to the
            // goods receipt PO settings, going by its key.
            chbScanQuantityForNoneManagedWithoutOpenForm.Checked = _configReader.ReadBoolValue("GRPOScanQuantityForNoneManagedWithoutOpenForm");
            // This loads the saved value only. Whether the box can be changed is decided later
            // from chbGRPOHideSU, and a disabled checkbox keeps the value set here.
            chbGRPOSkipStorageUnitDetails.Checked = _configReader.ReadBoolValue("GRPOSkipStorageUnitDetails");
            // Like the other enum combos in this section, this one is bound before its
            // SelectedValue is set, because the selection can only match items that are already
            // bound.
            cmbGRPOCatchWeightQuantityDifferenceCorrection.DataSource = Tools.EnumUtils<CatchWeightQuantityDifferenceCorrectionEnum>.GetDescriptionsWithValues<CatchWeightQuantityDifferenceCorrectionEnum>();
            cmbGRPOCatchWeightQuantityDifferenceCorrection.SelectedValue = (int)_configReader.ReadEnumValue<CatchWeightQuantityDifferenceCorrectionEnum>("GRPOCatchWeightQuantityDifferenceCorrection");

            //Goods Receipt
            chbGoodsReceiptEnableSaveToDraft.Checked = _configReader.ReadBoolValue("GoodsReceiptEnableSaveToDraft");
            // It pairs with the save-to-draft switch above. Both are independent keys, and this
            // method applies no rule between them.
            chbGoodsReceiptEnableSaveDocWhenDraftsOn.Checked = _configReader.ReadBoolValue("GoodsReceiptEnableSaveDocWhenDraftsOn");
            cmbGoodsReceiptSelectWorkflowItemDetailsReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.ReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.ReturnWorkflowEnum>();
            cmbGoodsReceiptSelectWorkflowItemDetailsReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.ReturnWorkflowEnum>("GoodsReceiptSelectWorkflowItemDetailsReturn");
            // The control name ends "GoodsReceip", while the key spells GoodsReceipt in full. Only
            // the key string matters for loading.
            chbGoodsReceipEnableAddingItemDifferentWarehouse.Checked = _configReader.ReadBoolValue("GoodsReceiptEnableAddingItemDifferentWarehouse");
            chbGoodsReceipForceManualQty.Checked = _configReader.ReadBoolValue("GoodsReceiptForceManualQty");
            // Here the key itself carries the "GoodsReceip" spelling, the reverse of the line two
            // above, so neither spelling can be normalised without breaking one of the two stored
            // settings.
            chbGoodsReceipEnableAddingItemWithEmptyBinCode.Checked = _configReader.ReadBoolValue("GoodsReceipEnableAddingItemWithEmptyBinCode");
            chbGoodsReceiptShowProjectSelection.Checked = _configReader.ReadBoolValue("GoodsReceiptShowProjectSelection");
            // The default project for goods receipt is a free text value, shown verbatim in the
            // same way as the GRPO project above.
            tbxGoodsReceiptDefaultProject.Text = _configReader.ReadValue("GoodsReceiptDefaultProject");
            // The key is GoodsReceipShowCostDimensions, spelled differently from the control, and
            // must be kept as stored.
            chbGoodsReceiptShowCostDimensions.Checked = _configReader.ReadBoolValue("GoodsReceipShowCostDimensions");
            chbGoodsReceiptKeepSelectedBinLocation.Checked = _configReader.ReadBoolValue("GoodsReceiptKeepSelectedBinLocation");
            // This line reads the GoodsIssueHideSU key even though it sits among the goods receipt
            // settings. The goods issue block below does not read it again.
            chbGoodsIssueHideSU.Checked = _configReader.ReadBoolValue("GoodsIssueHideSU");

            //Delivery
            chbDeliveryEnableDrafts.Checked = _configReader.ReadBoolValue("TmpDelivery");
            chbDeliveryEnableDocumentsWithDrafts.Checked = _configReader.ReadBoolValue("AllowNoDeliveryDraft");
            chbDeliveryProjectSelection.Checked = _configReader.ReadBoolValue("ShowDeliveryProjectSelection");
            tbxDeliveryDefaultProject.Text = _configReader.ReadValue("DeliveryDefaultProject");
            // Later in this method this value decides whether the pick-list-only variant can be
            // edited: while this box is checked, that variant is disabled.
            chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Checked = _configReader.ReadBoolValue("DeliveryPickOnlyPreSelectedBatchesAndSerials");
            chbDeliverySkipStorageUnitDetails.Checked = _configReader.ReadBoolValue("DeliverySkipStorageUnitDetails");
            // This value sets whether chbDeliverySkipStorageUnitDetails is enabled. The SU block
            // further down inverts it.
            chbDeliveryHideSU.Checked = _configReader.ReadBoolValue("DeliveryHideSU");
            chbDeliveryEnableScannigItemDifferentWarehouse.Checked = _configReader.ReadBoolValue("DeliveryEnableScannigItemDifferentWarehouse");
            chbDeliveryEnableAddAttachment.Checked = _configReader.ReadBoolValue("DeliveryEnableAddAttachment");
            chbDeliveryEnablePackingSlip.Checked = _configReader.ReadBoolValue("DeliveryEnablePackingSlip");

            // The list is kept in a local so that it is built before the combo's member names are
            // assigned and then bound in one step.
            var workflowTypes = Tools.EnumUtils<DeliveryWorkflowType>.GetDescriptionsWithValues<DeliveryWorkflowType>();
            // ValueMember and DisplayMember are set before DataSource so that the bound items show
            // their "Key" text and give back their "Value" from the first binding onward.
            chbDeliveryWorkflowType.ValueMember = "Value";
            chbDeliveryWorkflowType.DisplayMember = "Key";
            chbDeliveryWorkflowType.DataSource = workflowTypes;

            // An empty or missing DeliveryWorkflowType leaves the combo on whatever item binding
            // selected first. Only a non-empty value is applied.
            var wt = _configReader.ReadValue("DeliveryWorkflowType");

            // Example: a stored "2" selects the item whose Value is 2. An empty string skips the
            // block, so the combo keeps the item that binding selected.
            if (!string.IsNullOrEmpty(wt))
            {
                // The initial 0 has no effect, because TryParse always writes its out argument. A
                // stored " 4 " still parses, since surrounding spaces are allowed by the default
                // integer style.
                var wtInt = 0;
                // If parsing fails, TryParse sets wtInt to 0, so a non-numeric stored value
                // selects the item whose Value is 0. If no item has that value, the selection does
                // not change.
                int.TryParse(wt, out wtInt);
                // SelectedValue works only after DataSource is assigned, because it is matched
                // against the bound items' Value member.
                chbDeliveryWorkflowType.SelectedValue = wtInt;
            }

            // Runs the click handler directly, with a null sender, so the combo it fills is
            // populated during load rather than only when the user clicks it.
            cmbScanningGeneralCopyFieldBatchToEnum_Click(null, new EventArgs());

            // Blocking issue of more than the order quantity is a delivery option. The PF and
            // production-issue equivalents read their own keys later.
            chbDeliveryBlockIssueMoreThanOnOrder.Checked = _configReader.ReadBoolValue("DeliveryBlockIssueMoreThanOnOrder");

            // These delivery storage-unit validation options come from the DeliverySUValidation
            // enum and are stored under the DeliverySUValidationRule key, not under the combo's
            // name.
            var SUSettings = Tools.EnumUtils<DeliverySUValidation>.GetDescriptionsWithValues<DeliverySUValidation>();
            cbxDeliverySUValidation.DisplayMember = "Key";
            cbxDeliverySUValidation.ValueMember = "Value";
            cbxDeliverySUValidation.DataSource = SUSettings;

            // DisplayMember and ValueMember are set above, before the DataSource, so that this int
            // value matches a bound item.
            cbxDeliverySUValidation.SelectedValue = (int)_configReader.ReadEnumValue<DeliverySUValidation>("DeliverySUValidationRule");

            // The key is DeliverySUHideScannedOnItemList, with "SU" placed before "Hide", unlike
            // the control.
            chbDeliveryHideScannedSUOnItemList.Checked = _configReader.ReadBoolValue("DeliverySUHideScannedOnItemList");
            // The key DeliveryPreventAddItemOnScan does not follow the control name, so the
            // control cannot be renamed to derive its key.
            chbDeliveryNotAddItemWghenScan.Checked = _configReader.ReadBoolValue("DeliveryPreventAddItemOnScan");
            // This key carries the control's own "chb" prefix. It must stay exactly as written to
            // match the stored setting.
            chbDeliveryPartScanBlockCode.Checked = _configReader.ReadBoolValue("chbDeliveryPartScanBlockCode");

            // The saved value is loaded first and the box may then be disabled on the next
            // statement. Disabling does not clear Checked, so a stored true stays visible even
            // when the box is locked.
            chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Checked = _configReader.ReadBoolValue("DeliverycWhenUsingPickListPickOnlyPreSelectedBatches");
            // The dependent checkbox is enabled only while
            // DeliveryPickOnlyPreSelectedBatchesAndSerials is off. It relies on that checkbox
            // having been read earlier, so keep this line after that read.
            chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches.Enabled = !chbDeliveryPickOnlyPreSelectedBatchesAndSerials.Checked;
            // Delivery keeps its own scan-by-document-number flag, separate from the GRPO and
            // stock transfer ones.
            chbDeliveryScanDocNumBaseDocument.Checked = _configReader.ReadBoolValue("DeliveryScanDocNumBaseDocument");
            chbDeliveryShowCostDimensions.Checked = _configReader.ReadBoolValue("DeliveryShowCostDimensions");
            chbDeliveryUseSalesUoMFromBaseDocument.Checked = _configReader.ReadBoolValue("DeliveryUseSalesUoMFromBaseDocument");
            chbDisplaySUOnlyWithItemFromBaseDocument.Checked = _configReader.ReadBoolValue("DisplaySUOnlyWithItemFromBaseDocument");
            // A separate PF variant of this skip-allocation option exists only for stock transfer,
            // further down. Delivery has just this one.
            chbDeliverySkipSAPAllocationQuantity.Checked = _configReader.ReadBoolValue("DeliverySkipSAPAllocationQuantity");
            chbDeliveryHideCustomerRefNo.Checked = _configReader.ReadBoolValue("DeliveryHideCustomerRefNo");
            // The freight combo uses no explicit DisplayMember or ValueMember in this method
            // either, so the cast int on the next statement is matched through the combo's
            // existing members.
            cmbDeliveryFreightType.DataSource = Tools.EnumUtils<CylaLia.Base.Enums.DeliveryFreightEnum>.GetDescriptionsWithValues<CylaLia.Base.Enums.DeliveryFreightEnum>();
            cmbDeliveryFreightType.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Enums.DeliveryFreightEnum>("DeliveryFreightType");
            // The key spells "Scaning" as stored. The control name uses a different prefix, chbSU,
            // even though the key belongs to delivery.
            chbSUOnExistingSUListAfterPickingOrScaning.Checked = _configReader.ReadBoolValue("DeliveryStayOnExistingSUListAfterPickingOrScaning");
            chbDeliveryDisableTransaction.Checked = _configReader.ReadBoolValue("DeliveryDisableTransaction");

            // Pick and pack uses the same DeliveryWorkflowType enum as the delivery combo, but it
            // is read through ReadEnumValue and always assigned. The delivery combo instead parses
            // a string and skips empty values.
            cmbPickAndPackWorkflowType.DisplayMember = "Key";
            cmbPickAndPackWorkflowType.ValueMember = "Value";
            cmbPickAndPackWorkflowType.DataSource = Tools.EnumUtils<DeliveryWorkflowType>.GetDescriptionsWithValues<DeliveryWorkflowType>();
            // Unlike the delivery workflow combo, no emptiness check guards this line. The value
            // from ReadEnumValue is applied even when nothing was saved.
            cmbPickAndPackWorkflowType.SelectedValue = (int)_configReader.ReadEnumValue<DeliveryWorkflowType>("PickAndPackWorkflowType");
            // The "after scanning return" combos come in several kinds: pick and pack, PF pick
            // receipt, PF pick order and SU. Each uses its own enum type and its own key.
            cmbPickAndPackAfterScanningReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.PickAndPackScanningReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.PickAndPackScanningReturnWorkflowEnum>();
            cmbPickAndPackAfterScanningReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.PickAndPackScanningReturnWorkflowEnum>("PickAndPackAfterScanningReturn");

            //StockTransfer
            chbSTDismissInventoryTransferRequestBeforeCloseDocument.Checked = _configReader.ReadBoolValue("DismissInventoryTransferRequestBeforeCloseDocument");
            chbSTCloseDismissInventoryTransferRequestDocument.Checked = _configReader.ReadBoolValue("STCloseDismissInventoryTransferRequestDocument");
            chbStockTransferShowProjectSelection.Checked = _configReader.ReadBoolValue("StockTransferShowProjectSelection");
            tbxStockTransferDefaultProject.Text = _configReader.ReadValue("StockTransferDefaultProject");
            chbStockTransferBlockedAddingNewItemWhenUseBaseDocument.Checked = _configReader.ReadBoolValue("StockTransferBlockedAddingNewItemWhenUseBaseDocument");
            chbStockTransferSkipDestinationWhsAndBinSelection.Checked = _configReader.ReadBoolValue("StockTransferSkipDestinationWhsAndBinSelection");
            chbStockTransferScanDocNumBaseDocument.Checked = _configReader.ReadBoolValue("StockTransferScanDocNumBaseDocument");
            chbStockTransferForceManualQty.Checked = _configReader.ReadBoolValue("StockTransferForceManualQty");
            // The key StockTransferBlockTransferMoreThanOnRequest does not match the control name,
            // which speaks of picking.
            chbStockTransferCannotPickMoreOnTransfer.Checked = _configReader.ReadBoolValue("StockTransferBlockTransferMoreThanOnRequest");
            chbStockTransferShowCostDimensions.Checked = _configReader.ReadBoolValue("StockTransferShowCostDimensions");
            // Both skip-allocation keys for stock transfer keep the control's "chb" prefix and
            // must stay exactly as written.
            chbStockTransferSkipSAPAllocationQuantity.Checked = _configReader.ReadBoolValue("chbStockTransferSkipSAPAllocationQuantity");
            // A stored true is loaded here even without PF installed. At the end of the method the
            // box is only disabled in that case, and its Checked value is kept.
            chbStockTransferSkipPFAllocationQuantity.Checked = _configReader.ReadBoolValue("chbStockTransferSkipPFAllocationQuantity");
            chbStockTransferUseSalesUoM.Checked = _configReader.ReadBoolValue("StockTransferUseSalesUoM");
            chbStockTransferAskWhenMulitipleItem.Checked = _configReader.ReadBoolValue("StockTransferAskWhenMulitipleItem");
            chbStockTransferDisableAutoFromBinWhenScanning.Checked = _configReader.ReadBoolValue("StockTransferDisableAutoFromBinWhenScanning");
            chbStockTransferAutoPopulateQtyFromBaseDoc.Checked = _configReader.ReadBoolValue("StockTransferAutoPopulateQtyFromBaseDoc");
            // These stock transfer options are plain boolean reads with no interaction with other
            // controls in this method.
            chbStockTransferMoveOnlyIndex.Checked = _configReader.ReadBoolValue("StockTransferMoveOnlyIndex");
            chbStockTransferHideSU.Checked = _configReader.ReadBoolValue("StockTransferHideSU");

            //GoodsIssue
            chbGoodsIssueProjectSelection.Checked = _configReader.ReadBoolValue("ShowGoodsIssueProjectSelection");
            // The control spells "Defualt", while the key reads GoodsIssueDefaultProject. Only the
            // key must stay stable.
            tbxGoodsIssueDefualtProject.Text = _configReader.ReadValue("GoodsIssueDefaultProject");
            chbGoodsIssueShowDimensions.Checked = _configReader.ReadBoolValue("GoodsIssueShowCostDimensions");
            // The key ends in ForceManualQuantity, whereas most other transactions use
            // ForceManualQty. Each spelling is its own stored setting.
            chbGoodsIssueForceManualQty.Checked = _configReader.ReadBoolValue("GoodsIssueForceManualQuantity");

            //Common
            chbCommonWebAdressNorraZo.Checked = _configReader.ReadBoolValue("CommonCheckWebAdressNorraZo");
            chbCommonPrinterNameForUserSettingsInSAP.Checked = _configReader.ReadBoolValue("CommonPrinterNameForUserSettingsInSAP");
            // The address is taken verbatim, and this method does not check its format. The switch
            // above is loaded independently of it.
            tbxCommonWebAdressNorraZo.Text = _configReader.ReadValue("CommonWebAdressNorraZo");
            chbCommonShowPrintngButtons.Checked = _configReader.ReadBoolValue("CommonShowPrintngButtons");
            chbPDCSwitch.Checked = _configReader.ReadBoolValue("PDCSwitch");
            chbStockCountingCheckAutomaticallyChooseBinForBatch.Checked = _configReader.ReadBoolValue("StockCountingCheckAutomaticallyChooseBinForBatch");
            chbCommonLogTimeContent.Checked = _configReader.ReadBoolValue("CommonLogTimeContent");
            // The SU label verification switch and the card code list it relates to are two keys:
            // the checkbox here and the text box two lines below.
            chbCommonSULabelVerification.Checked = _configReader.ReadBoolValue("CommonSUVerifySULabels");
            chbCommonBPVerifyPartNumbers.Checked = _configReader.ReadBoolValue("CommonCustomerVerifyPartNumbers");
            // The card code list is a single free text value. Any splitting into codes, if it
            // happens, is not done here.
            tbxCommonVerifySULabels.Text = _configReader.ReadValue("CommonSUVerifySuLabelsCardCodes");
            tbxCommonVarifyPartnumberBPs.Text = _configReader.ReadValue("CommonVerifyPartNumbersCardCodes");
            chbCommonSetAvailableQuantityInWorkflowQuantity.Checked = _configReader.ReadBoolValue("CommonSetAvailableQuantityInWorkflowQuantity");
            chbCommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty.Checked = _configReader.ReadBoolValue("CommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty");
            chbCommonVerifyBPPartNumberForFirstItemInSUOnDelivery.Checked = _configReader.ReadBoolValue("CommonVerifyBPPartNumberForFirstItemInSUOnDelivery");
            // These printer options are independent boolean keys, and this method sets no Enabled
            // relationship between them.
            chbCommonRequiredChoiceOfThePrinter.Checked = _configReader.ReadBoolValue("CommonRequiredChoiceOfThePrinter");
            chbCommonGetPrinterNameFromSQLQueryInNorraZoTransaction.Checked = _configReader.ReadBoolValue("CommonGetPrinterNameFromSQLQueryInNorraZoTransaction");
            chbCommonChoosePrinterOnClientWMSEachTimeNewUserLogin.Checked = _configReader.ReadBoolValue("CommonChoosePrinterOnClientWMSEachTimeNewUserLogin");
            chbCommonDraftSaveQtyOnlyPickedItems.Checked = _configReader.ReadBoolValue("CommonDraftSaveQtyOnlyPickedItems");
            chbCommonSetDocumentSeriesOnFirstScreen.Checked = _configReader.ReadBoolValue("CommonSetDocumentSeriesOnFirstScreen");
            // This uses the same two-key pattern as the other web address: a Check-prefixed
            // boolean for the switch and a separate key for the address text.
            chbCommonWebAdressCTWeightService.Checked = _configReader.ReadBoolValue("CommonCheckWebAdressCTWeightService");
            tbxCommonWebAdressCTWeightService.Text = _configReader.ReadValue("CommonWebAdressCTWeightService");
            chbCommonDeleteDraftAfterSaveAsDocument.Checked = _configReader.ReadBoolValue("CommonDeleteDraftAfterSaveAsDocument");

            // These common quantity options are loaded one after another with no dependency among
            // them in this method.
            chbCommonEnableNegativeQtyOnUDF.Checked = _configReader.ReadBoolValue("CommonEnableNegativeQtyOnUDF");
            chbCommonBlockManualChangeQuantity.Checked = _configReader.ReadBoolValue("CommonBlockManualChangeQuantity");
            chbCommonWeightScaleAutoCompleteQty.Checked = _configReader.ReadBoolValue("CommonWeightScaleAutoCompleteQty");

            chbCommonSkipNoneItemAllocationQuantity.Checked = _configReader.ReadBoolValue("CommonSkipNoneItemAllocationQuantity");
            // The telemetry endpoint is stored under a Common-prefixed key and shown as plain
            // text. An empty value leaves the box empty.
            tbxOpenTelemetryEndpointUrl.Text = _configReader.ReadValue("CommonOpenTelemetryEndpointUrl");
            // The number of VDA scans is stored as text and parsed here, unlike the numeric fields
            // further down that go through a range check.
            var vdaScanValue = _configReader.ReadValue("CommonVDANumberOfScan");

            if (!string.IsNullOrEmpty(vdaScanValue))
            {
                var x = 1;
                // TryParse sets x to 0 on failure, so it is set back to 1. An empty string skips
                // the block and leaves the control's current value.
                if (!int.TryParse(vdaScanValue, out x))
                {
                    x = 1;
                }
                // NumericUpDown.Value throws when the number lies outside the control's Minimum
                // and Maximum, and the parsed value is not range-checked first, so a stored value
                // must fit the control's range.
                numCommonVDANumberOfScan.Value = x;
            }
            // The timeout is kept as text in a text box, not parsed. Only emptiness is handled.
            tbxCommonClientConncetionTimeOut.Text = _configReader.ReadValue("CommonClientConncetionTimeOut");
            // Use 300 when no client connection timeout is stored, so the field never stays blank.
            if (String.IsNullOrEmpty(tbxCommonClientConncetionTimeOut.Text))
            {
                // The default is written into the text box, not saved to the configuration, so it
                // reaches storage only if the form later saves this field.
                tbxCommonClientConncetionTimeOut.Text = "300";
            }

            //Scanning
            chbScanningGeneralCheckBatchAndSerialWhenScanItem.Checked = _configReader.ReadBoolValue("CommonCheckBatchOrSerialWhenScanItem");
            chbScanningGeneralConfirmQtyWhenScanData.Checked = _configReader.ReadBoolValue("CommonConfirmQtyWhenScanData");
            chbScanningGeneralGS1ScannnerStartTrimZeroWhenUsePrefixGTIN.Checked = _configReader.ReadBoolValue("CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN");
            chbScanningGeneralPartNumberWhenScanItem.Checked = _configReader.ReadBoolValue("CommonPartNumberWhenScanItem");
            // The separator for joining batch number and expiry date is read into its own text box
            // two lines below, independently of this switch.
            chbScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate.Checked = _configReader.ReadBoolValue("ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate");
            tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator.Text = _configReader.ReadValue("ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator");
            chbScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt.Checked = _configReader.ReadBoolValue("ScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt");
            chbScanningGeneralMultiSelectOrderByScanning.Checked = _configReader.ReadBoolValue("ScanningGeneralMultiSelectOrderByScanning");
            // The two-digit year limit is loaded as text and not parsed or range-checked here.
            tbxScanningTwoDigitYearMax.Text = _configReader.ReadValue("ScanningGeneralTwoDigitYearMax");
            //SU

            chbSUHideSUOptions.Checked = _configReader.ReadBoolValue("HideSUOptions");
            // These Enabled states come from checkboxes already loaded above. Moving this block
            // before the HideSU and HideSUOptions reads would base them on the designer defaults
            // instead.
            chbSUHideContinueSU.Enabled = !chbSUHideSUOptions.Checked;
            // For example, if GRPOHideSU was saved as true, the skip-details box is disabled, but
            // it still shows whatever GRPOSkipStorageUnitDetails loaded earlier.
            chbGRPOSkipStorageUnitDetails.Enabled = !chbGRPOHideSU.Checked;
            // This is the delivery counterpart of the line above and depends on chbDeliveryHideSU
            // having been read in the delivery section.
            chbDeliverySkipStorageUnitDetails.Enabled = !chbDeliveryHideSU.Checked;

            // The value is loaded after the box may have been disabled. A disabled checkbox still
            // accepts and shows the saved Checked state.
            chbSUHideContinueSU.Checked = _configReader.ReadBoolValue("SUHideContinueSU");
            // The storage-unit code length is stored as text and must end up between 20 and 30
            // inclusive before it reaches the numeric control.
            var suCodeLength = _configReader.ReadValue("SUCodeLength");
            // The 20 is overwritten by TryParse whatever happens. The real default comes from the
            // range check.
            var x1 = 20;
            // If parsing fails, TryParse writes 0, so the range check below is what supplies the
            // default. For example, "abc" becomes 0, which falls outside 20–30 and is reset to 20.
            // A stored "25" is kept.
            int.TryParse(suCodeLength, out x1);
            if (x1 < 20 || x1 > 30)
            {
                x1 = 20;
            }
            numSUCodeLength.Value = x1;
            // The next several SU options are plain boolean reads, except the custom barcode
            // option, which drives a button's Enabled state.
            chbSUEnableShowAndEditUDFinSUInFo.Checked = _configReader.ReadBoolValue("SUEnableShowAndEditUDFinSUInFo");
            chbSUShowLocationInfoOnDelivery.Checked = _configReader.ReadBoolValue("SUShowLocationInfoOnDelivery");
            // The key keeps the control's "chb" prefix, so it must not be shortened.
            chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Checked = _configReader.ReadBoolValue("chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo");
            // The extra-field button is usable only while the custom barcode option is on. It
            // reflects the value loaded on the line above.
            btnSUBarCodeExtraFieldScanSUInfo.Enabled = chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo.Checked;
            // The text box is loaded whether or not the button above is enabled. Only the button
            // follows the checkbox.
            tbxSUBarCodeExtraFieldScanSUInfo.Text = _configReader.ReadValue("SUBarCodeExtraFieldScanSUInfo");
            chbSUCopyCardCodeEveryTimeNewGRPOIsAdded.Checked = _configReader.ReadBoolValue("SUCopyCardCodeEveryTimeNewGRPOIsAdded");
            chbSUEnableCustomerSelectionOnNewSUInSUOperations.Checked = _configReader.ReadBoolValue("SUEnableCustomerSelectionOnNewSUInSUOperations");
            // The FIFO authorization warehouse list is free text stored as one value.
            tbxSUFIFOAuthorizationOnlyWhs.Text = _configReader.ReadValue("SUFIFOAuthorizationOnlyWhs");
            // When no NewSUAttributeSelect is stored, the text is built from the default new
            // storage-unit attributes. Otherwise the stored string is shown as it is.
            if (String.IsNullOrEmpty(_configReader.ReadValue("NewSUAttributeSelect")))
            {
                // A fresh attributes object is created only when nothing is saved.
                // GetNewSUAttributes is called on it before GetNewSUAttributesString, and the
                // resulting string becomes the text.
                var suCreatorAttributes = new NewSUAttributes.NewSUAttributes();
                suCreatorAttributes.GetNewSUAttributes();
                tbxNewSUAttributeSelect.Text = suCreatorAttributes.GetNewSUAttributesString();
            }
            else
            {
                // The same key is read a second time here rather than reusing the value tested
                // above. Both reads use the same reader and key.
                tbxNewSUAttributeSelect.Text = _configReader.ReadValue("NewSUAttributeSelect");
            }
            // As with the other Key/Value combos, member names are assigned before the data source
            // so the int selection below can match.
            cmbSUChooseWhatSeeInMainListItem.DisplayMember = "Key";
            cmbSUChooseWhatSeeInMainListItem.ValueMember = "Value";
            cmbSUChooseWhatSeeInMainListItem.DataSource = Tools.EnumUtils<OptionSUQtyShowOnTheList>.GetDescriptionsWithValues<OptionSUQtyShowOnTheList>();
            cmbSUChooseWhatSeeInMainListItem.SelectedValue = (int)_configReader.ReadEnumValue<OptionSUQtyShowOnTheList>("SUChooseWhatSeeInMainListItem");


            cmbSUFifiType.DisplayMember = "Key";
            cmbSUFifiType.ValueMember = "Value";
            cmbSUFifiType.DataSource = Tools.EnumUtils<SUFIFOTypeEnum>.GetDescriptionsWithValues<SUFIFOTypeEnum>();
            // The stored key is spelled SUFIFIType and must be kept that way.
            cmbSUFifiType.SelectedValue = (int)_configReader.ReadEnumValue<SUFIFOTypeEnum>("SUFIFIType");
            chbSUPickAndPackPickItemOnlyFromBaseDocument.Checked = _configReader.ReadBoolValue("SUPickAndPackPickItemOnlyFromBaseDocument");
            chbSUBlockSUEditionOnWHSInfo.Checked = _configReader.ReadBoolValue("SUBlockSUEditionOnWHSInfo");
            // Quick SU transfer and the stock transfer ordering option below are plain boolean
            // reads filed under the SU section.
            chbQuickSuTransferSUOnlyByScanning.Checked = _configReader.ReadBoolValue("QuickSuTransferSUOnlyByScanning");

            chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList.Checked = _configReader.ReadBoolValue("StockTransferMoveFullyPickedLinesToTheBottomOfTheList");

            //SUBatches
            chbNoBatchGen.Checked = _configReader.ReadBoolValue("DoNotGenBatchOnPickReceiptOnSave");
            // The FIFO confirmation checkbox is stored under BatchQueueUseAuthorization, and the
            // login in the text box below under BatchQueueBreakconfimationLogin, spelled as
            // stored.
            chbSUBatchesFIFOConfirmation.Checked = _configReader.ReadBoolValue("BatchQueueUseAuthorization");
            tbxSUFIFOBreakConfirmationLogin.Text = _configReader.ReadValue("BatchQueueBreakconfimationLogin");
            chbBatchesEnableChangeStatusBatchInBatchInfo.Checked = _configReader.ReadBoolValue("BatchesEnableChangeStatusBatchInBatchInfo");

            //PF
            chbPickReceiptShowOnlyPickedItems.Checked = _configReader.ReadBoolValue("PickReceiptShowOnlyPickedItems");
            chbPFEnableReceiptFromProductionOnDataLvl.Checked = _configReader.ReadBoolValue("PFEnableReceiptFromProductionOnDataLvl");
            chbPFEnableReceiptEnableSelectEmployee.Checked = _configReader.ReadBoolValue("PFEnableReceiptEnableSelectEmployee");
            chbPickAndPackPickItemOnlyUseScanner.Checked = _configReader.ReadBoolValue("PickAndPackPickItemOnlyUseScanner");
            chbPickAndPackForceManualQty.Checked = _configReader.ReadBoolValue("PickAndPackForceManualQty");
            // The pick and pack options are independent boolean reads.
            chbPickAndPackHideSU.Checked = _configReader.ReadBoolValue("PickAndPackHideSU");
            //Dispatch Control

            chbDispatchControlVerificationAllBusinessPartners.Checked = _configReader.ReadBoolValue("DispatchControlVerificationAllBusinessPartners");
            // The stored key name differs from the control name. Changing it would stop the saved
            // value from loading.
            chbDispatchControlScanDocNumDelivery.Checked = _configReader.ReadBoolValue("chbCommonDispatchControlScanDocNumDelivery");
            chbDispatchControlBPVerifyPartNumbers.Checked = _configReader.ReadBoolValue("DispatchControlCustomerVerifyPartNumbers");
            tbxDispatchControlVerifyPartnumberBPs.Text = _configReader.ReadValue("DispatchControlVerifyPartNumbersCardCodes");
            tbxDispatchControlExtraVieldOfScan.Text = _configReader.ReadValue("DispatchControlExtraVieldOfScan");
            chbDispatchControlCheckItemViaQuantityPerPackage.Checked = _configReader.ReadBoolValue("DispatchControlCheckItemViaQuantityPerPackage");
            chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp.Checked = _configReader.ReadBoolValue("DispatchControlDontCheckItemWhenPackageNumberNotFilledUp");
            chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber.Checked = _configReader.ReadBoolValue("DispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber");
            chbDispatchControlCheckOnlyForItem.Checked = _configReader.ReadBoolValue("DispatchControlCheckOnlyForItem");
            // The key uses "Field" while the control uses "Vield", so here only the control name
            // carries that spelling.
            tbxDispatchControlExtraVieldScanPrefix.Text = _configReader.ReadValue("DispatchControlExtraFieldScanPrefix");
            chbDispatchControlCheckQuantity.Checked = _configReader.ReadBoolValue("DispatchControlCheckQuantity");

            // This uses the same parse-with-fallback pattern as the common VDA count: empty skips
            // the block, an unparsable value gives 1, and any parsed number is applied unchecked.
            var vdaDispNumOfScan = _configReader.ReadValue("DispatchControlVDANumberOfScan");
            if (!string.IsNullOrEmpty(vdaDispNumOfScan))
            {
                var x = 1;
                if (!int.TryParse(vdaDispNumOfScan, out x))
                {
                    x = 1;
                }
                numDispatchControlVDANumberOfScan.Value = x;
            }

            // The package-code count follows the same rule. For example, "3" sets 3, "x" sets 1,
            // and an empty value leaves the control unchanged.
            var packNumOfScan = _configReader.ReadValue("DispatchControlPackageCodeNumberOfScan");
            if (!string.IsNullOrEmpty(packNumOfScan))
            {
                var x = 1;
                if (!int.TryParse(packNumOfScan, out x))
                {
                    x = 1;
                }
                numDispatchControlPackageCodeNumberOfScan.Value = x;
            }

            // The package number verification pairs this switch with a card code list under its
            // own key on the next line.
            chbDispatchControlBPVerifyPackageNumber.Checked = _configReader.ReadBoolValue("DispatchControlBPVerifyPackageNumber");
            tbxDispatchControlVerifyPackageNumberBPs.Text = _configReader.ReadValue("DispatchControlVerifyPackageNumbersCardCodes");
            // The key keeps the text box's "tbx" prefix, unlike the prefix text box below it.
            tbxDispatchControlPackageNumberExtraVieldOfScan.Text = _configReader.ReadValue("tbxDispatchControlPackageNumberExtraVieldOfScan");
            tbxDispatchControlPackageNumberExtraVieldScanPrefix.Text = _configReader.ReadValue("DispatchControlPackageNumberExtraVieldScanPrefix");
            chbDispatchControlVerifyBPPartNumberForFirstItemInSU.Checked = _configReader.ReadBoolValue("DispatchControlVerifyBPPartNumberForFirstItemInSU");

            //PF

            chbPFPickReceiptAlwaysDefaultBin.Checked = _configReader.ReadBoolValue("PFPickReceiptAlwaysToDefaultBin");
            chbPFPickReceiptForceManualQuantityConfirmation.Checked = _configReader.ReadBoolValue("PFPickReceiptForceManualQuantityConfirmation");

            // When automatic receipt is enabled, the "do not create goods receipt" option is
            // forced off and locked, and the saved value is ignored. The saved value is read only
            // in the else branch.
            if (AutoReceiptEnabled())
            {
                // Checked is forced to false before the box is disabled, so the locked box always
                // shows off regardless of what was stored.
                chbPFPickReceiptDoNotCreateGoodsReceipt.Checked = false;
                chbPFPickReceiptDoNotCreateGoodsReceipt.Enabled = false;
            }
            else
            {
                // The box is re-enabled first in case it was disabled, and then the saved value is
                // applied.
                chbPFPickReceiptDoNotCreateGoodsReceipt.Enabled = true;
                chbPFPickReceiptDoNotCreateGoodsReceipt.Checked = _configReader.ReadBoolValue("PFPickReceiptDoNotCreateGoodsReceipt");
            }

            // This follows the same rule as the receipt option: automatic issue overrides and
            // locks the "do not create goods issue" option.
            if (AutoIssueEnabled())
            {
                // This is the same pair of steps as for the receipt option: false first, then
                // lock.
                chbPFPickOrderDoNotCreateGoodsIssue.Checked = false;
                chbPFPickOrderDoNotCreateGoodsIssue.Enabled = false;
            }
            else
            {
                chbPFPickOrderDoNotCreateGoodsIssue.Enabled = true;
                chbPFPickOrderDoNotCreateGoodsIssue.Checked = _configReader.ReadBoolValue("PFPickOrderDoNotCreateGoodsIssue");
            }

            // The copy-available-quantities options for pick order and pick receipt are separate
            // keys.
            chbPFCopyAvailableQuantitiesPickOrder.Checked = _configReader.ReadBoolValue("PFCopyAvailableQuantitiesPickOrder");
            chbPFCopyAvailableQuantitiesPickReceipt.Checked = _configReader.ReadBoolValue("PFCopyAvailableQuantitiesPickReceipt");
            chbPFPickReceiptCreateNewPickListWhenAddNewMOR.Checked = _configReader.ReadBoolValue("PFPickReceiptCreateNewPickListWhenAddNewMOR");
            // The key reads ProductionReceiptEnableTmpDataStore, while the control name is spelled
            // differently, so the key string must be kept.
            chbProductionReceptEnableTmpDataStore.Checked = _configReader.ReadBoolValue("ProductionReceiptEnableTmpDataStore");
            chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Checked = _configReader.ReadBoolValue("PFPickReceiptDontUpdatePickListEachTimeWhenItemIsPicked");
            chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick.Checked = _configReader.ReadBoolValue("PFPickReceiptCleanBatchSerialAndQuantityAfterPick");
            chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch.Checked = _configReader.ReadBoolValue("PFPickReceiptDontUpdatePickListEachTimeWhenItemIsPicked");
            chbPFPickReceiptShowOnlyFinalGoodItem.Checked = _configReader.ReadBoolValue("PFPickReceiptShowOnlyFinalGoodItem");
            // These pick receipt options are plain boolean reads with no interaction among them in
            // this method.
            chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations.Checked = _configReader.ReadBoolValue("PFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations");
            chbPFPickReceiptKeepSelectedBinLocation.Checked = _configReader.ReadBoolValue("PFPickReceiptKeepSelectedBinLocation");
            // The two block-creation switches for pick orders and pick receipts are stored
            // separately.
            chbPFBlockCreationNewPickOrders.Checked = _configReader.ReadBoolValue("PFBlockCreationNewPickOrders");
            chbPFBlockCreationNewPickReceipts.Checked = _configReader.ReadBoolValue("PFBlockCreationNewPickReceipts");

            chbPFPickReceiptSkipSUOptions.Checked = _configReader.ReadBoolValue("PFPickReceiptSkipSUOptions");
            chbPFPickReceiptScanDocNumBaseDocument.Checked = _configReader.ReadBoolValue("PFPickReceiptScanDocNumBaseDocument");

            // ValueMember is assigned before DisplayMember here. Both are set before the data
            // source, which is what matters for the selection on the following lines.
            cmbPFPickReceiptSelectWorkflowItemDetailsReturn.ValueMember = "Value";
            cmbPFPickReceiptSelectWorkflowItemDetailsReturn.DisplayMember = "Key";
            cmbPFPickReceiptSelectWorkflowItemDetailsReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.PFPickReceiptScanningReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.PFPickReceiptScanningReturnWorkflowEnum>();
            // The key is spelled PFPickReceipAfterScanningReturn, not the combo's name, and must
            // stay exactly so.
            cmbPFPickReceiptSelectWorkflowItemDetailsReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.PFPickReceiptScanningReturnWorkflowEnum>("PFPickReceipAfterScanningReturn");
            chbPFPickReceiptDoNotSaveAfterScan.Checked = _configReader.ReadBoolValue("PFPickReceiptDoNotSaveAfterScan");

            // This combo and the SU one below get no member names in this method before binding,
            // so their int selections rely on the members they already hold.
            cmbPFPickOrderAfterScanningReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.PFPickOrderScanningReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.PFPickOrderScanningReturnWorkflowEnum>();
            cmbPFPickOrderAfterScanningReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.PFPickOrderScanningReturnWorkflowEnum>("PFPickOrderAfterScanningReturn");
            // The SU after-scanning combo is bound to the deliveries scanning return enum and
            // stored under SUAfterScanningReturn.
            cmbSUAfterScanningReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.DeliveriesScanningReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.DeliveriesScanningReturnWorkflowEnum>();
            cmbSUAfterScanningReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.DeliveriesScanningReturnWorkflowEnum>("SUAfterScanningReturn");

            chbPFPickOrderScanDocNumBaseDocument.Checked = _configReader.ReadBoolValue("PFPickOrderScanDocNumBaseDocument");


            // Both PF timer combos use CheckPointTimerEnum but keep independent keys, one for pick
            // order and one for pick receipt.
            cmbPFPickOrderPopUpTimerCheckPoint.DataSource = Tools.EnumUtils<CylaLia.Base.PopUpOptions.Timer.CheckPointTimerEnum>.GetDescriptionsWithValues<CylaLia.Base.PopUpOptions.Timer.CheckPointTimerEnum>();
            cmbPFPickOrderPopUpTimerCheckPoint.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.PopUpOptions.Timer.CheckPointTimerEnum>("PFPickOrderPopUpTimerCheckPoint");
            cmbPFPickReceiptPopUpTimerCheckPoint.DataSource = Tools.EnumUtils<CylaLia.Base.PopUpOptions.Timer.CheckPointTimerEnum>.GetDescriptionsWithValues<CylaLia.Base.PopUpOptions.Timer.CheckPointTimerEnum>();
            cmbPFPickReceiptPopUpTimerCheckPoint.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.PopUpOptions.Timer.CheckPointTimerEnum>("PFPickReceiptPopUpTimerCheckPoint");

            // The SU default action for pick receipt is selected from its own enum and key.
            cmbPFPickReceiptSUDefaultAction.DataSource = Tools.EnumUtils<PFPickReceiptSUDefaultAction>.GetDescriptionsWithValues<PFPickReceiptSUDefaultAction>();
            cmbPFPickReceiptSUDefaultAction.SelectedValue = (int)_configReader.ReadEnumValue<PFPickReceiptSUDefaultAction>("PFPickReceiptSUDefaultAction");
            chbPFBlockIssueMoreThanOnOrder.Checked = _configReader.ReadBoolValue("PFBlockIssueMoreThanOnOrder");

            // Substitute items for pick order is a plain boolean read.
            chbPFPickOrderEnableSubstitutesItem.Checked = _configReader.ReadBoolValue("PFPickOrderEnableSubstitutesItem");

            //UDF
            chbUDFEnableUDFManager.Checked = _configReader.ReadBoolValue("UDFEnableUDFManager");
            // Only a disabled manager turns these controls off. An enabled manager leaves their
            // existing Enabled state unchanged.
            if (!chbUDFEnableUDFManager.Checked)
            {
                // Both controls are disabled only when the manager is off. Enabling them is left
                // to whatever state they already had.
                cmbUDFSelectTransaction.Enabled = false;
                btnUDFLoad.Enabled = false;
            }
            //DataManager
            chbManagerEnableNewSUHeader.Checked = _configReader.ReadBoolValue("ManagerEnableNewSUHeader");
            // The header combo and button are disabled only when the new SU header manager is off.
            if (!chbManagerEnableNewSUHeader.Checked)
            {
                cmbManagerEnableNewSUHeader.Enabled = false;
                btnManagerEnableNewSUHeader.Enabled = false;
            }
            // The semaphore switch and its wait-time switch are separate keys. The wait time value
            // itself is a third key below.
            chbManagerSemaphorEnable.Checked = _configReader.ReadBoolValue("ManagerSemaphorEnable");
            chbManagerSemaphorWaitTime.Checked = _configReader.ReadBoolValue("ManagerSemaphorWaitTimeEnable");

            // For example, "10" is kept, while "0", "-2", "31" or an empty value all become 5.
            var semWT = _configReader.ReadValue("ManagerSemaphorWaitTimeValue");
            var x3 = 5;
            // An unparsable or empty value becomes 0 and is reset to 5, as is anything above 30.
            // The accepted range is 1–30.
            int.TryParse(semWT, out x3);
            if (x3 <= 0 || x3 > 30)
            {
                x3 = 5;
            }
            numManagerSemaphorWaitTime.Value = x3;
            // The key spells "Semaphorhow" as stored, matching the control.
            chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest.Checked = _configReader.ReadBoolValue("ManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest");
            // This state comes from the line-fields manager using the current connection, not from
            // the configuration reader.
            chbManagerSapLineFields.Checked = _lineFieldsManager.Enabled(_connection);
            // The combo lists whatever the line-fields manager reports as supported documents. The
            // checkbox above reflects its state for the current connection.
            cmbManagerSapLineFields.DataSource = _lineFieldsManager.SupportedDocuments;
            // The key omits the control's trailing "Enabled". The extra-field SQL option is read
            // as a plain boolean.
            chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled.Checked = _configReader.ReadBoolValue("ManagerExtraFieldSQLInMainListItemOnTransaction");

            chbManagerWorkflowManagerEnable.Checked = _configReader.ReadBoolValue("ManagerWorkflowEnable");
            // The users-group combo is filled and given the saved group only when the workflow
            // manager is enabled.
            if (chbManagerWorkflowManagerEnable.Checked)
            {
                // The group name is read before the combo is filled, but applied only after the
                // fill on the next statement.
                var workMan = (_configReader.ReadValue("ManagerWorkManUsersGroup"));
                // The combo is filled before its Text is set, so the saved group name can match a
                // loaded entry. An empty saved name keeps the combo's default.
                cmbManagerWorkManUsersGroup_Click(null, new EventArgs());
                if (!string.IsNullOrEmpty(workMan))
                {
                    // Setting Text on a combo does not add the name to its items. It only shows or
                    // selects the saved group.
                    cmbManagerWorkManUsersGroup.Text = workMan;
                }
            }

            // batch queue managager
            chbManagerBatchQueueManagerEnable.Checked = _configReader.ReadBoolValue("ManagerBatchQueueManagerEnable");
            // Called after the enable checkbox is read, so the batch queue controls can follow its
            // state.
            LoadBehaviorControlFromDefaultSettingsBatchQueueManager();

            // The key is ManagerEnableSignaturedDocument, with "Enable" moved ahead of the rest of
            // the control name.
            chbManagerSignaturedDocument.Checked = _configReader.ReadBoolValue("ManagerEnableSignaturedDocument");
            chbManagerCustomQueryEnabled.Checked = _configReader.ReadBoolValue("ManagerCustomQueryEnabled");
            chbManagerCheckPointValidationEnabled.Checked = _configReader.ReadBoolValue("ManagerCheckPointValidationEnabled");
            // The checkbox for additional header fields is stored under
            // ManagerEnableBaseDocHeaderInfoSQL.
            chbManagerEnableAdditionalHeaderFields.Checked = _configReader.ReadBoolValue("ManagerEnableBaseDocHeaderInfoSQL");

            // The constant count-layer switch and its numeric value are separate keys. The value
            // key is spelled "Contant", as stored.
            chbManagerPackageInstructionConstantCountLayer.Checked = _configReader.ReadBoolValue("ManagerPackageInstructionConstantCountLayerChecked");
            chbManagerEnableDimensionsSQL.Checked = _configReader.ReadBoolValue("ManagerEnableDimensionsSQL");
            // The dimensions combo is bound to the transaction list from the dimensions manager,
            // not to an enum description list.
            cmbManagerEnableDimensionsSQL.DataSource = CylaLia.Base.Dimensions.DimensionsManager.Manager.ListTransaction;
            // For example, "7" is kept, while "0", "16" or an empty value become 1.
            var countLaverVal =_configReader.ReadValue("ManagerPackageInstructionContantCountLayerValue");
            var countLayvalInt = 0;
            // Parse failure gives 0, which falls back to 1. The accepted range is 1–15, so for
            // example "16" is also reset to 1.
            int.TryParse(countLaverVal, out countLayvalInt);
            if (countLayvalInt < 1 || countLayvalInt > 15)
            {
                countLayvalInt = 1;
            }
            numManagerPackageInstructionConstanCountLayer.Value = countLayvalInt;

            //StockCounting
            cmbStockCountingSelectWorkflowItemDetailsReturn.ValueMember = "Value";
            cmbStockCountingSelectWorkflowItemDetailsReturn.DisplayMember = "Key";

            cmbStockCountingSelectWorkflowItemDetailsReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.ReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.ReturnWorkflowEnum>(); ;
            cmbStockCountingSelectWorkflowItemDetailsReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.ReturnWorkflowEnum>("StockCountingSelectWorkflowItemDetailsReturn");
            chbSCDemonstrateSpecificMessageAfterAddingBatch.Checked = _configReader.ReadBoolValue("SCDemonstrateSpecificMessageAfterAddingBatch");
            chbStockCountingForceManualQty.Checked = _configReader.ReadBoolValue("StockCountingForceManualQty");
            chbStockCountingHideInWhsQtyInfo.Checked = _configReader.ReadBoolValue("StockCountingHideInWhsQtyInfo");
            chbStockCountingScanDocNum.Checked = _configReader.ReadBoolValue("StockCountingScanDocNum");
            chbStockCountingAfterUpdateLineMarkAsCounted.Checked = _configReader.ReadBoolValue("StockCountingAfterUpdateLineMarkAsCounted");
            // The option for the old stock counting flow is loaded before the two helpers below,
            // so they see its saved value.
            chbStockCountingUseOldStockCounting.Checked = _configReader.ReadBoolValue("StockCountingUseOldStockCounting");
            chbStockCountingAutoAddSUContent.Checked = _configReader.ReadBoolValue("StockCountingAutoAddSUContent");
            chbStockCountingFillSUContentDuringSavingToSAP.Checked = _configReader.ReadBoolValue("StockCountingFillSUContentDuringSavingToSAP");
            // These run after all stock counting checkboxes are loaded, so they enable controls
            // from the saved values.
            StockCountingSetEnabledControls();
            // It runs after the enabled-state helper, so the final Enabled state of the
            // fill-SU-content option is whatever this second call leaves.
            StockCountingFillSUContentDuringSavingToSAPStatus();

            //Return

            chbReturnEnableAddingItemDifferentWarehouse.Checked = _configReader.ReadBoolValue("ReturnEnableAddingItemDifferentWarehouse");
            chbReturnForceManualQty.Checked = _configReader.ReadBoolValue("ReturnForceManualQty");
            chbReturnScanDocNumDelivery.Checked = _configReader.ReadBoolValue("ReturnScanDocNumDelivery");
            chbReturnItemOnlyFromBaseDocument.Checked = _configReader.ReadBoolValue("ReturnItemOnlyFromBaseDocument");
            chbReturnItemOnlyFromBaseDocumentOnDrafts.Checked = _configReader.ReadBoolValue("ReturnItemOnlyFromBaseDocumentOnDrafts");
            chbReturnNewReturnCustomerWarehouse.Checked = _configReader.ReadBoolValue("ReturnNewReturnCustomerWarehouse");
            chbReturnShowCostDimensions.Checked = _configReader.ReadBoolValue("ReturnShowCostDimensions");
            // Saving a document when drafts are on and saving to draft are two independent keys,
            // read one after the other.
            chbReturnEnableSaveDocWhenDraft.Checked = _configReader.ReadBoolValue("ReturnEnableSaveDocWhenDraft");
            chbReturnEnableSaveToDraft.Checked = _configReader.ReadBoolValue("ReturnEnableSaveToDraft");
            cmbReturnSelectWorkflowItemDetailsReturn.ValueMember = "Value";
            cmbReturnSelectWorkflowItemDetailsReturn.DisplayMember = "Key";
            cmbReturnSelectWorkflowItemDetailsReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.ReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.ReturnWorkflowEnum>(); ;
            cmbReturnSelectWorkflowItemDetailsReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.ReturnWorkflowEnum>("ReturnSelectWorkflowItemDetailsReturn");
            // The return location combo uses the ReturnDeliveryLocationEnum list and stores the
            // choice under ReturnAutoSelectLocationToReturn.
            cmbReturnAutoSelectLocationToReturn.ValueMember = "Value";
            cmbReturnAutoSelectLocationToReturn.DisplayMember = "Key";
            cmbReturnAutoSelectLocationToReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Enums.ReturnDeliveryLocationEnum>.GetDescriptionsWithValues<CylaLia.Base.Enums.ReturnDeliveryLocationEnum>();
            cmbReturnAutoSelectLocationToReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Enums.ReturnDeliveryLocationEnum>("ReturnAutoSelectLocationToReturn");




            // Both return combos list DisplayDeliveryBatches, but each gets its own call and its
            // own key: ReturnDisplayBatches here and ReturnPODisplayBatches below.
            var returnDisplayBatches = Tools.EnumUtils<DisplayDeliveryBatches>.GetDescriptionsWithValues<DisplayDeliveryBatches>();
            cmbReturnDisplayBatches.DisplayMember = "Key";
            cmbReturnDisplayBatches.ValueMember = "Value";
            cmbReturnDisplayBatches.DataSource = returnDisplayBatches;
            cmbReturnDisplayBatches.SelectedValue = (int)_configReader.ReadEnumValue<DisplayDeliveryBatches>("ReturnDisplayBatches");

            // The Return PO batch display is configured exactly like the return one, but from its
            // own key.
            var returnPODisplayBatches = Tools.EnumUtils<DisplayDeliveryBatches>.GetDescriptionsWithValues<DisplayDeliveryBatches>();
            cmbReturnPODisplayBatches.DisplayMember = "Key";
            cmbReturnPODisplayBatches.ValueMember = "Value";
            cmbReturnPODisplayBatches.DataSource = returnPODisplayBatches;
            cmbReturnPODisplayBatches.SelectedValue = (int)_configReader.ReadEnumValue<DisplayDeliveryBatches>("ReturnPODisplayBatches");

            //Return PO
            chbReturnPOEnableAddingItemDifferentWarehouse.Checked = _configReader.ReadBoolValue("ReturnPOEnableAddingItemDifferentWarehouse");
            chbReturnPOForceManualQty.Checked = _configReader.ReadBoolValue("ReturnPOForceManualQty");
            // The Return PO base document scan is tied to goods receipt PO documents by its key.
            chbReturnPOScanDocNumGoodsReceiptPO.Checked = _configReader.ReadBoolValue("ReturnPOScanDocNumGoodsReceiptPO");
            chbReturnPOItemOnlyFromBaseDocument.Checked = _configReader.ReadBoolValue("ReturnPOItemOnlyFromBaseDocument");
            chbReturnPOItemOnlyFromBaseDocumentOnDrafts.Checked = _configReader.ReadBoolValue("ReturnPOItemOnlyFromBaseDocumentOnDrafts");
            chbReturnPONewReturnSupplierWarehouse.Checked = _configReader.ReadBoolValue("ReturnPONewReturnSupplierWarehouse");
            chbReturnPOShowCostDimensions.Checked = _configReader.ReadBoolValue("ReturnPOShowCostDimensions");
            chbReturnPOEnableSaveDocWhenDraft.Checked = _configReader.ReadBoolValue("ReturnPOEnableSaveDocWhenDraft");
            chbReturnPOEnableSaveToDraft.Checked = _configReader.ReadBoolValue("ReturnPOEnableSaveToDraft");
            // The return attachment switch is loaded here among the Return PO lines. Its own
            // Return PO counterpart is read after the combo below.
            chbReturnEnableAddAttachment.Checked = _configReader.ReadBoolValue("ReturnEnableAddAttachment");
            cmbReturnPOSelectWorkflowItemDetailsReturn.ValueMember = "Value";
            cmbReturnPOSelectWorkflowItemDetailsReturn.DisplayMember = "Key";
            cmbReturnPOSelectWorkflowItemDetailsReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.ReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.ReturnWorkflowEnum>(); ;
            cmbReturnPOSelectWorkflowItemDetailsReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.ReturnWorkflowEnum>("ReturnPOSelectWorkflowItemDetailsReturn");

            chbReturnPOEnableAddAttachment.Checked = _configReader.ReadBoolValue("ReturnPOEnableAddAttachment");

            //SAP Production Prociedures
            //SAPProductionReceipt


            cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.DataSource = Tools.EnumUtils<CylaLia.Base.Managers.ReturnWorkflowEnum>.GetDescriptionsWithValues<CylaLia.Base.Managers.ReturnWorkflowEnum>(); ;
            // The production receipt combo gets no member names in this method before its int
            // selection is applied.
            cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn.SelectedValue = (int)_configReader.ReadEnumValue<CylaLia.Base.Managers.ReturnWorkflowEnum>("SAPProductionReceiptSelectWorkflowItemDetailsReturn");
            chbSAPProductionReceiptForceManualQty.Checked = _configReader.ReadBoolValue("SAPProductionReceiptForceManualQty");
            chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode.Checked = _configReader.ReadBoolValue("SAPProductionReceiptEnableAddingItemWithEmptyBinCode");
            chbSAPProductionReceiptScanDocNumBaseDocument.Checked = _configReader.ReadBoolValue("SAPProductionReceiptScanDocNumBaseDocument");
            chbSAPProductionReceiptKeepSelectedBinLocation.Checked = _configReader.ReadBoolValue("SAPProductionReceiptKeepSelectedBinLocation");
            // The key speaks of production receipt quantity not exceeding the order, and differs
            // from the control name.
            chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder.Checked = _configReader.ReadBoolValue("ProductionReceiptDoNotAllowQtyMoreThanOnOrder");
            // The key is spelled ProductionReceptAllowOnlyOneBatch, as stored.
            chbSAPProductionReceiptAllowOnlyOneBatch.Checked = _configReader.ReadBoolValue("ProductionReceptAllowOnlyOneBatch");
            // The production issue options share this block with receipt, and each reads its own
            // SAPProductionIssue key.
            chbSAPProductionIssueBlockIssueMoreThanOnOrder.Checked = _configReader.ReadBoolValue("SAPProductionIssueBlockIssueMoreThanOnOrder");
            chbSAPProductionIssueSkipWarehouseSelection.Checked = _configReader.ReadBoolValue("SAPProductionIssueSkipWarehouseSelection");
            chbSAPProductionIssueScanDocNumBaseDocument.Checked = _configReader.ReadBoolValue("SAPProductionIssueScanDocNumBaseDocument");

            //Serialization
            chbSerializationEnable.Checked = _configReader.ReadBoolValue("SerializationEnabled");
            chbSerializationAlwaysDoProcessVerification.Checked = _configReader.ReadBoolValue("SerializationAlwaysDoProcessVerification");
            chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument.Checked = _configReader.ReadBoolValue("SerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument");
            chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument.Checked = _configReader.ReadBoolValue("SerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument");
            chbSerializationPossibilityChangeSSCCCode.Checked = _configReader.ReadBoolValue("SerializationPossibilityChangeSSCCCode");
            chbSerializationPossibilityFillUpSSCCCodeManually.Checked = _configReader.ReadBoolValue("SerializationPossibilityFillUpSSCCCodeManually");
            chbSerializationReUseStorageUnit.Checked = _configReader.ReadBoolValue("SerializationReUseStorageUnit");
            chbSerializationShowPrintStorageUnitButton.Checked = _configReader.ReadBoolValue("SerializationShowPrintStorageUnitButton");
            // This SU option is stored under SUTakeContentWhenAddSUToAnotherSU and sits among the
            // serialization reads. The handler call that follows does not depend on it being
            // placed here.
            chbSUAddOnlyContentWhenAddSuToSu.Checked = _configReader.ReadBoolValue("SUTakeContentWhenAddSUToAnotherSU");
            chbSerializationShowPrintStorageUnitButton.Checked = _configReader.ReadBoolValue("SerializationShowPrintStorageUnitButton");
            // Invoked with a null sender after every serialization checkbox is read, so the
            // dependent controls match the loaded state.
            chbSerializationEnable_CheckedChange(null, new EventArgs());
            // Without the PF component installed, the PF allocation skip option stays disabled
            // whatever its saved value.
            if (!_connection.IsPFInstalled)
            {
                // Only the PF allocation skip is disabled. The SAP allocation skip next to it
                // stays as it was.
                chbStockTransferSkipPFAllocationQuantity.Enabled = false;
            }

            // Runs last, after every storage-unit related checkbox has been loaded.
            HandleSUcheckboxes();
        }

    }
}
