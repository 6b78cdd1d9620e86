/*
 * Maps each configuration setting to the exact key text that identifies it, as public string
 * constants listed under heading comments by screen or process. Nothing here reads, stores or
 * checks a setting: the class only pairs a C# field name with a string. In many entries the string
 * is not the same as the field name, so the literal, not the identifier, is what has to match a
 * stored setting. Because these are const fields, C# copies each value into every assembly that
 * references it at compile time, so changing a value takes effect only after those assemblies are
 * rebuilt.
 */
namespace CylaLia.Tools.CustomConfig
{
    /// <summary>
    /// Holds only const members, which C# treats as static. Callers reach them through the class
    /// name, for example BasicCustomConfigDefinitions.GRPOForceManualQty, and an instance adds
    /// nothing. The class holds no state, so the order of entries and the heading comments have no
    /// effect on any value. Renaming a field breaks references to it at compile time. Editing a
    /// string literal compiles cleanly but changes which key the setting is read under.
    /// </summary>
    public class BasicCustomConfigDefinitions
    {
        // GOODS RECEIPT PO

        public const string GRPOEnableSavingDrafts = "TmpGoodsReceiptPO";
        /// <summary>
        /// This key and the field above use stored texts ("TmpGoodsReceiptPO",
        /// "AllowNoGoodsReceiptDraft") that share few words with their field names. Searching
        /// stored settings for "GRPOEnableSavingDrafts" or "GRPOSaveDocumentAndDrafts" finds
        /// nothing, so any search must use the literal.
        /// </summary>
        public const string GRPOSaveDocumentAndDrafts = "AllowNoGoodsReceiptDraft";
        /// <summary>
        /// The key text puts "Show" in front ("ShowGRPOProjectSelection"), so it does not start
        /// with the GRPO prefix that most keys in this group share. A prefix search on "GRPO" over
        /// stored keys skips this one.
        /// </summary>
        public const string GRPOShowProjectSelection = "ShowGRPOProjectSelection";
        public const string GRPODefaultProject = "GRPODefaultProject";
        public const string GRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument = "GRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument";
        public const string GRPOScanDocNumBaseDocument = "GRPOScanDocNumBaseDocument";
        public const string GRPOSelectWorkflowItemDetailsReturn = "GRPOSelectWorkflowItemDetailsReturn";
        public const string GRPOEnableAddingItemDifferentWarehouse = "GRPOEnableAddingItemDifferentWarehouse";
        public const string GRPOForceManualQty = "GRPOForceManualQty";
        public const string GRPOEnableAddingItemWithEmptyBinCode = "GRPOEnableAddingItemWithEmptyBinCode";
        public const string GRPOEnableNegativeQuantityForUnmanagedItem = "GRPOEnableNegativeQuantityForUnmanagedItem";
        public const string GRPOShowPopUpDateFromBaseDocWithDateToday = "GRPOShowPopUpDateFromBaseDocWithDateToday";
        public const string GRPOShowPopUpAddingNewItemWhenUseBaseDocument = "GRPOShowPopUpAddingNewItemWhenUseBaseDocument";
        public const string GRPOValidationUpQtyItemWhenUseBaseDocument = "GRPOValidationUpQtyItemWhenUseBaseDocument";
        public const string GRPOValidationExpiryDateItem = "GRPOValidationExpiryDateItem";
        /// <summary>
        /// Shares its stem with the key above and adds "SqlQuery". Nothing in this class links the
        /// two; they are separate keys with separate values.
        /// </summary>
        public const string GRPOValidationExpiryDateItemSqlQuery = "GRPOValidationExpiryDateItemSqlQuery";
        public const string GRPOEnableAddAttachment = "GRPOEnableAddAttachment";
        public const string GRPOShowTaxDate = "GRPOShowTaxDate";
        public const string GRPOShowCostDimensions = "GRPOShowCostDimensions";
        public const string GRPOKeepSelectedBinLocation = "GRPOKeepSelectedBinLocation";
        public const string GRPOUsePurchaseUoMFromBaseDocument = "GRPOUsePurchaseUoMFromBaseDocument";
        public const string GRPOHideSupplierRefNo = "GRPOHideSupplierRefNo";
        public const string GRPOSkipStorageUnitDetails = "GRPOSkipStorageUnitDetails";
        public const string GRPOHideSU = "GRPOHideSU";
        public const string GRPODoNotClearBatch = "GRPODoNotClearBatch";
        public const string GRPOAutoPopulateQtyFromBaseDoc = "GRPOAutoPopulateQtyFromBaseDoc";
        public const string GRPOScanQuantityForNoneManagedWithoutOpenForm = "GRPOScanQuantityForNoneManagedWithoutOpenForm";
        public const string GRPOCatchWeightQuantityDifferenceCorrection = "GRPOCatchWeightQuantityDifferenceCorrection";


        // GOODS RECEIPT


        public const string GoodsReceiptEnableSaveToDraft = "GoodsReceiptEnableSaveToDraft";
        /// <summary>
        /// The key text matches the field name here, unlike the draft keys of the purchase-receipt
        /// group, whose texts start with "Tmp" and "AllowNo". Code that handles both groups cannot
        /// derive one set of keys from the other by swapping a prefix.
        /// </summary>
        public const string GoodsReceiptEnableSaveDocWhenDraftsOn = "GoodsReceiptEnableSaveDocWhenDraftsOn";

