// Stand-in for SAP Business One's DI API (SAPbobsCOM): interfaces and enums generated from part 014
// (CylaLia.BaseLayer.DI), which mirrors that surface member for member; enum values are 014's.
using System;
using System.Collections;

namespace SAPbobsCOM
{
    public partial interface AccountCategoriesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AccountCategoryParams Item(object vtIndex);
        AccountCategoryParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AccountCategory
    {
        int CategoryCode { get; }
        string CategoryName { get; set; }
        AccountCategorySourceEnum CategorySource { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AccountCategoryParams
    {
        int CategoryCode { get; set; }
        string CategoryName { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AccountCategoryService
    {
        dynamic GetDataInterface(AccountCategoryServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AccountCategoryParams AddCategory(AccountCategory pIAccountCategory);
        void UpdateCategory(AccountCategory pIAccountCategory);
        void DeleteCategory(AccountCategoryParams pIAccountCategoryParams);
        AccountCategory GetCategory(AccountCategoryParams pIAccountCategoryParams);
        AccountCategoriesParams GetCategoryList();
    }

    public partial interface AccountSegmentationCategories
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int SegmentID { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string ShortName { get; set; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lSegmentId, string bstrCode);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface AccountSegmentations
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int Numerator { get; }
        string Name { get; set; }
        int Size { get; set; }
        AccountSegmentationTypeEnum Type { get; set; }
        AcctSegmnt_Categories Categories { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsID);
        int Add();
        int Update();
        int Remove();
    }

    public partial interface AccountsService
    {
        dynamic GetDataInterface(AccountsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void CreateOpenBalance(OpenningBalanceAccount pIOpenningBalanceAccount, GLAccounts pGLAccounts);
    }

    public partial interface AccrualType
    {
        string Code { get; set; }
        string Name { get; set; }
        string PostingAccount { get; set; }
        string CalculationAccount { get; set; }
        string InterimAccount { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AccrualTypeParams
    {
        string Code { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AccrualTypes
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AccrualType Item(object vtIndex);
        AccrualType Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AccrualTypesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AccrualTypeParams Item(object vtIndex);
        AccrualTypeParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AccrualTypesService
    {
        dynamic GetDataInterface(AccrualTypesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AccrualTypeParams AddAccrualType(AccrualType pIAccrualType);
        void UpdateAccrualType(AccrualType pIAccrualType);
        void DeleteAccrualType(AccrualTypeParams pIAccrualTypeParams);
        AccrualType GetAccrualType(AccrualTypeParams pIAccrualTypeParams);
        AccrualTypesParams GetAccrualTypeList();
    }

    public partial interface AcctSegmnt_Categories
    {
        int SegmentID { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        string ShortName { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    public partial interface ActivitiesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ActivityParams Item(object vtIndex);
        ActivityParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ActivitiesService
    {
        dynamic GetDataInterface(ActivitiesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ActivityParams AddActivity(Activity pIActivity);
        void UpdateActivity(Activity pIActivity);
        void DeleteActivity(ActivityParams pIActivityParams);
        Activity GetActivity(ActivityParams pIActivityParams);
        ActivitiesParams GetActivityList();
        Activity GetSingleInstanceFromSeries(ActivityInstanceParams pIActivityInstanceParams);
        ActivityParams UpdateSingleInstanceInSeries(Activity pIActivity);
        void DeleteSingleInstanceFromSeries(ActivityInstanceParams pIActivityInstanceParams);
        ActivityInstancesParams GetTopNActivityInstances(ActivityInstancesListParams pActivityInstancesListParams);
        ActivitiesParams GetListByAttendUser(Activity pIActivity);
    }

    public partial interface Activity
    {
        int ActivityCode { get; }
        string CardCode { get; set; }
        string Notes { get; set; }
        System.DateTime ActivityDate { get; set; }
        System.DateTime ActivityTime { get; set; }
        System.DateTime StartDate { get; set; }
        BoYesNoEnum Closed { get; set; }
        System.DateTime CloseDate { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        int Subject { get; set; }
        string DocType { get; set; }
        string DocNum { get; }
        string DocEntry { get; set; }
        BoMsgPriorities Priority { get; set; }
        string Details { get; set; }
        BoActivities Activity { get; set; }
        int ActivityType { get; set; }
        int Location { get; set; }
        System.DateTime StartTime { get; set; }
        System.DateTime EndTime { get; set; }
        double Duration { get; set; }
        BoDurations DurationType { get; set; }
        int SalesEmployee { get; set; }
        int ContactPersonCode { get; set; }
        int HandledBy { get; set; }
        BoYesNoEnum Reminder { get; set; }
        double ReminderPeriod { get; set; }
        BoDurations ReminderType { get; set; }
        string City { get; set; }
        BoYesNoEnum Personalflag { get; set; }
        string Street { get; set; }
        int ParentobjectId { get; }
        string Parentobjecttype { get; }
        string Room { get; set; }
        BoYesNoEnum Inactiveflag { get; set; }
        string State { get; set; }
        int PreviousActivity { get; set; }
        string Country { get; set; }
        int Status { get; set; }
        BoYesNoEnum Tentativeflag { get; set; }
        System.DateTime EndDuedate { get; set; }
        string DocTypeEx { get; set; }
        int AttachmentEntry { get; set; }
        RecurrencePatternEnum RecurrencePattern { get; set; }
        EndTypeEnum endType { get; set; }
        System.DateTime SeriesStartDate { get; }
        System.DateTime SeriesEndDate { get; set; }
        int MaxOccurrence { get; set; }
        int Interval { get; set; }
        BoYesNoEnum Sunday { get; set; }
        BoYesNoEnum Monday { get; set; }
        BoYesNoEnum Tuesday { get; set; }
        BoYesNoEnum Wednesday { get; set; }
        BoYesNoEnum Thursday { get; set; }
        BoYesNoEnum Friday { get; set; }
        BoYesNoEnum Saturday { get; set; }
        RepeatOptionEnum RepeatOption { get; set; }
        int BelongedSeriesNum { get; }
        BoYesNoEnum IsRemoved { get; }
        string AddressName { get; set; }
        BoAddressType AddressType { get; set; }
        int HandledByEmployee { get; set; }
        RecurrenceSequenceSpecifierEnum RecurrenceSequenceSpecifier { get; set; }
        int RecurrenceDayInMonth { get; set; }
        int RecurrenceMonth { get; set; }
        RecurrenceDayOfWeekEnum RecurrenceDayOfWeek { get; set; }
        Fields UserFields { get; }
        int SalesOpportunityId { get; set; }
        int SalesOpportunityLine { get; set; }
        ActivityCheckInCollection ActivityCheckIns { get; }
        int HandledByRecipientList { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityCheckIn
    {
        int LineNumber { get; }
        System.DateTime Date { get; }
        System.DateTime Time { get; }
        string Location { get; set; }
        string Latitude { get; set; }
        string Longitude { get; set; }
        int HandledBy { get; }
        int HandledByEmployee { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityCheckInCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ActivityCheckIn Item(object vtIndex);
        ActivityCheckIn Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ActivityInstanceParams
    {
        int ActivityCode { get; set; }
        System.DateTime InstanceDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityInstancesListParams
    {
        System.DateTime StartDate { get; set; }
        int InstanceCount { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityInstancesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ActivityInstanceParams Item(object vtIndex);
        ActivityInstanceParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ActivityLocations
    {
        int Code { get; }
        string Name { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        int Update();
        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface ActivityParams
    {
        int ActivityCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityRecipient
    {
        int LineNumber { get; }
        RecipientTypeEnum RecipientType { get; set; }
        string RecipientCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityRecipientCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ActivityRecipient Item(object vtIndex);
        ActivityRecipient Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface ActivityRecipientList
    {
        int Code { get; }
        string Name { get; set; }
        BoYesNoEnum Active { get; set; }
        BoYesNoEnum IsMultiple { get; }
        ActivityRecipientCollection ActivityRecipientCollection { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityRecipientListParams
    {
        int Code { get; set; }
        string Name { get; }
        BoYesNoEnum Active { get; }
        BoYesNoEnum IsMultiple { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ActivityRecipientListParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ActivityRecipientListParams Item(object vtIndex);
        ActivityRecipientListParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ActivityRecipientListsService
    {
        dynamic GetDataInterface(ActivityRecipientListsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ActivityRecipientList Get(ActivityRecipientListParams pIActivityRecipientListParams);
        ActivityRecipientListParams Add(ActivityRecipientList pIActivityRecipientList);
        void Update(ActivityRecipientList pIActivityRecipientList);
        void Delete(ActivityRecipientListParams pIActivityRecipientListParams);
        ActivityRecipientListParamsCollection GetList();
    }

    public partial interface ActivityStatus
    {
        string StatusDescription { get; set; }
        int StatusId { get; }
        string StatusName { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        int Add();
        bool GetByKey(int ActivityID);
        void SaveXML(ref string FileName);
        int Update();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface ActivityTypes
    {
        int Code { get; }
        string Name { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        BoYesNoEnum Active { get; set; }
        int Add();
        int Update();
        bool GetByKey(int lID);
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface AdditionalExpenses
    {
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        string Name { get; set; }
        string RevenuesAccount { get; set; }
        string ExpenseAccount { get; set; }
        BoYesNoEnum TaxLiable { get; set; }
        double FixedAmountRevenues { get; set; }
        double FixedAmountExpenses { get; set; }
        string OutputVATGroup { get; set; }
        string InputVATGroup { get; set; }
        BoAeDistMthd DistributionMethod { get; set; }
        BoYesNoEnum Includein1099 { get; set; }
        string FreightOffsetAccount { get; set; }
        string WTLiable { get; }
        int ExpensCode { get; }
        string ExpenseExemptedAccount { get; set; }
        string RevenuesExemptedAccount { get; set; }
        string DistributionRule { get; set; }
        DrawingMethodEnum DrawingMethod { get; set; }
        FreightTypeEnum FreightType { get; set; }
        BoYesNoEnum Stock { get; set; }
        BoYesNoEnum LastPurchasePrice { get; set; }
        string Project { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        BoYesNoEnum GrossFreight { get; set; }
        FreightTypeForBolloEnum FreightTypeForBollo { get; set; }
        string SACCode { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(int ExpnsCode);
        int Close();
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface AddressExtension
    {
        string ShipToStreet { get; set; }
        string ShipToStreetNo { get; set; }
        string ShipToBlock { get; set; }
        string ShipToBuilding { get; set; }
        string ShipToCity { get; set; }
        string ShipToZipCode { get; set; }
        string ShipToCounty { get; set; }
        string ShipToState { get; set; }
        string ShipToCountry { get; set; }
        string ShipToAddressType { get; set; }
        string BillToStreet { get; set; }
        string BillToStreetNo { get; set; }
        string BillToBlock { get; set; }
        string BillToBuilding { get; set; }
        string BillToCity { get; set; }
        string BillToZipCode { get; set; }
        string BillToCounty { get; set; }
        string BillToState { get; set; }
        string BillToCountry { get; set; }
        string BillToAddressType { get; set; }
        string ShipToGlobalLocationNumber { get; set; }
        string BillToGlobalLocationNumber { get; set; }
        string ShipToAddress2 { get; set; }
        string ShipToAddress3 { get; set; }
        string BillToAddress2 { get; set; }
        string BillToAddress3 { get; set; }
        string PlaceOfSupply { get; set; }
        string PurchasePlaceOfSupply { get; set; }
        int DocEntry { get; }
    }

    public partial interface AdminInfo
    {
        string CompanyName { get; set; }
        string Address { get; }
        string Country { get; set; }
        string PrintingHeader { get; set; }
        string PhoneNumber1 { get; set; }
        string PhoneNumber2 { get; set; }
        string FaxNumber { get; set; }
        string eMail { get; set; }
        string ManagingDirector { get; set; }
        string ChartofAccountsTemplate { get; set; }
        string LocalCurrency { get; set; }
        string SystemCurrency { get; set; }
        BoYesNoEnum CreditBalancewithMinusSign { get; set; }
        int StandardUnitofLength { get; set; }
        int WeightUnitDefault { get; set; }
        BoYesNoEnum DirectIndirectRate { get; set; }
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
        DateTime WithholdingTaxDdctExpired { get; set; }
        string WithholdingTaxDdctOffice { get; set; }
        BoYesNoEnum CommitmentRestriction { get; set; }
        BoYesNoEnum CreditRestriction { get; set; }
        BoYesNoEnum RestrictSales { get; set; }
        BoYesNoEnum RestrictDelNotesPO { get; set; }
        BoYesNoEnum RestrictOrders { get; set; }
        BoYesNoEnum ConsiderDelNotesinSalesR { get; set; }
        BoYesNoEnum CreditDepositType { get; set; }
        BoYesNoEnum UseTax { get; set; }
        BoYesNoEnum SplitPO { get; set; }
        string AltNameForApInvoice { get; set; }
        string AltNameforCreditMemo { get; set; }
        string AltNameForGoodsReceipt { get; set; }
        string AltNameForGoodsReturn { get; set; }
        string AltNameForPurchase { get; set; }
        BoAlertTypeforWHStockEnum AlertTypeforWHStock { get; set; }
        BoYesNoEnum SetCommissionbyCustomer { get; set; }
        BoYesNoEnum SetCommissionbyItem { get; set; }
        BoYesNoEnum SetCommissionbySE { get; set; }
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
        BoTimeTemplate TimeTemplate { get; set; }
        BoDateTemplate DateTemplate { get; set; }
        string DateSeparator { get; set; }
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
        string DefaultBranch { get; }
        BoYesNoEnum UsePASystem { get; set; }
        string ServiceCode { get; set; }
        string ServicePassword { get; set; }
        string ParamFolderPath { get; set; }
        string ExcelFolderPath { get; set; }
        string FederalTaxID2 { get; set; }
        string FederalTaxID3 { get; set; }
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
        BoYesNoEnum BankStatementInstalled { get; }
        string UniqueTaxPayerReference { get; set; }
        string EmployerReference { get; set; }
        BoYesNoEnum PeriodStatusAutoChange { get; set; }
        int PeriodStatusChangeDelay { get; set; }
        ExtendedAdminInfo ExtendedAdminInfo { get; }
        string XMLFileFolderPath { get; set; }
        int QueryAccuracy { get; set; }
        string GeneralManager { get; set; }
        string GeneralManagerForeignLanguage { get; set; }
        double GrossProfitPercentForServiceDocuments { get; set; }
        BoYesNoEnum PickList { get; set; }
        int Code { get; }
        BoYesNoEnum CopyExchangeRateInCopyTo { get; set; }
        string GTSOutboundFolder { get; set; }
        string GTSInboundFolder { get; set; }
        string GTSSeparateCode { get; set; }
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
        BADivationAlertLevelEnum ActionWhenDeviateFromBAForPO { get; set; }
        BADivationAlertLevelEnum ActionWhenDeviateFromBAForGRPO { get; set; }
        BADivationAlertLevelEnum ActionWhenDeviateFromBAForAccounting { get; set; }
        int Series { get; set; }
        string Account { get; set; }
        BoYesNoEnum EnableMultipleSchedulings { get; set; }
        DisplayBatchQtyUoMByEnum DisplayBatchQtyUoMBy { get; set; }
        int NumberOfCharInMonth { get; set; }
        BoYesNoEnum EnableAuthorizerUpdatePendingDraft { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AdvancedGLAccountParams
    {
        string ItemCode { get; set; }
        string Warehouse { get; set; }
        string BPCode { get; set; }
        string FederalTaxID { get; set; }
        string ShipToCountry { get; set; }
        string ShipToState { get; set; }
        string VatGroup { get; set; }
        DateTime PostingDate { get; set; }
        InventoryAccountTypeEnum AccountType { get; set; }
        int Usage { get; set; }
        string UDF1 { get; set; }
        string UDF2 { get; set; }
        string UDF3 { get; set; }
        string UDF4 { get; set; }
        string UDF5 { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AdvancedGLAccountReturnParams
    {
        string AccountCode { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AlertManagement
    {
        int Code { get; }
        string Name { get; set; }
        AlertManagementTypeEnum Type { get; }
        AlertManagementPriorityEnum Priority { get; set; }
        BoYesNoEnum Active { get; set; }
        string Param { get; set; }
        int QueryID { get; set; }
        AlertManagementFrequencyType FrequencyType { get; set; }
        int DayOfExecution { get; set; }
        DateTime ExecutionTime { get; set; }
        DateTime LastExecutionDate { get; }
        int LastExecutionTime { get; }
        DateTime NextExecutionDate { get; }
        DateTime NextExecutionTime { get; }
        BoYesNoEnum SaveHistory { get; set; }
        AlertManagementRecipients AlertManagementRecipients { get; }
        AlertManagementDocuments AlertManagementDocuments { get; }
        int FrequencyInterval { get; set; }
        Fields UserFields { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AlertManagementDocument
    {
        AlertManagementDocumentEnum Document { get; set; }
        BoYesNoEnum Active { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AlertManagementDocuments
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AlertManagementDocument Item(object vtIndex);
        AlertManagementDocument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AlertManagementParams
    {
        int Code { get; set; }
        AlertManagementTypeEnum Type { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AlertManagementParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AlertManagementParams Item(object vtIndex);
        AlertManagementParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AlertManagementRecipient
    {
        int Code { get; }
        int UserCode { get; set; }
        BoYesNoEnum SendEmail { get; set; }
        BoYesNoEnum SendSMS { get; set; }
        BoYesNoEnum SendFax { get; set; }
        BoYesNoEnum SendInternal { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AlertManagementRecipients
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AlertManagementRecipient Item(object vtIndex);
        AlertManagementRecipient Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AlertManagementService
    {
        dynamic GetDataInterface(AlertManagementServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AlertManagement GetAlertManagement(AlertManagementParams pAlertManagementParams);
        void UpdateAlertManagement(AlertManagement pIAlertManagement);
        AlertManagementParams AddAlertManagement(AlertManagement pAlertManagement);
        AlertManagementParamsCollection GetAlertManagementList(AlertManagementParams pAlertManagementParams);
    }

    public partial interface AlternateCatNum
    {
        string ItemCode { get; set; }
        string CardCode { get; set; }
        string Substitute { get; set; }
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        BoYesNoEnum DisplayBPCatalogNumber { get; set; }
        int Add();
        void SaveXML(ref string FileName);
        int Update();
        int Remove();
        bool GetByKey(string ItemCode, string CardCode, string Substitute);
        string GetAsXML();
        void SaveToFile(string FileName);
    }

    public partial interface AlternativeItem
    {
        string AlternativeItemCode { get; set; }
        double MatchFactor { get; set; }
        string Remarks { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AlternativeItems
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AlternativeItem Item(object vtIndex);
        AlternativeItem Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    public partial interface AlternativeItemsService
    {
        dynamic GetDataInterface(AlternativeItemsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        OriginalItemParams AddItem(OriginalItem pIOriginalItem);
        void UpdateItem(OriginalItem pIOriginalItem);
        void DeleteItem(OriginalItemParams pIOriginalItemParams);
        OriginalItem GetItem(OriginalItemParams pIOriginalItemParams);
    }

    public partial interface ApprovalRequest
    {
        int Code { get; }
        string ObjectType { get; }
        string IsDraft { get; }
        int ObjectEntry { get; }
        BoApprovalRequestStatusEnum Status { get; }
        string Remarks { get; }
        int CurrentStage { get; }
        int OriginatorID { get; }
        ApprovalRequestLines ApprovalRequestLines { get; }
        ApprovalRequestDecisions ApprovalRequestDecisions { get; }
        DateTime CreationDate { get; }
        DateTime CreationTime { get; }
        int ApprovalTemplatesID { get; }
        int DraftEntry { get; }
        string DraftType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalRequestDecision
    {
        string ApproverUserName { get; set; }
        string ApproverPassword { get; set; }
        BoApprovalRequestDecisionEnum Status { get; set; }
        string Remarks { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalRequestDecisions
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalRequestDecision Item(object vtIndex);
        ApprovalRequestDecision Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalRequestLine
    {
        int StageCode { get; }
        int UserID { get; }
        BoApprovalRequestDecisionEnum Status { get; }
        string Remarks { get; }
        DateTime UpdateDate { get; }
        DateTime UpdateTime { get; }
        DateTime CreationDate { get; }
        DateTime CreationTime { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalRequestLines
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalRequestLine Item(object vtIndex);
        ApprovalRequestLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalRequestParams
    {
        int Code { get; set; }
        string Remarks { get; }
        BoApprovalRequestStatusEnum Status { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalRequestsParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalRequestParams Item(object vtIndex);
        ApprovalRequestParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalRequestsService
    {
        dynamic GetDataInterface(ApprovalRequestsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        void UpdateRequest(ApprovalRequest pIApprovalRequest);
        ApprovalRequest GetApprovalRequest(ApprovalRequestParams pIApprovalRequestParams);
        ApprovalRequestsParams GetApprovalRequestList();
        ApprovalRequestsParams GetOpenApprovalRequestList();
        ApprovalRequestsParams GetAllApprovalRequestsList();
    }

    public partial interface ApprovalStage
    {
        int Code { get; }
        string Name { get; set; }
        string Remarks { get; set; }
        int NoOfApproversRequired { get; set; }
        ApprovalStageApprovers ApprovalStageApprovers { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalStageApprover
    {
        int UserID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalStageApprovers
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalStageApprover Item(object vtIndex);
        ApprovalStageApprover Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalStageParams
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalStages
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalStage Item(object vtIndex);
        ApprovalStage Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalStagesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalStageParams Item(object vtIndex);
        ApprovalStageParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalStagesService
    {
        dynamic GetDataInterface(ApprovalStagesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ApprovalStageParams AddApprovalStage(ApprovalStage pApprovalStage);
        ApprovalStage GetApprovalStage(ApprovalStageParams pIApprovalStageParams);
        void UpdateApprovalStage(ApprovalStage pIApprovalStage);
        void RemoveApprovalStage(ApprovalStageParams pIApprovalStageParams);
        ApprovalStagesParams GetApprovalStageList();
    }

    public partial interface ApprovalTemplate
    {
        int Code { get; }
        string Name { get; set; }
        string Remarks { get; set; }
        BoYesNoEnum UseTerms { get; set; }
        BoYesNoEnum IsActive { get; set; }
        ApprovalTemplateUsers ApprovalTemplateUsers { get; }
        ApprovalTemplateStages ApprovalTemplateStages { get; }
        ApprovalTemplateDocuments ApprovalTemplateDocuments { get; }
        ApprovalTemplateTerms ApprovalTemplateTerms { get; }
        ApprovalTemplateQueries ApprovalTemplateQueries { get; }
        BoYesNoEnum IsActiveWhenUpdatingDocuments { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalTemplateDocument
    {
        ApprovalTemplatesDocumentTypeEnum DocumentType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalTemplateDocuments
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalTemplateDocument Item(object vtIndex);
        ApprovalTemplateDocument Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalTemplateParams
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalTemplateQueries
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalTemplateQuery Item(object vtIndex);
        ApprovalTemplateQuery Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalTemplateQuery
    {
        int QueryID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalTemplates
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalTemplate Item(object vtIndex);
        ApprovalTemplate Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalTemplatesParams
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalTemplateParams Item(object vtIndex);
        ApprovalTemplateParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalTemplatesService
    {
        dynamic GetDataInterface(ApprovalTemplatesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        ApprovalTemplateParams AddApprovalTemplate(ApprovalTemplate pApprovalTemplate);
        ApprovalTemplate GetApprovalTemplate(ApprovalTemplateParams pIApprovalTemplateParams);
        void UpdateApprovalTemplate(ApprovalTemplate pIApprovalTemplate);
        void RemoveApprovalTemplate(ApprovalTemplateParams pIApprovalTemplateParams);
        ApprovalTemplatesParams GetApprovalTemplateList();
    }

    public partial interface ApprovalTemplateStage
    {
        int SortID { get; set; }
        string Remarks { get; set; }
        int ApprovalStageCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalTemplateStages
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalTemplateStage Item(object vtIndex);
        ApprovalTemplateStage Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalTemplateTerm
    {
        ApprovalTemplateConditionTypeEnum ConditionType { get; set; }
        ApprovalTemplateOperationTypeEnum OperationType { get; set; }
        string Value { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalTemplateTerms
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalTemplateTerm Item(object vtIndex);
        ApprovalTemplateTerm Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface ApprovalTemplateUser
    {
        int UserID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface ApprovalTemplateUsers
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        ApprovalTemplateUser Item(object vtIndex);
        ApprovalTemplateUser Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetClass
    {
        string Code { get; set; }
        string Description { get; set; }
        AssetTypeEnum AssetType { get; set; }
        double ValueLimitFrom { get; set; }
        double ValueLimitTo { get; set; }
        AssetClassCollection AssetClassCollection { get; }
        int BPLID { get; set; }
        int AttributeGroup { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetClassCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AssetClassLine Item(object vtIndex);
        AssetClassLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetClassesService
    {
        dynamic GetDataInterface(AssetClassesServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AssetClass Get(AssetClassParams pIAssetClassParams);
        AssetClassParams Add(AssetClass pIAssetClass);
        void Delete(AssetClassParams pIAssetClassParams);
        void Update(AssetClass pIAssetClass);
        AssetClassParamsCollection GetList();
    }

    public partial interface AssetClassLine
    {
        string Code { get; }
        int LineNumber { get; }
        string DepreciationAreaID { get; set; }
        BoYesNoEnum ActiveStatus { get; set; }
        string AccountDetermination { get; set; }
        string DepreciationTypeID { get; set; }
        int UseLife { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetClassParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetClassParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AssetClassParams Item(object vtIndex);
        AssetClassParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetDepreciationGroup
    {
        string Code { get; set; }
        string Description { get; set; }
        string Group { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetDepreciationGroupParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetDepreciationGroupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AssetDepreciationGroupParams Item(object vtIndex);
        AssetDepreciationGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetDepreciationGroupsService
    {
        dynamic GetDataInterface(AssetDepreciationGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AssetDepreciationGroup Get(AssetDepreciationGroupParams pIAssetDepreciationGroupParams);
        AssetDepreciationGroupParams Add(AssetDepreciationGroup pIAssetDepreciationGroup);
        void Delete(AssetDepreciationGroupParams pIAssetDepreciationGroupParams);
        void Update(AssetDepreciationGroup pIAssetDepreciationGroup);
        AssetDepreciationGroupParamsCollection GetList();
    }

    public partial interface AssetDocument
    {
        int DocEntry { get; }
        int DocNum { get; set; }
        int Series { get; set; }
        System.DateTime PostingDate { get; set; }
        System.DateTime DocumentDate { get; set; }
        AssetDocumentStatusEnum Status { get; }
        string Remarks { get; set; }
        string Reference { get; set; }
        string Currency { get; set; }
        double DocumentRate { get; set; }
        double DocumentTotal { get; }
        double DocumentTotalFC { get; }
        double DocumentTotalSC { get; }
        System.DateTime AssetValueDate { get; set; }
        AssetDocumentTypeEnum DocumentType { get; set; }
        BoYesNoEnum SummerizeByProjects { get; set; }
        BoYesNoEnum SummerizeByDistributionRules { get; set; }
        string ManualDepreciationType { get; set; }
        BoYesNoEnum HandWritten { get; set; }
        System.DateTime CancellationDate { get; set; }
        string DepreciationArea { get; set; }
        int BPLID { get; set; }
        int Origin { get; }
        BoYesNoEnum LowValueAssetRetirement { get; set; }
        AssetDocumentLineCollection AssetDocumentLineCollection { get; }
        AssetDocumentAreaJournalCollection AssetDocumentAreaJournalCollection { get; }
        ClosingOptionEnum CancellationOption { get; set; }
        AssetOriginalTypeEnum OriginalType { get; }
        string BaseReference { get; }
        string BPLName { get; set; }
        string VATRegNum { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetDocumentAreaJournal
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        string DepreciationArea { get; set; }
        string JournalRemarks { get; set; }
        int TransactionNumber { get; }
        string CancellationJournalRemarks { get; set; }
        int CancellationTransactionNumber { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetDocumentAreaJournalCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AssetDocumentAreaJournal Item(object vtIndex);
        AssetDocumentAreaJournal Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetDocumentLine
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        string AssetNumber { get; set; }
        string GLAccount { get; set; }
        double Quantity { get; set; }
        double TotalLC { get; set; }
        double TotalFC { get; set; }
        double TotalSC { get; }
        string DepreciationArea { get; }
        string Remarks { get; set; }
        string NewAssetNumber { get; set; }
        BoYesNoEnum Partial { get; set; }
        double APC { get; set; }
        string NewAssetClass { get; set; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        string Project { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetDocumentLineCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AssetDocumentLine Item(object vtIndex);
        AssetDocumentLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetDocumentParams
    {
        int Code { get; set; }
        ClosingOptionEnum CancellationOption { get; set; }
        System.DateTime CancellationDate { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetDocumentParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AssetDocumentParams Item(object vtIndex);
        AssetDocumentParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetDocumentService
    {
        dynamic GetDataInterface(AssetDocumentServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AssetDocument Get(AssetDocumentParams pIAssetDocumentParams);
        AssetDocumentParams Add(AssetDocument pIAssetDocument);
        void Update(AssetDocument pIAssetDocument);
        void Delete(AssetDocumentParams pIAssetDocumentParams);
        void Cancel(AssetDocumentParams pIAssetDocumentParams);
        AssetDocumentParamsCollection GetList();
    }

    public partial interface AssetGroup
    {
        string Code { get; set; }
        string Description { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetGroupParams
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AssetGroupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AssetGroupParams Item(object vtIndex);
        AssetGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AssetGroupsService
    {
        dynamic GetDataInterface(AssetGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AssetGroup Get(AssetGroupParams pIAssetGroupParams);
        AssetGroupParams Add(AssetGroup pIAssetGroup);
        void Delete(AssetGroupParams pIAssetGroupParams);
        void Update(AssetGroup pIAssetGroup);
        AssetGroupParamsCollection GetList();
    }

    public partial interface Attachment
    {
        string FileName { get; set; }
    }

    public partial interface Attachments
    {
        int Count { get; }
        Attachment Item(object Index);
        void Add();
        void Refresh();
        System.Collections.IEnumerator GetEnumerator();
    }

    public partial interface Attachments2
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int AbsoluteEntry { get; }
        Attachments2_Lines Lines { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lAbsoluteEntry);
        int Add();
        int Update();
    }

    public partial interface Attachments2_Lines
    {
        int Count { get; }
        UserFields UserFields { get; }
        string SourcePath { get; set; }
        string FileName { get; set; }
        string FileExtension { get; set; }
        System.DateTime AttachmentDate { get; }
        int UserID { get; }
        BoYesNoEnum Override { get; set; }
        string FreeText { get; set; }
        void Add();
        void SetCurrentLine(int LineNum);
    }

    public partial interface AttributeGroup
    {
        int Code { get; }
        string Name { get; set; }
        AttributeGroupCollection AttributeGroupCollection { get; }
        BoYesNoEnum Locked { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AttributeGroupCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AttributeGroupLine Item(object vtIndex);
        AttributeGroupLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AttributeGroupLine
    {
        int Code { get; }
        int SortNumber { get; set; }
        int AttributeID { get; set; }
        string AttributeName { get; set; }
        AttributeGroupFieldTypeEnum FieldType { get; }
        string DefaultValue { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AttributeGroupParams
    {
        int Code { get; set; }
        string Name { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public partial interface AttributeGroupParamsCollection
    {
        int Count { get; }
        System.Collections.IEnumerator GetEnumerator();
        AttributeGroupParams Item(object vtIndex);
        AttributeGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    public partial interface AttributeGroupsService
    {
        dynamic GetDataInterface(AttributeGroupsServiceDataInterfaces enumMSDI);
        dynamic GetDataInterfaceFromXMLFile(string bstrFileName);
        dynamic GetDataInterfaceFromXMLString(string bstrXMLString);
        AttributeGroup Get(AttributeGroupParams pIAttributeGroupParams);
        AttributeGroupParams Add(AttributeGroup pIAttributeGroup);
        void Delete(AttributeGroupParams pIAttributeGroupParams);
        void Update(AttributeGroup pIAttributeGroup);
        AttributeGroupParamsCollection GetList();
    }

    public enum AccountCategoryServiceDataInterfaces
    {
        acsAccountCategory = 0,
        acsAccountCategoriesParams = 1,
        acsAccountCategoryParams = 2,
    }

    public enum AccountCategorySourceEnum
    {
        acsBalanceSheet = 0,
        acsProfitAndLoss = 1,
        acsTrialBalance = 2,
    }

    public enum AccountSegmentationTypeEnum
    {
        ast_Alphanumeric = 0,
        ast_Numeric = 1,
    }

    public enum AccountsServiceDataInterfaces
    {
        asdiOpenningBalanceAccount = 0,
        asdiGLAccounts = 1,
    }

    public enum AccrualTypesServiceDataInterfaces
    {
        atsAccrualType = 0,
        atsAccrualTypesParams = 1,
        atsAccrualTypeParams = 2,
    }

    public enum AcquisitionPeriodControlEnum
    {
        apcProRataTemporis = 0,
        apcFirstYearConvention = 1,
        apcHalfYear = 2,
        apcFullYear = 3,
    }

    public enum AcquisitionProRataTypeEnum
    {
        aprtExactlyDailyBase = 0,
        aprtFirstDayOfCurrentPeriod = 1,
        aprtFirstDayOfNextPeriod = 2,
    }

    public enum ActivitiesServiceDataInterfaces
    {
        asActivity = 0,
        asActivitiesParams = 1,
        asActivityParams = 2,
        asActivityInstancesParams = 3,
        asActivityInstanceParams = 4,
        asActivityInstancesListParams = 5,
    }

    public enum ActivityRecipientListsServiceDataInterfaces
    {
        arlsdiActivityRecipientList = 0,
        arlsdiActivityRecipientListParams = 1,
        arlsdiActivityRecipientListParamsCollection = 2,
        arlsdiActivityRecipient = 3,
        arlsdiActivityRecipientCollection = 4,
    }

    public enum AlertManagementDocumentEnum
    {
        atd_NOB = 0,
        atd_Invoices = 1,
        atd_RevertInvoice = 2,
        atd_DeliveryNotes = 3,
        atd_Returns = 4,
        atd_Orders = 5,
        atd_PurchaseInvoices = 6,
        atd_PurchaseDeliveryNotes = 7,
        atd_PurchaseOrders = 8,
        atd_Quotations = 9,
        atd_IncomingPayments = 10,
        atd_JournalEntries = 11,
        atd_OutgoingPayments = 12,
        atd_ChecksForPayment = 13,
        atd_CorrectionInvoice = 14,
        atd_DownPaymentIncoming = 15,
        atd_DownPaymentOutgoing = 16,
    }

    public enum AlertManagementFrequencyType
    {
        atfi_Minutes = 0,
        atfi_Hours = 1,
        atfi_Days = 2,
        atfi_Weeks = 3,
        atfi_Monthly = 4,
    }

    public enum AlertManagementPriorityEnum
    {
        atp_Low = 0,
        atp_Normal = 1,
        atp_High = 2,
    }

    public enum AlertManagementServiceDataInterfaces : int
    {
        atsdiAlertManagement = 0,
        atsdiAlertManagementParams = 1,
    }

    public enum AlertManagementTypeEnum
    {
        att_User = 0,
        att_System = 1,
    }

    public enum AlternativeItemsServiceDataInterfaces : int
    {
        aisOriginalItem = 0,
        aisOriginalItemParams = 1,
    }

    public enum AmountCatTypeEnum
    {
        act_Open = 0,
        act_Invoiced = 1,
    }

    public enum ApprovalRequestsServiceDataInterfaces
    {
        arsApprovalRequest = 0,
        arsApprovalRequestsParams = 1,
        arsApprovalRequestParams = 2,
    }

    public enum ApprovalStagesServiceDataInterfaces
    {
        assdiApprovalStageParams = 0,
        assdiApprovalStage = 1,
    }

    public enum ApprovalTemplateConditionTypeEnum
    {
        atctUndefined = 0,
        atctDeviationFromCreditLine = 1,
        atctDeviationFromObligo = 2,
        atctGrossProfitPercent = 3,
        atctDiscountPercent = 4,
        atctDeviationFromBudget = 5,
        atctTotalDocument = 6,
        atctItemCode = 7,
        atctTotalLine = 8,
        atctCountedQuantity = 9,
        atctQuantity = 10,
        atctVariance = 11,
        atctVariancePercent = 12,
    }

    public enum ApprovalTemplateOperationTypeEnum
    {
        opcodeUndefined = 0,
        opcodeGreaterThan = 1,
        opcodeGreaterOrEqual = 2,
        opcodeLessThan = 3,
        opcodeLessOrEqual = 4,
        opcodeEqual = 5,
        opcodeDoesNotEqual = 6,
        opcodeInRange = 7,
        opcodeNotInRange = 8,
    }

    public enum ApprovalTemplatesDocumentTypeEnum
    {
        atdtArInvoice = 13,
        atdtArCreditMemo = 14,
        atdtDelivery = 15,
        atdtReturns = 16,
        atdtOrder = 17,
        atdtApInvoice = 18,
        atdtApCreditMemo = 19,
        atdtGoodsReceiptPO = 20,
        atdtGoodsReturns = 21,
        atdtPurchaseOrder = 22,
        atdtQuotation = 23,
        atdtOutgoingPayment = 46,
        atdtGoodsReceipt = 59,
        atdtGoodsIssue = 60,
        atdtInventoryTransfer = 67,
        atdtCorrectionInvoice = 132,
        atdtArDownPayment = 203,
        atdtApDownPayment = 204,
        atdtInventoryPosting = 10000071,
        atdtInventoryOpeningBalance = 310000001,
        atdtPurchaseQuotation = 540000006,
        atdtInventoryTransferRequest = 1250000001,
        atdtInventoryCounting = 1470000065,
    }

    public enum ApprovalTemplatesServiceDataInterfaces
    {
        atsdiApprovalTemplate = 0,
        atsdiApprovalTemplateParams = 1,
    }

    public enum AreaTypeEnum
    {
        atPostingtoGL = 0,
        atAdditionalArea = 1,
        atDerivedArea = 2,
    }

    public enum AssesseeTypeEnum
    {
        atCompany = 0,
        atOthers = 1,
    }

    public enum AssetClassesServiceDataInterfaces
    {
        acsAssetClass = 0,
        acsAssetClassParamsCollection = 1,
        acsAssetClassParams = 2,
    }

    public enum AssetDepreciationGroupsServiceDataInterfaces
    {
        adgsAssetDepreciationGroup = 0,
        adgsAssetDepreciationGroupParamsCollection = 1,
        adgsAssetDepreciationGroupParams = 2,
    }

    public enum AssetDocumentServiceDataInterfaces
    {
        adsAssetDocument = 0,
        adsAssetDocumentParamsCollection = 1,
        adsAssetDocumentParams = 2,
    }

    public enum AssetDocumentStatusEnum
    {
        adsPosted = 0,
        adsDraft = 1,
        adsCancelled = 2,
    }

    public enum AssetDocumentTypeEnum
    {
        adtOrdinaryDepreciation = 0,
        adtUnplannedDepreciation = 1,
        adtSpecialDepreciation = 2,
        adtAppreciation = 3,
        adtAssetTransfer = 4,
        adtSales = 5,
        adtScrapping = 6,
        adtAssetClassTransfer = 7,
    }

    public enum AssetGroupsServiceDataInterfaces
    {
        agsAssetGroup = 0,
        agsAssetGroupParamsCollection = 1,
        agsAssetGroupParams = 2,
    }

    public enum AssetOriginalTypeEnum
    {
        aotARInvoice = 0,
        aotAPCreditMemo = 1,
        aotAPInvoice = 2,
        aotOutgoingPayment = 3,
        aotAPCorrectionInvoice = 4,
        aotCapitalization = 5,
        aotFixedAssetsCreditMemo = 6,
        aotAllTransactions = 7,
        aotManualDepreciation = 8,
        aotFixedAssetsTransfer = 9,
        aotRetirement = 10,
    }

    public enum AssetStatusEnum
    {
        asNew = 0,
        asActive = 1,
        asInActive = 2,
    }

    public enum AssetTransactionTypeEnum
    {
        attBeginningOfYear = 0,
        attAcquistion = 1,
        attRetirement = 2,
        attTransfer = 3,
        attWriteUp = 4,
        attOrdinaryDepreciation = 5,
        attUplannedDepreciation = 6,
        attSpecialDepreciation = 7,
        attEndOfYear = 8,
    }

    public enum AssetTypeEnum
    {
        atAssetTypeGeneral = 0,
        atAssetTypeLowValueAsset = 1,
    }

    public enum AttributeGroupFieldTypeEnum
    {
        agftText = 0,
        agftNumeric = 1,
        agftDate = 2,
        agftAmount = 3,
        agftPrice = 4,
        agftQuantity = 5,
    }

    public enum AttributeGroupsServiceDataInterfaces
    {
        agsAttributeGroup = 0,
        agsAttributeGroupParamsCollection = 1,
        agsAttributeGroupParams = 2,
    }

    public enum AuthenticateUserResultsEnum
    {
        aturUsernamePasswordMatch = 0,
        aturWrongDomainName = -8034,
        aturNotConnectedToCompany = -8033,
        aturDBErrors = -8032,
        aturLogOnUserNotAdmin = -8031,
        aturPasswordExpired = -8025,
        aturUserHasBeenLocked = -8024,
        aturBadUserOrPassword = -8023,
    }

    public enum AutoAllocOnReceiptMethodEnum
    {
        aaormDefaultBin = 0,
        aaormLastBinReceivedItem = 1,
        aaormItemCurrentBins = 2,
        aaormItemCurrentAndHistoricalBins = 3,
    }

    public enum AutomaticPostingEnum
    {
        apNo = 0,
        apInterestAndFee = 1,
        apInterestOnly = 2,
        apFeeOnly = 3,
    }
}
