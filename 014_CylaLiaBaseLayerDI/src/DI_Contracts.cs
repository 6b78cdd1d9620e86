/*
 * Declares COM-marshaled contracts for internal reconciliations, Intrastat configuration,
 * inventory countings and cycles, inventory opening balances and inventory postings: data-object
 * interfaces, collections of them, key ("Params") objects, services and the enums they take. Work
 * starts at a service, where GetDataInterface or its XML-file and XML-string variants return a
 * data object typed as object. The caller fills that object and passes it to Add or Update, and
 * Add returns a Params key that Get, Close, Cancel or Delete take later. Documents reach their
 * lines, and lines reach nested unit, serial, batch and CCD entries, through get-only collection
 * properties that grow with Add. Every interface derives from IDisposable, and the marshaling
 * attributes send marked string arguments as BSTRs and collection indexes as VARIANTs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using PostSharp.Patterns.Diagnostics;

#pragma warning disable 1591
#pragma warning disable 0067
namespace CylaLia.BaseLayer.DI
{
#region IInternalReconciliationsService
    
    /// <summary>
    /// Collection of reconciliation rows with the shape every collection in this file shares: a
    /// read-only Count, a non-generic enumerator, Item by index and Add. This one also declares
    /// Remove, which several of the later collections do not.
    /// </summary>
    [SAP]
    public interface InternalReconciliationRows : System.IDisposable, IBaseSap
    {
        int Count { get; }

        /// <summary>
        /// foreach works on this interface through the public GetEnumerator pattern even though it
        /// doesn't implement IEnumerable. The enumerator is non-generic, so each element arrives as
        /// object and has to be cast to InternalReconciliationRow.
        /// </summary>
        IEnumerator GetEnumerator();

        /// <summary>
        /// The index is marshaled as a VARIANT, so any boxed value compiles here. Which kinds of
        /// value are accepted, and what happens out of range, is decided by the implementation on
        /// the other side of the interop call.
        /// </summary>
        InternalReconciliationRow Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        /// <summary>
        /// Add takes no argument and returns the new InternalReconciliationRow, so the caller fills
        /// that returned object's properties after the call instead of building a row first.
        /// </summary>
        InternalReconciliationRow Add();
         
        /// <summary>
        /// The collection can be written out as XML and can describe its schema. Unlike the
        /// single-record interfaces, it declares no FromXMLFile or FromXMLString to read XML back
        /// in.
        /// </summary>
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        /// <summary>
        /// Remove takes its index through the same VARIANT marshaling as Item.
        /// </summary>
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
    }
    /// <summary>
    /// Service for internal reconciliations, whose types chain from call to call.
    /// GetOpenTransactions turns an InternalReconciliationOpenTransParams into an
    /// InternalReconciliationOpenTrans, Add takes that and returns an InternalReconciliationParams,
    /// and Get, Cancel and RequestApproveCancellation all take such a Params object.
    /// </summary>
    [SAP]
    public interface InternalReconciliationsService : System.IDisposable, IBaseSap
    {
       /// <summary>
       /// Returns object rather than a typed interface, so the result has to be cast before use.
       /// The enum member names match the interfaces in this region; for example,
       /// irsInternalReconciliationParams goes with InternalReconciliationParams.
       /// </summary>
       object GetDataInterface([In] InternalReconciliationsServiceDataInterfaces enumMSDI);
        
        /// <summary>
        /// Like GetDataInterface, this returns an untyped object, but no enum argument picks the
        /// kind here. The file name is the only input, so which object comes back can only follow
        /// from what the file holds.
        /// </summary>
        object GetDataInterfaceFromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        /// <summary>
        /// Takes the XML as text instead of a file name and returns the same untyped object as the
        /// file variant.
        /// </summary>
        object GetDataInterfaceFromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXMLString);
        
        // InternalReconciliationsServiceMethods
        InternalReconciliation Get([In] [MarshalAs(UnmanagedType.Interface)] InternalReconciliationParams pIInternalReconciliationParams);
        
        /// <summary>
        /// Add takes the open-transactions object, not an InternalReconciliation. It returns an
        /// InternalReconciliationParams, which is the argument type that Get, Cancel and
        /// RequestApproveCancellation accept.
        /// </summary>
        InternalReconciliationParams Add([In] [MarshalAs(UnmanagedType.Interface)] InternalReconciliationOpenTrans pIInternalReconciliationOpenTrans);
        
        void Cancel([In] [MarshalAs(UnmanagedType.Interface)] InternalReconciliationParams pIInternalReconciliationParams);
        
        /// <summary>
        /// Apart from the GetDataInterface family, GetOpenTransactions is the only call in this
        /// service that yields the InternalReconciliationOpenTrans that Add requires.
        /// </summary>
        InternalReconciliationOpenTrans GetOpenTransactions([In] [MarshalAs(UnmanagedType.Interface)] InternalReconciliationOpenTransParams pInternalReconciliationOpenTransParams);
        
        /// <summary>
        /// Update is the only call here that takes a full InternalReconciliation, and Get is the
        /// only call that returns one.
        /// </summary>
        void Update([In] [MarshalAs(UnmanagedType.Interface)] InternalReconciliation pIInternalReconciliation);
        
        /// <summary>
        /// Takes the same InternalReconciliationParams type as Get and Cancel.
        /// </summary>
        void RequestApproveCancellation([In] [MarshalAs(UnmanagedType.Interface)] InternalReconciliationParams pIInternalReconciliationParams);
        
    }
    
    /// <summary>
    /// Selects the data object that GetDataInterface returns. The explicit numbers cross the
    /// interop boundary as integers, so renumbering a member changes what is requested;
    /// irsInternalReconciliationOpenTrans is always sent as 3.
    /// </summary>
    public enum InternalReconciliationsServiceDataInterfaces
    {

        irsInternalReconciliation = 0,
        irsInternalReconciliationParams = 1,

        irsInternalReconciliationOpenTransParams = 2,
        irsInternalReconciliationOpenTrans = 3,
    }
#endregion
      
#region IIntrastatConfigurationService
    
    /// <summary>
    /// One Intrastat configuration record. AbsEntry and ConfID can only be read here. The settable
    /// AbsEntry lives on IntrastatConfigurationParams, which is the argument type of Get and
    /// Delete.
    /// </summary>
    [SAP]
    public interface IntrastatConfiguration : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; }
        
        IntrastatConfigurationEnum ConfType { get; set;
        }
        
        string Code { get; set;
        }
        
        string Description { get; set;
        }
        
        double PercentageValue { get; set; }
        
        int SupplementaryUnit { get; set; }
        
        /// <summary>
        /// ValidExport and ValidImport are BoYesNoEnum values rather than bool, so they are
        /// compared against that enum's members and not against true or false.
        /// </summary>
        BoYesNoEnum ValidExport { get; set; }
        
        BoYesNoEnum ValidImport { get; set; }
        
        string StatisticalCode { get; set; }
        
        System.DateTime ValidFrom { get; set; }
        
        System.DateTime ValidTo { get; set; }
        
        string Country { get; set; }
        
        /// <summary>
        /// ConfID is a read-only string, separate from the read-only integer AbsEntry.
        /// IntrastatConfigurationParams declares no ConfID, so only AbsEntry has a settable
        /// counterpart there.
        /// </summary>
        string ConfID { get; }

        
        /// <summary>
        /// Single records declare XML in both directions: ToXMLFile and ToXMLString write,
        /// FromXMLFile and FromXMLString read, and GetXMLSchema returns the schema as a string.
        /// </summary>
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        /// <summary>
        /// FromXMLFile and FromXMLString return nothing, so their effect can only be on this
        /// object's own state.
        /// </summary>
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// The list type returned by the service's GetList, holding IntrastatConfigurationParams
    /// entries. It has Add but no Remove, and it only writes XML.
    /// </summary>
    [SAP]
    public interface IntrastatConfigurationCollectionParams : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        IntrastatConfigurationParams Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        IntrastatConfigurationParams Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        
    }
    
    /// <summary>
    /// Intrastat configuration categories, numbered 0 to 9 without gaps. These numbers are what
    /// ConfType carries across the interop call, so existing members have to keep their values, and
    /// any new member goes after enRegions.
    /// </summary>
    public enum IntrastatConfigurationEnum
    {

        enAdditionalMeasureUnit = 0,
        enCommodityCodes = 1,
        enCustomProcedures = 2,
        enIncoterms = 3,
        enNatureOfTransactions = 4,
        enPortsOfEntryAndExit = 5,
        enServiceCodes = 6,
        enStatisticalProcedures = 7,
        enTransportModes = 8,
        enRegions = 9,
    }
    /// <summary>
    /// Argument type for Get and Delete and the element type of GetList's result. AbsEntry is
    /// settable here, alongside ConfType, Code, StatisticalCode, ValidFrom and Country; which of
    /// these the service matches on is up to the implementation.
    /// </summary>
    [SAP]
    public interface IntrastatConfigurationParams : System.IDisposable, IBaseSap
    {
        
        int AbsEntry { get; set; }
        
        IntrastatConfigurationEnum ConfType { get; set; }
        
        string Code { get; set; }
        
        string StatisticalCode { get; set; }
        
        System.DateTime ValidFrom { get; set; }
        
        string Country { get; set; }

        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Service for Intrastat configuration. Add returns an IntrastatConfigurationParams that Get
    /// and Delete accept, and Update takes the full IntrastatConfiguration. GetList returns a
    /// collection of the same Params type, so each entry can be passed straight to Get or Delete.
    /// </summary>
    [SAP]
    public interface IntrastatConfigurationService : System.IDisposable, IBaseSap
    {
       object GetDataInterface([In] IntrastatConfigurationServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        object GetDataInterfaceFromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXMLString);
        
        // IntrastatConfigurationServiceMethods
        IntrastatConfiguration Get([In] [MarshalAs(UnmanagedType.Interface)] IntrastatConfigurationParams pIIntrastatConfigurationParams);
        
        IntrastatConfigurationParams Add([In] [MarshalAs(UnmanagedType.Interface)] IntrastatConfiguration pIIntrastatConfiguration);
        
        void Update([In] [MarshalAs(UnmanagedType.Interface)] IntrastatConfiguration pIIntrastatConfiguration);
        
        void Delete([In] [MarshalAs(UnmanagedType.Interface)] IntrastatConfigurationParams pIIntrastatConfigurationParams);
        
        /// <summary>
        /// GetList takes no arguments, so any narrowing by ConfType, Country or date has to be done
        /// by the caller on the returned entries.
        /// </summary>
        IntrastatConfigurationCollectionParams GetList();
        
    }
    
    /// <summary>
    /// The ics prefix is also used by InventoryCountingsServiceDataInterfaces, with the same values
    /// 0 to 2. They are separate enum types, so the compiler stops one from being passed to the
    /// other service unless there is an explicit cast.
    /// </summary>
    public enum IntrastatConfigurationServiceDataInterfaces
    {

        icsIntrastatConfiguration = 0,
        icsIntrastatConfigurationCollectionParams = 1,

        icsIntrastatConfigurationParams = 2,
    }
#endregion
      
#region IInventoryCountingsService
    /// <summary>
    /// Account categories numbered consecutively from 0 to 47. The explicit numbers are what
    /// matters across interop, so members are neither renumbered nor inserted in the middle.
    /// </summary>
    public enum InventoryAccountTypeEnum
    {
        iatExpenses = 0,
        iatRevenues = 1,
        iatExemptIncome = 2,
        iatInventory = 3,
        iatCost = 4,
        iatTransfer = 5,
        iatVarience = 6,
        iatPriceDifference = 7,
        iatNegativeInventoryAdjustment = 8,
        iatDecreasing = 9,
        iatIncreasing = 10,
        iatReturning = 11,
        iatEURevenues = 12,
        iatEUExpenses = 13,
        iatForeignRevenue = 14,
        iatForeignExpens = 15,
        iatPurchase = 16,
        iatPAReturn = 17,
        iatPurchaseOffset = 18,
        iatExchangeRateDifferences = 19,
        iatGoodsClearing = 20,
        iatGLDecrease = 21,
        iatGLIncrease = 22,
        iatWip = 23,
        iatWipVariance = 24,
        iatWipOffsetProfitAndLoss = 25,
        iatInventoryOffsetProfitAndLoss = 26,
        iatStockInflationAdjust = 27,
        iatStockInflationOffset = 28,
        iatCostInflation = 29,
        iatCostInflationOffset = 30,
        iatExpenseClearing = 31,
        iatExpenseOffsetting = 32,
        iatStockInTransit = 33,
        iatShippedGoods = 34,
        iatVATInRevenue = 35,
        iatSalesCredit = 36,
        iatPurchaseCredit = 37,
        iatExemptedCredits = 38,
        iatSalesCreditForeign = 39,
        iatForeignPurchaseCredit = 40,
        iatSalesCreditEU = 41,
        iatEUPurchaseCredit = 42,
        iatPurchaseBalance = 43,
        iatWHIncomingCenvat = 44,
        iatWHOutgoingCenvat = 45,
        iatFreeOfChargeSales = 46,
        iatFreeOfChargePurchase = 47,
    }
    /// <summary>
    /// One inventory counting document. DocumentEntry, DocumentNumber, DocumentStatus,
    /// DocObjectCodeEx, FinancialPeriod and PeriodIndicator are get-only, so their values come from
    /// the implementation. Series, dates, counter settings and remarks are settable by the caller.
    /// </summary>
    [SAP]
    public interface InventoryCounting : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; }
        
        int DocumentNumber { get; }
        
        int Series { get; set; }
        
        System.DateTime CountDate { get; set; }
        
        System.DateTime CountTime { get; set; }
        
        CounterTypeEnum SingleCounterType { get; set; }
        
        int SingleCounterID { get; set; }
        
        /// <summary>
        /// DocumentStatus is read-only, so a counting document's status can't be changed by
        /// assignment. The service declares Close, which takes an InventoryCountingParams.
        /// </summary>
        CountingDocumentStatusEnum DocumentStatus { get; }
        
        string Remarks { get; set; }
        
        string Reference2 { get; set; }
        
        int BranchID { get; set; }
        
        string DocObjectCodeEx { get; }

        /// <summary>
        /// The lines collection is get-only. Callers grow it with InventoryCountingLines.Add and
        /// fill the returned line, because a new collection can't be assigned.
        /// </summary>
        InventoryCountingLines InventoryCountingLines { get; }
        
        Fields UserFields { get; }
        
        int FinancialPeriod { get; }
        
        string PeriodIndicator { get; }
        
        CountingTypeEnum CountingType { get; set; }

        /// <summary>
        /// TeamCounters and IndividualCounters are get-only like the lines. They sit beside the
        /// settable SingleCounterType, SingleCounterID and CountingType.
        /// </summary>
        TeamCounters TeamCounters { get; }
        
        IndividualCounters IndividualCounters { get; }
        
        int AttachmentEntry { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// One batch entry under a counting line. It has the same fields as the opening-balance and
    /// posting batch entries plus CounterType, CounterID and MultipleCounterRole. DocumentEntry is
    /// read-only, while BaseLineNumber is a settable int.
    /// </summary>
    [SAP]
    public interface InventoryCountingBatchNumber : System.IDisposable, IBaseSap
    {
        
        string BatchNumber { get; set; }
        
        string ManufacturerSerialNumber { get; set; }
        
        string InternalSerialNumber { get; set; }
        
        System.DateTime ExpiryDate { get; set; }
        
        System.DateTime ManufactureDate { get; set; }
        
        System.DateTime AddmisionDate { get; set; }
        
        string Location { get; set; }
        
        string Notes { get; set; }
        
        /// <summary>
        /// Quantities throughout these contracts are double, so fractional amounts pass through,
        /// and exact equality checks on them can be thrown off by rounding.
        /// </summary>
        double Quantity { get; set; }
        
        int BaseLineNumber { get; set; }
        
        int DocumentEntry { get; }
        
        CounterTypeEnum CounterType { get; set; }
        
        int CounterID { get; set; }
        
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        
        /// <summary>
        /// TrackingNote and TrackingNoteLine are a pair of settable ints that recur on the batch,
        /// serial and CCD entries throughout this file.
        /// </summary>
        int TrackingNote { get; set; }
        
        int TrackingNoteLine { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Batch collection of a counting line, with Add and Remove. Remove takes the same
    /// VARIANT-marshaled index as Item.
    /// </summary>
    [SAP]
    public interface InventoryCountingBatchNumbers : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryCountingBatchNumber Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryCountingBatchNumber Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
    }
    /// <summary>
    /// One counting line. InWarehouseQuantity, ItemsPerUnit, Variance, VariancePercentage,
    /// VisualOrder and the Target fields are get-only, so their values come from the
    /// implementation. The caller sets the item, warehouse, counted amounts and flags.
    /// </summary>
    [SAP]
    public interface InventoryCountingLine : System.IDisposable, IBaseSap
    {
        int DocumentEntry { get; }
        int LineNumber { get; set; }
        
        string ItemCode { get; set; }
        
        string ItemDescription { get; set; }
        
        BoYesNoEnum Freeze { get; set; }
        
        string WarehouseCode { get; set; }
        
        int BinEntry { get; set; }
        
        double InWarehouseQuantity { get; }
        
        BoYesNoEnum Counted { get; set; }
        
        string UoMCode { get; set; }
        
        string BarCode { get; set; }
        
        /// <summary>
        /// A counted amount can be given per unit of measure through UoMCountedQuantity and
        /// UoMCode, or directly through CountedQuantity. ItemsPerUnit is read-only, so the
        /// conversion factor can't be overridden through this interface.
        /// </summary>
        double UoMCountedQuantity { get; set; }
        
        double ItemsPerUnit { get; }
        
        double CountedQuantity { get; set; }
        
        double Variance { get; }
        
        double VariancePercentage { get; }
        
        int VisualOrder { get; }
        
        /// <summary>
        /// TargetEntry, TargetLine, TargetType and TargetReference are all read-only.
        /// </summary>
        int TargetEntry { get; }
        
        int TargetLine { get; }
        
        int TargetType { get; }
        
        string TargetReference { get; }
        
        string ProjectCode { get; set; }
        
        int Manufacturer { get; set; }
        
        string SupplierCatalogNo { get; set; }
        
        string PreferredVendor { get; set; }
        
        string CostingCode { get; set; }
        
        string CostingCode2 { get; set; }
        
        string CostingCode3 { get; set; }
        
        string CostingCode4 { get; set; }
        
        string CostingCode5 { get; set; }
        
        string Remarks { get; set; }
        
        /// <summary>
        /// LineStatus is settable on a line, while the document's DocumentStatus is read-only.
        /// </summary>
        CountingLineStatusEnum LineStatus { get; set; }

        /// <summary>
        /// Three get-only nested collections hang off each line: units of measure, serial numbers
        /// and batch numbers. Each one grows with its own Add and also declares Remove.
        /// </summary>
        InventoryCountingLineUoMs InventoryCountingLineUoMs { get; }
        
        InventoryCountingSerialNumbers InventoryCountingSerialNumbers { get; }
        
        InventoryCountingBatchNumbers InventoryCountingBatchNumbers { get; }
        
        Fields UserFields { get; }
        
        /// <summary>
        /// CounterType, CounterID and MultipleCounterRole repeat on the line, its UoM entries and
        /// its serial and batch entries. Each level has its own settable copy.
        /// </summary>
        CounterTypeEnum CounterType { get; set; }
        
        int CounterID { get; set; }
        
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// One unit-of-measure count under a counting line. ChildNumber is read-only, while LineNumber
    /// is settable.
    /// </summary>
    [SAP]
    public interface InventoryCountingLineUoM : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; }
        
        int LineNumber { get; set; }
        
        int ChildNumber { get; }
        
        double UoMCountedQuantity { get; set; }
        
        double ItemsPerUnit { get; }
        
        double CountedQuantity { get; set; }
        
        string UoMCode { get; set; }
        
        string BarCode { get; set; }
        
        Fields UserFields { get; }
        
        CounterTypeEnum CounterType { get; set; }
        
        int CounterID { get; set; }
        
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// UoM collection with Add and Remove, like the counting line and batch collections.
    /// </summary>
    [SAP]
    public interface InventoryCountingLineUoMs : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryCountingLineUoM Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryCountingLineUoM Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
    }
    /// <summary>
    /// Lines collection of a counting document. Unlike InventoryOpeningBalanceLines, it also
    /// declares Remove.
    /// </summary>
    [SAP]
    public interface InventoryCountingLines : System.IDisposable, IBaseSap
    {
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryCountingLine Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryCountingLine Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
    }
    /// <summary>
    /// Argument type for Get and Close and the element type of GetList's result. DocumentEntry is
    /// the only settable member, so a counting is addressed by its entry and not by DocumentNumber.
    /// </summary>
    [SAP]
    public interface InventoryCountingParams : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; set; }
        
        int DocumentNumber { get; }

        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Returned by the service's GetList. It has Add but no Remove, and it only writes XML.
    /// </summary>
    [SAP]
    public interface InventoryCountingParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryCountingParams Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryCountingParams Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// One serial entry under a counting line. It has the same fields as
    /// InventoryOpeningBalanceSerialNumber plus the three counter fields, and DocumentEntry is
    /// read-only.
    /// </summary>
    [SAP]
    public interface InventoryCountingSerialNumber : System.IDisposable, IBaseSap
    {
        
        string ManufacturerSerialNumber { get; set; }
        
        string InternalSerialNumber { get; set; }
        
        System.DateTime ExpiryDate { get; set; }
        
        System.DateTime ManufactureDate { get; set; }
        
        System.DateTime ReceptionDate { get; set; }
        
        System.DateTime WarrantyStart { get; set; }
        
        System.DateTime WarrantyEnd { get; set; }
        
        string Location { get; set; }
        
        string Notes { get; set; }
        
        string BatchID { get; set; }
        
        int SystemSerialNumber { get; set; }
        
        int BaseLineNumber { get; set; }
        
        double Quantity { get; set; }
        
        int DocumentEntry { get; }
        
        CounterTypeEnum CounterType { get; set; }
        
        int CounterID { get; set; }
        
        MultipleCounterRoleEnum MultipleCounterRole { get; set; }
        
        int TrackingNote { get; set; }
        
        int TrackingNoteLine { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Serial collection of a counting line, with Add and Remove.
    /// </summary>
    [SAP]
    public interface InventoryCountingSerialNumbers : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryCountingSerialNumber Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryCountingSerialNumber Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
    }
    /// <summary>
    /// Service for counting documents. Add returns an InventoryCountingParams that Get and Close
    /// accept, Update takes the whole InventoryCounting, and GetList's entries are of the same
    /// Params type. There is no Delete or Cancel; Close is the only call besides Get that takes a
    /// Params object.
    /// </summary>
    [SAP]
    public interface InventoryCountingsService : System.IDisposable, IBaseSap
    {
       object GetDataInterface([In] InventoryCountingsServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        object GetDataInterfaceFromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXMLString);
        
        // InventoryCountingsServiceMethods
        InventoryCounting Get([In] [MarshalAs(UnmanagedType.Interface)] InventoryCountingParams pIInventoryCountingParams);
        
        /// <summary>
        /// Add returns only the Params object, which exposes DocumentEntry and DocumentNumber.
        /// Other fields of the stored document are reached by passing that object to Get.
        /// </summary>
        InventoryCountingParams Add([In] [MarshalAs(UnmanagedType.Interface)] InventoryCounting pIInventoryCounting);
        
        void Update([In] [MarshalAs(UnmanagedType.Interface)] InventoryCounting pIInventoryCounting);
        
        void Close([In] [MarshalAs(UnmanagedType.Interface)] InventoryCountingParams pIInventoryCountingParams);
        
        /// <summary>
        /// GetList takes no arguments, so any selection among the returned entries is done by the
        /// caller.
        /// </summary>
        InventoryCountingParamsCollection GetList();
        
    }
    
    /// <summary>
    /// Data-object selector for this service, values 0 to 2; see the note on the Intrastat selector
    /// about the shared ics prefix.
    /// </summary>
    public enum InventoryCountingsServiceDataInterfaces
    {

        icsInventoryCounting = 0,
        icsInventoryCountingParamsCollection = 1,

        icsInventoryCountingParams = 2,
    }
    
    /// <summary>
    /// Uses a different style from the services: the object is its own handle, without a separate
    /// Params type. GetByKey takes an int code and returns a bool. Add, Update and Remove take no
    /// arguments and return an int. XML goes out through SaveToFile, SaveXML and GetAsXML, and
    /// there is no method that reads XML in.
    /// </summary>
    [SAP]
    public interface InventoryCycles : System.IDisposable, IBaseSap
    {
        
        DataBrowser Browser { get; }

        
        UserFields UserFields { get; }
        
        int CycleCode { get; }
        
        string CycleName { get; set; }
        
        BoFrequency Frequency { get; set; }
        
        int Day { get; set; }
        
        System.DateTime Hour { get; set; }
        
        System.DateTime NextCountingDate { get; set; }
        
        int Interval { get; set; }
        
        BoYesNoEnum Sunday { get; set; }
        
        BoYesNoEnum Monday { get; set; }
        
        BoYesNoEnum Tuesday { get; set; }
        
        BoYesNoEnum Wednesday { get; set; }
        
        BoYesNoEnum Thursday { get; set; }
        
        BoYesNoEnum Friday { get; set; }
        
        BoYesNoEnum Saturday { get; set; }
        
        RepeatOptionEnum RepeatOption { get; set; }
        
        RecurrenceSequenceSpecifierEnum RecurrenceSequenceSpecifier { get; set; }
        
        int RecurrenceDayInMonth { get; set; }
        
        int RecurrenceMonth { get; set; }
        
        RecurrenceDayOfWeekEnum RecurrenceDayOfWeek { get; set; }
        
        EndTypeEnum endType { get; set; }
        
        int MaxOccurrence { get; set; }
        
        System.DateTime SeriesEndDate { get; set; }

        /// <summary>
        /// Writes to the named file. Unlike ToXMLFile elsewhere, its name marks this interface's
        /// separate API style.
        /// </summary>
        void SaveToFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        /// <summary>
        /// The file name is passed by ref, so the implementation can hand back a different string
        /// in the same variable, and callers have to pass an assignable variable rather than a
        /// literal.
        /// </summary>
        void SaveXML(ref string pbstrFileName);
        string GetAsXML();
        /// <summary>
        /// Returns a bool instead of a data object, so the result of the lookup is only visible
        /// through that value and this object's own properties.
        /// </summary>
        bool GetByKey([In] int lCode);
        /// <summary>
        /// Add, Update and Remove act on this object's current property values, because they take
        /// no arguments. Each returns an int whose meaning is left to the implementation.
        /// </summary>
        int Add();
        int Update();
        int Remove();
    }
    /// <summary>
    /// One inventory opening-balance document. DocumentEntry, DocumentNumber, DocObjectCodeEx,
    /// PeriodIndicator and FinancialPeriod are read-only, while dates, Series, pricing and remarks
    /// are settable.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalance : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; }
        
        System.DateTime PostingDate { get; set; }
        
        System.DateTime DocumentDate { get; set; }
        
        int DocumentNumber { get; }
        
        int Series { get; set; }
        
        string Reference2 { get; set; }
        
        string Remarks { get; set; }
        
        int BranchID { get; set; }
        
        /// <summary>
        /// PriceSource picks one of the three InventoryOpeningBalancePriceSourceEnum values.
        /// PriceList sits next to it as a plain int and is set independently.
        /// </summary>
        InventoryOpeningBalancePriceSourceEnum PriceSource { get; set; }
        
        int PriceList { get; set; }
        
        string JournalRemark { get; set; }
        
        string DocObjectCodeEx { get; }
        
        string PeriodIndicator { get; }
        
        int FinancialPeriod { get; }
        
        /// <summary>
        /// Lines are reached through a get-only collection that declares Add but no Remove.
        /// </summary>
        InventoryOpeningBalanceLines InventoryOpeningBalanceLines { get; }
        
        Fields UserFields { get; }
        
        int AttachmentEntry { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// One batch entry under an opening-balance line. Its fields are those of
    /// InventoryCountingBatchNumber without CounterType, CounterID and MultipleCounterRole.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceBatchNumber : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; }
        
        string BatchNumber { get; set; }
        
        string ManufacturerSerialNumber { get; set; }
        
        string InternalSerialNumber { get; set; }
        
        System.DateTime ExpiryDate { get; set; }
        
        System.DateTime ManufactureDate { get; set; }
        
        System.DateTime AddmisionDate { get; set; }
        
        string Location { get; set; }
        
        string Notes { get; set; }
        
        double Quantity { get; set; }
        
        int BaseLineNumber { get; set; }
        
        int TrackingNote { get; set; }
        
        int TrackingNoteLine { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Add but no Remove, so entries added here can't be taken out again through this interface.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceBatchNumbers : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryOpeningBalanceBatchNumber Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryOpeningBalanceBatchNumber Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// One CCD entry under an opening-balance line. SubLineNumber is settable here, unlike the
    /// read-only ChildNumber on counting UoM entries.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceCCDNumber : System.IDisposable, IBaseSap
    {
        
        int TrackingNote { get; set; }
        
        int TrackingNoteLine { get; set; }
        
        string CCDNumber { get; set; }
        
        double Quantity { get; set; }
        
        string CountryOfOrigin { get; set; }
        
        int SubLineNumber { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// CCD collection with Add but no Remove.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceCCDNumbers : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryOpeningBalanceCCDNumber Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryOpeningBalanceCCDNumber Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// One opening-balance line. DocumentEntry, InWarehouseQuantity, VisualOrder, Total,
    /// ActualPrice, PostedValueLC and PostedValueSC are read-only. Item, warehouse, quantity,
    /// price, accounts and costing codes are settable.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceLine : System.IDisposable, IBaseSap
    {
        int DocumentEntry { get; }
        int LineNumber { get; set; }
        
        string ItemCode { get; set; }
        
        string ItemDescription { get; set; }
        
        string WarehouseCode { get; set; }
        
        int BinEntry { get; set; }
        
        double InWarehouseQuantity { get; }
        
        double OpeningBalance { get; set; }
        
        string Remarks { get; set; }
        
        string BarCode { get; set; }
        
        int VisualOrder { get; }
        
        /// <summary>
        /// Price is settable while Total is read-only, so the caller supplies the price and reads
        /// the total back.
        /// </summary>
        double Price { get; set; }
        
        double Total { get; }
        
        string OpenInventoryAccount { get; set; }
        
        string ProjectCode { get; set; }
        
        int Manufacturer { get; set; }
        
        string SupplierCatalogNo { get; set; }
        
        string CostingCode { get; set; }
        
        string CostingCode2 { get; set; }
        
        string CostingCode3 { get; set; }
        
        string CostingCode4 { get; set; }
        
        string CostingCode5 { get; set; }
        
        string PreferredVendor { get; set; }
        
        string Currency { get; set; }
        
        BoYesNoEnum AllowBinNegativeQuantity { get; set; }

        /// <summary>
        /// The serial and batch collections here, plus the CCD collection further down, are
        /// get-only and grow with Add. None of the three declares Remove.
        /// </summary>
        InventoryOpeningBalanceSerialNumbers InventoryOpeningBalanceSerialNumbers { get; }
        
        InventoryOpeningBalanceBatchNumbers InventoryOpeningBalanceBatchNumbers { get; }
        
        Fields UserFields { get; }
        
        double ActualPrice { get; }
        
        double PostedValueLC { get; }
        
        double PostedValueSC { get; }

        InventoryOpeningBalanceCCDNumbers InventoryOpeningBalanceCCDNumbers { get; }

        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Opening-balance lines collection. It declares no Remove, unlike InventoryCountingLines.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceLines : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryOpeningBalanceLine Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryOpeningBalanceLine Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Argument type for Get and the element type of GetList's result. DocumentEntry is settable
    /// and DocumentNumber is read-only, as on InventoryCountingParams.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceParams : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; set; }
        
        int DocumentNumber { get; }

        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Returned by GetList, with Add but no Remove.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceParamsCollection : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryOpeningBalanceParams Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryOpeningBalanceParams Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Price sources numbered 0 to 2; iobpsByPriceList is 0, the value a default-initialized field
    /// of this enum holds.
    /// </summary>
    public enum InventoryOpeningBalancePriceSourceEnum
    {
        iobpsByPriceList = 0,
        iobpsLastEvaluatedPrice = 1,
        iobpsItemCost = 2,
    }
    /// <summary>
    /// One serial entry under an opening-balance line. DocumentEntry is read-only, while
    /// SystemSerialNumber, BatchID, dates and Quantity are settable.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceSerialNumber : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; }
        
        string ManufacturerSerialNumber { get; set; }
        
        string InternalSerialNumber { get; set; }
        
        System.DateTime ExpiryDate { get; set; }
        
        System.DateTime ManufactureDate { get; set; }
        
        System.DateTime ReceptionDate { get; set; }
        
        System.DateTime WarrantyStart { get; set; }
        
        System.DateTime WarrantyEnd { get; set; }
        
        string Location { get; set; }
        
        string Notes { get; set; }
        
        string BatchID { get; set; }
        
        int SystemSerialNumber { get; set; }
        
        int BaseLineNumber { get; set; }
        
        double Quantity { get; set; }
        
        int TrackingNote { get; set; }
        
        int TrackingNoteLine { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Serial collection with Add but no Remove.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalanceSerialNumbers : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryOpeningBalanceSerialNumber Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        InventoryOpeningBalanceSerialNumber Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
    /// <summary>
    /// Service for opening balances. It declares only Get, Add, Update and GetList, so there is no
    /// Close, Cancel or Delete call for an opening balance in this contract.
    /// </summary>
    [SAP]
    public interface InventoryOpeningBalancesService : System.IDisposable, IBaseSap
    {
       object GetDataInterface([In] InventoryOpeningBalancesServiceDataInterfaces enumMSDI);
        
        object GetDataInterfaceFromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        object GetDataInterfaceFromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXMLString);
        
        // InventoryOpeningBalancesServiceMethods
        InventoryOpeningBalance Get([In] [MarshalAs(UnmanagedType.Interface)] InventoryOpeningBalanceParams pIInventoryOpeningBalanceParams);
        
        /// <summary>
        /// Returns the InventoryOpeningBalanceParams that Get accepts.
        /// </summary>
        InventoryOpeningBalanceParams Add([In] [MarshalAs(UnmanagedType.Interface)] InventoryOpeningBalance pIInventoryOpeningBalance);
        
        void Update([In] [MarshalAs(UnmanagedType.Interface)] InventoryOpeningBalance pIInventoryOpeningBalance);
        
        InventoryOpeningBalanceParamsCollection GetList();
        
    }
    
    /// <summary>
    /// Data-object selector for this service, values 0 to 2 in the same pattern as the other
    /// selectors.
    /// </summary>
    public enum InventoryOpeningBalancesServiceDataInterfaces
    {

        iobsInventoryOpeningBalance = 0,
        iobsInventoryOpeningBalanceParamsCollection = 1,

        iobsInventoryOpeningBalanceParams = 2,
    }
    /// <summary>
    /// One inventory posting document. It carries PriceSource, PriceList and JournalRemark like the
    /// opening balance, and CountDate and CountTime like the counting. Its lines come through the
    /// get-only InventoryPostingLines.
    /// </summary>
    [SAP]
    public interface InventoryPosting : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; }
        
        int DocumentNumber { get; }
        
        int Series { get; set; }
        
        System.DateTime PostingDate { get; set; }
        
        System.DateTime CountDate { get; set; }
        
        System.DateTime CountTime { get; set; }
        
        string Remarks { get; set; }
        
        string Reference2 { get; set; }
        
        int BranchID { get; set; }
        
        InventoryPostingPriceSourceEnum PriceSource { get; set; }
        
        int PriceList { get; set; }
        
        string JournalRemark { get; set; }
        
        string DocObjectCodeEx { get; }

        InventoryPostingLines InventoryPostingLines { get; }
        
        Fields UserFields { get; }
        
        int FinancialPeriod { get; }
        
        string PeriodIndicator { get; }
        
        int AttachmentEntry { get; set; }
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Has the same field set as InventoryOpeningBalanceBatchNumber but is a distinct interface
    /// type, so one can't be passed where the other is expected.
    /// </summary>
    [SAP]
    public interface InventoryPostingBatchNumber : System.IDisposable, IBaseSap
    {
        
        int DocumentEntry { get; }
        
        string BatchNumber { get; set; }
        
        string ManufacturerSerialNumber { get; set; }
        
        string InternalSerialNumber { get; set; }
        
        System.DateTime ExpiryDate { get; set; }
        
        System.DateTime ManufactureDate { get; set; }
        
        System.DateTime AddmisionDate { get; set; }
        
        string Location { get; set; }
        
        string Notes { get; set; }
        
        double Quantity { get; set; }
        
        int BaseLineNumber { get; set; }
        
        int TrackingNote { get; set; }
        
        int TrackingNoteLine { get; set; }
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        void FromXMLString([In] [MarshalAs(UnmanagedType.BStr)] string bstrXML);
    }
    /// <summary>
    /// Batch collection with Add but no Remove, as with the opening-balance batches.
    /// </summary>
    [SAP]
    public interface InventoryPostingBatchNumbers : System.IDisposable, IBaseSap
    {
        
        int Count { get; }

        IEnumerator GetEnumerator();

        InventoryPostingBatchNumber Item([In] [MarshalAs(UnmanagedType.Struct)] object vtIndex);
        
        
        
        InventoryPostingBatchNumber Add();
        
        void ToXMLFile([In] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
#endregion

    /// <summary>
    /// Default (0) and Empty (1) are distinct values, so a test for one never matches the other. A
    /// field left at default(InvBaseDocTypeEnum) holds Default, not Empty.
    /// </summary>
    public enum InvBaseDocTypeEnum
    {

        Default = 0,
        Empty = 1,

        PurchaseDeliveryNotes = 2,
        InventoryGeneralEntry = 3,
        WarehouseTransfers = 4,
        InventoryTransferRequest = 5,
    }
}