        public const string GoodsReceiptSelectWorkflowItemDetailsReturn = "GoodsReceiptSelectWorkflowItemDetailsReturn";
        public const string GoodsReceiptEnableAddingItemDifferentWarehouse = "GoodsReceiptEnableAddingItemDifferentWarehouse";
        public const string GoodsReceiptForceManualQty = "GoodsReceiptForceManualQty";
        public const string GoodsReceipEnableAddingItemWithEmptyBinCode = "GoodsReceipEnableAddingItemWithEmptyBinCode";
        public const string GoodsReceiptShowProjectSelection = "GoodsReceiptShowProjectSelection";
        public const string GoodsReceiptDefaultProject = "GoodsReceiptDefaultProject";
        /// <summary>
        /// The key text is not identical to the field name: it reads
        /// "GoodsReceipShowCostDimensions". The field on the line above it also carries that
        /// spelling in its own name. The string literal is the key exactly as written, so it must
        /// not be aligned with the field name without also changing the stored setting.
        /// </summary>
        public const string GoodsReceiptShowCostDimensions = "GoodsReceipShowCostDimensions";
        public const string GoodsReceiptKeepSelectedBinLocation = "GoodsReceiptKeepSelectedBinLocation";

        // DELIVERY 

        public const string DeliveryEnableSavingDrafts = "TmpDelivery";
        /// <summary>
        /// Like the purchase-receipt pair, the field above maps to "TmpDelivery" and this one maps
        /// to "AllowNoDeliveryDraft". Neither stored key contains the words of its field name.
        /// </summary>
        public const string DeliverySaveDocumentAndDrafts = "AllowNoDeliveryDraft";
        /// <summary>
        /// The key text begins with "Show" ("ShowDeliveryProjectSelection"), so it falls outside a
        /// prefix search on "Delivery" even though its field name starts with it.
        /// </summary>
        public const string DeliveryShowProjectSelection = "ShowDeliveryProjectSelection";
        public const string DeliveryDefaultProject = "DeliveryDefaultProject";
        public const string DeliveryPickOnlyPreSelectedBatchesAndSerials = "DeliveryPickOnlyPreSelectedBatchesAndSerials";
        public const string DeliveryWorkflowType = "DeliveryWorkflowType";
        public const string DeliveryBlockIssueMoreThanOnOrder = "DeliveryBlockIssueMoreThanOnOrder";
        public const string DeliverySUValidationRule = "DeliverySUValidationRule";
        public const string DeliverySUHideScannedOnItemList = "DeliverySUHideScannedOnItemList";
        public const string DeliveryPreventAddItemOnScan = "DeliveryPreventAddItemOnScan";
        /// <summary>
        /// The key text carries a "chb" prefix that the field name lacks. The stored setting must
        /// be named "chbDeliveryPartScanBlockCode" for this constant to find it.
        /// </summary>
        public const string DeliveryPartScanBlockCode = "chbDeliveryPartScanBlockCode";
        public const string DeliveryEnableScannigItemDifferentWarehouse = "DeliveryEnableScannigItemDifferentWarehouse";
        public const string DeliverycWhenUsingPickListPickOnlyPreSelectedBatches = "DeliverycWhenUsingPickListPickOnlyPreSelectedBatches";
        public const string DeliveryAlwaysChargeFullFreight = "DeliveryAlwaysChargeFullFreight";
        public const string DeliveryFreightType = "DeliveryFreightType";
        public const string DeliveryScanDocNumBaseDocument = "DeliveryScanDocNumBaseDocument";
        public const string DeliveryCopyPackedItemsFromPickList = "DeliveryCopyPackedItemsFromPickList";
        public const string DeliveryNewDeliveryCustomerWarehouse = "DeliveryNewDeliveryCustomerWarehouse";
        public const string DeliveryShowCostDimensions = "DeliveryShowCostDimensions";
        public const string DeliveryUseSalesUoMFromBaseDocument = "DeliveryUseSalesUoMFromBaseDocument";
        /// <summary>
        /// Listed under the delivery heading, but neither the field name nor the key text starts
        /// with "Delivery". Headings do not affect values, so this key is addressed only by its
        /// literal.
        /// </summary>
        public const string DisplaySUOnlyWithItemFromBaseDocument = "DisplaySUOnlyWithItemFromBaseDocument";
        public const string DeliveryHideCustomerRefNo = "DeliveryHideCustomerRefNo";
        public const string DeliverySkipSAPAllocationQuantity = "DeliverySkipSAPAllocationQuantity";
        public const string DeliveryStayOnExistingSUListAfterPickingOrScaning = "DeliveryStayOnExistingSUListAfterPickingOrScaning";
        public const string DeliverySkipStorageUnitDetails = "DeliverySkipStorageUnitDetails";
        public const string DeliveryHideSU = "DeliveryHideSU";
        public const string DeliveryEnableAddAttachment = "DeliveryEnableAddAttachment";
        public const string DeliveryEnablePackingSlip = "DeliveryEnablePackingSlip";
        public const string DeliveryDisableTransaction = "DeliveryDisableTransaction";

        // STOCK TRANSFER

