/*
 * Declares the int-backed enums used with the SAPbouiCOM COM user-interface library: event kinds,
 * form modes and states, item, column and field kinds, styles, linked-object codes and menu kinds.
 * No logic runs here; each member is a fixed number carried through COM interop, so values must
 * not be renumbered. Every enum shares one TypeIdentifierAttribute scope string and uses its full
 * name as the identifier, so the runtime treats it as the same type as any other declaration with
 * that pair. Some enums reuse BoFormItemTypes numbers, and a few have power-of-two values that
 * combine with |.
 */
namespace SAPbouiCOM {
    
    
    /// <summary>
    ///BoAppEventTypes enumerator determines application or user interface event.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("DB2EA180-B300-4B72-9587-DCDF8B4AE66B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoAppEventTypes")]
    public enum BoAppEventTypes {
        
        /// <summary>
        /// No member is 0, so an unset BoAppEventTypes holds a value with no name. The codes jump
        /// from 67 to 129, so none should be derived by adding to another member.
        /// </summary>
        aet_ShutDown = 64,
        
        aet_CompanyChanged = 65,
        
        aet_LanguageChanged = 66,
        
        aet_ServerTerminition = 67,
        
        aet_FontChanged = 129,
    }
    
    
    /// <summary>
    ///BoAutoFormMode defines a mode to enable(disable) manage form mode automatically, and tells interface to restore form when escape key is pressed.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("C2E4EFB0-F624-4E77-ACE3-DB21908A02F0")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoAutoFormMode")]
    public enum BoAutoFormMode {
        
