/*
 * Holds the state behind a Windows Forms settings screen. That state is a BatchManagerModel, a
 * configuration reader and writer typed by the ICustomConfigReaderDB and ICustomConfigWriterDB
 * interfaces, a WMSConnection, a static string-to-string settings map, and the many controls that
 * present individual options on tab pages. Only fields are declared, and none has an initializer,
 * so every reference here, the static map included, is null until something assigns it. The option
 * controls return their values in different shapes: CheckBox as a bool, ComboBox as a selection
 * that may be empty, NumericUpDown as a bounded decimal, and TextBox as free text. Labels and
 * buttons hold no option value themselves.
 */
using CylaLia.Base.BatchManager;
using CylaLia.Base.CustomConfig;
using CylaLia.Connection;
using CylaLia.Tools.CustomConfig;

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomCofiguration
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The model is kept as a field so it outlives any single method call. It stays null until
        /// assigned, so dereferencing it earlier throws NullReferenceException.
        /// </summary>
        private BatchManagerModel _batchManagerModel;
        /// <summary>
        /// Typed by interface rather than by concrete class, so any implementation of
        /// ICustomConfigReaderDB can be assigned without changing this declaration. It starts null
        /// like the other reference fields.
        /// </summary>
        private ICustomConfigReaderDB _configReader;
        /// <summary>
        /// Held apart from the reader, so reading and writing configuration go through separate
        /// objects that are assigned independently. A write attempted while this is still null
        /// throws NullReferenceException.
        /// </summary>
        private ICustomConfigWriterDB _configWriter;
        /// <summary>
        /// One connection reference per form instance. Nothing here assigns it, so it is null until
        /// set.
        /// </summary>
        private WMSConnection _connection;
        /// <summary>
        /// Because it is static, one map is shared by every frmMain instance and outlives any
        /// single form. A change made through one instance is seen by all the others, and entries
        /// remain after a form closes. With the default comparer, keys are compared
        /// case-sensitively, Add throws ArgumentException on a key already present, and the indexer
        /// getter throws KeyNotFoundException for a missing key, while TryGetValue returns false.
        /// The field starts null, so the dictionary must be created before the first lookup.
        /// </summary>
        private static Dictionary<string, string> _settings;
        /// <summary>
        /// Container for non-visual components; every component added to a Container is disposed
        /// when the container itself is disposed.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// A Button carries no setting value; any action it takes runs through handlers attached to
        /// its Click event.
        /// </summary>
        private Button btnSave;
        private Button btnClose;
        /// <summary>
        /// A TabControl shows one of its TabPages at a time. Its SelectedIndex follows the order of
        /// its TabPages collection, which need not match the order in which the TabPage fields are
        /// declared here.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tbpGRPO;
        private TabPage tbpST;
        private TabPage tbpDelivery;
        private TabPage tbpCommon;
        /// <summary>
        /// A CheckBox exposes its state through Checked, a bool, so storing it in a string map
        /// needs a text form. For example, bool.ToString gives "True" or "False", and bool.Parse
        /// accepts those words in any letter case. With ThreeState on, CheckState can also be
        /// Indeterminate, and Checked then reads true.
        /// </summary>
        private CheckBox chbGRPOEnableDocumentsWithDrafts;
        private CheckBox chbGRPODraftOn;
        private CheckBox chbDeliveryEnableDocumentsWithDrafts;
        private CheckBox chbDeliveryNewDeliveryCustomerWarehouse;
        private CheckBox chbDeliveryEnableDrafts;
        private CheckBox chbSTDismissInventoryTransferRequestBeforeCloseDocument;
        private CheckBox chbPDCSwitch;
        private TabPage tbpSU;
        private CheckBox chbSUHideSUOptions;
        private CheckBox chbGRPOShowProjects;
        private CheckBox chbDeliveryProjectSelection;
        private TabPage tbpGoodsissue;
        private CheckBox chbGoodsIssueProjectSelection;
        private Button btnGRPODefaultProject;
        /// <summary>
        /// TextBox.Text returns an empty string rather than null when nothing is entered, so an
        /// emptiness test must check the length or use string.IsNullOrEmpty instead of comparing
        /// with null.
        /// </summary>
        private TextBox tbxGRPODefaultProject;
        /// <summary>
        /// Labels only display text and contribute no value to any setting.
        /// </summary>
        private Label label1;
        private CheckBox chbStockTransferShowProjectSelection;
        private Button btnStockTransferDefaultProject;
        private TextBox tbxStockTransferDefaultProject;
        private Label lblStockTransferDefaultProject;
        private Button btnDelilveryDefaultProject;
        private TextBox tbxDeliveryDefaultProject;
        private Label label3;
        private Button btnGoodsIssueDefaultProject;
        private TextBox tbxGoodsIssueDefualtProject;
        private Label label4;
        private TabPage tbpBatches;
        private TextBox tbxSUFIFOBreakConfirmationLogin;
        private Label lblSUBreakConfirmationLogin;
        private CheckBox chbSUBatchesFIFOConfirmation;
        private CheckBox chbSUHideContinueSU;
        private CheckBox chbDeliveryPickOnlyPreSelectedBatchesAndSerials;
        private Label lblDeliveryWorkflow;
        private Label lblReturnDisplayBatches;
        /// <summary>
        /// A ComboBox reports its choice through SelectedIndex and SelectedItem. With nothing
        /// chosen, SelectedIndex is -1 and SelectedItem is null, so any reader of the selection
        /// must handle that case.
        /// </summary>
        private ComboBox cmbReturnDisplayBatches;
        private Label lblReturnPODisplayBatches;
        private ComboBox cmbReturnPODisplayBatches;
        /// <summary>
        /// Despite the chb prefix used for check boxes elsewhere, this field is a ComboBox. It
        /// carries a selection through SelectedIndex and SelectedItem and has no Checked property.
        /// </summary>
        private ComboBox chbDeliveryWorkflowType;
        private CheckBox chbDeliveryEnableScannigItemDifferentWarehouse;
        private TabPage tbpPickReceipt;
        private TabPage tbpPickOrder;
        private CheckBox chbPickReceiptShowOnlyPickedItems;
        private CheckBox chbNoBatchGen;
        private CheckBox chbScanningGeneralCheckBatchAndSerialWhenScanItem;
        private CheckBox chbStockCountingCheckAutomaticallyChooseBinForBatch;
        private TabPage tbpPickAndPack;
        private Label label12;
        private ComboBox cmbPickAndPackWorkflowType;
        private CheckBox chbDeliveryBlockIssueMoreThanOnOrder;
        private CheckBox chbPFEnableReceiptFromProductionOnDataLvl;
        private CheckBox chbPFEnableReceiptEnableSelectEmployee;
        /// <summary>
        /// A NumericUpDown holds a decimal Value kept between Minimum and Maximum, which default to
        /// 0 and 100. Assigning 150 to Value in code throws ArgumentOutOfRangeException, while 150
        /// typed by the user is clamped to 100 when the control validates. Casting Value to int
        /// truncates any fraction, so 12.7 becomes 12.
        /// </summary>
        private NumericUpDown numSUCodeLength;
        private Label lblSUCodeLength;
        private CheckBox chbSUEnableShowAndEditUDFinSUInFo;
        private CheckBox chbCommonWebAdressNorraZo;
        private TextBox tbxCommonWebAdressNorraZo;
        private Button btnCommonConnectNorraZoServer;
        private CheckBox chbCommonPrinterNameForUserSettingsInSAP;
        private CheckBox chbCommonSULabelVerification;
        private CheckBox chbCommonBPVerifyPartNumbers;
        private CheckBox chbCommonLogTimeContent;
        private CheckBox chbPFCopyAvailableQuantitiesPickOrder;
        private CheckBox chbPFCopyAvailableQuantitiesPickReceipt;
        private TextBox tbxCommonVerifySULabels;
        private Button btnCommonSULabelVerificationCarcodes;
        private Button btnCommonVerifyPartNubersBPs;
        private TextBox tbxCommonVarifyPartnumberBPs;
        private Label lblPFPickReceiptSUDefaulltAction;
        /// <summary>
        /// With DropDownStyle set to DropDownList, the user can only pick listed items. With the
        /// default DropDown style, the user can type text that matches no item, which leaves
        /// SelectedIndex at -1 while Text is not empty.
        /// </summary>
        private ComboBox cmbPFPickReceiptSUDefaultAction;
        private CheckBox chbPFPickReceiptAlwaysDefaultBin;
        private CheckBox chbPFPickReceiptDoNotCreateGoodsReceipt;
        private CheckBox chbPFPickOrderDoNotCreateGoodsIssue;
        private CheckBox chbPFPickReceiptForceManualQuantityConfirmation;
        /// <summary>
        /// This field uses the cbx prefix instead of cmb but has the same ComboBox type, with the
        /// same -1 and null case when nothing is selected.
        /// </summary>
        private ComboBox cbxDeliverySUValidation;
        private Label label15;
        private CheckBox chbDeliveryHideScannedSUOnItemList;
        private CheckBox chbDeliveryNotAddItemWghenScan;
        private CheckBox chbDeliveryPartScanBlockCode;
        private CheckBox chbSUShowLocationInfoOnDelivery;
        private CheckBox chbDeliverycWhenUsingPickListPickOnlyPreSelectedBatches;
        private CheckBox chbBatchesEnableChangeStatusBatchInBatchInfo;
        private CheckBox chbScanningGeneralConfirmQtyWhenScanData;
        private CheckBox chbCommonSetAvailableQuantityInWorkflowQuantity;
        /// <summary>
        /// Same bounded-decimal rules as the other NumericUpDown fields. Increment, which defaults
        /// to 1, sets the arrow step, so one click up from 3 gives 4. DecimalPlaces defaults to 0,
        /// so whole numbers are shown even though Value stays a decimal.
        /// </summary>
        private NumericUpDown numCommonVDANumberOfScan;
        private Label label16;
        private CheckBox chbPFPickReceiptCreateNewPickListWhenAddNewMOR;
        private CheckBox chbCommonShowPrintngButtons;
        private CheckBox chbSUEnableAndSetCustomBarCodeToExtraFieldInScanSUInfo;
        private TextBox tbxSUBarCodeExtraFieldScanSUInfo;
        private Button btnSUBarCodeExtraFieldScanSUInfo;
        /// <summary>
        /// Controls on a TabPage are shown only while that page is selected. A child's Visible
        /// property reads false whenever its parent is not visible, so testing Visible on a control
        /// whose page is not shown returns false even if Visible was set to true.
        /// </summary>
        private TabPage tbpManager;
        private ComboBox cmbUDFSelectTransaction;
        private CheckBox chbUDFEnableUDFManager;
        private Button btnUDFLoad;
        private CheckBox chbDispatchControlVerificationAllBusinessPartners;
        private CheckBox chbProductionReceptEnableTmpDataStore;
        private CheckBox chbSAPProductionIssueScanDocNumBaseDocument;
        private CheckBox chbPFPickReceiptDontUpdatePickListEachTimeWhenPickBatch;
        private Label lblPickReceiptPickBatchExtraFieldSqlQuery;
        private Button btnPickReceiptPickBatchExtraFieldSqlQuery;
        private CheckBox chbGoodsIssueShowDimensions;
        private CheckBox chbDispatchControlScanDocNumDelivery;
        private CheckBox chbPFPickReceiptCleanBatchSerialAndQuantityAfterPick;
        private CheckBox chbManagerSemaphorEnable;
        private Button btnManagerSemaphorLoad;
        private CheckBox chbManagerSemaphorWaitTime;
        private NumericUpDown numManagerSemaphorWaitTime;
        private CheckBox chbManagerSemaphorhowOnlyFirstFreeInventoryTransferRequest;
        private CheckBox chbGoodsIssueForceManualQty;
        private CheckBox chbManagerEnableNewSUHeader;
        /// <summary>
        /// ComboBox Items keep insertion order unless Sorted is true. With sorting on, indexes
        /// shift as items are added, so a selection remembered as an index can point at a different
        /// item later. Remembering the item itself or its text avoids that.
        /// </summary>
        private ComboBox cmbManagerEnableNewSUHeader;
        private Button btnManagerEnableNewSUHeader;
        private CheckBox chbManagerSapLineFields;
        private ComboBox cmbManagerSapLineFields;
        private Button btnManagerSapLineFields;
        private CheckBox chbSUCopyCardCodeEveryTimeNewGRPOIsAdded;
        private CheckBox chbSUEnableCustomerSelectionOnNewSUInSUOperations;
        private CheckBox chbCommonVerifyBPPartNumberForFirstItemInSUWhenCardCodeEmpty;
        private TabPage tbpStockCounting;
        private Label lblStockCountingSelectWorkflowItemDetailsReturn;
        private ComboBox cmbStockCountingSelectWorkflowItemDetailsReturn;
        private CheckBox chbCommonVerifyBPPartNumberForFirstItemInSUOnDelivery;
        private CheckBox chbSCDemonstrateSpecificMessageAfterAddingBatch;
        private Button btnSCDemonstrateSpecificMessageAfterAddingBatch;
        private Label lblSUFIFOAuthorizationOnlyWhs;
        private TextBox tbxSUFIFOAuthorizationOnlyWhs;
        private Button btnSUFIFOAuthorizationOnlyWhs;
        private CheckBox chbPickAndPackPickItemOnlyUseScanner;
        private TabPage tbpDispatchControl;
        private CheckBox chbDispatchControlBPVerifyPartNumbers;
        private TextBox tbxDispatchControlVerifyPartnumberBPs;
        private Button btnDispatchControlVerifyPartNubersBPs;
        private Label labelDispatchControlVDANumberOfScan;
        /// <summary>
        /// Value is a decimal even when only whole numbers are shown, so it must be converted where
        /// an int is required. Any Minimum or Maximum other than the defaults of 0 and 100 bounds
        /// what the user can enter.
        /// </summary>
        private NumericUpDown numDispatchControlVDANumberOfScan;
        private Label labelDispatchControlExtraVieldOfScan;
        private TextBox tbxDispatchControlExtraVieldOfScan;
        private Button btnDispatchControlExtraVieldOfScan;
        private CheckBox chbCommonRequiredChoiceOfThePrinter;
        /// <summary>
        /// Setting Checked in code raises CheckedChanged just as a user click does. Handlers
        /// attached to that event therefore also run while values are filled in programmatically,
        /// not only when the user toggles the box.
        /// </summary>
        private CheckBox chbDispatchControlCheckItemViaQuantityPerPackage;
        private CheckBox chbDispatchControlDontCheckItemWhenPackageNumberNotFilledUp;
        private CheckBox chbDispatchControlUsedOddeteScannerBarCodeWhenScanBussinesPartNumber;
        private CheckBox chbDispatchControlCheckOnlyForItem;
        private Label lblDispatchControlExtraFieldScanPrefix;
        /// <summary>
        /// TextChanged is raised on every edit, so typing "AB" one key at a time raises it twice,
        /// and assigning Text in code raises it as well.
        /// </summary>
        private TextBox tbxDispatchControlExtraVieldScanPrefix;
        private CheckBox chbGRPOPickOnlyOneItemWhenUseSUCreatorFromBaseDocument;
        private CheckBox chbDispatchControlCheckQuantity;
        private CheckBox chbManagerExtraFieldSQLInMainListItemOnTransactionEnabled;
        /// <summary>
        /// Assigning SelectedIndex or SelectedItem in code raises SelectedIndexChanged when the
        /// index actually changes. Filling selections from stored values therefore also runs any
        /// handler attached to that event.
        /// </summary>
        private ComboBox cmbManagerExtraFieldSQLInMainListItemOnTransaction;
        private Button btnManagerExtraFieldSQLInMainListItemOnTransactionLoadOne;
        private Button btnManagerExtraFieldSQLInMainListItemOnTransactionLoadTwo;
        private Label lblSUChooseWhatSeeInMainListItem;
        private ComboBox cmbSUChooseWhatSeeInMainListItem;
        private CheckBox chbScanningGeneralGS1ScannnerStartTrimZeroWhenUsePrefixGTIN;
        private CheckBox chbStockCountingForceManualQty;
        private CheckBox chbScanningGeneralPartNumberWhenScanItem;
        private CheckBox chbCommonGetPrinterNameFromSQLQueryInNorraZoTransaction;
        private CheckBox chbSTCloseDismissInventoryTransferRequestDocument;
        private CheckBox chbStockCountingHideInWhsQtyInfo;
        /// <summary>
        /// The caption shown on a tab comes from the TabPage's Text property, which is set
        /// independently of the field name declared here.
        /// </summary>
        private TabPage tbpReturn;
        private CheckBox chbReturnEnableAddingItemDifferentWarehouse;
        private CheckBox chbReturnForceManualQty;
        private Label lblReturnSelectWorkflowItemDetailsReturn;
        private ComboBox cmbReturnSelectWorkflowItemDetailsReturn;
        private TabPage tbpReturnPO;
        private CheckBox chbReturnPOEnableAddingItemDifferentWarehouse;
        private CheckBox chbReturnPOForceManualQty;
        private Label lblReturnPOSelectWorkflowItemDetailsReturn;
        /// <summary>
        /// SelectedIndex accepts -1 or any value from 0 to Items.Count - 1. With three items, 0, 1,
        /// 2 and -1 are valid, and assigning 3 throws ArgumentOutOfRangeException.
        /// </summary>
        private ComboBox cmbReturnPOSelectWorkflowItemDetailsReturn;
        private CheckBox chbReturnScanDocNumDelivery;
        private CheckBox chbReturnPOScanDocNumGoodsReceiptPO;
        private CheckBox chbManagerWorkflowManagerEnable;
        private ComboBox cmbManagerWorkflowManagerUsers;
        private Button btnManagerWorkflowManagerLoadTemplateCustomization;
        private Button btnManagerWorkflowManagerSetTemplateForUser;
        private CheckBox chbReturnItemOnlyFromBaseDocument;
        private CheckBox chbReturnNewReturnCustomerWarehouse;
        private CheckBox chbReturnShowCostDimensions;
        private CheckBox chbReturnPOItemOnlyFromBaseDocument;
        private CheckBox chbReturnPONewReturnSupplierWarehouse;
        private CheckBox chbReturnPOShowCostDimensions;
        private CheckBox chbReturnPOEnableAddAttachment;
        private CheckBox chbPFPickReceiptShowOnlyFinalGoodItem;
        private CheckBox chbPFPickReceiptOverwriteAlreadyPickedBatchesBinAllocations;
        private CheckBox chbPFPickReceiptKeepSelectedBinLocation;
        private CheckBox chbManagerBatchQueueManagerEnable;
        /// <summary>
        /// Items can hold any object. The list shows each item through DisplayMember when one is
        /// set and otherwise through ToString, so SelectedItem may need a cast back to the stored
        /// type.
        /// </summary>
        private ComboBox cmbManagerBatchQueueManagerTransactions;
        private Button btnManagerBatchQueueManagerLoad;
        private Button btnManagerBatchQueueManagerLoadDefaultSettings;
        private Button btnManagerBatchQueueManagerSelectTransaction;
        private CheckBox chbCommonChoosePrinterOnClientWMSEachTimeNewUserLogin;
        private ComboBox cmbSUFifiType;
        private Label label20;
        private CheckBox chbPFBlockCreationNewPickOrders;
        private CheckBox chbPFBlockCreationNewPickReceipts;
        private CheckBox chbPFPickReceiptSkipSUOptions;
        private CheckBox chbStockCountingScanDocNum;
        private Label lblReturnAutoSelectLocationToReturn;
        private ComboBox cmbReturnAutoSelectLocationToReturn;
        private CheckBox chbStockCountingAfterUpdateLineMarkAsCounted;
        private Label lblManagerWorkflowStepSettings;
        private ComboBox cmbManagerWorkflowStepSettingsTransaction;
        private Button btnManagerWorkflowStepSettingsLoad;
        private CheckBox chbCommonDraftSaveQtyOnlyPickedItems;
        private TabPage tbpScanningGeneral;
        private CheckBox chbScanningGeneralGS1DecoderConnectBatchNumberAndExpireDate;
        /// <summary>
        /// A TextBox keeps leading and trailing spaces in Text, so a separator typed as a single
        /// space is preserved as " " unless the value is trimmed. Trimming it would turn that
        /// separator into an empty string.
        /// </summary>
        private TextBox tbxScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator;
        private CheckBox chbScanningGeneralDecoderCopyBatchNumberToMnfSerialWhenReceipt;
        private Label lblScanningGeneralGS1DecoderConnectBatchNumberAndExpireDateSeparator;
        private CheckBox chbManagerEnableAdditionalHeaderFields;
        private ComboBox cmbManagerHeaderAdditionalFields;
        private Button btnManagerHeaderAddtionalFields;
        private TabPage tbpGoodsReceipt;
        private CheckBox chbGoodsReceiptEnableSaveDocWhenDraftsOn;
        private CheckBox chbGoodsReceiptEnableSaveToDraft;
        private ComboBox cmbGoodsReceiptSelectWorkflowItemDetailsReturn;
        private Label lblGoodsReceiptSelectWorkflowItemDetailsReturn;
        private CheckBox chbGoodsReceiptShowProjectSelection;
        private Button btnGoodsReceiptDefaultProject;
        private TextBox tbxGoodsReceiptDefaultProject;
        private Label lblGoodsReceiptDefaultProject;
        private CheckBox chbGoodsReceipForceManualQty;
        private CheckBox chbGoodsReceipEnableAddingItemDifferentWarehouse;
        private CheckBox chbGoodsReceipEnableAddingItemWithEmptyBinCode;
        private CheckBox chbGoodsReceiptShowCostDimensions;
        private CheckBox chbGoodsReceiptKeepSelectedBinLocation;
        private ComboBox cmbGRPOSelectWorkflowItemDetailsReturn;
        private Label lblGRPOSelectWorkflowItemDetailsReturn;
        private CheckBox chbGRPOScanDocNumBaseDocument;
        private CheckBox chbGRPOForceManualQty;
        private CheckBox chbGRPOEnableAddingItemWithEmptyBinCode;
        private ComboBox cmbScanningGeneralCopyFieldBatchToEnum;
        private CheckBox chbDeliveryScanDocNumBaseDocument;
        private CheckBox chbPickAndPackForceManualQty;
        private CheckBox chbDeliveryShowCostDimensions;
        private CheckBox chbDeliveryHideCustomerRefNo;
        private CheckBox chbStockTransferBlockedAddingNewItemWhenUseBaseDocument;
        private CheckBox chbPFPickReceiptScanDocNumBaseDocument;
        private CheckBox chbPFPickOrderScanDocNumBaseDocument;
        private CheckBox chbStockTransferSkipDestinationWhsAndBinSelection;
        /// <summary>
        /// A second TabControl, so its selected page is tracked separately from tabControl1. A
        /// control has at most one parent at a time, so a TabPage shown here cannot also be a page
        /// of tabControl1.
        /// </summary>
        private TabControl tbcProduction;
        private TabPage tbpProduction;
        private TabPage tbpSAPProductionReceipt;
        private Label lblSAPProductionReceiptSelectWorkflowItemDetailsReturn;
        private ComboBox cmbSAPProductionReceiptSelectWorkflowItemDetailsReturn;
        private CheckBox chbSAPProductionReceiptForceManualQty;
        private CheckBox chbSAPProductionReceiptScanDocNumBaseDocument;
        private CheckBox chbSAPProductionReceiptEnableAddingItemWithEmptyBinCode;
        private CheckBox chbSAPProductionReceiptDoNotReceiptMoreThanOnOrder;
        private CheckBox chbSAPProductionReceiptAllowOnlyOneBatch;
        private CheckBox chbSAPProductionReceiptKeepSelectedBinLocation;
        private TabPage tbpSAPProductionIssue;
        private Label lblGRPOShowPopUpDateFromBaseDocWithDateToday;
        private ComboBox cmbGRPOShowPopUpDateFromBaseDocWithDateToday;
        private Label lblGRPOValidationAddingNewItemWhenUseBaseDocument;
        private ComboBox cmbGRPOValidationAddingNewItemWhenUseBaseDocument;
        private Label lblGRPOValidationUpQtyItemWhenUseBaseDocument;
        private ComboBox cmbGRPOValidationUpQtyItemWhenUseBaseDocument;
        private Label lblGRPOValidationExpiryDateItem;
        private ComboBox cmbGRPOValidationExpiryDateItem;
        private CheckBox chbSUAddOnlyContentWhenAddSuToSu;
        private CheckBox chbManagerCustomQueryEnabled;
        private ComboBox cmbManagerCustomQueryTransaction;
        private Button btnManagerCustomQueryLoad;
        private CheckBox chbManagerCheckPointValidationEnabled;
        private ComboBox cmbManagerCheckPointValidationTransaction;
        private Button btnManagerCheckPointValidationLoad;
        private CheckBox chbCommonSetDocumentSeriesOnFirstScreen;
        private CheckBox chbStockTransferScanDocNumBaseDocument;
        private CheckBox chbStockTransferShowCostDimensions;
        private CheckBox chbCommonWebAdressCTWeightService;
        private TextBox tbxCommonWebAdressCTWeightService;
        private Button btnCommonConnectCTWeightService;
        private Label lblPFPickOrderPopUpTimer;
        private ComboBox cmbPFPickOrderPopUpTimerCheckPoint;
        private Button btnPFPickOrderPopUpTimerLoadSQL;
        private Label lblPFPickReceiptPopUpTimer;
        private ComboBox cmbPFPickReceiptPopUpTimerCheckPoint;
        private Button btnPFPickReceiptPopUpTimerLoadSQL;
        private CheckBox chbGRPOEnableNegativeQuantityForUnmanagedItem;
        private Button btnGRPOValidationExpiryDateItemSqlQuery;
        private Button btnPackagingInstruction;
        private CheckBox chbGRPOEnableAddAttachment;
        private CheckBox chbSAPProductionIssueSkipWarehouseSelection;
        private CheckBox chbManagerPackageInstructionConstantCountLayer;
        private CheckBox chbCommonDeleteDraftAfterSaveAsDocument;
        /// <summary>
        /// Another NumericUpDown, bound by its own Minimum and Maximum. A value loaded from text
        /// has to be parsed to a decimal and kept inside those bounds before it is assigned, or the
        /// assignment throws.
        /// </summary>
        private NumericUpDown numManagerPackageInstructionConstanCountLayer;
        private TabPage tbpSerialization;
        private CheckBox chbSerializationEnable;
        private CheckBox chbSerializationReUseStorageUnit;
        private CheckBox chbSerializationShowPrintStorageUnitButton;
        private CheckBox chbSerializationPossibilityFillUpSSCCCodeManually;
        private CheckBox chbSerializationPossibilityChangeSSCCCode;
        private CheckBox chbSerializationAlwaysDoProcessVerification;
        private CheckBox chbSerializationReturnFromGRPOAllowSeriesOnlyFromBaseDocument;
        private CheckBox chbSerializationReturnFromDeliveryAllowSeriesOnlyFromBaseDocument;
        private CheckBox chbSUPickAndPackPickItemOnlyFromBaseDocument;
        private CheckBox chbSUBlockSUEditionOnWHSInfo;
        private CheckBox chbManagerEnableDimensionsSQL;
        private ComboBox cmbManagerEnableDimensionsSQL;
        private Button btnManagerEnableDimensionsSQLLoad;
        private CheckBox chbSAPProductionIssueBlockIssueMoreThanOnOrder;
        private CheckBox chbStockTransferForceManualQty;
        private CheckBox chbStockTransferCannotPickMoreOnTransfer;
        /// <summary>
        /// Value is decimal, so storing it as text with ToString gives "2" for a whole value of 2.
        /// If DecimalPlaces is raised, the value can come back as "2.5", which int.Parse rejects.
        /// </summary>
        private NumericUpDown numDispatchControlPackageCodeNumberOfScan;
        private Label lblDispatchControlPackageCodeNumberOfScan;
        private Label lblDispatchControlPackageNumberExtraVieldOfScan;
        private TextBox tbxDispatchControlPackageNumberExtraVieldOfScan;
        private Button btnDispatchControlPackageNumberExtraVieldOfScan;
        private Label lblDispatchControlPackageNumberExtraFieldScanPrefix;
        private TextBox tbxDispatchControlPackageNumberExtraVieldScanPrefix;
        private CheckBox chbDispatchControlBPVerifyPackageNumber;
        private TextBox tbxDispatchControlVerifyPackageNumberBPs;
        private Button btnDispatchControlVerifyPackageNumberBPs;
        private CheckBox chbDispatchControlVerifyBPPartNumberForFirstItemInSU;
        private CheckBox chbPFBlockIssueMoreThanOnOrder;
        private CheckBox chbGRPOShowTaxDate;
        private CheckBox chbGRPOShowCostDimensions;
        private CheckBox chbGRPOKeepSelectedBinLocation;
        private CheckBox chbGRPOHideSupplieerRefNo;
        private CheckBox chbCommonEnableNegativeQtyOnUDF;
        private CheckBox chbCommonBlockManualChangeQuantity;
        private Button btnCommonBlockManualChangeQuantity;
        private CheckBox chbPFPickOrderEnableSubstitutesItem;
        private CheckBox chbStockTransferSkipSAPAllocationQuantity;
        private CheckBox chbStockTransferSkipPFAllocationQuantity;
        private CheckBox chbGRPOUsePurchaseUoMFromBaseDocument;
        private CheckBox chbDeliveryUseSalesUoMFromBaseDocument;
        private CheckBox chbDisplaySUOnlyWithItemFromBaseDocument;
        private CheckBox chbCommonWeightScaleAutoCompleteQty;
        private CheckBox chbPickAndPackHideSU;
        private CheckBox chbReturnPOEnableSaveToDraft;
        private CheckBox chbReturnPOEnableSaveDocWhenDraft;
        private CheckBox chbReturnEnableSaveToDraft;
        private CheckBox chbReturnEnableAddAttachment;
        private CheckBox chbReturnEnableSaveDocWhenDraft;
        private CheckBox chbManagerSignaturedDocument;
        private Button btnManagerSignaturedDocumentLoad;
        private CheckBox chbDeliverySkipSAPAllocationQuantity;
        private Label lblCommonClientConncetionTimeOut;
        /// <summary>
        /// A TextBox accepts any characters, so a number kept here arrives as a string.
        /// int.TryParse turns "30" into 30 but returns false for "" or "abc", so each numeric text
        /// field needs such a check before use.
        /// </summary>
        private TextBox tbxCommonClientConncetionTimeOut;
        private CheckBox chbCommonSkipNoneItemAllocationQuantity;
        private Label lblSAPProdIssuePickQtyExtraFieldSqlQuery;
        private Button btnSAPProdIssuePickQtyExtraFieldSqlQuery;
        /// <summary>
        /// A TableLayoutPanel places each child in a row and column cell. A child added without an
        /// explicit cell takes the next free one, so the order in which children are added decides
        /// where they appear.
        /// </summary>
        private TableLayoutPanel tlpMain;
        private TableLayoutPanel tlpGRPO;
        private TableLayoutPanel tlpGoodsReceipt;
        private TableLayoutPanel tlpStockTransfer;
        private TableLayoutPanel tlpDispatch;
        private CheckBox chbScanningGeneralMultiSelectOrderByScanning;
        /// <summary>
        /// Setting Enabled to false on a GroupBox disables every control inside it. Each child's
        /// Enabled then reads false even when the child itself was set to true.
        /// </summary>
        private GroupBox gbOldStockCounting;
        private CheckBox chbStockCountingUseOldStockCounting;
        private TableLayoutPanel tlpDelivery;
        private CheckBox chbStockTransferUseSalesUoM;
        private CheckBox chbStockTransferAskWhenMulitipleItem;
        private CheckBox chbStockCountingAutoAddSUContent;
        /// <summary>
        /// Same cell rules as the other TableLayoutPanel fields. With the default GrowStyle of
        /// AddRows, adding a child when every cell is taken appends a new row rather than failing.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Nothing in a TextBox checks the shape of its text, so an endpoint URL entered here is an
        /// unchecked string until some code validates it.
        /// </summary>
        private TextBox tbxOpenTelemetryEndpointUrl;
        private Label lbOtlExporterEndpoint;
        private CheckBox chbStockCountingFillSUContentDuringSavingToSAP;
        private CheckBox chbGRPOHideSU;
        private CheckBox chbGRPOSkipStorageUnitDetails;
        /// <summary>
        /// Like the other ComboBox fields, this may report SelectedIndex -1 when no item is chosen.
        /// </summary>
        private ComboBox cmbDeliveryFreightType;
        private CheckBox chbReturnItemOnlyFromBaseDocumentOnDrafts;
        private CheckBox chbReturnPOItemOnlyFromBaseDocumentOnDrafts;
        private Label lblPFPickOrderAfterScanningReturn;
        private ComboBox cmbPFPickOrderAfterScanningReturn;
        private Label lblSUAfterScanningReturn;
        private ComboBox cmbSUAfterScanningReturn;
        private CheckBox chbStockTransferDisableAutoFromBinWhenScanning;
        private CheckBox chbGRPODoNotClearBatch;
        private CheckBox chbSUOnExistingSUListAfterPickingOrScaning;
        private CheckBox chbGRPOAutoPopulateQtyFromBaseDoc;
        private CheckBox chbScanQuantityForNoneManagedWithoutOpenForm;
        private ComboBox cmbPickAndPackAfterScanningReturn;
        private Label lblPickAndPackAfterScanningReturn;
        private CheckBox chbPFPickReceiptDoNotSaveAfterScan;
        private Label lbGRPOMoveCatchWeightQuantityDifferenceTo;
        private ComboBox cmbGRPOCatchWeightQuantityDifferenceCorrection;
        private Label lblPFPickReceiptSelectWorkflowItemDetailsReturn;
        private ComboBox cmbPFPickReceiptSelectWorkflowItemDetailsReturn;
        private CheckBox chbDeliveryHideSU;
        private CheckBox chbDeliverySkipStorageUnitDetails;
        private CheckBox chbDeliveryEnableAddAttachment;
        private CheckBox chbDeliveryEnablePackingSlip;
        private Label lbBatchSerialGenerators;
        private Button btLoadBatchSerialGenerators;
        private CheckBox chbStockTransferAutoPopulateQtyFromBaseDoc;
        private CheckBox chbStockTransferMoveOnlyIndex;
        private Button btnNewSUAttributeSelect;
        private TextBox tbxNewSUAttributeSelect;
        private Label lblNewSUAttributeSelect;
        private Label lbScanningTwoDigitYearMax;
        /// <summary>
        /// Holds a number as text, so it follows the same parsing rule as the other numeric TextBox
        /// fields: "2049" parses with int.TryParse, while an empty box does not.
        /// </summary>
        private TextBox tbxScanningTwoDigitYearMax;
        private CheckBox chbQuickSuTransferSUOnlyByScanning;
        private CheckBox chbStockTransferMoveFullyPickedLinesToTheBottomOfTheList;
        /// <summary>
        /// The list shows items through DisplayMember or ToString. When several items share the
        /// same display text, SelectedIndex rather than Text tells them apart.
        /// </summary>
        private ComboBox cmbManagerWorkManUsersGroup;
        private CheckBox chbDeliveryDisableTransaction;
        private CheckBox chbStockTransferHideSU;
        /// <summary>
        /// With AutoCheck left at its default of true, a click toggles Checked by itself. With
        /// AutoCheck false, a click leaves Checked unchanged unless code sets it.
        /// </summary>
        private CheckBox chbGoodsIssueHideSU;
    }
}