        public const string STDismissInventoryTransferRequestBeforeCloseDocument = "DismissInventoryTransferRequestBeforeCloseDocument";
        /// <summary>
        /// The field above drops its "ST" prefix in the key text
        /// ("DismissInventoryTransferRequestBeforeCloseDocument"), while this key keeps it. The two
        /// keys therefore do not share a prefix, even though their field names do.
        /// </summary>
        public const string STCloseDismissInventoryTransferRequestDocument = "STCloseDismissInventoryTransferRequestDocument";
        public const string StockTransferShowProjectSelection = "StockTransferShowProjectSelection";
        public const string StockTransferDefaultProject = "StockTransferDefaultProject";
        public const string StockTransferScanDocNumBaseDocument = "StockTransferScanDocNumBaseDocument";
        public const string StockTransferBlockedAddingNewItemWhenUseBaseDocument = "StockTransferBlockedAddingNewItemWhenUseBaseDocument";
        public const string StockTransferSkipDestinationWhsAndBinSelection = "StockTransferSkipDestinationWhsAndBinSelection";
        public const string StockTransferForceManualQty = "StockTransferForceManualQty";
        public const string StockTransferBlockTransferMoreThanOnRequest = "StockTransferBlockTransferMoreThanOnRequest";
        public const string StockTransferShowCostDimensions = "StockTransferShowCostDimensions";
        /// <summary>
        /// This key and the next both start with "chb", which the field names lack. A stored
        /// setting named after the field, without the prefix, is not the one these constants
        /// address.
        /// </summary>
        public const string StockTransferSkipSAPAllocationQuantity = "chbStockTransferSkipSAPAllocationQuantity";
        public const string StockTransferSkipPFAllocationQuantity = "chbStockTransferSkipPFAllocationQuantity";
        public const string StockTransferUseSalesUoM = "StockTransferUseSalesUoM";
        public const string StockTransferAskWhenMulitipleItem = "StockTransferAskWhenMulitipleItem";
        public const string StockTransferDisableAutoFromBinWhenScanning = "StockTransferDisableAutoFromBinWhenScanning";
        /// <summary>
        /// The same stem also appears in the purchase-receipt group
        /// (GRPOAutoPopulateQtyFromBaseDoc). The two literals differ, so they are two independent
        /// settings, and changing one has no effect on the other.
        /// </summary>
        public const string StockTransferAutoPopulateQtyFromBaseDoc = "StockTransferAutoPopulateQtyFromBaseDoc";
        public const string StockTransferMoveOnlyIndex = "StockTransferMoveOnlyIndex";
        public const string StockTransferHideSU = "StockTransferHideSU";

        // GOODS ISSUE

        public const string GoodsIssueProjectSelection = "ShowGoodsIssueProjectSelection";
        /// <summary>
        /// The field above (GoodsIssueProjectSelection) maps to "ShowGoodsIssueProjectSelection".
        /// The stored key carries a "Show" prefix that the field name does not.
        /// </summary>
        public const string GoodsIssueDefaultProject = "GoodsIssueDefaultProject";
        public const string GoodsIssueShowCostDimensions = "GoodsIssueShowCostDimensions";
        public const string GoodsIssueForceManualQuantity = "GoodsIssueForceManualQuantity";
        public const string GoodsIssueHideSU = "GoodsIssueHideSU";

        // SU 

        public const string SUHideSUOptions = "HideSUOptions";
        /// <summary>
        /// The field above, SUHideSUOptions, maps to "HideSUOptions" without the SU prefix, while
        /// this key and most of the others below keep "SU" at the front of their text.
        /// </summary>
        public const string SUHideContinueSU = "SUHideContinueSU";
        public const string SUCodeLength = "SUCodeLength";
        public const string SUEnableShowAndEditUDFinSUInFo = "SUEnableShowAndEditUDFinSUInFo";
        public const string SUHideCloseSUinSUInfo = "SUHideCloseSUinSUInfo";
        public const string SUShowLocationInfoOnDelivery = "SUShowLocationInfoOnDelivery";
        /// <summary>
        /// The key text starts with "chb", which the field name lacks. The separate key on the next
        /// line has no such prefix, so the two cannot be matched by stripping a common prefix.
        /// </summary>
        public const string SUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo = "chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo";
        public const string SUBarCodeExtraFieldScanSUInfo = "SUBarCodeExtraFieldScanSUInfo";
        public const string SUCopyCardCodeEveryTimeNewGRPOIsAdded = "SUCopyCardCodeEveryTimeNewGRPOIsAdded";
        public const string SUEnableCustomerSelectionOnNewSUInSUOperations = "SUEnableCustomerSelectionOnNewSUInSUOperations";
        public const string SUFIFOAuthorizationOnlyWhs = "SUFIFOAuthorizationOnlyWhs";
        public const string NewSUAttributeSelect = "NewSUAttributeSelect";
        public const string SUChooseWhatSeeInMainListItem = "SUChooseWhatSeeInMainListItem";
        /// <summary>
        /// The key text differs from the field name: the field is SUFIFOType but the literal reads
        /// "SUFIFIType". Only the literal decides which stored setting is read, so code and stored
        /// data must both use "SUFIFIType".
        /// </summary>
        public const string SUFIFOType = "SUFIFIType";
        public const string SUTakeContentWhenAddSUToAnotherSU = "SUTakeContentWhenAddSUToAnotherSU";
        public const string SUPickAndPackPickItemOnlyFromBaseDocument = "SUPickAndPackPickItemOnlyFromBaseDocument";
        public const string SUBlockSUEditionOnWHSInfo = "SUBlockSUEditionOnWHSInfo";
        public const string SUAfterScanningReturn = "SUAfterScanningReturn";
        public const string QuickSuTransferSUOnlyByScanning = "QuickSuTransferSUOnlyByScanning";
        /// <summary>
        /// Sits under the storage-unit heading, but its field name and key text both start with
        /// "StockTransfer". Headings only group lines for the reader and carry no meaning in the
        /// compiled constants.
        /// </summary>
        public const string StockTransferMoveFullyPickedLinesToTheBottomOfTheList = "StockTransferMoveFullyPickedLinesToTheBottomOfTheList";

