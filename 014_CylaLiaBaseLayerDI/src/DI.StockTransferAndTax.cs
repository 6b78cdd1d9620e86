/*
 * Declares the typed surface the base layer uses for stock taking, stock transfers, target groups,
 * tax code determination and tax invoice reports; every member is an interface or an enum with no
 * bodies, so all behaviour comes from the implementing classes. Headers expose child collections
 * through get-only properties, and two list shapes recur: cursor lists (Count, SetCurrentLine,
 * Add, sometimes Delete) whose row properties take no index, and indexed lists (Count,
 * GetEnumerator, Item, and an Add that returns the new element). Service interfaces pair full
 * records with small params objects: Add returns a params object of the same type that Get and
 * Delete accept, and GetDataInterface returns object, so callers must cast. Every interface
 * derives from IDisposable and IBaseSap, so a using block can bound any of them. Enum members
 * carry no explicit values and so number from zero in declaration order.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// One counted quantity for an item in a warehouse. GetByKey takes both codes, so a record is
    /// found by the pair and not by either code alone; Counted is a double, so a fractional count
    /// such as 2.5 passes through unchanged.
    /// </summary>
    [SAP]
    public interface StockTaking : IDisposable, IBaseSap
    {
        string ItemCode { get; set; }
        string WarehouseCode { get; set; }
        double Counted { get; set; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        /// <summary>
        /// Add returns an int instead of void, and the meaning of each value is set by the
        /// implementing class, not by this interface; the same holds for the int results of the
        /// write methods on StockTransfer.
        /// </summary>
        int Add();
        /// <summary>
        /// FileName is passed by ref, so the implementation may replace the caller's string
        /// variable; SaveToFile below takes the same name by value and cannot.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        bool GetByKey(string bstrItemCode, string bstrWhsCode);
    }

    /// <summary>
    /// Header of a stock transfer document. Identity and audit values such as DocEntry, DocNum,
    /// TransNum, CreationDate, UpdateDate, Printed and DocumentStatus are get-only, so a caller
    /// cannot assign them and can only read them, for example after GetByKey. Lines, TaxExtension,
    /// StockTransfer_ApprovalRequests and ElectronicProtocols are also get-only, so a caller edits
    /// these children in place and cannot swap in another collection.
    /// </summary>
    [SAP]
    public interface StockTransfer : IDisposable, IBaseSap
    {
        StockTransfer_Lines Lines { get; }
        int Series { get; set; }
        BoYesNoEnum Printed { get; }
        DateTime DocDate { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        string Address { get; set; }
        string Reference1 { get; set; }
        string Reference2 { get; set; }
        string Comments { get; set; }
        string JournalMemo { get; set; }
        int PriceList { get; set; }
        int SalesPersonCode { get; set; }
        /// <summary>
        /// The header holds FromWarehouse and ToWarehouse, while each line holds WarehouseCode and
        /// FromWarehouseCode, so a warehouse can be set at either level; which one takes effect is
        /// up to the implementation.
        /// </summary>
        string FromWarehouse { get; set; }
        DataBrowser Browser { get; }
        int DocEntry { get; }
        DateTime CreationDate { get; }
        DateTime UpdateDate { get; }
        int FinancialPeriod { get; }
        int TransNum { get; }
        int DocNum { get; }
        DateTime TaxDate { get; set; }
        int ContactPerson { get; set; }
        UserFields UserFields { get; }
        string FolioPrefixString { get; set; }
        int FolioNumber { get; set; }
        StockTransfer_TaxExtension TaxExtension { get; }
        BoObjectTypes DocObjectCode { get; set; }
        DateTime DueDate { get; set; }
        StockTransfer_ApprovalRequests StockTransfer_ApprovalRequests { get; }
        StockTransferAuthorizationStatusEnum AuthorizationStatus { get; }
        int BPLID { get; }
        string BPLName { get; }
        string VATRegNum { get; }
        string ToWarehouse { get; set; }
        string AuthorizationCode { get; set; }
        /// <summary>
        /// Delivery start and end are each split into a date and a time property, all typed
        /// DateTime, which always carries both a date and a time part, so a reader must know which
        /// part of each value is meaningful.
        /// </summary>
        DateTime StartDeliveryDate { get; set; }
        DateTime StartDeliveryTime { get; set; }
        DateTime EndDeliveryDate { get; set; }
        DateTime EndDeliveryTime { get; set; }
        string VehiclePlate { get; set; }
        string ATDocumentType { get; set; }
        int EDocExportFormat { get; set; }
        ElecCommStatusEnum ElecCommStatus { get; set; }
        string ElecCommMessage { get; }
        string PointOfIssueCode { get; set; }
        FolioLetterEnum Letter { get; set; }
        int FolioNumberFrom { get; set; }
        int FolioNumberTo { get; set; }
        int AttachmentEntry { get; set; }
        BoStatus DocumentStatus { get; }
        string ShipToCode { get; set; }
        string SAPPassport { get; }
        ElectronicProtocols ElectronicProtocols { get; }
        int Add();
        bool GetByKey(int AbsEntry);
        int Update();
        int Remove();
        int Cancel();
        int Close();
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        /// <summary>
        /// GetApprovalTemplates, SaveDraftToDocument and HandleApprovalRequest sit beside the
        /// get-only AuthorizationStatus and the approval request child list; because the status has
        /// no setter, it cannot be changed by assignment through this interface.
        /// </summary>
        int GetApprovalTemplates();
        int SaveDraftToDocument();
        int HandleApprovalRequest();
    }

    /// <summary>
    /// Authorization states read through StockTransfer.AuthorizationStatus. Members take implicit
    /// values from zero, so sasWithout is 0, sasApproved is 2 and sasCancelled is 6; inserting or
    /// reordering a member shifts every later value, which matters wherever the number is stored or
    /// passed across a boundary.
    /// </summary>
    public enum StockTransferAuthorizationStatusEnum
    {
        sasWithout,
        sasPending,
        sasApproved,
        sasRejected,
        sasGenerated,
        sasGeneratedbyAuthorizer,
        sasCancelled,
    }

    /// <summary>
    /// Cursor list of bin allocations, reached through StockTransfer_Lines.BinAllocations. It
    /// offers Count, SetCurrentLine and Add but no Delete, so through this interface allocations
    /// can be added and edited but not removed.
    /// </summary>
    [SAP]
    public interface StockTransferLinesBinAllocations : IDisposable, IBaseSap
    {
        int Count { get; }
        int BinAbsEntry { get; set; }
        double Quantity { get; set; }
        BoYesNoEnum AllowNegativeQuantity { get; set; }
        int SerialAndBatchNumbersBaseLine { get; set; }
        BinActionTypeEnum BinActionType { get; set; }
        int BaseLineNumber { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }

    /// <summary>
    /// Cursor list of approval requests on a transfer. Only Remarks is settable and there is no Add
    /// or Delete, so a caller can annotate the current request but cannot change which templates
    /// are listed.
    /// </summary>
    [SAP]
    public interface StockTransfer_ApprovalRequests : IDisposable, IBaseSap
    {
        int Count { get; }
        int ApprovalTemplatesID { get; }
        string Remarks { get; set; }
        string ApprovalTemplatesName { get; }
        BoYesNoEnum ActiveForUpdate { get; }
        void SetCurrentLine(int LineNum);
    }

    /// <summary>
    /// Cursor list of transfer lines: the per-line properties take no index, and SetCurrentLine is
    /// the member that takes a position, so a caller positions first and then reads or writes. Add
    /// and Delete return void, so no position or status comes back from them.
    /// </summary>
    [SAP]
    public interface StockTransfer_Lines : IDisposable, IBaseSap
    {
        int Count { get; }
        int LineNum { get; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        /// <summary>
        /// Quantity and InventoryQuantity are separate settable doubles, alongside UseBaseUnits,
        /// MeasureUnit, UnitsOfMeasurment, the settable UoMEntry and the get-only UoMCode; how
        /// these are reconciled rests with the implementation.
        /// </summary>
        double Quantity { get; set; }
        double Price { get; set; }
        string Currency { get; set; }
        double Rate { get; set; }
        double DiscountPercent { get; set; }
        string VendorNum { get; set; }
        string SerialNumber { get; set; }
        string WarehouseCode { get; set; }
        string ProjectCode { get; set; }
        double Factor { get; set; }
        double Factor2 { get; set; }
        double Factor3 { get; set; }
        double Factor4 { get; set; }
        SerialNumbers SerialNumbers { get; }
        BatchNumbers BatchNumbers { get; }
        UserFields UserFields { get; }
        string DistributionRule { get; set; }
        BoYesNoEnum UseBaseUnits { get; set; }
        string MeasureUnit { get; set; }
        double UnitsOfMeasurment { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        /// <summary>
        /// BaseType, BaseEntry and BaseLine are set independently and nothing in the type ties them
        /// together, so a caller keeps the three consistent.
        /// </summary>
        InvBaseDocTypeEnum BaseType { get; set; }
        int BaseLine { get; set; }
        int BaseEntry { get; set; }
        int DocEntry { get; }
        double UnitPrice { get; set; }
        string FromWarehouseCode { get; set; }
        StockTransferLinesBinAllocations BinAllocations { get; }
        int UoMEntry { get; set; }
        string UoMCode { get; }
        double InventoryQuantity { get; set; }
        /// <summary>
        /// RemainingOpenQuantity, RemainingOpenInventoryQuantity and LineStatus are get-only, so
        /// their values come from the implementation and cannot be pushed from a caller.
        /// </summary>
        double RemainingOpenQuantity { get; }
        double RemainingOpenInventoryQuantity { get; }
        BoStatus LineStatus { get; }
        CCDNumbers CCDNumbers { get; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }

    /// <summary>
    /// Tax data reached through StockTransfer.TaxExtension; it has its own UserFields, separate
    /// from those on the header.
    /// </summary>
    [SAP]
    public interface StockTransfer_TaxExtension : IDisposable, IBaseSap
    {
        BoYesNoEnum SupportVAT { get; set; }
        string FormNumber { get; set; }
        string TransactionCategory { get; set; }
        UserFields UserFields { get; }
    }

    /// <summary>
    /// Values run 0, 1, 2 in declaration order, so slcmNetBookValueDividedByRemainingLife is 2.
    /// </summary>
    public enum StraightLineCalculationMethodEnum
    {
        slcmAuquisitionValueDividedByTotalUsefulLife,
        slcmPercentageOfAcquisitionValue,
        slcmNetBookValueDividedByRemainingLife,
    }

    /// <summary>
    /// slpcdpStandard is 0 and slpcdpIndividual is 1.
    /// </summary>
    public enum StraightLinePeriodControlDepreciationPeriodsEnum
    {
        slpcdpStandard,
        slpcdpIndividual,
    }

    /// <summary>
    /// sst_Open is 0 and sst_Closed is 1.
    /// </summary>
    public enum SubprojectStatusTypeEnum
    {
        sst_Open,
        sst_Closed,
    }

    /// <summary>
    /// Values run from sapcProRataTemporis at 0 to sapcFullYear at 2.
    /// </summary>
    public enum SubsequentAcquisitionPeriodControlEnum
    {
        sapcProRataTemporis,
        sapcHalfYearConvention,
        sapcFullYear,
    }

    /// <summary>
    /// Values run from saprtExactlyDailyBase at 0 to saprtFirstDayOfNextPeriod at 2.
    /// </summary>
    public enum SubsequentAcquisitionProRataTypeEnum
    {
        saprtExactlyDailyBase,
        saprtFirstDayOfCurrentPeriod,
        saprtFirstDayOfNextPeriod,
    }

    /// <summary>
    /// A target group record with a code, name, type and a TargetGroupsDetails child list. Besides
    /// property access it round-trips through XML: ToXMLFile and ToXMLString write the record,
    /// FromXMLFile and FromXMLString load one, and GetXMLSchema returns the schema as a string.
    /// </summary>
    [SAP]
    public interface TargetGroup : IDisposable, IBaseSap
    {
        string TargetGroupCode { get; set; }
        string TargetGroupName { get; set; }
        TargetGroupsDetails TargetGroupsDetails { get; }
        TargetGroupTypeEnum TargetGroupType { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    void FromXMLFile(string bstrFileName);
    void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Key object for a target group, holding only code and name. TargetGroupsService.Add returns
    /// one and Get and Delete take one, so it is the handle passed between those calls.
    /// </summary>
    [SAP]
    public interface TargetGroupParams : IDisposable, IBaseSap
    {
        string TargetGroupCode { get; set; }
        string TargetGroupName { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    void FromXMLFile(string bstrFileName);
    void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// tgtCustomer is 0 and tgtVendor is 1.
    /// </summary>
    public enum TargetGroupTypeEnum
    {
        tgtCustomer,
        tgtVendor,
    }

    /// <summary>
    /// One business partner entry inside a target group. TargetGroupCode, GroupCode, Industry,
    /// ActiveStatus and Address are get-only, while partner, contact and address part fields are
    /// settable, so Address can only be read even though Street through Building can be assigned.
    /// </summary>
    [SAP]
    public interface TargetGroupsDetail : IDisposable, IBaseSap
    {
        string TargetGroupCode { get; }
        string BusinessPartnerCode { get; set; }
        string BusinessPartnerName { get; set; }
        string GroupCode { get; }
        string Industry { get; }
        TargetGroupsDetailStatusEnum ActiveStatus { get; }
        string ContactPerson { get; set; }
        string Title { get; set; }
        string Position { get; set; }
        string E_Mail { get; set; }
        string Telephone { get; set; }
        string MobilePhone { get; set; }
        string Fax { get; set; }
        string Address { get; }
        string Street { get; set; }
        string Block { get; set; }
        string City { get; set; }
        string ZipCode { get; set; }
        string County { get; set; }
        string State { get; set; }
        string Country { get; set; }
        string Building { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    void FromXMLFile(string bstrFileName);
    void FromXMLString(string bstrXML);
    }

    public enum TargetGroupsDetailStatusEnum
    {
        tdsActive,
        tdsInactive,
    }

    /// <summary>
    /// Indexed list of details. Item and Remove take an object index, so any boxed value compiles
    /// and which kinds are accepted is up to the implementation. GetEnumerator returns the
    /// non-generic IEnumerator, so a foreach yields object and needs a declared element type or a
    /// cast to reach TargetGroupsDetail members.
    /// </summary>
    [SAP]
    public interface TargetGroupsDetails : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TargetGroupsDetail Item(object vtIndex);
        /// <summary>
        /// Add returns the new element, unlike the cursor lists whose Add is void, so the caller
        /// fills in the returned object directly.
        /// </summary>
        TargetGroupsDetail Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    /// <summary>
    /// List type returned by TargetGroupsService.GetList; it has Add but no Remove, and its
    /// elements are TargetGroupParams keys of the same type that Get and Delete accept.
    /// </summary>
    [SAP]
    public interface TargetGroupsParams : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TargetGroupParams Item(object vtIndex);
        TargetGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Entry point for target group records. GetDataInterface and the two XML variants return
    /// object, so the caller casts the result to a type from this file before using it. Update
    /// takes a full TargetGroup and returns nothing, while Add, Get and Delete work through
    /// TargetGroupParams.
    /// </summary>
    [SAP]
    public interface TargetGroupsService : IDisposable, IBaseSap
    {
        object GetDataInterface(TargetGroupsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        TargetGroupParams Add(TargetGroup pITargetGroup);
        void Update(TargetGroup pITargetGroup);
        void Delete(TargetGroupParams pITargetGroupParams);
        TargetGroup Get(TargetGroupParams pITargetGroupParams);
        TargetGroupsParams GetList();
    }

    /// <summary>
    /// Selector passed to TargetGroupsService.GetDataInterface: tgsTargetGroup is 0,
    /// tgsTargetGroupsParams is 1 and tgsTargetGroupParams is 2.
    /// </summary>
    public enum TargetGroupsServiceDataInterfaces
    {
        tgsTargetGroup,
        tgsTargetGroupsParams,
        tgsTargetGroupParams,
    }

    /// <summary>
    /// PreconfiguredFormulaWithJurisdictionSupport is 0, UserDefinedFormula is 1 and
    /// PreconfiguredFormula is 2.
    /// </summary>
    public enum TaxCalcSysEnum
    {
        PreconfiguredFormulaWithJurisdictionSupport,
        UserDefinedFormula,
        PreconfiguredFormula,
    }

    /// <summary>
    /// A rule row with five condition slots grouped by trailing digit: slot N has ConditionN,
    /// UDFTableN, NumberValueN, StringValueN and MoneyValueN, plus a matching UDFAliasN near the
    /// end. Each slot holds an int, a string and a double side by side, and the type does not say
    /// which one applies, so a caller fills the one that suits the condition. DocEntry is get-only.
    /// </summary>
    [SAP]
    public interface TaxCodeDetermination : IDisposable, IBaseSap
    {
        int DocEntry { get; }
        int LineNumber { get; set; }
        BoTCDDocumentTypeEnum DocumentType { get; set; }
        BoBusinessAreaEnum BusinessArea { get; set; }
        BoTCDConditionEnum Condition1 { get; set; }
        string UDFTable1 { get; set; }
        int NumberValue1 { get; set; }
        string StringValue1 { get; set; }
        double MoneyValue1 { get; set; }
        BoTCDConditionEnum Condition2 { get; set; }
        string UDFTable2 { get; set; }
        int NumberValue2 { get; set; }
        string StringValue2 { get; set; }
        double MoneyValue2 { get; set; }
        BoTCDConditionEnum Condition3 { get; set; }
        string UDFTable3 { get; set; }
        int NumberValue3 { get; set; }
        string StringValue3 { get; set; }
        double MoneyValue3 { get; set; }
        BoTCDConditionEnum Condition4 { get; set; }
        string UDFTable4 { get; set; }
        int NumberValue4 { get; set; }
        string StringValue4 { get; set; }
        double MoneyValue4 { get; set; }
        BoTCDConditionEnum Condition5 { get; set; }
        string UDFTable5 { get; set; }
        int NumberValue5 { get; set; }
        string StringValue5 { get; set; }
        double MoneyValue5 { get; set; }
        string Description { get; set; }
        string TaxCode { get; set; }
        string FreightRowTax { get; set; }
        string FreightHeaderTax { get; set; }
        string UDFAlias1 { get; set; }
        string UDFAlias2 { get; set; }
        string UDFAlias3 { get; set; }
        string UDFAlias4 { get; set; }
        string UDFAlias5 { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Key for a TaxCodeDetermination, holding only DocEntry; unlike on the record, DocEntry is
    /// settable here, so a caller can build a key for Get or Delete.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationParams : IDisposable, IBaseSap
    {
        int DocEntry { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Root of a nested tree: KeyFields holds key fields, each key field holds Values, each value
    /// holds Periods and DefaultWTs, and each period holds ByUsages.
    /// DefaultSalesAndPurchaseByUsages and DefaultSalesAndPurchaseWTs hang the same usage and
    /// withholding collection types directly off the root. AbsId and Type are get-only, so at this
    /// level only DefaultSales and DefaultPurchase can be assigned.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCD : IDisposable, IBaseSap
    {
        int AbsId { get; }
        TaxCodeDeterminationTCDTypeEnum Type { get; }
        string DefaultSales { get; set; }
        string DefaultPurchase { get; set; }
        TaxCodeDeterminationTCDKeyFields KeyFields { get; }
        TaxCodeDeterminationTCDByUsages DefaultSalesAndPurchaseByUsages { get; }
        TaxCodeDeterminationTCDDefaultWTs DefaultSalesAndPurchaseWTs { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Its Type uses TaxCodeDeterminationTCDByUsageTypeEnum, where tcdbutDefaultSales is 0,
    /// tcdbutDefaultPurchase is 1 and tcdbutLine is 2; unlike the root's Type, it is settable.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCDByUsage : IDisposable, IBaseSap
    {
        int AbsId { get; }
        int UsageCode { get; set; }
        string TaxCode { get; set; }
        string FreightTaxCode { get; set; }
        TaxCodeDeterminationTCDByUsageTypeEnum Type { get; set; }
        string PurchaseTaxCode { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public enum TaxCodeDeterminationTCDByUsageTypeEnum
    {
        tcdbutDefaultSales,
        tcdbutDefaultPurchase,
        tcdbutLine,
    }

    /// <summary>
    /// Indexed list with Remove, reached both from the TCD root and from each
    /// TaxCodeDeterminationTCDPeriod.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCDByUsages : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDByUsage Item(object vtIndex);
        TaxCodeDeterminationTCDByUsage Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    /// <summary>
    /// Withholding tax code entry with a settable Type from
    /// TaxCodeDeterminationTCDDefaultWTTypeEnum, whose members run 0 to 2; it appears under the TCD
    /// root and under each TaxCodeDeterminationTCDValue.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCDDefaultWT : IDisposable, IBaseSap
    {
        int AbsId { get; }
        string WTCode { get; set; }
        TaxCodeDeterminationTCDDefaultWTTypeEnum Type { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    public enum TaxCodeDeterminationTCDDefaultWTTypeEnum
    {
        tcddwttDefaultSales,
        tcddwttDefaultPurchase,
        tcddwttLine,
    }

    [SAP]
    public interface TaxCodeDeterminationTCDDefaultWTs : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDDefaultWT Item(object vtIndex);
        TaxCodeDeterminationTCDDefaultWT Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    /// <summary>
    /// Defines up to four key columns, each as KeyFieldN with UDFTableN and UDFAliasN, and a
    /// settable Priority whose ordering meaning rests with the implementation. Each entry in Values
    /// carries Value1 to Value4, sharing their digits with KeyField1 to KeyField4.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCDKeyField : IDisposable, IBaseSap
    {
        int AbsId { get; }
        string Description { get; set; }
        int Priority { get; set; }
        int KeyField1 { get; set; }
        string UDFTable1 { get; set; }
        string UDFAlias1 { get; set; }
        int KeyField2 { get; set; }
        string UDFTable2 { get; set; }
        string UDFAlias2 { get; set; }
        int KeyField3 { get; set; }
        string UDFTable3 { get; set; }
        string UDFAlias3 { get; set; }
        int KeyField4 { get; set; }
        string UDFTable4 { get; set; }
        string UDFAlias4 { get; set; }
        TaxCodeDeterminationTCDValues Values { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface TaxCodeDeterminationTCDKeyFields : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDKeyField Item(object vtIndex);
        TaxCodeDeterminationTCDKeyField Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    /// <summary>
    /// Key holding only AbsId, which is settable here though get-only on the record, so a caller
    /// can build one for GetTaxCodeDeterminationTCD.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCDParams : IDisposable, IBaseSap
    {
        int AbsId { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// EffectFrom and EffectTo are independent settable DateTimes and nothing in the type ties
    /// them, so their order is kept by the caller or the implementation. Besides its own TaxCode,
    /// each period carries a ByUsages list.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCDPeriod : IDisposable, IBaseSap
    {
        int AbsId { get; }
        DateTime EffectFrom { get; set; }
        DateTime EffectTo { get; set; }
        string TaxCode { get; set; }
        TaxCodeDeterminationTCDByUsages ByUsages { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface TaxCodeDeterminationTCDPeriods : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDPeriod Item(object vtIndex);
        TaxCodeDeterminationTCDPeriod Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    /// <summary>
    /// tcdtMaterialItem is 0, tcdtServiceItem 1, tcdtServiceDocument 2 and tcdtWithholdingTax 3;
    /// this is the type of the get-only TaxCodeDeterminationTCD.Type.
    /// </summary>
    public enum TaxCodeDeterminationTCDTypeEnum
    {
        tcdtMaterialItem,
        tcdtServiceItem,
        tcdtServiceDocument,
        tcdtWithholdingTax,
    }

    /// <summary>
    /// DispOrder is a settable int, and the order it expresses rests with the implementation; the
    /// children Periods and DefaultWTs are get-only.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationTCDValue : IDisposable, IBaseSap
    {
        int AbsId { get; }
        int DispOrder { get; set; }
        string Value1 { get; set; }
        string Value2 { get; set; }
        string Value3 { get; set; }
        string Value4 { get; set; }
        TaxCodeDeterminationTCDPeriods Periods { get; }
        TaxCodeDeterminationTCDDefaultWTs DefaultWTs { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    [SAP]
    public interface TaxCodeDeterminationTCDValues : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDValue Item(object vtIndex);
        TaxCodeDeterminationTCDValue Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

    /// <summary>
    /// List type returned by GetTaxCodeDeterminationList, with Add but no Remove.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationsParams : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationParams Item(object vtIndex);
        TaxCodeDeterminationParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Same shape as TargetGroupsService with longer method names: AddTaxCodeDetermination returns
    /// the params key that GetTaxCodeDetermination and DeleteTaxCodeDetermination accept, and
    /// UpdateTaxCodeDetermination takes the full record.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationsService : IDisposable, IBaseSap
    {
        object GetDataInterface(TaxCodeDeterminationsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        TaxCodeDetermination GetTaxCodeDetermination(TaxCodeDeterminationParams pITaxCodeDeterminationParams);
        TaxCodeDeterminationParams AddTaxCodeDetermination(TaxCodeDetermination pITaxCodeDetermination);
        void UpdateTaxCodeDetermination(TaxCodeDetermination pITaxCodeDetermination);
        void DeleteTaxCodeDetermination(TaxCodeDeterminationParams pITaxCodeDeterminationParams);
        TaxCodeDeterminationsParams GetTaxCodeDeterminationList();
    }

    /// <summary>
    /// Selector values are tcdsTaxCodeDetermination 0, tcdsTaxCodeDeterminationsParams 1 and
    /// tcdsTaxCodeDeterminationParams 2.
    /// </summary>
    public enum TaxCodeDeterminationsServiceDataInterfaces
    {
        tcdsTaxCodeDetermination,
        tcdsTaxCodeDeterminationsParams,
        tcdsTaxCodeDeterminationParams,
    }

    [SAP]
    public interface TaxCodeDeterminationsTCDParams : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxCodeDeterminationTCDParams Item(object vtIndex);
        TaxCodeDeterminationTCDParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

    /// <summary>
    /// Offers Get, Update and a list call but no add or delete, so through this interface a TCD
    /// record is changed by getting it, editing it and passing it to UpdateTaxCodeDeterminationTCD.
    /// </summary>
    [SAP]
    public interface TaxCodeDeterminationsTCDService : IDisposable, IBaseSap
    {
        object GetDataInterface(TaxCodeDeterminationsTCDServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        void UpdateTaxCodeDeterminationTCD(TaxCodeDeterminationTCD pITaxCodeDeterminationTCD);
        TaxCodeDeterminationTCD GetTaxCodeDeterminationTCD(TaxCodeDeterminationTCDParams pITaxCodeDeterminationTCDParams);
        TaxCodeDeterminationsTCDParams GetTaxCodeDeterminationTCDList();
    }

    /// <summary>
    /// Here the list params come first at 0, the record at 1 and the single params at 2, unlike the
    /// other two selector enums where the record is 0; the same number means a different member
    /// across selectors.
    /// </summary>
    public enum TaxCodeDeterminationsTCDServiceDataInterfaces
    {
        tcdsTaxDeterminationsTCDParams,
        tcdsTaxDeterminationTCD,
        tcdsTaxDeterminationTCDParams,
    }

    /// <summary>
    /// Cursor list of rate rows with SetCurrentLine, Add and Delete but no Count, so the number of
    /// rows is not available through this interface.
    /// </summary>
    [SAP]
    public interface TaxDefinitions : IDisposable, IBaseSap
    {
        DateTime Effectivefrom { get; set; }
        double Rate { get; set; }
        UserFields UserFields { get; }
        void Add();
        void Delete();
        void SetCurrentLine(int LineNum);
    }

    /// <summary>
    /// Two address blocks share the same eight fields, Street through Country, one with suffix S
    /// and one with suffix B, plus GlobalLocationNumberS and GlobalLocationNumberB. The tax
    /// identifiers run TaxId0 to TaxId9, then TaxId12 and TaxId13.
    /// </summary>
    [SAP]
    public interface TaxExtension : IDisposable, IBaseSap
    {
        string TaxId0 { get; set; }
        string TaxId1 { get; set; }
        string TaxId2 { get; set; }
        string TaxId3 { get; set; }
        string TaxId4 { get; set; }
        string TaxId5 { get; set; }
        string TaxId6 { get; set; }
        string TaxId7 { get; set; }
        string TaxId8 { get; set; }
        string TaxId9 { get; set; }
        string State { get; set; }
        string County { get; set; }
        string Incoterms { get; set; }
        string Vehicle { get; set; }
        string VehicleState { get; set; }
        string NFRef { get; set; }
        string Carrier { get; set; }
        /// <summary>
        /// PackQuantity and ShipUnitNo are ints while NetWeight and GrossWeight are doubles, so
        /// weights keep fractions and counts do not.
        /// </summary>
        int PackQuantity { get; set; }
        string PackDescription { get; set; }
        string Brand { get; set; }
        int ShipUnitNo { get; set; }
        double NetWeight { get; set; }
        double GrossWeight { get; set; }
        UserFields UserFields { get; }
        string StreetS { get; set; }
        string BlockS { get; set; }
        string BuildingS { get; set; }
        string CityS { get; set; }
        string ZipCodeS { get; set; }
        string CountyS { get; set; }
        string StateS { get; set; }
        string CountryS { get; set; }
        string StreetB { get; set; }
        string BlockB { get; set; }
        string BuildingB { get; set; }
        string CityB { get; set; }
        string ZipCodeB { get; set; }
        string CountyB { get; set; }
        string StateB { get; set; }
        string CountryB { get; set; }
        BoYesNoEnum ImportOrExport { get; set; }
        int MainUsage { get; set; }
        string GlobalLocationNumberS { get; set; }
        string GlobalLocationNumberB { get; set; }
        string TaxId12 { get; set; }
        string TaxId13 { get; set; }
        string BillOfEntryNo { get; set; }
        DateTime BillOfEntryDate { get; set; }
        string OriginalBillOfEntryNo { get; set; }
        DateTime OriginalBillOfEntryDate { get; set; }
        ImportOrExportTypeEnum ImportOrExportType { get; set; }
        string PortCode { get; set; }
        /// <summary>
        /// DocEntry and UserFields are the only get-only members, so every other field here can be
        /// assigned by a caller.
        /// </summary>
        int DocEntry { get; }
    }

    /// <summary>
    /// A report whose identity, amounts and partner data are get-only; a caller can set only
    /// NTSApproval, ETaxWebSite, ETaxNo, NTSApprovalNo, OriginalNTSApprovalNo and Remarks. Canceled
    /// is a string, not a bool or BoYesNoEnum, so it is compared as text.
    /// </summary>
    [SAP]
    public interface TaxInvoiceReport : IDisposable, IBaseSap
    {
        TaxInvoiceReportNTSApprovedEnum NTSApproval { get; set; }
        int ETaxWebSite { get; set; }
        string ETaxNo { get; set; }
        string NTSApprovalNo { get; set; }
        string OriginalNTSApprovalNo { get; set; }
        string Remarks { get; set; }
        string TaxInvoiceReportNumber { get; }
        DateTime Date { get; }
        int BusinessPlace { get; }
        string BPCode { get; }
        string BPName { get; }
        double BaseAmount { get; }
        double TaxAmount { get; }
        string Canceled { get; }
        TaxInvoiceReportLineCollection TaxInvoiceReportLineCollection { get; }
        int ReportType { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Every property is get-only, so a line cannot be edited through its properties, even though
    /// the type still declares the FromXMLFile and FromXMLString loaders.
    /// </summary>
    [SAP]
    public interface TaxInvoiceReportLine : IDisposable, IBaseSap
    {
        int DocumentType { get; }
        int DocumentEntry { get; }
        TaxInvoiceReportLineTypeEnum LineType { get; }
        double BaseAmount { get; }
        double TaxAmount { get; }
        double ItemQuantity { get; }
        string ItemNo { get; }
        string ItemDescription { get; }
        string TaxCode { get; }
        DateTime DocumentDate { get; }
        double ItemPrice { get; }
        int LineNumber { get; }
        string Currency { get; }
        int BusinessPlace { get; }
        string TaxInvoiceReportNumber { get; }
        string BPCode { get; }
        string BPName { get; }
        string Legacy { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

    /// <summary>
    /// Indexed list of report lines with Add but no Remove; as with the other lists, GetEnumerator
    /// yields object, so elements need a cast to TaxInvoiceReportLine.
    /// </summary>
    [SAP]
    public interface TaxInvoiceReportLineCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        TaxInvoiceReportLine Item(object vtIndex);
        TaxInvoiceReportLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
