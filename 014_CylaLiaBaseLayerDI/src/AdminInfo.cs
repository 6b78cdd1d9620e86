/*
 * Declares the contract for a large company administration record: identity and contact strings,
 * currency and tax fields, many yes/no switches, numeric accuracies and separators, plus five XML
 * methods that write the record out or load it back. Most properties have both accessors. The
 * get-only ones can be read but never assigned through this interface. On/off options use
 * BoYesNoEnum rather than bool, and several option groups have their own enum types. Because it
 * inherits IDisposable and IBaseSap, every implementation must also supply Dispose alongside these
 * members.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Every setting is an instance property with no default value, so callers always work through
    /// an implementation object and get whatever value that object holds.
    /// </summary>
    [SAP]
    public interface AdminInfo: IDisposable, IBaseSap
    {

        string CompanyName { get; set; }
        /// <summary>
        /// Address has only a getter, unlike AddressinForeignLanguage further down, so code cannot
        /// assign the main address text through this property.
        /// </summary>
        string Address { get; }
        string Country { get; set; }
        string PrintingHeader { get; set; }
        /// <summary>
        /// PhoneNumber1, PhoneNumber2 and FaxNumber each have a separately declared ForeignLang
        /// counterpart further down; the interface links none of them, so they are independent
        /// members.
        /// </summary>
        string PhoneNumber1 { get; set; }
        string PhoneNumber2 { get; set; }
        string FaxNumber { get; set; }
        string eMail { get; set; }
        string ManagingDirector { get; set; }
        string ChartofAccountsTemplate { get; set; }
        /// <summary>
        /// LocalCurrency and SystemCurrency are plain strings, so the type itself enforces no
        /// format or length on the currency text.
        /// </summary>
        string LocalCurrency { get; set; }
        string SystemCurrency { get; set; }
        /// <summary>
        /// Flags throughout use BoYesNoEnum instead of bool, so callers compare against that enum's
        /// members rather than writing true or false.
        /// </summary>
        BoYesNoEnum CreditBalancewithMinusSign { get; set; }
        /// <summary>
        /// StandardUnitofLength and WeightUnitDefault are ints rather than enum values, so any int
        /// compiles and the type places no bound on them.
        /// </summary>
        int StandardUnitofLength { get; set; }
        int WeightUnitDefault { get; set; }
        BoYesNoEnum DirectIndirectRate { get; set; }
        /// <summary>
        /// Amounts and percentages such as this one, TaxPercentage and WithTax are double, so they
        /// carry binary floating-point rounding; for example 0.1 + 0.2 does not compare equal to
        /// 0.3.
        /// </summary>
        double MinimumAmountfor347Report { get; set; }
        BoYesNoEnum SetItemsWarehouses { get; set; }
        string BankCountry { get; set; }
        string FederalTaxID { get; set; }
        string TaxOffice { get; set; }
        string DeductionFileNo { get; set; }
        BoYesNoEnum TaxCollection { get; set; }
        BoYesNoEnum TaxDefinition { get; set; }
        double TaxPercentage { get; set; }
        double AdvancesonCorpIncomeTax { get; set; }
        double WithTax { get; set; }
        BoYesNoEnum WithholdingTaxVendorDdct { get; set; }
        BoYesNoEnum CustomersDeductionatSource { get; set; }
        double WithholdingTaxTdctPercnt { get; set; }
        /// <summary>
        /// WithholdingTaxDdctExpired is a non-nullable DateTime, so it has no null state and an
        /// assigned value is always a concrete date and time.
        /// </summary>
        DateTime WithholdingTaxDdctExpired { get; set; }
        string WithholdingTaxDdctOffice { get; set; }
        /// <summary>
        /// CommitmentRestriction through RestrictOrders are independent BoYesNoEnum switches; the
        /// interface declares no relation or ordering between them.
        /// </summary>
        BoYesNoEnum CommitmentRestriction { get; set; }
        BoYesNoEnum CreditRestriction { get; set; }
        BoYesNoEnum RestrictSales { get; set; }
        BoYesNoEnum RestrictDelNotesPO { get; set; }
        BoYesNoEnum RestrictOrders { get; set; }
        BoYesNoEnum ConsiderDelNotesinSalesR { get; set; }
        BoYesNoEnum CreditDepositType { get; set; }
        BoYesNoEnum UseTax { get; set; }
        BoYesNoEnum SplitPO { get; set; }
        /// <summary>
        /// The AltName properties are free strings, one per document kind named in the property,
        /// with no length or format set by the type.
        /// </summary>
        string AltNameForApInvoice { get; set; }
        string AltNameforCreditMemo { get; set; }
        string AltNameForGoodsReceipt { get; set; }
        string AltNameForGoodsReturn { get; set; }
        string AltNameForPurchase { get; set; }
        /// <summary>
        /// AlertTypeforWHStock uses its own enum type rather than the yes/no type used by its
        /// neighbours.
        /// </summary>
        BoAlertTypeforWHStockEnum AlertTypeforWHStock { get; set; }
        BoYesNoEnum SetCommissionbyCustomer { get; set; }
        BoYesNoEnum SetCommissionbyItem { get; set; }
        BoYesNoEnum SetCommissionbySE { get; set; }
        /// <summary>
        /// Default payment terms for customers and vendors are int keys, so the type accepts zero
        /// and negative values alike.
        /// </summary>
        int DefaultCustomerPaymentTerms { get; set; }
        int DefaultVendorPaymentTerms { get; set; }
        BoYesNoEnum CalculateGrossProfitperTra { get; set; }
        int PriceListforCostPrice { get; set; }
        BoYesNoEnum GrossProfitAfterSale { get; set; }
        BoYesNoEnum DisplayPriceforPriceOnly { get; set; }
        BoYesNoEnum CalculateTaxinSalesQuotati { get; set; }
        BoYesNoEnum BaseField { get; set; }
        BoYesNoEnum AllowClosedSalesQuotations { get; set; }
        BoYesNoEnum UserConversionCode { get; set; }
        int CompanyColor { get; set; }
        /// <summary>
        /// TotalsAccuracy through MeasuringAccuracy, and QueryAccuracy further down, are ints with
        /// no range limit in the type.
        /// </summary>
        int TotalsAccuracy { get; set; }
        int AccuracyofQuantities { get; set; }
        int PriceAccuracy { get; set; }
        int RateAccuracy { get; set; }
        int PercentageAccuracy { get; set; }
        int MeasuringAccuracy { get; set; }
        string AddressinForeignLanguage { get; set; }
        string DefaultTaxCode { get; set; }
        string LetterHeaderinForeignLangu { get; set; }
        string PhoneNumber1ForeignLang { get; set; }
        string PhoneNumber2ForeignLang { get; set; }
        string FaxNumberForeignLang { get; set; }
        string ManagingDirectorForeignLan { get; set; }
        /// <summary>
        /// TimeTemplate and DateTemplate have their own enum types, while DateSeparator is a string
        /// rather than a char, so the type allows more than one character or none.
        /// </summary>
        BoTimeTemplate TimeTemplate { get; set; }
        BoDateTemplate DateTemplate { get; set; }
        string DateSeparator { get; set; }
        /// <summary>
        /// FCCheckAccount and MultiCurrencyCheck share the BoCurrencyCheck type, so the same member
        /// names apply to both.
        /// </summary>
        BoCurrencyCheck FCCheckAccount { get; set; }
        BoYesNoEnum ChangedExistingOrders { get; set; }
        BoCurrencyCheck MultiCurrencyCheck { get; set; }
        int ISRType { get; set; }
        BoYesNoEnum DisplayRoundingRemark { get; set; }
        string ISRBillerID { get; set; }
        BoYesNoEnum BlockSystemCurrencyEditing { get; set; }
        BoYesNoEnum BlockPostingDateEditing { get; set; }
        string DefaultWarehouse { get; set; }
        BoYesNoEnum BlockTaxDate { get; set; }
        string TaxDefinitionforVatitem { get; set; }
        string TaxDefinitionforVatservice { get; set; }
        string TaxGroupforPurchaseItem { get; set; }
        string TaxGroupforServicePurchase { get; set; }
        BoYesNoEnum CalculateBudget { get; set; }
        string CustomerIdNumber { get; set; }
        BoBlockBudget BlockBudget { get; set; }
        BoBudgetAlert BudgetAlert { get; set; }
        BoYesNoEnum BlockPurchaseOrders { get; set; }
        BoYesNoEnum BlockBookkeeping { get; set; }
        int DefaultBudgetCostAssessMt { get; set; }
        BoYesNoEnum ContinuousStockManagement { get; set; }
        BoInventorySystem ContinuousStockSystem { get; set; }
        BoYesNoEnum RoundTaxAmounts { get; set; }
        BoYesNoEnum BlockDelNotesforPurchase { get; set; }
        string FileNumberinIncomeTax { get; set; }
        BoYesNoEnum DeferredTax { get; set; }
        string DefaultBankNo { get; set; }
        string DefaultBankAccount { get; set; }
        /// <summary>
        /// DefaultBranch is get-only, while the neighbouring DefaultBankNo and DefaultBankAccount
        /// are settable.
        /// </summary>
        string DefaultBranch { get; }
        BoYesNoEnum UsePASystem { get; set; }
        string ServiceCode { get; set; }
        string ServicePassword { get; set; }
        string ParamFolderPath { get; set; }
        string ExcelFolderPath { get; set; }
        string FederalTaxID2 { get; set; }
        string FederalTaxID3 { get; set; }
        /// <summary>
        /// DecimalSeparator and ThousandsSeparator are separate strings; nothing in the type stops
        /// both from holding the same text.
        /// </summary>
        string DecimalSeparator { get; set; }
        string ThousandsSeparator { get; set; }
        BoYesNoEnum DisplayCurrencyontheRight { get; set; }
        BoYesNoEnum AlertbyWarehouse { get; set; }
        BoYesNoEnum PriceSystem { get; set; }
        BoYesNoEnum WholdingTaxDedHierarchy { get; set; }
        BoYesNoEnum DocConfirmation { get; set; }
        BoDefaultBatchStatus DefaultforBatchStatus { get; set; }
        BoGLMethods GLMethod { get; set; }
        BoUniqueSerialNumber UniqueSerialNo { get; set; }
        /// <summary>
        /// MaxHistory is an int, so the type permits zero and negative values.
        /// </summary>
        int MaxHistory { get; set; }
        BoYesNoEnum ChangeDefReconAPAccounts { get; set; }
        BoYesNoEnum ChangeDefReconARAccounts { get; set; }
        string BPTypeCode { get; set; }
        string PBSNumber { get; set; }
        string PBSGroupNumber { get; set; }
        string OrganizationNumber { get; set; }
        string AccountSegmentsSeparator { get; set; }
        BoYesNoEnum DisplayBookkeepingWindow { get; set; }
        BoYesNoEnum SHandleWT { get; set; }
        string SDefaultWTCode { get; set; }
        string WithholdingTaxPHandle { get; set; }
        string PDefaultWTCode { get; set; }
        BoYesNoEnum WTLiableExpense { get; set; }
        BoYesNoEnum UseNegativeAmounts { get; set; }
        string HolidaysName { get; set; }
        string OrderBlock { get; set; }
        BoYesNoEnum RoundingMethod { get; set; }
        BoYesNoEnum AdressFromWH { get; set; }
        string OrderingParty { get; set; }
        string CertificateNo { get; set; }
        /// <summary>
        /// ExpirationDate, like WithholdingTaxDdctExpired, is a non-nullable DateTime with no empty
        /// state.
        /// </summary>
        DateTime ExpirationDate { get; set; }
        string NationalInsuranceNo { get; set; }
        BoYesNoEnum SalesOrderConfirmed { get; set; }
        BoYesNoEnum PurchaseOrderConfirmed { get; set; }
        string SDfltITWT { get; set; }
        string PDfltITWT { get; set; }
        BoYesNoEnum DefaultAccountCurrency { get; set; }
        BoYesNoEnum DeferredTaxforVendors { get; set; }
        BoYesNoEnum CreateAutoVATLineinJDT { get; set; }
        BoYesNoEnum ConsumeForecast { get; set; }
        BoConsumptionMethod ConsumptionMethod { get; set; }
        int DaysBackward { get; set; }
        int DaysForward { get; set; }
        string DefaultDunningTerm { get; set; }
        int DefaultBankAccountKey { get; set; }
        BoYesNoEnum MultiLanguageSupportEnable { get; set; }
        BoYesNoEnum AllowFuturePostingDate { get; set; }
        string AdditionalIdNumber { get; set; }
        string State { get; set; }
        BoYesNoEnum CalculateRowDiscount { get; set; }
        /// <summary>
        /// BankStatementInstalled has only a getter, so callers can read this flag but cannot
        /// switch it through this interface.
        /// </summary>
        BoYesNoEnum BankStatementInstalled { get; }
        string UniqueTaxPayerReference { get; set; }
        string EmployerReference { get; set; }
        BoYesNoEnum PeriodStatusAutoChange { get; set; }
        int PeriodStatusChangeDelay { get; set; }
        /// <summary>
        /// ExtendedAdminInfo is get-only and returns an object rather than a value, so the instance
        /// cannot be replaced through this property.
        /// </summary>
        ExtendedAdminInfo ExtendedAdminInfo { get; }
        string XMLFileFolderPath { get; set; }
        int QueryAccuracy { get; set; }
        string GeneralManager { get; set; }
        string GeneralManagerForeignLanguage { get; set; }
        double GrossProfitPercentForServiceDocuments { get; set; }
        BoYesNoEnum PickList { get; set; }
        /// <summary>
        /// Code is get-only, so callers cannot assign the identifier through this property.
        /// </summary>
        int Code { get; }
        BoYesNoEnum CopyExchangeRateInCopyTo { get; set; }
        string GTSOutboundFolder { get; set; }
        string GTSInboundFolder { get; set; }
        string GTSSeparateCode { get; set; }
        /// <summary>
        /// GTSDefaultChecker and GTSDefaultPayee are int keys, GTSMaxAmount is a double, and
        /// GTSResponseToExceeding takes its value from its own enum.
        /// </summary>
        int GTSDefaultChecker { get; set; }
        int GTSDefaultPayee { get; set; }
        double GTSMaxAmount { get; set; }
        GTSResponseToExceedingEnum GTSResponseToExceeding { get; set; }
        BoYesNoEnum UseProductionProfitAndLossAccount { get; set; }
        double WTAccumAmountAP { get; set; }
        double WTAccumAmountAR { get; set; }
        BoYesNoEnum ApplicationOfIFRS { get; set; }
        int StartingInFiscalYear { get; set; }
        int ReportAccordingTo { get; set; }
        BoYesNoEnum CreateOnlineQuotation { get; set; }
        BoYesNoEnum CopyOpenRowsToDelivery { get; set; }
        BoYesNoEnum EnableApprovalProcedureInDI { get; set; }
        BoYesNoEnum IsPrinterConnected { get; set; }
        BoYesNoEnum EnableBranches { get; set; }
        BoYesNoEnum IEMandatoryValidation { get; set; }
        BoYesNoEnum EnablePaymentDueDates { get; set; }
        int MaximumNumberOfDaysForDueDate { get; set; }
        string AliasName { get; set; }
        BoYesNoEnum EnableCentralizedIncomingPayments { get; set; }
        BoYesNoEnum EnableCentralizedOutgoingPayments { get; set; }
        TaxRateDeterminationEnum TaxRateDetermination { get; set; }
        BoYesNoEnum AllowMultipleBAOnSamePeriod { get; set; }
        BoYesNoEnum BlockMultipleBAOnSameAPDocument { get; set; }
        BoYesNoEnum BlockMultipleBAOnSameARDocument { get; set; }
        string BoletoFolderPath { get; set; }
        /// <summary>
        /// EnableAdvancedGLAccountDetermination and IsRemoveUnpricedValue are read-only flags,
        /// unlike the settable switches around them.
        /// </summary>
        BoYesNoEnum EnableAdvancedGLAccountDetermination { get; }
        BoYesNoEnum IsRemoveUnpricedValue { get; }
        BoYesNoEnum DisplayCancelDocInReport { get; set; }
        int MaxDaysForCancel { get; set; }
        BoYesNoEnum AutoAddUoM { get; set; }
        BoYesNoEnum AutoAddPackage { get; set; }
        IssuePrimarilyByEnum IssuePrimarilyBy { get; set; }
        BoYesNoEnum ReuseDocumentNum { get; set; }
        BoYesNoEnum ReuseNotaFiscalNum { get; set; }
        BoYesNoEnum DisplayInactivePriceListInReports { get; set; }
        BoYesNoEnum DisplayInactivePriceListInDocuments { get; set; }
        BoYesNoEnum DisplayInactivePriceListInSettings { get; set; }
        BoYesNoEnum ApplyBaseInactiveStatusToPriceLists { get; set; }
        BoYesNoEnum ApplyBaseInactiveStatusToSpecialPrices { get; set; }
        BoYesNoEnum ApplyBaseInactiveStatusToPeriodVolumeDiscounts { get; set; }
        PriceProceedMethodEnum PriceProceedMethod { get; set; }
        BoYesNoEnum RemoveUpdatePricesBasedOnNonStandardPriceLists { get; set; }
        string InstitutionCode { get; set; }
        string SirenNo { get; set; }
        BoYesNoEnum AllowInBoundPostingWithZeroPrice { get; set; }
        double InventoryPostingHighlightVariance { get; set; }
        BoYesNoEnum InventoryPostingReleaseOnlySerialAndBatch { get; set; }
        double InventoryCountingHighlightVariance { get; set; }
        double InventoryCountingHighlightMaxVariance { get; set; }
        double InventoryCountingHighlightCountersDifference { get; set; }
        BoYesNoEnum CopySingleCounterToIndividualCounter { get; set; }
        BoYesNoEnum CloseCountedRowsWithZeroDifference { get; set; }
        BoYesNoEnum CloseCountedRowsWithoutConfirmation { get; set; }
        BoYesNoEnum CalculateInWhseQtyBasedOnPostingDate { get; set; }
        BoYesNoEnum RefreshInWhseQtyInDI { get; set; }
        string SEPACreditorID { get; set; }
        BoYesNoEnum UseParentWIPInComponents { get; set; }
        BoDataOwnershipManageMethodEnum DataOwnershipManageBy { get; set; }
        BoYesNoEnum AllowBPWithNoOwner { get; set; }
        BoYesNoEnum SetResourcesWarehouses { get; set; }
        BoYesNoEnum EnableUpdateDocAfterApproval { get; set; }
        BoYesNoEnum EnableUpdateDraftDuringApproval { get; set; }
        BoYesNoEnum BlockStockNegativeQuantity { get; set; }
        BoYesNoEnum EnableSeparatePriceMode { get; set; }
        BoYesNoEnum EnableUpdateBAPriceAndPlannedAmount { get; set; }
        BoYesNoEnum AutoAssignOnlyValidAPBA { get; set; }
        BoYesNoEnum AutoAssignOnlyValidARBA { get; set; }
        /// <summary>
        /// The three ActionWhenDeviateFromBA properties share BADivationAlertLevelEnum, so the same
        /// member names apply to all three.
        /// </summary>
        BADivationAlertLevelEnum ActionWhenDeviateFromBAForPO { get; set; }
        BADivationAlertLevelEnum ActionWhenDeviateFromBAForGRPO { get; set; }
        BADivationAlertLevelEnum ActionWhenDeviateFromBAForAccounting { get; set; }
        int Series { get; set; }
        string Account { get; set; }
        BoYesNoEnum EnableMultipleSchedulings { get; set; }
        DisplayBatchQtyUoMByEnum DisplayBatchQtyUoMBy { get; set; }
        int NumberOfCharInMonth { get; set; }
        BoYesNoEnum EnableAuthorizerUpdatePendingDraft { get; set; }
        /// <summary>
        /// ToXMLFile takes a path and ToXMLString returns text. FromXMLFile and FromXMLString
        /// accept those same two forms, so by type a string from one instance's ToXMLString can be
        /// passed to another's FromXMLString.
        /// </summary>
        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        /// <summary>
        /// GetXMLSchema takes no argument, so the schema text it returns cannot depend on a file
        /// name supplied by the caller.
        /// </summary>
        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