        //Common

        public const string CommonCheckWebAdressNorraZo = "CommonCheckWebAdressNorraZo"; //CommonCheckWebAdressNorraZo
        /// <summary>
        /// The trailing comments on this line and its neighbours repeat the key text, which here
        /// equals the field name. If a literal is edited, its trailing comment no longer matches
        /// unless it is edited too.
        /// </summary>
        public const string CommonWebAdressNorraZo = "CommonWebAdressNorraZo"; //CommonWebAdressNorraZo
        public const string CommonPrinterNameForUserSettingsInSAP = "CommonPrinterNameForUserSettingsInSAP"; //CommonPrinterNameForUserSettingsInSAP
        public const string PDCSwitch = "PDCSwitch";
        public const string DoNotGenBatchOnPickReceiptOnSave = "DoNotGenBatchOnPickReceiptOnSave";
        public const string CommonSUVerifySULabels = "CommonSUVerifySULabels";
        public const string CommonLogTimeContent = "CommonLogTimeContent";
        public const string CommonSUVerifySuLabelsCardCodes = "CommonSUVerifySuLabelsCardCodes";
        public const string CommonCustomerVerifyPartNumbers = "CommonCustomerVerifyPartNumbers";
        public const string CommonVerifyPartNumbersCardCodes = "CommonVerifyPartNumbersCardCodes";
        public const string CommonSetAvailableQuantityInWorkflowQuantity = "CommonSetAvailableQuantityInWorkflowQuantity";
        /// <summary>
        /// Has a counterpart in the dispatch-control group, DispatchControlVDANumberOfScan. The
        /// literals differ, so the two are separate settings with separate values.
        /// </summary>
        public const string CommonVDANumberOfScan = "CommonVDANumberOfScan";
        public const string CommonShowPrintngButtons = "CommonShowPrintngButtons";
        public const string CommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty = "CommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty";
        public const string CommonVerifyBPPartNumberForFirstItemInSUOnDelivery = "CommonVerifyBPPartNumberForFirstItemInSUOnDelivery";
        public const string CommonRequiredChoiceOfThePrinter = "CommonRequiredChoiceOfThePrinter";
        public const string CommonGetPrinterNameFromSQLQueryInNorraZoTransaction = "CommonGetPrinterNameFromSQLQueryInNorraZoTransaction";
        public const string CommonChoosePrinterOnClientWMSEachTimeNewUserLogin = "CommonChoosePrinterOnClientWMSEachTimeNewUserLogin";
        public const string CommonDraftSaveQtyOnlyPickedItems = "CommonDraftSaveQtyOnlyPickedItems";
        public const string CommonSetDocumentSeriesOnFirstScreen = "CommonSetDocumentSeriesOnFirstScreen";
        public const string CommonCheckWebAdressCTWeightService = "CommonCheckWebAdressCTWeightService";

        /// <summary>
        /// The blank lines around this entry and the next do not split the group. Both constants
        /// belong to the same class, and spacing has no effect on them.
        /// </summary>
        public const string CommonDeleteDraftAfterSaveAsDocument = "CommonDeleteDraftAfterSaveAsDocument";

        public const string CommonWebAdressCTWeightService = "CommonWebAdressCTWeightService";

        public const string CommonEnableNegativeQtyOnUDF = "CommonEnableNegativeQtyOnUDF";
        public const string CommonBlockManualChangeQuantity = "CommonBlockManualChangeQuantity";
        public const string CommonBlockManualChangeQuantitySQL = "CommonBlockManualChangeQuantitySQL";
        public const string CommonWeightScaleAutoCompleteQty = "CommonWeightScaleAutoCompleteQty";
        public const string CommonClientConncetionTimeOut = "CommonClientConncetionTimeOut";
        public const string CommonSkipNoneItemAllocationQuantity = "CommonSkipNoneItemAllocationQuantity";


        //Common OpenTelemetry
        public const string CommonOpenTelemetryEndpointUrl = "CommonOpenTelemetryEndpointUrl";


        /// <summary>
        /// These two entries sit after the telemetry heading but are unrelated to it by name. Like
        /// every entry, each is a standalone key whose literal equals its field name.
        /// </summary>
        public const string BatchGeneratorSP = "BatchGeneratorSP";
        public const string SerialGeneratorSP = "SerialGeneratorSP";