        /// <summary>
        /// The other members are single bits 1, 2, 4 and 8, so modes combine with |; for example,
        /// afm_Ok | afm_Add is 3. afm_All is -1, whose two's-complement form has all 32 bits set
        /// and so contains each of them. Without [Flags], ToString prints such a combination as
        /// "3", and Enum.GetValues, which sorts by unsigned value, lists afm_All last.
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
    [System.Runtime.InteropServices.GuidAttribute("06437FA6-B76D-4FA8-A665-CDF8BD4326F1")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoAutoManagedAttr")]
    public enum BoAutoManagedAttr {
        
        /// <summary>
        /// The two members are distinct bits, so both together give 3. No member is 0 or 3, so that
        /// combination and an unset field print as bare numbers.
        /// </summary>
        ama_Visible = 1,
        
        ama_Editable = 2,
    }
    
    
    /// <summary>
    ///BoButtonTypes defines a optional combination of button image and caption.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("EC71E092-0D64-4C67-924D-D0DD3808E1B6")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoButtonTypes")]
    public enum BoButtonTypes {
        
        bt_Caption = 0,
        
        bt_Image = 1,
    }
    
    
    /// <summary>
    ///BoCellClickType defines a cell click type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("28104D59-F277-4A25-9C3D-CDE62E3059EC")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoCellClickType")]
    public enum BoCellClickType {
        
        ct_Regular = 0,
        
        ct_Double = 1,
        
        ct_Linked = 2,
        
        ct_Collapsed = 3,
        
        ct_Right = 4,
        
        ct_RightNoBlocking = 5,
    }
    
    
    /// <summary>
    ///BoClientType defines possible clients types.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("ED233FD5-81F7-4011-9EF4-1A216839D116")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoClientType")]
    public enum BoClientType {
        
        /// <summary>
        /// BoCellClickType uses the same ct_ prefix without a clash, because members are always
        /// qualified by their enum, as in BoClientType.ct_Desktop. ct_Desktop is 0 and therefore
        /// the default.
        /// </summary>
        ct_Desktop = 0,
        
        ct_Browser = 1,
    }
    
    
    /// <summary>
    ///BoColumnDisplayType defines the displayed column type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("632D23E6-F6FC-4EB0-B8D4-931C90474E29")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoColumnDisplayType")]
    public enum BoColumnDisplayType {
        
        /// <summary>
        /// These numbers match BoFormItemTypes, where 16 is it_EDIT and 117 is it_PICTURE, so an
        /// explicit cast (BoFormItemTypes)cdt_Picture yields it_PICTURE. No member is 0, so an
        /// unset column type is unnamed.
        /// </summary>
        cdt_Edit = 16,
        
        cdt_Picture = 117,
    }
    
    
    /// <summary>
    ///BoColumnSumType defines a columns total calculation mechanism.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("0E3DBE79-D62E-4335-B6E5-A07F6BCFB9E9")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoColumnSumType")]
    public enum BoColumnSumType {
        
        /// <summary>
        /// Values are 0, 1 and 3 with nothing at 2. A cast (BoColumnSumType)2 is accepted but
        /// matches no member, and Enum.IsDefined returns false for it.
        /// </summary>
        bst_None = 0,
        
        bst_Manual = 1,
        
        bst_Auto = 3,
    }
    
    
    /// <summary>
    ///BoComboDisplayType defines the display type of a combo box.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("56443269-AEE0-47A1-A9CC-2190FB2D7AB6")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoComboDisplayType")]
    public enum BoComboDisplayType {
        
        /// <summary>
        /// cdt_ also prefixes BoColumnDisplayType members, but the enum name in front keeps
        /// BoComboDisplayType.cdt_Value and BoColumnDisplayType.cdt_Edit apart. cdt_Value, at 0, is
        /// the default.
        /// </summary>
        cdt_Value = 0,
        
        cdt_Description = 1,
        
        cdt_both = 2,
    }
    
    
    /// <summary>
    ///BoConditionRelationship defines a text for relating conditions together.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("22381D41-E4C3-4B29-8BDE-A2214DFF2998")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoConditionRelationship")]
    public enum BoConditionRelationship {
        
        /// <summary>
        /// cr_NONE is declared last but is 0. That makes it the default value, and Enum.GetValues
        /// lists it first, ahead of cr_AND (98) and cr_OR (99).
        /// </summary>
        cr_AND = 98,
        
        cr_OR = 99,
        
        cr_NONE = 0,
    }
    
    
    /// <summary>
    ///BoCreatableObjectType defines the type of an object ID.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("BDB13571-E13E-40B9-BB80-4DE1DC0C29B4")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoCreatableObjectType")]
    public enum BoCreatableObjectType {
        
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
    [System.Runtime.InteropServices.GuidAttribute("263487D9-73C3-4F2F-9211-2A0631E007E5")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoDataTableXmlSelect")]
    public enum BoDataTableXmlSelect {
        
        /// <summary>
        /// dxs_All, at 0, is the default. BoMatrixXmlSelect reuses 0 and 1 for its all and metadata
        /// members but has no member at 2, the value of dxs_DataOnly here.
        /// </summary>
        dxs_All = 0,
        
        dxs_MetaData = 1,
        
        dxs_DataOnly = 2,
    }
    
    
    /// <summary>
    ///BoExpandType defines the display type of a link.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("8A9D7219-FC7C-4260-8B24-B71BE95A9F78")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoExpandType")]
    public enum BoExpandType {
        
        et_ValueDescription = 0,
        
        et_ValueOnly = 1,
        
        et_DescriptionOnly = 2,
    }
    
    
    /// <summary>
    ///BoFieldsType defines a data field type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("EB37E9E5-D422-4E9E-A32D-2DA6F4C8F1E2")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoFieldsType")]
    public enum BoFieldsType {
        
        /// <summary>
        /// Values run contiguously from 0 to 12. ft_NotDefined is therefore what an unset field or
        /// a failed Enum.TryParse yields, and (BoFieldsType)13 or above matches no member.
        /// </summary>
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
    [System.Runtime.InteropServices.GuidAttribute("523FEC49-3FAD-44A4-92A7-7E4BFC9B2AE1")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoFontStyle")]
    public enum BoFontStyle {
        
        /// <summary>
        /// Styles combine with |: for example, fs_Bold | fs_Italic is 3, and fs_Plain (0) is the
        /// empty combination. fs_Strikeout is 10, binary 1010, which contains the 2 bit of
        /// fs_Italic plus an 8 bit no other member uses. As a result, (style &amp; fs_Italic) != 0
        /// is true for fs_Strikeout alone. fs_ also prefixes BoFormStateEnum members.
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
    [System.Runtime.InteropServices.GuidAttribute("45171DBB-76A6-4C02-8157-DD21B3E5EBE7")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoFormBorderStyle")]
    public enum BoFormBorderStyle {
        
        /// <summary>
        /// Declared order differs from numeric order. Enum.GetValues returns fbs_Sizable (0),
        /// fbs_FixedNoTitle (3), fbs_Fixed (4) and fbs_Floating (6), and the values 1, 2 and 5 are
        /// unnamed.
        /// </summary>
        fbs_Sizable = 0,
        
        fbs_Fixed = 4,
        
        fbs_FixedNoTitle = 3,
        
        fbs_Floating = 6,
    }
    
    
    /// <summary>
    ///BoFormItemTypes defines the type of UI element which can be placed on a form.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("6E63EAC3-B573-4DA0-82E2-13526AC6E40C")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoFormItemTypes")]
    public enum BoFormItemTypes {
        
        /// <summary>
        /// Codes are sparse, from 4 to 131, and no member is 0, so an unset BoFormItemTypes matches
        /// no item type. BoColumnDisplayType and BoGridColumnType reuse 16, 113, 117 and 121 from
        /// here.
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
        
        /// <summary>
        /// it_PANE_COMBO_BOX (104) and it_ACTIVE_X (102) are declared after it_GRID (128) although
        /// they are smaller. Sorting by value places them between it_RECTANGLE (100) and
        /// it_COMBO_BOX (113).
        /// </summary>
        it_PANE_COMBO_BOX = 104,
        
        it_ACTIVE_X = 102,
        
        it_BUTTON_COMBO = 129,
        
        it_WEB_BROWSER = 131,
    }
    
    
    /// <summary>
    ///BoFormMode defines a form UI mode.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("9B07C3F1-727E-44CD-A3BE-D0B5C9EEE9A8")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoFormMode")]
    public enum BoFormMode {
        
        /// <summary>
        /// The eight modes are contiguous from 0 to 7, and fm_FIND_MODE is the default. These are
        /// single codes, not bits, so combining them with | lands on another mode: fm_OK_MODE |
        /// fm_UPDATE_MODE gives 3, which is fm_ADD_MODE.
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
    [System.Runtime.InteropServices.GuidAttribute("308B736C-72D7-44EA-B450-128401F06A75")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoFormStateEnum")]
    public enum BoFormStateEnum {
        
        /// <summary>
        /// States start at 1, so 0 is unnamed and is what an unset field holds. fs_Minimized and
        /// fs_Bold are both 1, but the enum name in front keeps them apart.
        /// </summary>
        fs_Minimized = 1,
        
        fs_Maximized = 2,
        
        fs_Restore = 3,
    }
    
    
    /// <summary>
    ///BoGridColumnType defines a grid column type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("9004A523-5880-4936-95B3-B3FC5265E99A")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoGridColumnType")]
    public enum BoGridColumnType {
        
        /// <summary>
        /// Each value equals a BoFormItemTypes code: 16 is it_EDIT, 121 is it_CHECK_BOX, 113 is
        /// it_COMBO_BOX and 117 is it_PICTURE. An explicit cast therefore maps a grid column type
        /// to the matching item type.
        /// </summary>
        gct_EditText = 16,
        
        gct_CheckBox = 121,
        
        gct_ComboBox = 113,
        
        gct_Picture = 117,
    }
    
    
    /// <summary>
    ///BoGridSortType defines the sort type on grid column click.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("23ADEFD6-4EA5-4493-8049-C908EB5F2F18")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoGridSortType")]
    public enum BoGridSortType {
        
        /// <summary>
        /// Nothing is 0, so an unset BoGridSortType names neither order.
        /// </summary>
        gst_Descending = 1,
        
        gst_Ascending = 2,
    }
    
    
    /// <summary>
    ///BoLinkedObject defines a linked object type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("FBEE18AF-3580-47AF-AC26-47D134A0E813")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoLinkedObject")]
    public enum BoLinkedObject {
        
        /// <summary>
        /// lf_None is -1 while lf_UserDefinedObject is 0. As a result, default(BoLinkedObject) is
        /// lf_UserDefinedObject, not lf_None, and Enum.GetValues, sorting by unsigned value, places
        /// lf_None after every other member, even lf_StockTransfersRequest (1250000001).
        /// </summary>
        lf_None = -1,
        
        lf_UserDefinedObject = 0,
        
        lf_GLAccounts = 1,
        
        lf_BusinessPartner = 2,
        
        lf_Items = 4,
        
        lf_SalesEmployee = 53,
        
        lf_TransactionTemplates = 55,
        
        /// <summary>
        /// Codes appear in no numeric order and leave gaps. A code not listed still casts without
        /// error but matches no member.
        /// </summary>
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
        
        /// <summary>
        /// lf_AddressFormat (131) and lf_AddressFormats (113) differ by one letter and hold
        /// different codes, so choosing one by name must match exactly.
        /// </summary>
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
        /// Every member before this one is at most 215, while the last three reach ten and eight
        /// digits. Each still fits in int, whose maximum is 2,147,483,647.
        /// </summary>
        lf_StockTransfersRequest = 1250000001,
        
        lf_SerialNumbers = 10000045,
        
        lf_BatchNumbers = 10000044,
    }
    
    
    /// <summary>
    ///BoMatrixLayoutType defines matrix layout type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("95CABF55-16AA-4645-9DE3-E64EC7960859")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoMatrixLayoutType")]
    public enum BoMatrixLayoutType {
        
        mlt_Normal = 0,
        
        mlt_Vertical = 1,
        
        mlt_VerticalStaticTitle = 2,
    }
    
    
    /// <summary>
    ///BoMatrixSelect defines matrix selection type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("478996AA-8ABB-4371-96E1-FC68E4617062")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoMatrixSelect")]
    public enum BoMatrixSelect {
        
        /// <summary>
        /// ms_None, at 0, is the default. ms_NotSupported is an ordinary value 3, not a flag, so it
        /// compares equal only to itself.
        /// </summary>
        ms_None = 0,
        
        ms_Auto = 1,
        
        ms_Single = 2,
        
        ms_NotSupported = 3,
    }
    
    
    /// <summary>
    ///BoMatrixXmlSelect defines what to get in XML transaction.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("B651406A-B3F1-493D-873C-B762F5A3D878")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoMatrixXmlSelect")]
    public enum BoMatrixXmlSelect {
        
        mxs_All = 0,
        
        mxs_MetaData = 1,
    }
    
    
    /// <summary>
    ///BoMenuType defines menu type.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("E20543FA-A27E-48FE-9B7E-6B170ABD447D")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute("6048236A-956D-498D-A6F1-9C81C13AB6E8", "SAPbouiCOM.BoMenuType")]
    public enum BoMenuType {
        
        /// <summary>
        /// Menu kinds start at 1, so 0 names none of them and is what an unset BoMenuType holds.
        /// The three codes are separate kinds, not bits to combine.
        /// </summary>
        mt_STRING = 1,
        
        mt_POPUP = 2,
        
        mt_SEPERATOR = 3,
    }
}
