// Stand-in for the SAP Business One client's UI API (SAPbouiCOM): its enumerations. Values as in the copies
// the parts carried (077 SAPbouiCOM/SAPbouiCOM.cs, 097 SAPbouiCOM/*.cs); the others after SAP's UI API.
namespace SAPbouiCOM {
    
    
    /// <summary>
    ///BoAppEventTypes enumerator determines application or user interface event.
    ///</summary>
    public enum BoAppEventTypes {
        
        /// <summary>
        /// Application event codes start at 64 and jump to 129. Compare against the named members
        /// rather than testing ranges.
        /// </summary>
        aet_ShutDown = 64,
        
        aet_CompanyChanged = 65,
        
        aet_LanguageChanged = 66,
        
        /// <summary>
        /// The misspelled member name is kept because callers bind to it by this exact name.
        /// </summary>
        aet_ServerTerminition = 67,
        
        aet_FontChanged = 129,
    }
    
    
    /// <summary>
    ///BoAutoFormMode defines a mode to enable(disable) manage form mode automatically, and tells interface to restore form when escape key is pressed.
    ///</summary>
    public enum BoAutoFormMode {
        
        /// <summary>
        /// afm_Ok through afm_View are distinct powers of two, so callers can combine them with
        /// bitwise OR. For example, afm_Ok | afm_Add gives 3. afm_All is -1, which sets every bit,
        /// so it includes every mode, even ones not listed.
        /// </summary>
        afm_All = -1,
        
        afm_Ok = 1,
        
        afm_Add = 2,
        
        afm_Find = 4,
        
        afm_View = 8,
    }
    
    
    /// <summary>
    ///BoAutoManagedAttr defines item attributes that should be managed automatically.
    ///</summary>
    public enum BoAutoManagedAttr {
        
        /// <summary>
        /// These attributes are also single bits and can be ORed together. Visible | Editable gives
        /// 3.
        /// </summary>
        ama_Visible = 1,
        
        ama_Editable = 2,
    }
    
    
    /// <summary>
    ///BoButtonTypes defines a optional combination of button image and caption.
    ///</summary>
    public enum BoButtonTypes {
        
        bt_Caption = 0,
        
        bt_Image = 1,
    }
    
    
    /// <summary>
    ///BoCellClickType defines a cell click type.
    ///</summary>
    public enum BoCellClickType {
        
        ct_Regular = 0,
        
        ct_Double = 1,
        
        ct_Linked = 2,
        
        ct_Collapsed = 3,
        
        ct_Right = 4,
        
        /// <summary>
        /// ct_Right and ct_RightNoBlocking are separate codes. Code that handles right-clicks must
        /// check for both values.
        /// </summary>
        ct_RightNoBlocking = 5,
    }
    
    
    /// <summary>
    ///BoClientType defines possible clients types.
    ///</summary>
    public enum BoClientType {
        
        ct_Desktop = 0,
        
        ct_Browser = 1,
    }
    
    
    /// <summary>
    ///BoColumnDisplayType defines the displayed column type.
    ///</summary>
    public enum BoColumnDisplayType {
        
        /// <summary>
        /// These values match BoFormItemTypes: it_EDIT is 16 and it_PICTURE is 117. That lets a
        /// column type line up numerically with the matching item type.
        /// </summary>
        cdt_Edit = 16,
        
        cdt_Picture = 117,
    }
    
    
    /// <summary>
    ///BoColumnSumType defines a columns total calculation mechanism.
    ///</summary>
    public enum BoColumnSumType {
        
        /// <summary>
        /// Value 2 is not defined. A cast from 2 will not match any named member.
        /// </summary>
        bst_None = 0,
        
        bst_Manual = 1,
        
        bst_Auto = 3,
    }
    
    
    /// <summary>
    ///BoComboDisplayType defines the display type of a combo box.
    ///</summary>
    public enum BoComboDisplayType {
        
        cdt_Value = 0,
        
        cdt_Description = 1,
        
        cdt_both = 2,
    }
    
    
    /// <summary>
    ///BoConditionRelationship defines a text for relating conditions together.
    ///</summary>
    public enum BoConditionRelationship {
        
        /// <summary>
        /// cr_AND and cr_OR use 98 and 99 rather than 1 and 2. cr_NONE is 0, so a
        /// default-initialised field means no relationship.
        /// </summary>
        cr_AND = 98,
        
        cr_OR = 99,
        