        /// <summary>
        /// For this entry and the next three, the field names start with "ScanningGeneral", but the
        /// key texts start with "Common". The trailing comment records the field name. A search of
        /// stored settings for "ScanningGeneral" therefore finds the entries from the following
        /// line onward but none of these four.
        /// </summary>
        public const string ScanningGeneralCheckBatchOrSerialWhenScanItem = "CommonCheckBatchOrSerialWhenScanItem"; //ScanningGeneralCheckBatchOrSerialWhenScanItem
        public const string ScanningGeneralConfirmQtyWhenScanData = "CommonConfirmQtyWhenScanData"; //ScanningGeneralConfirmQtyWhenScanData
        public const string ScanningGeneralPartNumberWhenScanItem = "CommonPartNumberWhenScanItem"; //ScanningGeneralPartNumberWhenScanItem
        public const string ScanningGeneralGS1ScannnerStartTrimZeroWhenUsePrefixGTIN = "CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN"; //ScanningGeneralGS1ScannnerStartTrimZeroWhenUsePrefixGTIN
        /// <summary>
        /// From here on, the ScanningGeneral key texts match their field names. This group
        /// therefore mixes two key prefixes, and code that builds keys from a prefix would miss
        /// half of it.
        /// </summary>
        public const string ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate = "ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate";
        /// <summary>
        /// Shares its stem with the key above and adds "Separator". Nothing here ties the two
        /// together; each is read under its own literal.
        /// </summary>
        public const string ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator = "ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator";
        public const string ScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt = "ScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt";
        public const string ScanningGeneralScanningGeneralCopyFieldBatchToEnum = "ScanningGeneralScanningGeneralCopyFieldBatchToEnum";
        public const string ScanningGeneralMultiSelectOrderByScanning = "ScanningGeneralMultiSelectOrderByScanning";
        public const string ScanningGeneralTwoDigitYearMax = "ScanningGeneralTwoDigitYearMax";

        //Batches

        public const string BatchSUFIFOBreakconfimationLogin = "BatchQueueBreakconfimationLogin";
        /// <summary>
        /// This field and the one above start with "BatchSUFIFO", but their keys start with
        /// "BatchQueue" ("BatchQueueUseAuthorization", "BatchQueueBreakconfimationLogin"). The
        /// stored settings must use the BatchQueue texts.
        /// </summary>
        public const string BatchSUFIFOUseAuthorization = "BatchQueueUseAuthorization";
        public const string BatchesEnableChangeStatusBatchInBatchInfo = "BatchesEnableChangeStatusBatchInBatchInfo";
        public const string BatchManagerQueueType = "BatchManagerQueueType";


        // Pick Order / Pick Receipt

        public const string PickReceiptShowAllOpenPickReceiptLines = "PickReceiptShowAllOpenPickReceiptLines";
        public const string PickReceiptShowOnlyPickedItems = "PickReceiptShowOnlyPickedItems";
        public const string PickAndPackEnableAddBatchWhenWarehouseWithBinLocation = "PickAndPackEnableAddBatchWhenWarehouseWithBinLocation";
        /// <summary>
        /// The key text drops the "PickAndPack" prefix and reads
        /// "PickerDependentPickAccessControl". It is the only entry in this group whose stored key
        /// does not begin with its group's field prefix.
        /// </summary>
        public const string PickAndPackPickerDependentPickAccessControl = "PickerDependentPickAccessControl";
        public const string PickAndPackPickItemOnlyUseScanner = "PickAndPackPickItemOnlyUseScanner";
        public const string PickAndPackForceManualQty = "PickAndPackForceManualQty";
        public const string PickAndPackEnableOverPickingToBaseDocumentOpenQuantity = "PickAndPackEnableOverPickingToBaseDocumentOpenQuantity";
        public const string PickAndPackAfterScanningReturn = "PickAndPackAfterScanningReturn";
        public const string PickAndPackAllowOnlyAllocated = "PickAndPackAllowOnlyAllocated";
        public const string PickAndPackHideSU = "PickAndPackHideSU";

        // Dispatch Control Station

        public const string DispatchControlVerificationAllBusinessPartners = "DispatchControlVerificationAllBusinessPartners";
        /// <summary>
        /// The key text adds "chbCommon" in front of the field's remaining words. The stored key
        /// therefore starts with neither "DispatchControl" nor plain "Common", but with the prefix
        /// as written.
        /// </summary>
        public const string DispatchControlScanDocNumDelivery = "chbCommonDispatchControlScanDocNumDelivery";

        // Dispatch control part number
        public const string DispatchControlCustomerVerifyPartNumbers = "DispatchControlCustomerVerifyPartNumbers";
        /// <summary>
        /// This key and DispatchControlCustomerVerifyPartNumbers on the line above parallel the
        /// Common entries CommonVerifyPartNumbersCardCodes and CommonCustomerVerifyPartNumbers.
        /// Since the literals differ, the dispatch-control and common settings are stored and read
        /// independently.
        /// </summary>
        public const string DispatchControlVerifyPartNumbersCardCodes = "DispatchControlVerifyPartNumbersCardCodes";
        public const string DispatchControlVDANumberOfScan = "DispatchControlVDANumberOfScan";
        public const string DispatchControlExtraVieldOfScan = "DispatchControlExtraVieldOfScan";
        public const string DispatchControlCheckItemViaQuantityPerPackage = "DispatchControlCheckItemViaQuantityPerPackage";
        public const string DispatchControlDontCheckItemWhenPackageNumberNotFilledUp = "DispatchControlDontCheckItemWhenPackageNumberNotFilledUp";
        public const string DispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber = "DispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber";
        public const string DispatchControlCheckOnlyForItem = "DispatchControlCheckOnlyForItem";
        public const string DispatchControlExtraFieldScanPrefix = "DispatchControlExtraFieldScanPrefix";
        public const string DispatchControlCheckQuantity = "DispatchControlCheckQuantity";

        // Dispatch control package number

