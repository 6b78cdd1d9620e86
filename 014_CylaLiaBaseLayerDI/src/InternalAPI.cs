/*
 * Declares the contracts through which callers read and write a set of business records
 * (administration extensions, translations, external calls, reconciliations, fixed-asset values,
 * finance periods and years, fiscal printers, formatted searches and GL account lines) without
 * depending on a concrete implementation. Every interface here carries the [SAP] attribute and
 * extends IDisposable and IBaseSap, so holders can release each instance through Dispose. Most
 * records pair with a Params interface that holds only key fields, a plural collection of those
 * Params, and a Service whose Add-style methods return a Params object that its Get and Delete
 * methods take back. Services create blank data objects from a DataInterfaces enum member or from
 * XML, and most data objects can write themselves to and read themselves from XML strings or
 * files.
 */
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

// ReSharper disable once CheckNamespace
namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Unlike most data interfaces in this file, this one declares no XML import or export members,
    /// so it can only be read and written property by property. Its yes/no flags use BoYesNoEnum
    /// rather than bool, and its codes are split between int and string types, so callers must
    /// match each property's declared type.
    /// </summary>
    [SAP]
    public interface ExtendedAdminInfo : System.IDisposable, IBaseSap
    {
        string
            AddressType
        {
            get;
            set;
        }

        string StreetNo { get; set; }
        int STDCode { get; set; }
        int STDCodeForeign { get; set; }
        int NatureOfCompanyCode { get; set; }
        int EconomicActivityTypeCode { get; set; }
        string CreditContributionOriginCode { get; set; }
        string IPIPeriodCode { get; set; }
        int CooperativeAssociationTypeCode { get; set; }
        int ProfitTaxationCode { get; set; }
        int CompanyQualificationCode { get; set; }
        int DeclarerTypeCode { get; set; }
        BoYesNoEnum IPITaxContributor { get; set; }
        string CommercialRegister { get; set; }
        /// <summary>
        /// Being a non-nullable DateTime, this property has no null state, so an absent date has to
        /// be carried as some DateTime value chosen by the implementation.
        /// </summary>
        System.DateTime DateOfIncorporation { get; set; }
        string SPEDProfile { get; set; }
        int EnvironmentType { get; set; }
        BoYesNoEnum Opting4ICMS { get; set; }
        string OKDPNumber { get; set; }
        string GlobalLocationNumber { get; set; }
        BoYesNoEnum EnableIntrastat { get; set; }
        string AuthorityUser { get; set; }
        string AuthorityPassword { get; set; }
        string URLforGoodsTransportService { get; set; }
        string URLforInvoiceTypeService { get; set; }
        BoYesNoEnum ElectronicApprovalForGoodsTransEnabled { get; set; }
        BoYesNoEnum ElectronicApprovalForInvoiceEnabled { get; set; }
        BoYesNoEnum AllowInactiveItemsInInventoryOpeningBalance { get; set; }
        BoYesNoEnum AllowInactiveItemsInInventoryCountingAndPosting { get; set; }
        BoYesNoEnum AutoAssignNewBranchToBP { get; set; }
    }

    /// <summary>
    /// Root of a three-level tree: this record holds ItemLines, each ItemLine holds ResultLines,
    /// and each ResultLine holds one translated text. DocEntry, UpdateDate and CreateDate are
    /// get-only, so callers cannot assign them here; to name an existing record they fill an
    /// ExtendedTranslationParams instead.
    /// </summary>
    [SAP]
    public interface ExtendedTranslation : System.IDisposable, IBaseSap
    {
        int DocEntry { get; }
        TranslationCategoryEnum Category { get; set; }
        string ID { get; set; }
        string SecondaryID { get; set; }
        int SourceLanguage { get; set; }
        System.DateTime UpdateDate { get; }
        System.DateTime CreateDate { get; }
        /// <summary>
        /// Only a getter is declared, so the item line collection is reached through this property
        /// and grown through its own Add rather than replaced.
        /// </summary>
        ExtendedTranslation_ItemLines ExtendedTranslation_ItemLines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Holds the key fields also found on ExtendedTranslation, but here DocEntry is settable, which
    /// lets a caller build a key for GetExtendedTranslation or DeleteExtendedTranslation without
    /// loading the full record.
    /// </summary>
    [SAP]
    public interface ExtendedTranslationParams : System.IDisposable, IBaseSap
    {
        int DocEntry { get; set; }
        TranslationCategoryEnum Category { get; set; }
        string ID { get; set; }
        string SecondaryID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// DocEntry and LineNumber are get-only, so a line's position comes from the implementation,
    /// not the caller; ItemCode, texts and MaxLength are the caller-editable parts.
    /// </summary>
    [SAP]
    public interface ExtendedTranslation_ItemLine : System.IDisposable, IBaseSap
    {
        int DocEntry { get; }
        int LineNumber { get; }
        string ItemCode { get; set; }
        string ItemType { get; set; }
        string SlimType { get; set; }
        int MaxLength { get; set; }
        string SourceText { get; set; }
        string Memo { get; set; }
        ExtendedTranslation_ResultLines ExtendedTranslation_ResultLines { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Item and Remove take object, so which index types are accepted is left to the
    /// implementation. Add returns the new line so the caller can fill it in place.
    /// </summary>
    [SAP]
    public interface ExtendedTranslation_ItemLines : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ExtendedTranslation_ItemLine Item(object vtIndex);

        ExtendedTranslation_ItemLine Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }

    /// <summary>
    /// Carries three read-only coordinates, DocEntry, LineNumber and SubLineNumber, next to the two
    /// caller-editable values LanguageCode and TranslatedText.
    /// </summary>
    [SAP]
    public interface ExtendedTranslation_ResultLine : System.IDisposable, IBaseSap
    {
        int DocEntry { get; }
        int LineNumber { get; }
        int SubLineNumber { get; }
        int LanguageCode { get; set; }
        string TranslatedText { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Same shape as the item line collection: object-typed index for Item and Remove, and Add
    /// returning the new result line to be filled.
    /// </summary>
    [SAP]
    public interface ExtendedTranslation_ResultLines : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ExtendedTranslation_ResultLine Item(object vtIndex);

        ExtendedTranslation_ResultLine Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void Remove(object vtIndex);
    }

    /// <summary>
    /// Unlike the line collections, this one declares no Remove, so entries can be added, indexed
    /// or enumerated but not removed through this interface.
    /// </summary>
    [SAP]
    public interface ExtendedTranslationsParams : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ExtendedTranslationParams Item(object vtIndex);

        ExtendedTranslationParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Flow for this service: obtain a blank ExtendedTranslation from GetDataInterface or the XML
    /// variants, fill it, pass it to AddExtendedTranslation, and keep the returned Params as the
    /// key for later Get or Delete calls. Update takes the full record rather than a key.
    /// </summary>
    [SAP]
    public interface ExtendedTranslationsService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// The result is typed object, so callers must cast it to the interface they need before
        /// use.
        /// </summary>
        object GetDataInterface(ExtendedTranslationsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        ExtendedTranslationParams AddExtendedTranslation(
            ExtendedTranslation pIExtendedTranslation);

        void UpdateExtendedTranslation(
            ExtendedTranslation pIExtendedTranslation);

        void DeleteExtendedTranslation(
            ExtendedTranslationParams
                pIExtendedTranslationParams);

        ExtendedTranslation GetExtendedTranslation(
            ExtendedTranslationParams
                pIExtendedTranslationParams);

        /// <summary>
        /// Takes no filter argument, so the caller cannot narrow the list through this method.
        /// </summary>
        ExtendedTranslationsParams
            GetExtendedTranslationList();
    }

    /// <summary>
    /// No explicit values are given, so members number by declaration order: etsExtendedTranslation
    /// is 0, etsExtendedTranslationsParams 1, etsExtendedTranslationParams 2. Reordering them
    /// changes those numbers.
    /// </summary>
    public enum ExtendedTranslationsServiceDataInterfaces
    {
        etsExtendedTranslation,
        etsExtendedTranslationsParams,
        etsExtendedTranslationParams,
    }

    /// <summary>
    /// ID, CreationDate and CreationTime are get-only; the LastUpdate fields are settable. Times
    /// are held as int beside separate DateTime dates, so a full timestamp needs both fields of a
    /// pair.
    /// </summary>
    [SAP]
    public interface ExternalCall : System.IDisposable, IBaseSap
    {
        int ID { get; }
        int Category { get; set; }
        ExternalCallStatusEnum Status { get; set; }
        System.DateTime CreationDate { get; }
        int CreationTime { get; }
        System.DateTime LastUpdateDate { get; set; }
        int LastUpdateTime { get; set; }
        string LastUpdateUserCode { get; set; }
        CallArguments CallArguments { get; }
        CallMessages CallMessages { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface ExternalCallParams : System.IDisposable, IBaseSap
    {
        int ID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Explicit values pin each member's number, so ecsFailed stays 4 even if members are reordered
    /// or new ones are inserted between them.
    /// </summary>
    public enum ExternalCallStatusEnum
    {
        ecsNew = 0,
        ecsInProcess = 1,
        ecsCompleted = 2,
        ecsConfirmed = 3,
        ecsFailed = 4,
    }

    /// <summary>
    /// Declares no delete or list operation; the only way back to a sent call is the Params
    /// returned by SendCall, passed to GetCall.
    /// </summary>
    [SAP]
    public interface ExternalCallsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(ExternalCallsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        ExternalCallParams SendCall(
            ExternalCall pIExternalCall);

        void UpdateCall(ExternalCall pIExternalCall);

        ExternalCall GetCall(
            ExternalCallParams pIExternalCallParams);
    }

    /// <summary>
    /// Implicit numbering: ecsExternalCall is 0 and ecsExternalCallParams is 1.
    /// </summary>
    public enum ExternalCallsServiceDataInterfaces
    {
        ecsExternalCall,
        ecsExternalCallParams,
    }

    /// <summary>
    /// Every property except ReconciliationAccountType is get-only, so account, number, amount,
    /// currency and dates cannot be assigned here. Journal entry lines and bank statement lines are
    /// exposed as two separate collections.
    /// </summary>
    [SAP]
    public interface ExternalReconciliation : System.IDisposable, IBaseSap
    {
        string AccountCode { get; }
        int ReconciliationNo { get; }
        double amount { get; }
        string CurrencyType { get; }
        string ReconciliationType { get; }
        System.DateTime ReconciliationDate { get; }
        System.DateTime CreationDate { get; }
        ReconciliationJournalEntryLines ReconciliationJournalEntryLines { get; }
        ReconciliationBankStatementLines ReconciliationBankStatementLines { get; }
        ReconciliationAccountTypeEnum ReconciliationAccountType { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Holds From/To pairs for account code, reconciliation date and reconciliation number, plus an
    /// account type. GetReconciliationList takes this object to bound its result.
    /// </summary>
    [SAP]
    public interface ExternalReconciliationFilterParams : System.IDisposable, IBaseSap
    {
        string AccountCodeFrom { get; set; }
        string AccountCodeTo { get; set; }
        System.DateTime ReconciliationDateFrom { get; set; }
        System.DateTime ReconciliationDateTo { get; set; }
        int ReconciliationNoFrom { get; set; }
        int ReconciliationNoTo { get; set; }
        ReconciliationAccountTypeEnum ReconciliationAccountType { get; set; }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Key for one reconciliation, made of two settable parts, AccountCode and ReconciliationNo,
    /// both needed to identify an entry.
    /// </summary>
    [SAP]
    public interface ExternalReconciliationParams : System.IDisposable, IBaseSap
    {
        string AccountCode { get; set; }
        int ReconciliationNo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Declares Add but no Remove, so entries can only be appended, indexed or enumerated.
    /// </summary>
    [SAP]
    public interface ExternalReconciliationsParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        ExternalReconciliationParams Item(
            object vtIndex);

        ExternalReconciliationParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Reconcile returns void, unlike the Add-style methods of other services, so no key comes
    /// back; a caller who needs the new entry must locate it through GetReconciliationList.
    /// GetReconciliation and CancelReconciliation both take the two-part Params key.
    /// </summary>
    [SAP]
    public interface ExternalReconciliationsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(ExternalReconciliationsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        void Reconcile(ExternalReconciliation pIExternalReconciliation);

        ExternalReconciliation GetReconciliation(
            ExternalReconciliationParams
                pIExternalReconciliationParams);

        void CancelReconciliation(
            ExternalReconciliationParams
                pIExternalReconciliationParams);

        ExternalReconciliationsParamsCollection GetReconciliationList(
            ExternalReconciliationFilterParams
                pIExternalReconciliationFilterParams);
    }

    /// <summary>
    /// Implicit numbering runs 0 to 3 in declaration order, from ersExternalReconciliation to
    /// ersExternalReconciliationFilterParams.
    /// </summary>
    public enum ExternalReconciliationsServiceDataInterfaces
    {
        ersExternalReconciliation,
        ersExternalReconciliationsParamsCollection,
        ersExternalReconciliationParams,
        ersExternalReconciliationFilterParams,
    }

    /// <summary>
    /// All account fields are plain settable strings, and Code is settable too, so the same
    /// interface serves both building a new determination and editing a loaded one.
    /// </summary>
    [SAP]
    public interface FAAccountDetermination : System.IDisposable, IBaseSap
    {
        string Code { get; set; }
        string Description { get; set; }
        string AssetBalanceSheetAccount { get; set; }
        string ClearingAccountAcquisition { get; set; }
        string RevaluationReserveAccount { get; set; }
        string RevaluationReserveClearing { get; set; }
        string OrdinaryDepreciation { get; set; }
        string AccumulatedOrdinaryDepr { get; set; }
        string UnplannedDepreciation { get; set; }
        string AccumulatedUnplannedDepr { get; set; }
        string SpecialDepreciation { get; set; }
        string AccumulatedSpecialDepr { get; set; }
        string RevenuefromAssetSalesNet { get; set; }
        string RetirementwithExpenseNet { get; set; }
        string RetirementwithRevenueNet { get; set; }
        string LeavewithExpenseNBVGross { get; set; }
        string LeavewithRevenueNBVGross { get; set; }
        string RevenueAccountforRetirement { get; set; }
        string RevenueClearingAccount { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Code is the only settable member, so it is the key; Description is get-only and carries no
    /// input.
    /// </summary>
    [SAP]
    public interface FAAccountDeterminationParams : System.IDisposable, IBaseSap
    {
        string Code { get; set; }
        string Description { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface FAAccountDeterminationParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        FAAccountDeterminationParams Item(
            object vtIndex);

        FAAccountDeterminationParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Uses short method names: Add returns the Params key, Get and Delete take it, Update takes
    /// the full record, and GetList takes no filter.
    /// </summary>
    [SAP]
    public interface FAAccountDeterminationsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(FAAccountDeterminationsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        FAAccountDetermination Get(
            FAAccountDeterminationParams pIFAAccountDeterminationParams);

        FAAccountDeterminationParams Add(
            FAAccountDetermination pIFAAccountDetermination);

        void Delete(
            FAAccountDeterminationParams pIFAAccountDeterminationParams);

        void Update(
            FAAccountDetermination pIFAAccountDetermination);

        FAAccountDeterminationParamsCollection GetList();
    }

    /// <summary>
    /// Implicit numbering: faadsFAAccountDetermination 0,
    /// faadsFAAccountDeterminationParamsCollection 1, faadsFAAccountDeterminationParams 2.
    /// </summary>
    public enum FAAccountDeterminationsServiceDataInterfaces
    {
        faadsFAAccountDetermination,
        faadsFAAccountDeterminationParamsCollection,
        faadsFAAccountDeterminationParams,
    }

    /// <summary>
    /// The value properties take no index, and Add and SetCurrentLine are the only members that act
    /// on lines, so each read or write goes to whichever line the implementation currently holds;
    /// Count is get-only.
    /// </summary>
    [SAP]
    public interface FIFOLayers : System.IDisposable, IBaseSap
    {
        int TransactionSequenceNum { get; set; }
        int LayerID { get; set; }
        double Quantity { get; set; }
        double Price { get; set; }
        double LineTotal { get; set; }
        int Count { get; }

        int BaseLine { get; set; }

        void Add();
        void SetCurrentLine(int LineNum);
    }

    /// <summary>
    /// Uses a different pattern from the Service/Params interfaces: Browser and UserFields
    /// properties, GetByKey with a string code returning bool, and Add and Update returning int,
    /// which callers must inspect, since no exception is declared. No Remove is declared.
    /// </summary>
    [SAP]
    public interface FactoringIndicators : System.IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string IndicatorCode { get; set; }
        string IndicatorName { get; set; }
        void SaveToFile(string bstrFileName);
        /// <summary>
        /// The parameter is passed by ref, so the implementation may assign a new value to the
        /// caller's variable.
        /// </summary>
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(string bstrCode);
        int Add();
        int Update();
    }

    /// <summary>
    /// Both members are get-only, so a FeatureStatus can be read or serialized but not edited
    /// through this interface.
    /// </summary>
    [SAP]
    public interface FeatureStatus : System.IDisposable, IBaseSap
    {
        string FeatureID { get; }

        BoYesNoEnum Blocked { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Add returns a FeatureStatus, whose declared members are all read-only, so the added entry
    /// cannot be filled through FeatureStatus properties.
    /// </summary>
    [SAP]
    public interface FeatureStatusCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        FeatureStatus Item(
            object vtIndex);

        FeatureStatus Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Metadata such as Name, Type, Size and Mandatory is get-only; only Value and ValidValue can
    /// be set. Value is typed object, so callers convert according to Type. Null is tested with
    /// IsNull, which returns BoYesNoEnum rather than bool, and set with SetNullValue, which returns
    /// an int.
    /// </summary>
    [SAP]
    public interface Field : System.IDisposable, IBaseSap
    {
        string Name { get; }
        BoFieldTypes Type { get; }
        int Size { get; }
        object Value { get; set; }
        string Description { get; }
        string ValidValue { get; set; }
        ValidValues ValidValues { get; }
        BoFldSubTypes SubType { get; }
        string LinkedTable { get; }
        string DefaultValue { get; }
        BoYesNoEnum Mandatory { get; }
        int FieldID { get; }
        string Table { get; }

        BoYesNoEnum IsNull();
        int SetNullValue();
    }

    /// <summary>
    /// Read-only view: Count, Item by an object-typed Index and enumeration, with no Add or Remove.
    /// </summary>
    [SAP]
    public interface Fields : System.IDisposable, IBaseSap
    {
        int Count { get; }

        Field Item(object Index);

        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Holds three From/To date ranges, for posting, value and tax dates. AbsoluteEntry,
    /// AdditionalSubPeriods and SubNum are get-only, while status flags and PeriodStatus are
    /// settable.
    /// </summary>
    [SAP]
    public interface FinancePeriod : System.IDisposable, IBaseSap
    {
        int AbsoluteEntry { get; }
        string PeriodCode { get; set; }
        string PeriodName { get; set; }
        System.DateTime PostingDateFrom { get; set; }
        System.DateTime PostingDateTo { get; set; }
        System.DateTime ValueDateFrom { get; set; }
        System.DateTime ValueDateTo { get; set; }
        System.DateTime TaxDateFrom { get; set; }
        System.DateTime TaxDateTo { get; set; }
        BoYesNoEnum ActiveforFeed { get; set; }
        BoYesNoEnum Locked { get; set; }
        BoYesNoEnum AdditionalSubPeriods { get; }
        string PeriodIndicator { get; set; }
        int SubNum { get; }
        PeriodStatusEnum PeriodStatus { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Both AbsoluteEntry and PeriodIndicator are settable, so a key can be built from either or
    /// both.
    /// </summary>
    [SAP]
    public interface FinancePeriodParams : System.IDisposable, IBaseSap
    {
        int AbsoluteEntry { get; set; }
        string PeriodIndicator { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Collection of full FinancePeriod records rather than Params, with Add returning the new
    /// period and no Remove.
    /// </summary>
    [SAP]
    public interface FinancePeriods : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        FinancePeriod Item(
            object vtIndex);

        FinancePeriod Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// StartDate is settable but EndDate is get-only, so only the start of a year can be assigned
    /// through this interface.
    /// </summary>
    [SAP]
    public interface FinancialYear : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        string Code { get; set; }
        string Description { get; set; }
        System.DateTime StartDate { get; set; }
        System.DateTime EndDate { get; }
        string AssessYear { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// AbsEntry is the only settable member, so it is the key; Code and Description are get-only.
    /// </summary>
    [SAP]
    public interface FinancialYearParams : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; set; }
        string Code { get; }
        string Description { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface FinancialYearsParams : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        FinancialYearParams Item(
            object vtIndex);

        FinancialYearParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Same flow as the other record services: AddFinancialYear returns the Params key, Get and
    /// Delete take it, Update takes the full record, and the list call takes no filter.
    /// </summary>
    [SAP]
    public interface FinancialYearsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(FinancialYearsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        FinancialYearParams AddFinancialYear(
            FinancialYear pIFinancialYear);

        void UpdateFinancialYear(
            FinancialYear pIFinancialYear);

        void DeleteFinancialYear(
            FinancialYearParams
                pIFinancialYearParams);

        FinancialYear GetFinancialYear(
            FinancialYearParams
                pIFinancialYearParams);

        FinancialYearsParams
            GetFinancialYearList();
    }

    /// <summary>
    /// Implicit numbering: fysFinancialYear 0, fysFinancialYearsParams 1, fysFinancialYearParams 2.
    /// </summary>
    public enum FinancialYearsServiceDataInterfaces
    {
        fysFinancialYear,
        fysFinancialYearsParams,
        fysFinancialYearParams,
    }

    /// <summary>
    /// FiscalPrintersParams is the same collection type that GetFiscalPrinterList returns, exposed
    /// here as a get-only property of a single printer.
    /// </summary>
    [SAP]
    public interface FiscalPrinter : System.IDisposable, IBaseSap
    {
        string EquipmentNo { get; set; }
        string Model { get; set; }
        string ManufacturerSerialN { get; set; }
        int RegisterNo { get; set; }
        string FiscalDocumentModel { get; set; }
        FiscalPrintersParams FiscalPrintersParams { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// EquipmentNo is the single settable member and so the whole key.
    /// </summary>
    [SAP]
    public interface FiscalPrinterParams : System.IDisposable, IBaseSap
    {
        string EquipmentNo { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// GetFiscalPrinter is declared before AddFiscalPrinter here, but the flow matches the other
    /// services: Add returns the key, Get and Delete take it, Update takes the full record.
    /// </summary>
    [SAP]
    public interface FiscalPrinterService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(FiscalPrinterServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        FiscalPrinter GetFiscalPrinter(
            FiscalPrinterParams pIFiscalPrinterParams);

        FiscalPrinterParams AddFiscalPrinter(
            FiscalPrinter pIFiscalPrinter);

        void UpdateFiscalPrinter(
            FiscalPrinter pIFiscalPrinter);

        void DeleteFiscalPrinter(
            FiscalPrinterParams pIFiscalPrinterParams);

        FiscalPrintersParams
            GetFiscalPrinterList();
    }

    /// <summary>
    /// Implicit numbering: fpsFiscalPrinter 0, fpsFiscalPrintersParams 1, fpsFiscalPrinterParams 2.
    /// </summary>
    public enum FiscalPrinterServiceDataInterfaces
    {
        fpsFiscalPrinter,
        fpsFiscalPrintersParams,
        fpsFiscalPrinterParams,
    }

    /// <summary>
    /// Declares Add but no Remove, so entries can only be appended, indexed or enumerated.
    /// </summary>
    [SAP]
    public interface FiscalPrintersParams : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        FiscalPrinterParams Item(
            object vtIndex);

        FiscalPrinterParams Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Only HistoricalAPC and SalvageValue are settable; every other balance figure is get-only. No
    /// key field is declared, which is why the update method takes the key separately.
    /// </summary>
    [SAP]
    public interface FixedAssetEndBalance : System.IDisposable, IBaseSap
    {
        double HistoricalAPC { get; set; }
        double AcquisitionCost { get; }
        double NetBookValue { get; }
        double HistoricalNBV { get; }
        double OrdinaryDepreciationValue { get; }
        double UnplanedDepreciationValue { get; }
        double SpecialDepreciationValue { get; }
        double WriteUp { get; }
        double SalvageValue { get; set; }
        double Quantity { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// UpdateAssetEndBalance takes the Params key and the balance as two arguments, because
    /// FixedAssetEndBalance itself carries no key. The same Params object drives GetAssetValuesList
    /// and GetAssetEndBalance.
    /// </summary>
    [SAP]
    public interface FixedAssetItemsService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(FixedAssetItemsServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        FixedAssetValuesParamsCollection GetAssetValuesList(
            FixedAssetValuesParams
                pIFixedAssetValuesParams);

        FixedAssetEndBalance GetAssetEndBalance(
            FixedAssetValuesParams
                pIFixedAssetValuesParams);

        void UpdateAssetEndBalance(
            FixedAssetValuesParams
                pIFixedAssetValuesParams,
            FixedAssetEndBalance
                pIFixedAssetEndBalance);
    }

    /// <summary>
    /// Implicit numbering runs 0 to 3, from faisFixedAssetValues to faisFixedAssetEndBalance.
    /// </summary>
    public enum FixedAssetItemsServiceDataInterfaces
    {
        faisFixedAssetValues,
        faisFixedAssetValuesCollection,
        faisFixedAssetValuesParams,
        faisFixedAssetEndBalance,
    }

    /// <summary>
    /// Every property is get-only, so these values can be read or serialized but not edited through
    /// this interface.
    /// </summary>
    [SAP]
    public interface FixedAssetValues : System.IDisposable, IBaseSap
    {
        AssetTransactionTypeEnum TransactionType { get; }
        double AcquisitionCost { get; }
        double Quantity { get; }
        double DepreciationValue { get; }
        double NetBookValue { get; }
        double OrdinaryDepreciationValue { get; }
        double UnplanedDepreciationValue { get; }
        double SpecialDepreciationValue { get; }
        double WriteUp { get; }
        double Appreciation { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Key made of three settable strings, ItemCode, FiscalYear and DepreciationArea; FiscalYear is
    /// typed string, not int.
    /// </summary>
    [SAP]
    public interface FixedAssetValuesParams : System.IDisposable, IBaseSap
    {
        string ItemCode { get; set; }
        string FiscalYear { get; set; }
        string DepreciationArea { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Despite its name, Item and Add yield FixedAssetValues rather than FixedAssetValuesParams.
    /// </summary>
    [SAP]
    public interface FixedAssetValuesParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        FixedAssetValues Item(
            object vtIndex);

        FixedAssetValues Add();

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();
    }

    /// <summary>
    /// Implicit numbering counts only declared members, so fLetterA is 0, fLetterC is 2, fLetterE
    /// is 3 and fLetterR is 5.
    /// </summary>
    public enum FolioLetterEnum
    {
        fLetterA,
        fLetterB,
        fLetterC,
        fLetterE,
        fLetterM,
        fLetterR,
    }

    /// <summary>
    /// Explicit values fix the numbers 0, 1 and 2, so reordering the members keeps their values.
    /// </summary>
    public enum ForecastViewTypeEnum
    {
        fvtDaily = 0,
        fvtWeekly = 1,
        fvtMonthly = 2,
    }

    /// <summary>
    /// Unlike the record services, this one has no Add or Delete; UpdateColumnsPreferences takes
    /// the key and the preferences as two separate arguments.
    /// </summary>
    [SAP]
    public interface FormPreferencesService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(FormPreferencesServiceDataInterfaces enumMSDI);

        object GetDataInterfaceFromXMLFile(
            string bstrFileName);

        object GetDataInterfaceFromXMLString(
            string bstrXMLString);

        ColumnsPreferences GetColumnsPreferences(
            ColumnsPreferencesParams
                pIColumnsPreferencesParams);

        void UpdateColumnsPreferences(
            ColumnsPreferencesParams
                pIColumnsPreferencesParams,
            ColumnsPreferences
                pIColumnsPreferences);
    }

    /// <summary>
    /// Implicit numbering: fpsdiColumnsPreferences 0 and fpsdiColumnsPreferencesParams 1.
    /// </summary>
    public enum FormPreferencesServiceDataInterfaces
    {
        fpsdiColumnsPreferences,
        fpsdiColumnsPreferencesParams,
    }

    /// <summary>
    /// FieldID takes no index and Remove takes no argument, so both act on the line chosen through
    /// SetCurrentLine or Add.
    /// </summary>
    [SAP]
    public interface FormattedSearchFields : System.IDisposable, IBaseSap
    {
        int Count { get; }
        string FieldID { get; set; }
        void Add();
        void Remove();
        void SetCurrentLine(int LineNum);
    }

    /// <summary>
    /// GetByKey takes an int matching the get-only Index, which is the record's key. A single
    /// FieldID sits beside the FieldIDs collection, and Add, Update and Remove return int results
    /// the caller must inspect.
    /// </summary>
    [SAP]
    public interface FormattedSearches : System.IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        string FormID { get; set; }
        string ItemID { get; set; }
        string ColumnID { get; set; }

        BoFormattedSearchActionEnum Action { get; set; }
        int QueryID { get; set; }
        int Index { get; }
        BoYesNoEnum Refresh { get; set; }
        string FieldID { get; set; }
        BoYesNoEnum ForceRefresh { get; set; }
        BoYesNoEnum ByField { get; set; }
        UserValidValues UserValidValues { get; }
        FormattedSearchFields FieldIDs { get; }

        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lIndex);
        int Add();
        int Update();
        int Remove();
    }

    /// <summary>
    /// FormCode is get-only and is the int key that GetByKey takes; Boxes1099 is reached only
    /// through its getter.
    /// </summary>
    [SAP]
    public interface Forms1099 : System.IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }
        UserFields UserFields { get; }
        int FormCode { get; }
        string Form1099 { get; set; }
        Boxes1099 Boxes1099 { get; }
        void SaveToFile(string bstrFileName);
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        bool GetByKey(int lFormCode);
        int Add();
        int Update();
        int Remove();
    }

    /// <summary>
    /// Implicit numbering: ftShipping 0, ftInsurance 1, ftOther 2.
    /// </summary>
    public enum FreightTypeEnum
    {
        ftShipping,
        ftInsurance,
        ftOther,
    }

    /// <summary>
    /// Implicit numbering: ftStandard 0 and ftBollo 1.
    /// </summary>
    public enum FreightTypeForBolloEnum
    {
        ftStandard,
        ftBollo,
    }

    /// <summary>
    /// Amounts come in three debit/credit pairs, local, system and foreign, each settable on its
    /// own; ForeignCurrency is a separate string beside the foreign pair.
    /// </summary>
    [SAP]
    public interface GLAccount : System.IDisposable, IBaseSap
    {
        string Code { get; set; }
        System.DateTime DueDate { get; set; }
        double Debit { get; set; }
        double Credit { get; set; }
        double SystemDebit { get; set; }
        double SystemCredit { get; set; }
        double ForeignDebit { get; set; }
        double ForeignCredit { get; set; }
        string ForeignCurrency { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