        cr_NONE = 0,
    }
    
    
    /// <summary>
    ///BoCreatableObjectType defines the type of an object ID.
    ///</summary>
    public enum BoCreatableObjectType {
        
        /// <summary>
        /// These values select which parameter object the UI application creates, so the number
        /// must correspond to the object the caller expects.
        /// </summary>
        cot_MenuCreationParams = 0,
        
        cot_FormCreationParams = 1,
        
        cot_Conditions = 2,
        
        cot_ChooseFromListCreationParams = 3,
        
        cot_WidgetRegParams = 4,
        
        cot_WidgetCategoryRegParams = 5,
    }
    
    
    /// <summary>
    ///BoDataTableXmlSelect defines what to get in XML transaction.
    ///</summary>
    public enum BoDataTableXmlSelect {
        
        dxs_All = 0,
        
        dxs_MetaData = 1,
        
        dxs_DataOnly = 2,
    }
    
    
    /// <summary>
    ///BoExpandType defines the display type of a link.
    ///</summary>
    public enum BoExpandType {
        
        et_ValueDescription = 0,
        
        et_ValueOnly = 1,
        
        et_DescriptionOnly = 2,
    }
    
    
    /// <summary>
    ///BoFieldsType defines a data field type.
    ///</summary>
    public enum BoFieldsType {
        
        ft_NotDefined = 0,
        
        ft_AlphaNumeric = 1,
        
        ft_Integer = 2,
        
        ft_Text = 3,
        
        ft_Date = 4,
        
        ft_Float = 5,
        
        ft_ShortNumber = 6,
        
        ft_Quantity = 7,
        
        ft_Price = 8,
        
        ft_Rate = 9,
        
        ft_Measure = 10,
        
        ft_Sum = 11,
        
        ft_Percent = 12,
    }
    
    
    /// <summary>
    ///BoFontStyle defines font style.
    ///</summary>
    public enum BoFontStyle {
        
        /// <summary>
        /// fs_Bold, fs_Italic and fs_Underline are single bits. fs_Strikeout is 10, which equals
        /// Italic | 8, so it is not its own bit, and masking for fs_Strikeout also matches part of
        /// fs_Italic. Test it by equality with the exact value, not with a bitwise mask.
        /// </summary>
        fs_Plain = 0,
        
        fs_Bold = 1,
        
        fs_Italic = 2,
        
        fs_Underline = 4,
        
        fs_Strikeout = 10,
    }
    
    
    /// <summary>
    ///BoFormBorderStyle defines border style of a form.
    ///</summary>
    public enum BoFormBorderStyle {
        
        /// <summary>
        /// Values are not in ascending order; fbs_FixedNoTitle is 3 while fbs_Fixed is 4. Values 1,
        /// 2 and 5 are undefined.
        /// </summary>
        fbs_Sizable = 0,
        
        fbs_Fixed = 4,
        
        fbs_FixedNoTitle = 3,
        
        fbs_Floating = 6,
    }
    
    
    /// <summary>
    ///BoFormItemTypes defines the type of UI element which can be placed on a form.
    ///</summary>
    public enum BoFormItemTypes {
        
        /// <summary>
        /// Item type codes are sparse and out of order; for example it_PANE_COMBO_BOX is 104 and
        /// appears after 128. The checkbox, combo, edit and picture codes are the same numbers used
        /// in BoGridColumnType.
        /// </summary>
        it_BUTTON = 4,
        
        it_STATIC = 8,
        
        it_EDIT = 16,
        
        it_FOLDER = 99,
        
        it_RECTANGLE = 100,
        
        it_COMBO_BOX = 113,
        
        it_LINKED_BUTTON = 116,
        
        it_PICTURE = 117,
        
        it_EXTEDIT = 118,
        
        it_CHECK_BOX = 121,
        
        it_OPTION_BUTTON = 122,
        
        it_MATRIX = 127,
        
        it_GRID = 128,
        
        it_PANE_COMBO_BOX = 104,
        
        it_ACTIVE_X = 102,
        
        it_BUTTON_COMBO = 129,
        
        it_WEB_BROWSER = 131,
    }
    
    
    /// <summary>
    ///BoFormMode defines a form UI mode.
    ///</summary>
    public enum BoFormMode {
        
        /// <summary>
        /// fm_FIND_MODE is 0, so an uninitialised BoFormMode variable reads as find mode. These
        /// values are states, not bit flags like BoAutoFormMode. The two enums use different
        /// numbering for similar mode names, so you cannot cast one to the other.
        /// </summary>
        fm_FIND_MODE = 0,
        