        public const string DispatchControlPackageCodeNumberOfScan = "DispatchControlPackageCodeNumberOfScan";
        /// <summary>
        /// The key text starts with "tbx", which the field name lacks. Its neighbours in this group
        /// have no such prefix, so the exact literal must be used for this one entry.
        /// </summary>
        public const string DispatchControlPackageNumberExtraVieldOfScan = "tbxDispatchControlPackageNumberExtraVieldOfScan";
        public const string DispatchControlPackageNumberExtraVieldScanPrefix = "DispatchControlPackageNumberExtraVieldScanPrefix";
        public const string DispatchControlBPVerifyPackageNumber = "DispatchControlBPVerifyPackageNumber";
        public const string DispatchControlVerifyPackageNumbersCardCodes = "DispatchControlVerifyPackageNumbersCardCodes";
        /// <summary>
        /// Distinct from CommonVerifyBPPartNumberForFirstItemInSUOnDelivery and
        /// CommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty in the Common group. Each
        /// literal is its own key, so setting one leaves the others unchanged.
        /// </summary>
        public const string DispatchControlVerifyBPPartNumberForFirstItemInSU = "DispatchControlVerifyBPPartNumberForFirstItemInSU";

        // Production Feedback
        public const string PFEnableReceiptFromProductionOnDataLvl = "PFEnableReceiptFromProductionOnDataLvl";
        public const string PFEnableReceiptEnableSelectEmployee = "PFEnableReceiptEnableSelectEmployee";
        public const string PFPickReceiptSUDefaultAction = "PFPickReceiptSUDefaultAction";
        public const string PFPickReceiptAlwaysToDefaultBin = "PFPickReceiptAlwaysToDefaultBin";
        public const string PFPickReceiptForceManualQuantityConfirmation = "PFPickReceiptForceManualQuantityConfirmation";
        public const string PFPickReceiptDoNotCreateGoodsReceipt = "PFPickReceiptDoNotCreateGoodsReceipt";
        /// <summary>
        /// The field reads "SUDefaultActionFields", but the key text reads
        /// "PFPickReceiptDefaultSUActionFields", with the words in a different order. The entry
        /// four lines up (PFPickReceiptSUDefaultAction) keeps its field wording, so the two keys do
        /// not share the stem their field names suggest.
        /// </summary>
        public const string PFPickReceiptSUDefaultActionFields = "PFPickReceiptDefaultSUActionFields";
        public const string PFCopyAvailableQuantitiesPickOrder = "PFCopyAvailableQuantitiesPickOrder";
        public const string PFCopyAvailableQuantitiesPickReceipt = "PFCopyAvailableQuantitiesPickReceipt";
        public const string PFPickReceiptReturnToDocDetailsAfterItemReceipt = "PFPickReceiptReturnToDocDetailsAfterItemReceipt";
        public const string PFPickReceiptReturnToRemarksAfterItemReceipt = "PFPickReceiptReturnToRemarksAfterItemReceipt";
        public const string PFPickReceiptCreateNewPickListWhenAddNewMOR = "PFPickReceiptCreateNewPickListWhenAddNewMOR";
        public const string PFPickReceiptDontUpdatePickListEachTimeWhenItemIsPicked = "PFPickReceiptDontUpdatePickListEachTimeWhenItemIsPicked";
        public const string PFPickReceiptPickBatchExtraFieldSqlQuery = "PFPickReceiptPickBatchExtraFieldSqlQuery";
        public const string PFPickReceiptCleanBatchSerialAndQuantityAfterPick = "PFPickReceiptCleanBatchSerialAndQuantityAfterPick";
        public const string PFPickReceiptShowOnlyFinalGoodItem = "PFPickReceiptShowOnlyFinalGoodItem";
        public const string PFPickReceiptDoNotSaveAfterScan = "PFPickReceiptDoNotSaveAfterScan";
        public const string PFPickReceipAfterScanningReturn = "PFPickReceipAfterScanningReturn";
        public const string PFBlockCreationNewPickOrders = "PFBlockCreationNewPickOrders";
        public const string PFBlockCreationNewPickReceipts = "PFBlockCreationNewPickReceipts";
        public const string PFPickReceiptScanDocNumBaseDocument = "PFPickReceiptScanDocNumBaseDocument";
        public const string PFPickReceiptPopUpTimerCheckPoint = "PFPickReceiptPopUpTimerCheckPoint";
        /// <summary>
        /// Shares its stem with the checkpoint key above and adds "SQL". The pick-order pair a few
        /// lines down follows the same pattern under its own prefix, and all four are independent
        /// keys.
        /// </summary>
        public const string PFPickReceiptPopUpTimerSQL = "PFPickReceiptPopUpTimerSQL";
        public const string PFPickOrderPopUpTimerCheckPoint = "PFPickOrderPopUpTimerCheckPoint";
        public const string PFPickOrderAfterScanningReturn = "PFPickOrderAfterScanningReturn";
        public const string PFPickOrderPopUpTimerSQL = "PFPickOrderPopUpTimerSQL";
        public const string PFPickOrderDoNotCreateGoodsIssue = "PFPickOrderDoNotCreateGoodsIssue";
        /// <summary>
        /// Has no PickReceipt or PickOrder part in its name or key, so it is a single key shared by
        /// name across this group, not one per document kind.
        /// </summary>
        public const string PFPopUpTimerEnabled = "PFPopUpTimerEnabled";
        public const string PFBlockIssueMoreThanOnOrder = "PFBlockIssueMoreThanOnOrder";
        public const string PFPickOrderEnableSubstitutesItem = "PFPickOrderEnableSubstitutesItem";
        public const string PFPickOrderScanDocNumBaseDocument = "PFPickOrderScanDocNumBaseDocument";
        public const string PFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations = "PFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations";
        public const string PFPickReceiptKeepSelectedBinLocation = "PFPickReceiptKeepSelectedBinLocation";
        public const string PFPickReceiptSkipSUOptions = "PFPickReceiptSkipSUOptions";

