/*
 * Reads and writes string settings in the appSettings section of one shared XML configuration file
 * under the machine-wide application data folder, and names the keys that file may hold. A caller
 * gets an instance through Manager, the constructor or ReadConfigValue. The first read or write on
 * that instance loads the file through GetCustomWMSConfig, creating an empty configuration
 * document if none exists, and caches the loaded Configuration object. Reads then turn the cached
 * strings into bool or enum results, falling back to defaults instead of throwing. SetValue
 * changes only the cached object, and Save on that same instance writes it back to disk.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;

namespace CylaLia.Tools
{
    /// <summary>
    /// Each instance keeps its own cached copy of the file and never reloads it. A value changed
    /// through SetValue on one instance is seen by another only if Save has written it before the
    /// other instance first loads.
    /// </summary>
    public class CustomConfigReader
    {
        /// <summary>
        /// Returns a new reader on every access rather than a shared one, so each chained call such
        /// as Manager.ReadValue loads the file again. Manager.SetValue followed by Manager.Save
        /// acts on two different instances, and the second has never loaded, so it saves nothing.
        /// When writing, hold one instance in a variable and call SetValue and Save on it.
        /// </summary>
        public static CustomConfigReader Manager
        {
            get
            {
                return new CustomConfigReader();
            }
        }



        /// <summary>
        /// Loaded configuration, null until the first call that goes through ReadConfig. After
        /// that, every read and write of this instance works on this same object until the instance
        /// is dropped.
        /// </summary>
        private System.Configuration.Configuration _config;


        /// <summary>
        /// Full path of the settings file: the machine-wide application data folder joined with a
        /// fixed relative path. Because it is static, it is computed once per process when the
        /// class is first used and is shared by all instances.
        /// </summary>
        private static string customConfig = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"CylaLia\CylaLia WMS\Server\customConfig.config");

        /// <summary>
        /// The constant's string, not its name, is the key matched in the file, and some strings
        /// differ from their names; here GRPOPurchaseOrdersQueryDisplayFields looks up
        /// GRPOListQueryField. These are const, so their values are copied into calling assemblies
        /// at compile time. Changing a string therefore means rebuilding every caller and renaming
        /// the entry in existing files, while renaming only the constant keeps existing files
        /// working.
        /// </summary>
        public const string GRPOPurchaseOrdersQueryDisplayFields = "GRPOListQueryField";
        public const string GRPOPurchaseOrdersQuerySearchFields = "GRPOPurchaseOrdersQuerySearchFields";
        /// <summary>
        /// Looks up the entry named TmpGoodsReceiptPO, and the next constant looks up
        /// AllowNoGoodsReceiptDraft, so the stored names share nothing with the constant names.
        /// </summary>
        public const string GRPOEnableSavingDrafts = "TmpGoodsReceiptPO";
        public const string GRPOSaveDocumentAndDrafts = "AllowNoGoodsReceiptDraft";
        public const string GRPOShowProjectSelection = "ShowGRPOProjectSelection";
        public const string GRPODefaultProject = "GRPODefaultProject";
        public const string GRPOBaseDocumentSortOrder = "GRPOBaseDocumentSortOrder";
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
        public const string GRPOValidationExpiryDateItemSqlQuery = "GRPOValidationExpiryDateItemSqlQuery";

        public const string GoodsReceiptEnableSaveToDraft = "GoodsReceiptEnableSaveToDraft";
        public const string GoodsReceiptEnableSaveDocWhenDraftsOn = "GoodsReceiptEnableSaveDocWhenDraftsOn";
        public const string GoodsReceiptSelectWorkflowItemDetailsReturn = "GoodsReceiptSelectWorkflowItemDetailsReturn";
        public const string GoodsReceiptEnableAddingItemDifferentWarehouse = "GoodsReceiptEnableAddingItemDifferentWarehouse";
        public const string GoodsReceiptForceManualQty = "GoodsReceiptForceManualQty";
        public const string GoodsReceipEnableAddingItemWithEmptyBinCode = "GoodsReceipEnableAddingItemWithEmptyBinCode";


        /// <summary>
        /// Like the GRPO pair, the display-fields constant maps to a shorter stored key,
        /// DeliveryQueryListField. The two drafts flags below map to TmpDelivery and
        /// AllowNoDeliveryDraft.
        /// </summary>
        public const string DeliverySalesOrderQueryDisplayFields = "DeliveryQueryListField";
        public const string DeliverySalesOrderQuerySearchFields = "DeliverySalesOrderQuerySearchFields";
        public const string DeliveryEnableSavingDrafts = "TmpDelivery";
        public const string DeliverySaveDocumentAndDrafts = "AllowNoDeliveryDraft";
        public const string DeliveryShowDrafts = "ShowDeliveryDrafts";
        public const string DeliveryShowProjectSelection = "ShowDeliveryProjectSelection";
        public const string DeliveryDefaultProject = "DeliveryDefaultProject";
        public const string DeliveryPickOnlyPreSelectedBatchesAndSerials = "DeliveryPickOnlyPreSelectedBatchesAndSerials";
        public const string DeliveryWorkflowType = "DeliveryWorkflowType";
        public const string DeliveryBaseDocumentSortOrder = "DeliveryBaseDocumentSortOrder";
        public const string DeliveryBlockIssueMoreThanOnOrder = "DeliveryBlockIssueMoreThanOnOrder";
        public const string DeliverySUValidationRule = "DeliverySUValidationRule";
        public const string DeliverySUHideScannedOnItemList = "DeliverySUHideScannedOnItemList";
        public const string DeliveryPreventAddItemOnScan = "DeliveryPreventAddItemOnScan";
        /// <summary>
        /// The stored key keeps a chb prefix that the constant name drops. The SU custom barcode
        /// flag and the dispatch-control document number key below follow the same pattern.
        /// </summary>
        public const string DeliveryPartScanBlockCode = "chbDeliveryPartScanBlockCode";
        public const string DeliveryEnableScannigItemDifferentWarehouse = "DeliveryEnableScannigItemDifferentWarehouse";
        public const string DeliverycWhenUsingPickListPickOnlyPreSelectedBatches = "DeliverycWhenUsingPickListPickOnlyPreSelectedBatches";

        public const string DeliveryIssueOnlyBatchesFromMOR = "DeliveryIssueOnlyBatchesFromMOR";
        /// <summary>
        /// Stored with a lowercase ps in BpsList. ContainsKey and ReadValue compare
        /// case-sensitively, so a file entry spelled BPsList would not be found through this
        /// constant.
        /// </summary>
        public const string DeliveryIssueOnlyBatchesFromMORBPsList = "DeliveryIssueOnlyBatchesFromMORBpsList";
        public const string DeliveryShowOnlyPickListWithStatusPicked = "DeliveryShowOnlyPickListWithStatusPicked";
        public const string DeliveryAlwaysChargeFullFreight = "DeliveryAlwaysChargeFullFreight";

        public const string DeliveryScanDocNumBaseDocument = "DeliveryScanDocNumBaseDocument";
        public const string DeliveryCopyPackedItemsFromPickList = "DeliveryCopyPackedItemsFromPickList";




        /// <summary>
        /// Stored as STListQueryField. The dismiss-request constant a few lines down likewise drops
        /// the ST prefix in its stored key.
        /// </summary>
        public const string STTransferRequestsQueryDisplayFields = "STListQueryField";
        public const string STTransferRequestQuerySearchFields = "STTransferRequestQuerySearchFields";
        public const string STBaseDocumentSortOrder = "STBaseDocumentSortOrder";

        public const string STHideDestinationWhsSelectionWhenUsingTransferRequest = "STHideDestinationWhsSelectionWhenUsingTransferRequest";
        public const string STDismissInventoryTransferRequestBeforeCloseDocument = "DismissInventoryTransferRequestBeforeCloseDocument";
        public const string STFilterIntentoryTransferRequestForBinType = "STFilterIntentoryTransferRequestForBinType";
        public const string STCloseDismissInventoryTransferRequestDocument = "STCloseDismissInventoryTransferRequestDocument";
        public const string StockTransferBlockedAddingNewItemWhenUseBaseDocument = "StockTransferBlockedAddingNewItemWhenUseBaseDocument";
        public const string StockTransferSkipDestinationWhsAndBinSelection = "StockTransferSkipDestinationWhsAndBinSelection";


        public const string GoodsIssueProjectSelection = "ShowGoodsIssueProjectSelection";
        public const string GoodsIssueDefaultProject = "GoodsIssueDefaultProject";
        public const string GoodsIssueShowCostDimensions = "GoodsIssueShowCostDimensions";
        public const string GoodsIssueForceManualQuantity = "GoodsIssueForceManualQuantity";


        public const string SUHideSUOptions = "HideSUOptions";
        public const string SUHideContinueSU = "SUHideContinueSU";
        /// <summary>
        /// This value is a length, but the class has no numeric reader. ReadValue returns the raw
        /// text, and ReadEnumValue works only for enum types.
        /// </summary>
        public const string SUCodeLength = "SUCodeLength";
        public const string SUEnableShowAndEditUDFinSUInFo = "SUEnableShowAndEditUDFinSUInFo";
        public const string SUHideCloseSUinSUInfo = "SUHideCloseSUinSUInfo";
        public const string SUShowLocationInfoOnDelivery = "SUShowLocationInfoOnDelivery";
        public const string SUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo = "chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo";
        public const string SUBarCodeExtraFieldScanSUInfo = "SUBarCodeExtraFieldScanSUInfo";
        public const string SUCopyCardCodeEveryTimeNewGRPOIsAdded = "SUCopyCardCodeEveryTimeNewGRPOIsAdded";
        public const string SUEnableCustomerSelectionOnNewSUInSUOperations = "SUEnableCustomerSelectionOnNewSUInSUOperations";
        public const string SUFIFOAuthorizationOnlyWhs = "SUFIFOAuthorizationOnlyWhs";
        public const string SUChooseWhatSeeInMainListItem = "SUChooseWhatSeeInMainListItem";
        /// <summary>
        /// The stored key is SUFIFIType rather than the constant's own name. Reads and writes must
        /// go through the constant to match existing files.
        /// </summary>
        public const string SUFIFOType = "SUFIFIType";
        public const string SUTakeContentWhenAddSUToAnotherSU = "SUTakeContentWhenAddSUToAnotherSU";
        public const string SUPickAndPackPickItemOnlyFromBaseDocument = "SUPickAndPackPickItemOnlyFromBaseDocument";






        public const string CommonCheckWebAdressNorraZo = "CommonCheckWebAdressNorraZo";
        public const string CommonWebAdressNorraZo = "CommonWebAdressNorraZo";
        public const string CommonPrinterNameForUserSettingsInSAP = "CommonPrinterNameForUserSettingsInSAP";
        public const string PDCSwitch = "PDCSwitch";
        public const string DoNotGenBatchOnPickReceiptOnSave = "DoNotGenBatchOnPickReceiptOnSave";
        public const string CommonCheckAutomaticallyChooseBinForBatch = "CommonCheckAutomaticallyChooseBinForBatch";
        public const string CommonShowItemsWithZeroQty = "CommonShowItemsWithZeroQty";
        public const string CommonStatusLogTime = "CommonStatusLogTime";
        public const string CommonSUVerifySULabels = "CommonSUVerifySULabels";
        public const string CommonLogTimeContent = "CommonLogTimeContent";
        public const string CommonSUVerifySuLabelsCardCodes = "CommonSUVerifySuLabelsCardCodes";
        public const string CommonCustomerVerifyPartNumbers = "CommonCustomerVerifyPartNumbers";
        public const string CommonVerifyPartNumbersCardCodes = "CommonVerifyPartNumbersCardCodes";
        public const string CommonStopServiceServerWhenLostConnection = "CommonStopServiceServerWhenLostConnection";
        public const string CommonSetAvailableQuantityInWorkflowQuantity = "CommonSetAvailableQuantityInWorkflowQuantity";
        public const string CommonVDANumberOfScan = "CommonVDANumberOfScan";
        public const string CommonShowPrintngButtons = "CommonShowPrintngButtons";
        public const string CommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty = "CommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty";
        public const string CommonVerifyBPPartNumberForFirstItemInSUOnDelivery = "CommonVerifyBPPartNumberForFirstItemInSUOnDelivery";
        public const string CommonRequiredChoiceOfThePrinter = "CommonRequiredChoiceOfThePrinter";
        /// <summary>
        /// The idle time and the cleanup timespan below are kept as plain text like every other
        /// value. ReadValue hands them back unparsed, and a missing key yields the empty string.
        /// </summary>
        public const string CommonReleaseConnectionIdleTime = "CommonReleaseConnectionIdleTime"; 
        public const string CommonReleaseConnectionCleanupTimespan = "CommonReleaseConnectionCleanupTimespan";
        public const string CommonGetPrinterNameFromSQLQueryInNorraZoTransaction = "CommonGetPrinterNameFromSQLQueryInNorraZoTransaction";
        public const string CommonChoosePrinterOnClientWMSEachTimeNewUserLogin = "CommonChoosePrinterOnClientWMSEachTimeNewUserLogin";
        public const string CommonDraftSaveQtyOnlyPickedItems = "CommonDraftSaveQtyOnlyPickedItems";
        public const string CommonInformationAboutBusinessPartnerOnBaseDocument = "CommonInformationAboutBusinessPartnerOnBaseDocument";
        public const string CommonDeleteDraftAfterSaveAsDocument = "CommonDeleteDraftAfterSaveAsDocument";

        /// <summary>
        /// The first four ScanningGeneral constants are stored under Common-prefixed keys, such as
        /// CommonCheckBatchOrSerialWhenScanItem. The last four keep their full names.
        /// </summary>
        public const string ScanningGeneralCheckBatchOrSerialWhenScanItem = "CommonCheckBatchOrSerialWhenScanItem";
        public const string ScanningGeneralConfirmQtyWhenScanData = "CommonConfirmQtyWhenScanData";
        public const string ScanningGeneralPartNumberWhenScanItem = "CommonPartNumberWhenScanItem";
        public const string ScanningGeneralGS1ScannnerStartTrimZeroWhenUsePrefixGTIN = "CommonGS1ScannnerStartTrimZeroWhenUsePrefixGTIN";
        public const string ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate = "ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate";
        public const string ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator = "ScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator";
        public const string ScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt = "ScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt";
        public const string ScanningGeneralScanningGeneralCopyFieldBatchToEnum = "ScanningGeneralScanningGeneralCopyFieldBatchToEnum";


        /// <summary>
        /// The two FIFO authorization flags are stored under BatchQueue-prefixed keys rather than
        /// BatchSUFIFO ones.
        /// </summary>
        public const string BatchSUFIFOBreakconfimationLogin = "BatchQueueBreakconfimationLogin";
        public const string BatchSUFIFOUseAuthorization = "BatchQueueUseAuthorization";
        public const string BatchDetailsFields = "BatchDetailsFields";
        public const string BatchesEnableChangeStatusBatchInBatchInfo = "BatchesEnableChangeStatusBatchInBatchInfo";
        /// <summary>
        /// Stored as BatchInfoQueryListField, following the ListField pattern of the other query
        /// display-field keys.
        /// </summary>
        public const string BatchInfoQueryDisplayFields = "BatchInfoQueryListField";
        public const string BatchInfoQuerySearchFields = "BatchInfoQuerySearchFields";
        public const string BatchManagerQueueType = "BatchManagerQueueType";

        public const string PickReceiptShowAllOpenPickReceiptLines = "PickReceiptShowAllOpenPickReceiptLines";
        public const string PickReceiptShowOnlyPickedItems = "PickReceiptShowOnlyPickedItems";


        public const string PickAndPackEnableAddBatchWhenWarehouseWithBinLocation = "PickAndPackEnableAddBatchWhenWarehouseWithBinLocation";
        public const string PickAndPackQueryDisplayFields = "PickAndPackQueryListField";
        public const string PickAndPackQuerySearchFields = "PickAndPackQuerySearchFields";
        public const string PickAndPackSaveAllContentTransactionOnlyOne = "PickAndPackSaveAllContentTransactionOnlyOne";
        public const string PickAndPackPickItemOnlyUseScanner = "PickAndPackPickItemOnlyUseScanner";
        public const string PickAndPackShowPickListEveryWMSUserWhenPickerEmpty = "PickAndPackShowPickListEveryWMSUserWhenPickerEmpty";
        public const string PickAndPAckShowAllPickListsToAllUsers = "PickAndPAckShowAllPickListsToAllUsers";
        public const string PickAndPackForceManualQty = "PickAndPackForceManualQty";

        public const string DispatchControlVerificationAllBusinessPartners = "DispatchControlVerificationAllBusinessPartners";
        public const string DispatchControlScanDocNumDelivery = "chbCommonDispatchControlScanDocNumDelivery";
        public const string DispatchControlCustomerVerifyPartNumbers = "DispatchControlCustomerVerifyPartNumbers";
        public const string DispatchControlVerifyPartNumbersCardCodes = "DispatchControlVerifyPartNumbersCardCodes";
        public const string DispatchControlVDANumberOfScan = "DispatchControlVDANumberOfScan";
        public const string DispatchControlExtraVieldOfScan = "DispatchControlExtraVieldOfScan";
        public const string DispatchControlCheckItemViaQuantityPerPackage = "DispatchControlCheckItemViaQuantityPerPackage";
        public const string DispatchControlDontCheckItemWhenPackageNumberNotFilledUp = "DispatchControlDontCheckItemWhenPackageNumberNotFilledUp";
        public const string DispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber = "DispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber";
        public const string DispatchControlCheckOnlyForItem = "DispatchControlCheckOnlyForItem";
        public const string DispatchControlExtraFieldScanPrefix = "DispatchControlExtraFieldScanPrefix";
        public const string DispatchControlCheckQuantity = "DispatchControlCheckQuantity";
        public const string DispatchControlQueryDisplayFields = "DispatchControlListQueryField";
        public const string DispatchControlQuerySearchFields = "DispatchControlQuerySearchFields";


        public const string PFMorSortOrder = "PFMorSortOrder";
        public const string PFPickListsSortOrder = "PFPickListsSortOrder";
        public const string PFEnableReceiptFromProductionOnDataLvl = "PFEnableReceiptFromProductionOnDataLvl";
        public const string PFPickReceiptSUDefaultAction = "PFPickReceiptSUDefaultAction";
        public const string PFPickReceiptAlwaysToDefaultBin = "PFPickReceiptAlwaysToDefaultBin";
        public const string PFPickReceiptTryReceiptOnSucsessfulScan = "PFPickReceiptTryReceiptOnSucsessfulScan";
        /// <summary>
        /// Stored as PFPickReceiptDefaultSUActionFields, with the words in a different order from
        /// the constant name.
        /// </summary>
        public const string PFPickReceiptSUDefaultActionFields = "PFPickReceiptDefaultSUActionFields";
        public const string PFCopyAvailableQuantitiesPickOrder = "PFCopyAvailableQuantitiesPickOrder";
        public const string PFCopyAvailableQuantitiesPickReceipt = "PFCopyAvailableQuantitiesPickReceipt";
        public const string PFPickReceiptReturnToDocDetailsWhenSaveOneBatch = "PFPickReceiptReturnToDocDetailsWhenSaveOneBatch";
        public const string PFPickReceiptDoNotShowOpenPickListWorkFlow = "PFPickReceiptDoNotShowOpenPickListWorkFlow";
        public const string PFPickReceiptCreateNewPickListWhenAddNewMOR = "PFPickReceiptCreateNewPickListWhenAddNewMOR";
        public const string PFPickReceiptDontUpdatePickListEachTimeWhenPickBatch = "PFPickReceiptDontUpdatePickListEachTimeWhenPickBatch";
        public const string PFPickReceiptPickBatchExtraFieldSqlQuery = "PFPickReceiptPickBatchExtraFieldSqlQuery";
        public const string PFPickReceiptCleanBatchAndQuantityAfterPickBatch = "PFPickReceiptCleanBatchAndQuantityAfterPickBatch";
        public const string PFPickReceiptShowOnlyFinalGoodItem = "PFPickReceiptShowOnlyFinalGoodItem";
        public const string PFBlockCreationNewPickOrders = "PFBlockCreationNewPickOrders";
        public const string PFBlockCreationNewPickReceipts = "PFBlockCreationNewPickReceipts";
        public const string PFPickReceiptScanDocNumBaseDocument = "PFPickReceiptScanDocNumBaseDocument";


        public const string PFProductionReceiptAllowOnlyOneBatch = "PFProductionReceiptAllowOnlyOneBatch";



        public const string ProductionReceiptEnableTmpDataStore = "ProductionReceiptEnableTmpDataStore";

        public const string PickAndPackWorkflowType = "PickAndPackWorkflowType";

        public const string UDFEnableUDFManager = "UDFEnableUDFManager";



        public const string ManagerStartWorkflowEnable = "ManagerStartWorkflowEnable";
        public const string ManagerSemaphorEnable = "ManagerSemaphorEnable";
        public const string ManagerSemaphorWaitTimeEnable = "ManagerSemaphorWaitTimeEnable";
        public const string ManagerSemaphorWaitTimeValue = "ManagerSemaphorWaitTimeValue";
        public const string ManagerSemaphorTransactions = "ManagerSemaphorTransactions";
        public const string ManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest = "ManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest";
        public const string ManagerEnableAdditionalSapLineFields = "ManagerEnableAdditionalSapLineFields";
        public const string ManagerExtraFieldSQLInMainListItemOnTransaction = "ManagerExtraFieldSQLInMainListItemOnTransaction";
        public const string ManagerWorkflowEnable = "ManagerWorkflowEnable";
        public const string ManagerBatchQueueManagerEnable = "ManagerBatchQueueManagerEnable";
        public const string ManagerEnableBaseDocHeaderInfoSQL = "ManagerEnableBaseDocHeaderInfoSQL";


        public const string ManagerEnableDimensionsSQL = "ManagerEnableDimensionsSQL";



        public const string StockCountingSelectWorkflowItemDetailsReturn = "StockCountingSelectWorkflowItemDetailsReturn";
        public const string SCDemonstrateSpecificMessageAfterAddingBatch = "SCDemonstrateSpecificMessageAfterAddingBatch";
        public const string SCSpecificMessageAfterAddingBatchSqlQuery = "SCSpecificMessageAfterAddingBatchSqlQuery";
        public const string StockCountingForceManualQty = "StockCountingForceManualQty";
        public const string StockCountingHideInWhsQtyInfo = "StockCountingHideInWhsQtyInfo";
        public const string StockCountingScanDocNum = "StockCountingScanDocNum";
        public const string StockCountingAfterUpdateLineMarkAsCounted = "StockCountingAfterUpdateLineMarkAsCounted";


        public const string ReturnEnableAddingItemDifferentWarehouse = "ReturnEnableAddingItemDifferentWarehouse";
        public const string ReturnForceManualQty = "ReturnForceManualQty";
        public const string ReturnSelectWorkflowItemDetailsReturn = "ReturnSelectWorkflowItemDetailsReturn";
        public const string ReturnAutoSelectLocationToReturn = "ReturnAutoSelectLocationToReturn";
        public const string ReturnScanDocNumDelivery = "ReturnScanDocNumDelivery";
        public const string ReturnItemOnlyFromBaseDocument = "ReturnItemOnlyFromBaseDocument";


        public const string ReturnPOEnableAddingItemDifferentWarehouse = "ReturnPOEnableAddingItemDifferentWarehouse";
        public const string ReturnPOForceManualQty = "ReturnPOForceManualQty";
        public const string ReturnPOSelectWorkflowItemDetailsReturn = "ReturnPOSelectWorkflowItemDetailsReturn";
        public const string ReturnPOScanDocNumGoodsReceiptPO = "ReturnPOScanDocNumGoodsReceiptPO";
        public const string ReturnPOItemOnlyFromBaseDocument = "ReturnPOItemOnlyFromBaseDocument";


        public const string SAPProductionReceiptSelectWorkflowItemDetailsReturn = "SAPProductionReceiptSelectWorkflowItemDetailsReturn";
        public const string SAPProductionReceiptScanDocNumBaseDocument = "SAPProductionReceiptScanDocNumBaseDocument";
        public const string SAPProductionReceiptForceManualQty = "SAPProductionReceiptForceManualQty";
        public const string SAPProductionReceiptEnableAddingItemWithEmptyBinCode = "SAPProductionReceiptEnableAddingItemWithEmptyBinCode";
        /// <summary>
        /// Both stored keys here omit the SAP prefix. The second is stored as
        /// ProductionReceptAllowOnlyOneBatch, which is a separate entry from the
        /// PFProductionReceiptAllowOnlyOneBatch key above.
        /// </summary>
        public const string SAPProductionReceiptDoNotAllowQtyMoreThanOnOrder = "ProductionReceiptDoNotAllowQtyMoreThanOnOrder";
        public const string SAPProductionReceiptAllowOnlyOneBatch = "ProductionReceptAllowOnlyOneBatch";



        public const string SAPProductionIssueSkipWarehouseSelection = "SAPProductionIssueSkipWarehouseSelection";
        public const string SAPProductionIssueBlockIssueMoreThanOnOrder = "SAPProductionIssueBlockIssueMoreThanOnOrder";



        /// <summary>
        /// Static, so it caches nothing itself and returns a fresh Configuration object on each
        /// call; only ReadConfig stores one. Writing the file needs its folder to exist already,
        /// because File.WriteAllText creates the file but not missing directories and throws
        /// DirectoryNotFoundException instead.
        /// </summary>
        public static System.Configuration.Configuration GetCustomWMSConfig()
        {
            // Runs only when the file is missing, so an existing file is opened as it is. If that
            // file has no appSettings section, AllKeys is simply empty and every lookup reports
            // the key as absent.
            if (!File.Exists(customConfig))
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(@"<?xml version=""1.0"" encoding=""utf-8"" ?>");
                stringBuilder.AppendLine(@"<configuration>");
                stringBuilder.AppendLine("</configuration>");
                File.WriteAllText(customConfig, stringBuilder.ToString());
            }

            // Maps this one file as the configuration with ConfigurationUserLevel.None, so no
            // per-user file is layered on top. Save on the returned object writes back to this
            // same path.
            return System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = customConfig }, System.Configuration.ConfigurationUserLevel.None);
        }

        /// <summary>
        /// Uses an exact, case-sensitive match against the appSettings keys, because LINQ Contains
        /// on the string array uses default string equality. A key stored with an empty value still
        /// counts as present.
        /// </summary>
        public bool ContainsKey(string key)
        {
            ReadConfig();
            return _config.AppSettings.Settings.AllKeys.Contains(key);
        }

        /// <summary>
        /// Stricter than ContainsKey: it returns true only when the key exists and its value is
        /// neither null nor empty. For example, an entry with key X and an empty value makes
        /// ContainsKey true but this method false.
        /// </summary>
        public bool ContainsKeyAndValue(string key)
        {
            ReadConfig();
            return _config.AppSettings.Settings.AllKeys.Contains(key) && !String.IsNullOrEmpty(_config.AppSettings.Settings[key].Value);
        }

        /// <summary>
        /// Loads the file lazily, once per instance. Every public method except Save calls it first
        /// so that _config is non-null before use. It never reloads, so later edits to the file on
        /// disk are invisible to an instance that has already loaded.
        /// </summary>
        private void ReadConfig()
        {
            if (_config == null)
            {
                _config = GetCustomWMSConfig();
            }
        }

        /// <summary>
        /// Returns the empty string for a missing key, so the result alone cannot tell a missing
        /// key from one stored empty; use ContainsKey for that. The inner ContainsKey call runs
        /// ReadConfig again, which does nothing because loading happens only once.
        /// </summary>
        public string ReadValue(string key)
        {
            ReadConfig();
            if (!ContainsKey(key))
            {
                return "";
            }
            return _config.AppSettings.Settings[key].Value;
        }

        /// <summary>
        /// Falls back to false whenever the value is missing, empty or not a boolean word.
        /// Boolean.TryParse accepts True and False in any letter case and ignores surrounding
        /// whitespace, so TRUE and " false " parse, while 1 or yes give false.
        /// </summary>
        public bool ReadBoolValue(string key)
        {
            ReadConfig();
            String value = ReadValue(key);
            bool result = false;
            Boolean.TryParse(value, out result);
            return result;
        }

        /// <summary>
        /// Enums are stored as their integer value in text. For example, value 2 returns the member
        /// whose value is 2. A missing or empty value returns default(T), and text that is not an
        /// integer, such as Two, leaves result at 0, so both cases give the enum's zero value. A
        /// number with no named member is still returned as that number.
        /// </summary>
        public T ReadEnumValue<T>(string key)
        {
            // Checked at run time because the method declares no enum constraint. A non-enum T
            // throws before the file is touched.
            if (!typeof(T).IsEnum)
            {
                throw new Exception("T is not Enum type.");
            }

            String value = ReadValue(key);
            if (string.IsNullOrEmpty(value))
            {
                return default(T);
            }
            int result = 0;
            Int32.TryParse(value, out result);
            // Boxes the int and unboxes it to T, which requires T's underlying type to be int. For
            // any other underlying type the unbox throws InvalidCastException.
            return (T)(object)result;
        }

        /// <summary>
        /// Builds a throwaway reader for a one-off read, so each call loads and parses the file
        /// again. As in ReadValue, a missing key gives the empty string.
        /// </summary>
        public static string ReadConfigValue(string key)
        {
            CustomConfigReader reader=new CustomConfigReader();
            return reader.ReadValue(key);
        }

        /// <summary>
        /// Updates or adds the entry in memory only. Nothing reaches disk until Save is called on
        /// this same instance, and values are stored as given, with no conversion.
        /// </summary>
        public void SetValue(string key, string value)
        {
            ReadConfig();
            // The existence check ignores case, unlike ContainsKey. A key that differs from a
            // stored one only in letter case therefore goes to the update branch instead of Add.
            if (_config.AppSettings.Settings.AllKeys.Count(k => k.Equals(key, StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                _config.AppSettings.Settings[key].Value = value;
            }
            else
            {
                _config.AppSettings.Settings.Add(key, value);
            }
        }
        /// <summary>
        /// Writes the cached configuration back to the mapped file. On an instance that has never
        /// loaded, _config is null, so the call does nothing.
        /// </summary>
        public void Save()
        {
            if (_config != null)
            {
                _config.Save();
            }
        }
    }
}