        fm_OK_MODE = 1,
        
        fm_UPDATE_MODE = 2,
        
        fm_ADD_MODE = 3,
        
        fm_VIEW_MODE = 4,
        
        fm_PRINT_MODE = 5,
        
        fm_EDIT_MODE = 6,
        
        fm_ARCHIVE_MODE = 7,
    }
    
    
    /// <summary>
    ///BoFormStateEnum defines state of screen.
    ///</summary>
    public enum BoFormStateEnum {
        
        /// <summary>
        /// No member is 0. A default BoFormStateEnum value matches no defined state.
        /// </summary>
        fs_Minimized = 1,
        
        fs_Maximized = 2,
        
        fs_Restore = 3,
    }
    
    
    /// <summary>
    ///BoGridColumnType defines a grid column type.
    ///</summary>
    public enum BoGridColumnType {
        
        /// <summary>
        /// Each value is the matching BoFormItemTypes code: 16 for edit, 121 for checkbox, 113 for
        /// combo box, 117 for picture.
        /// </summary>
        gct_EditText = 16,
        
        gct_CheckBox = 121,
        
        gct_ComboBox = 113,
        
        gct_Picture = 117,
    }
    
    
    /// <summary>
    ///BoGridSortType defines the sort type on grid column click.
    ///</summary>
    public enum BoGridSortType {
        
        /// <summary>
        /// Descending is 1 and ascending is 2. No member is 0, so a default value matches neither
        /// sort order.
        /// </summary>
        gst_Descending = 1,
        
        gst_Ascending = 2,
    }
    
    
    /// <summary>
    ///BoLinkedObject defines a linked object type.
    ///</summary>
    public enum BoLinkedObject {
        
        /// <summary>
        /// lf_None is -1 because 0 is already taken by lf_UserDefinedObject. A zero value therefore
        /// means a user-defined object, not "no link".
        /// </summary>
        lf_None = -1,
        
        lf_UserDefinedObject = 0,
        
        lf_GLAccounts = 1,
        
        lf_BusinessPartner = 2,
        
        lf_Items = 4,
        
        lf_SalesEmployee = 53,
        
        lf_TransactionTemplates = 55,
        
        lf_JournalPosting = 30,
        
        lf_LoadingFactors = 62,
        
        lf_RecurringTransactions = 34,
        
        lf_ProductTree = 66,
        
        lf_CheckForPayment = 57,
        
        lf_PaymentTermsTypes = 40,
        
        lf_Deposit = 25,
        
        lf_PredatedDeposit = 76,
        
        lf_Warehouses = 64,
        
        lf_ImportFile = 69,
        
        lf_BudgetSystem = 78,
        
        lf_SalesTaxAuthorities = 126,
        
        lf_SalesTaxCodes = 128,
        
        lf_RunExternalsApplications = 86,
        
        lf_DueDates = 71,
        
        lf_UserDefaults = 93,
        
        lf_FinancePeriod = 111,
        
        lf_SalesOpportunity = 97,
        
        lf_ConfirmationLevel = 120,
        
        lf_ConfirmationTemplates = 121,
        
        /// <summary>
        /// The misspelled member name, like lf_ContractTemplete further down, is part of the bound
        /// name and must stay as written.
        /// </summary>
        lf_ConfirmationDocumnets = 122,
        
        lf_Drafts = 112,
        
        lf_GoodsIssue = 60,
        
        lf_GoodsReceipt = 59,
        
        lf_ProjectCodes = 63,
        
        lf_ContactWithCustAndVend = 33,
        
        lf_JournalVoucher = 28,
        
        lf_ProfitCenter = 61,
        
        lf_VendorPayment = 46,
        
        lf_Receipt = 24,
        
        lf_Quotation = 23,
        
        lf_Order = 17,
        
        lf_DeliveryNotes = 15,
        
        lf_DeliveryNotesReturns = 16,
        
        lf_Invoice = 13,
        
        lf_InvoiceCreditMemo = 14,
        
        lf_PurchaseOrder = 22,
        
        lf_GoodsReceiptPO = 20,
        
        lf_GoodsReturns = 21,
        
        lf_PurchaseInvoice = 18,
        
        lf_PurchaseInvoiceCreditMemo = 19,
        
        lf_CorrectionInvoice = 132,
        