        // Production Receipt

        public const string ProductionReceiptEnableTmpDataStore = "ProductionReceiptEnableTmpDataStore";

        // Pick And Pack

        public const string PickAndPackWorkflowType = "PickAndPackWorkflowType";

        // UDF

        public const string UDFEnableUDFManager = "UDFEnableUDFManager";

        // Manager

        public const string ManagerSemaphorEnable = "ManagerSemaphorEnable";
        public const string ManagerSemaphorWaitTimeEnable = "ManagerSemaphorWaitTimeEnable";
        public const string ManagerSemaphorWaitTimeValue = "ManagerSemaphorWaitTimeValue";
        /// <summary>
        /// Like every other entry, a key whose value holds a list is still a single string name
        /// here. This class does not parse or split any value.
        /// </summary>
        public const string ManagerSemaphorTransactions = "ManagerSemaphorTransactions";
        public const string ManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest = "ManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest";
        public const string ManagerEnableAdditionalSapLineFields = "ManagerEnableAdditionalSapLineFields";
        public const string ManagerEnableNewSUHeader = "ManagerEnableNewSUHeader";
        public const string ManagerExtraFieldSQLInMainListItemOnTransaction = "ManagerExtraFieldSQLInMainListItemOnTransaction";
        public const string ManagerWorkflowEnable = "ManagerWorkflowEnable";
        public const string ManagerWorkManUsersGroup = "ManagerWorkManUsersGroup";
        public const string ManagerBatchQueueManagerEnable = "ManagerBatchQueueManagerEnable";
        public const string ManagerEnableBaseDocHeaderInfoSQL = "ManagerEnableBaseDocHeaderInfoSQL";
        public const string ManagerCustomQueryEnabled = "ManagerCustomQueryEnabled";
        public const string ManagerCheckPointValidationEnabled = "ManagerCheckPointValidationEnabled";
        public const string ManagerPackageInstructionConstantCountLayerChecked = "ManagerPackageInstructionConstantCountLayerChecked";
        /// <summary>
        /// Shares its stem with the entry above, which ends in "Checked". The spelling of this
        /// field and its literal is used as it stands, and both must stay as written for lookups to
        /// match.
        /// </summary>
        public const string ManagerPackageInstructionContantCountLayerValue = "ManagerPackageInstructionContantCountLayerValue";
        public const string ManagerEnableDimensionsSQL = "ManagerEnableDimensionsSQL";
        public const string ManagerEnableSignaturedDocument = "ManagerEnableSignaturedDocument";
        public const string ManagerEnableSignaturedDocumentTransactionsDisplay = "ManagerEnableSignaturedDocumentTransactionsDisplay";
        public const string ManagerEnableSignaturedDocumentTransactionsRequired = "ManagerEnableSignaturedDocumentTransactionsRequired";

        // StockCounting

        public const string StockCountingSelectWorkflowItemDetailsReturn = "StockCountingSelectWorkflowItemDetailsReturn";
        /// <summary>
        /// Field names in this group start with either "StockCounting" or "SC", and each key text
        /// matches its field. A prefix search must cover both forms.
        /// </summary>
        public const string SCDemonstrateSpecificMessageAfterAddingBatch = "SCDemonstrateSpecificMessageAfterAddingBatch";
        public const string SCSpecificMessageAfterAddingBatchSqlQuery = "SCSpecificMessageAfterAddingBatchSqlQuery";
        public const string StockCountingForceManualQty = "StockCountingForceManualQty";
        public const string StockCountingHideInWhsQtyInfo = "StockCountingHideInWhsQtyInfo";
        public const string StockCountingScanDocNum = "StockCountingScanDocNum";
        public const string StockCountingAfterUpdateLineMarkAsCounted = "StockCountingAfterUpdateLineMarkAsCounted";
        public const string StockCountingCheckAutomaticallyChooseBinForBatch = "StockCountingCheckAutomaticallyChooseBinForBatch";
        public const string StockCountingUseOldStockCounting = "StockCountingUseOldStockCounting";
        public const string StockCountingAutoAddSUContent = "StockCountingAutoAddSUContent";
        public const string StockCountingFillSUContentDuringSavingToSAP = "StockCountingFillSUContentDuringSavingToSAP";

        // Return

        public const string ReturnEnableAddingItemDifferentWarehouse = "ReturnEnableAddingItemDifferentWarehouse";
        /// <summary>
        /// The Return group and the ReturnPO group below use parallel stems. The literals carry
        /// "Return" or "ReturnPO" respectively, so paired entries such as ReturnForceManualQty and
        /// ReturnPOForceManualQty never collide.
        /// </summary>
        public const string ReturnForceManualQty = "ReturnForceManualQty";
        public const string ReturnSelectWorkflowItemDetailsReturn = "ReturnSelectWorkflowItemDetailsReturn";
        public const string ReturnAutoSelectLocationToReturn = "ReturnAutoSelectLocationToReturn";
        public const string ReturnScanDocNumDelivery = "ReturnScanDocNumDelivery";
        public const string ReturnItemOnlyFromBaseDocument = "ReturnItemOnlyFromBaseDocument";
        public const string ReturnItemOnlyFromBaseDocumentOnDrafts = "ReturnItemOnlyFromBaseDocumentOnDrafts";
        public const string ReturnNewReturnCustomerWarehouse = "ReturnNewReturnCustomerWarehouse";
        public const string ReturnShowCostDimensions = "ReturnShowCostDimensions";
        public const string ReturnEnableSaveToDraft = "ReturnEnableSaveToDraft";
        /// <summary>
        /// Ends in "Draft", while the goods-receipt counterpart
        /// GoodsReceiptEnableSaveDocWhenDraftsOn ends in "DraftsOn". Keys for similar settings
        /// cannot be built from one pattern across groups.
        /// </summary>
        public const string ReturnEnableSaveDocWhenDraft = "ReturnEnableSaveDocWhenDraft";
        public const string ReturnDisplayBatches = "ReturnDisplayBatches";
        public const string ReturnEnableAddAttachment = "ReturnEnableAddAttachment";