        lf_StockTransfers = 67,
        
        lf_WorkInstructions = 68,
        
        lf_AlertsTemplate = 80,
        
        lf_SpecialPricesForGroups = 85,
        
        lf_CustomerVendorCatalogNumber = 73,
        
        lf_SpecialPrices = 7,
        
        lf_SerialNumbersForItems = 94,
        
        lf_ItemBatchNumbers = 106,
        
        lf_UserValidValues = 110,
        
        lf_UserDisplayCategories = 114,
        
        /// <summary>
        /// lf_AddressFormats (113) and lf_AddressFormat (131) are separate members with different
        /// codes.
        /// </summary>
        lf_AddressFormats = 113,
        
        lf_Indicator = 138,
        
        lf_CashDiscount = 133,
        
        lf_DeliveryTypes = 49,
        
        lf_VatGroup = 5,
        
        lf_VatIndicator = 135,
        
        lf_GoodsShipment = 139,
        
        lf_ExpensesDefinition = 125,
        
        lf_CreditCards = 36,
        
        lf_CentralBankIndicator = 161,
        
        lf_BPBankAccount = 187,
        
        lf_DiscountCodes = 3,
        
        lf_PaymentBlock = 159,
        
        lf_AgentPerson = 177,
        
        lf_PeriodIndicator = 184,
        
        lf_HolidaysTable = 186,
        
        lf_Employee = 171,
        
        lf_PredefinedText = 215,
        
        lf_Territory = 200,
        
        lf_User = 12,
        
        lf_ProductionOrder = 202,
        
        lf_BillOfExchange = 181,
        
        lf_BillOfExchangeTransaction = 182,
        
        lf_AddressFormat = 131,
        
        lf_AccountSegmentationCode = 143,
        
        lf_FileFormat = 183,
        
        lf_StockRevaluation = 162,
        
        lf_PickList = 156,
        
        lf_DunningTerms = 196,
        
        lf_ServiceContract = 190,
        
        lf_ContractTemplete = 170,
        
        lf_InstallBase = 176,
        
        lf_ServiceCall = 191,
        
        lf_ServiceCallSolution = 189,
        
        lf_ItemGroups = 52,
        
        lf_PackageType = 206,
        
        lf_SalesForecast = 198,
        
        lf_PaymentMethod = 147,
        
        lf_WithHoldingTax = 178,
        
        /// <summary>
        /// The last three links use the large eight- and ten-digit codes. lf_SerialNumbers and
        /// lf_BatchNumbers share their numbers with the corresponding services in the data
        /// library's ServiceTypes.
        /// </summary>
        lf_StockTransfersRequest = 1250000001,
        
        lf_SerialNumbers = 10000045,
        
        lf_BatchNumbers = 10000044,
    }
    
    
    /// <summary>
    ///BoMatrixLayoutType defines matrix layout type.
    ///</summary>
    public enum BoMatrixLayoutType {
        
        mlt_Normal = 0,
        
        mlt_Vertical = 1,
        
        mlt_VerticalStaticTitle = 2,
    }
    
    
    /// <summary>
    ///BoMatrixSelect defines matrix selection type.
    ///</summary>
    public enum BoMatrixSelect {
        
        /// <summary>
        /// ms_NotSupported is a defined value, 3, not an error marker. Treat it like any other
        /// member.
        /// </summary>
        ms_None = 0,
        
        ms_Auto = 1,
        
        ms_Single = 2,
        
        ms_NotSupported = 3,
    }
    
    
    /// <summary>
    ///BoMatrixXmlSelect defines what to get in XML transaction.
    ///</summary>
    public enum BoMatrixXmlSelect {
        
        mxs_All = 0,
        
        mxs_MetaData = 1,
    }
    
    
    /// <summary>
    ///BoMenuType defines menu type.
    ///</summary>
    public enum BoMenuType {
        
        mt_STRING = 1,
        
        mt_POPUP = 2,
        
        /// <summary>
        /// The misspelled member name is kept because callers bind to it by this exact name.
        /// </summary>
        mt_SEPERATOR = 3,
    }

    public enum BoStatusBarMessageType
    {
        smt_None = -1, 
        smt_Warning = 1,
        smt_Error = 2,
        smt_Success = 3
    }

    public enum BoSearchKey
    {
        psk_ByValue,
        psk_ByDescription,
        psk_Index
    }