        // ReturnPO

        public const string ReturnPOEnableAddingItemDifferentWarehouse = "ReturnPOEnableAddingItemDifferentWarehouse";
        public const string ReturnPOForceManualQty = "ReturnPOForceManualQty";
        public const string ReturnPOSelectWorkflowItemDetailsReturn = "ReturnPOSelectWorkflowItemDetailsReturn";
        /// <summary>
        /// The key names the goods receipt PO as its base document, while ReturnScanDocNumDelivery
        /// in the Return group names the delivery. Each is an independent literal.
        /// </summary>
        public const string ReturnPOScanDocNumGoodsReceiptPO = "ReturnPOScanDocNumGoodsReceiptPO";
        public const string ReturnPOItemOnlyFromBaseDocument = "ReturnPOItemOnlyFromBaseDocument";
        public const string ReturnPOItemOnlyFromBaseDocumentOnDrafts = "ReturnPOItemOnlyFromBaseDocumentOnDrafts";
        public const string ReturnPONewReturnSupplierWarehouse = "ReturnPONewReturnSupplierWarehouse";
        public const string ReturnPOShowCostDimensions = "ReturnPOShowCostDimensions";
        public const string ReturnPOEnableSaveToDraft = "ReturnPOEnableSaveToDraft";
        public const string ReturnPOEnableSaveDocWhenDraft = "ReturnPOEnableSaveDocWhenDraft";
        public const string ReturnPODisplayBatches = "ReturnPODisplayBatches";
        public const string ReturnPOEnableAddAttachment = "ReturnPOEnableAddAttachment";

        // SAP Production Receipt

        public const string SAPProductionReceiptSelectWorkflowItemDetailsReturn = "SAPProductionReceiptSelectWorkflowItemDetailsReturn";
        public const string SAPProductionReceiptScanDocNumBaseDocument = "SAPProductionReceiptScanDocNumBaseDocument";
        public const string SAPProductionReceiptForceManualQty = "SAPProductionReceiptForceManualQty";
        public const string SAPProductionReceiptEnableAddingItemWithEmptyBinCode = "SAPProductionReceiptEnableAddingItemWithEmptyBinCode";
        /// <summary>
        /// This field and the next start with "SAPProductionReceipt", but their key texts start
        /// with "ProductionReceipt" and "ProductionRecept". The other entries in this group keep
        /// the SAP prefix in their literals, so stored keys for one group do not share a single
        /// prefix.
        /// </summary>
        public const string SAPProductionReceiptDoNotAllowQtyMoreThanOnOrder = "ProductionReceiptDoNotAllowQtyMoreThanOnOrder";
        public const string SAPProductionReceiptAllowOnlyOneBatch = "ProductionReceptAllowOnlyOneBatch";
        public const string SAPProductionReceiptKeepSelectedBinLocation = "SAPProductionReceiptKeepSelectedBinLocation";

        // Production Issue

        public const string SAPProductionIssueSkipWarehouseSelection = "SAPProductionIssueSkipWarehouseSelection";
        public const string SAPProductionIssueBlockIssueMoreThanOnOrder = "SAPProductionIssueBlockIssueMoreThanOnOrder";
        public const string SAPProductionIssueScanDocNumBaseDocument = "SAPProductionIssueScanDocNumBaseDocument";
        /// <summary>
        /// Uses the shortened field prefix "SAPProdIssue", and its key text matches it. It is not
        /// found by a search for "SAPProductionIssue" even though it is listed in that group.
        /// </summary>
        public const string SAPProdIssuePickQtyExtraFieldSqlQuery = "SAPProdIssuePickQtyExtraFieldSqlQuery";

        // Serialization

        public const string SerializationEnabled = "SerializationEnabled";
        public const string SerializationReUseStorageUnit = "SerializationReUseStorageUnit";
        public const string SerializationShowPrintStorageUnitButton = "SerializationShowPrintStorageUnitButton";
        public const string SerializationPossibilityFillUpSSCCCodeManually = "SerializationPossibilityFillUpSSCCCodeManually";
        public const string SerializationPossibilityChangeSSCCCode = "SerializationPossibilityChangeSSCCCode";
        /// <summary>
        /// Like all other entries, this is only a key name. The class sets no default, so any
        /// behaviour when the setting is absent is decided where the key is read.
        /// </summary>
        public const string SerializationAlwaysDoProcessVerification = "SerializationAlwaysDoProcessVerification";

        /// <summary>
        /// This entry and the next differ only in naming the goods receipt PO or the delivery. Both
        /// literals equal their field names and are separate settings.
        /// </summary>
        public const string SerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument = "SerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument";
        public const string SerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument = "SerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument";

    }
}