    public enum BoMessageTime
    {
        bmt_Short = 5,
        bmt_Medium = 20,
        bmt_Long = 50
    }

    public enum BoEventTypes
    {
        et_ITEM_PRESSED = 1,
        et_KEY_DOWN = 2,
        et_GOT_FOCUS = 3,
        et_LOST_FOCUS = 4,
        et_COMBO_SELECT = 5,
        et_CLICK = 6,
        et_DOUBLE_CLICK = 7,
        et_MATRIX_LINK_PRESSED = 8,
        et_MATRIX_COLLAPSE_PRESSED = 9,
        et_VALIDATE = 10,
        et_MATRIX_LOAD = 11,
        et_DATASOURCE_LOAD = 12,
        et_FORM_LOAD = 16,
        et_FORM_UNLOAD = 17,
        et_FORM_ACTIVATE = 18,
        et_FORM_DEACTIVATE = 19,
        et_FORM_CLOSE = 20,
        et_FORM_RESIZE = 21,
        et_FORM_KEY_DOWN = 22,
        et_FORM_MENU_HILIGHT = 23,
        et_PRINT = 24,
        et_PRINT_DATA = 25,
        et_EDIT_REPORT = 26,
        et_CHOOSE_FROM_LIST = 27,
        et_RIGHT_CLICK = 28,
        et_MENU_CLICK = 32,
        et_FORM_DATA_ADD = 33,
        et_FORM_DATA_UPDATE = 34,
        et_FORM_DATA_DELETE = 35,
        et_FORM_DATA_LOAD = 36,
        et_PICKER_CLICKED = 37,
        et_GRID_SORT = 38,
        et_Drag = 39,
        et_PRINT_LAYOUT_KEY = 45,
    }

    public enum BoPickerType { pt_None = 0, pt_Calendar = 1, pt_Calculator = 2 }

    public enum BoScrollBars { sb_None = 0, sb_Horizontal = 1, sb_Vertical = 2, sb_Both = 3 }

    public enum BoLanguages { ln_Hebrew = 1, ln_English = 3, ln_Polish = 5, ln_German = 9 }

    public enum BoDataType { dt_SHORT_NUMBER = 0, dt_LONG_NUMBER = 1, dt_SHORT_TEXT = 2, dt_LONG_TEXT = 3, dt_DATE = 4, dt_RATE = 5, dt_SUM = 6, dt_PRICE = 7, dt_QUANTITY = 8, dt_PERCENT = 9, dt_MEASURE = 10 }

    public enum BoModeVisualBehavior { mvb_False = 0, mvb_True = 1, mvb_Default = 2 }

    public enum BoSeriesMode { sf_View = 0, sf_Add = 1 }

    public enum BoSeparateLineType { slt_Top = 0, slt_Bottom = 1 }

    public enum BoOrderType { ot_RowOrder = 0, ot_SelectionOrder = 1 }

    public enum BoConditionOperation
    {
        co_EQUAL = 1, co_GRATER_THAN = 2, co_LESS_THAN = 3, co_GRATER_EQUAL = 4, co_LESS_EQUAL = 5,
        co_CONTAIN = 7, co_NOT_CONTAIN = 8, co_START = 9, co_END = 10, co_BETWEEN = 11,
        co_IS_NULL = 13, co_NOT_NULL = 14,
    }

    /// <summary>The system object whose form Application.OpenForm opens (the values are the object types).</summary>
    public enum BoFormObjectEnum
    {
        fo_None = -1, fo_UserDefinedObject = 0, fo_GLAccounts = 1, fo_BusinessPartner = 2, fo_Items = 4,
        fo_Deposit = 25, fo_JournalVoucher = 28, fo_JournalPosting = 30, fo_ContactWithCustAndVend = 33,
        fo_RecurringTransactions = 34, fo_PaymentTermsTypes = 40, fo_SalesEmployee = 53, fo_TransactionTemplates = 55,
        fo_CheckForPayment = 57, fo_GoodsReceipt = 59, fo_GoodsIssue = 60, fo_LoadingFactors = 62, fo_ProjectCodes = 63,
        fo_Warehouses = 64, fo_ProductTree = 66, fo_ImportFile = 69, fo_DueDates = 71, fo_UserDefaults = 93,
        fo_SalesOpportunity = 97, fo_FinancePeriod = 111, fo_ConfirmationLevel = 120, fo_ConfirmationTemplates = 121,
        fo_SalesTaxCodes = 128,
    }
}
