/*
 * Declares the managed view of a COM business-object type library: one interface whose methods
 * mostly return Recordset objects, plus enums whose integer values must match the numbers the COM
 * side uses. The interface is marked ComImport and TypeIdentifier, so the runtime treats it as
 * equivalent to the library type with the same GUID instead of as a new type, and its calls go
 * through the runtime's COM wrapper rather than managed method bodies. Most enum members have no
 * explicit value, so they count up from zero in declaration order, and reordering or inserting a
 * member changes what crosses the boundary. ItemClassEnum is the exception: it starts at 1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// Consists of functions for use with SAP
    /// </summary>
    [ComImport()]
    [TypeIdentifier]
    [Guid("268D6CC3-E244-4AD7-B009-16C8ED7F710A")]
    public interface ISBObob
    {
        /// <summary>
        /// The enum argument crosses as its underlying integer, and the returned interface pointer
        /// is wrapped by the runtime because of MarshalAs(Interface). Every member has InternalCall
        /// and a DispId, so the body lives in the COM object, and the DispId numbers, not the
        /// declaration order, are what dispatch-based callers bind to.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetBPList(BoCardTypes CardType);

        /// <summary>
        /// Strings in this interface travel as BSTR because of MarshalAs(BStr). DateTime parameters
        /// use the default COM conversion to an OLE automation DATE, so they arrive on the other
        /// side as that format rather than as .NET ticks.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetDueDate([MarshalAs(UnmanagedType.BStr), In] string CardCode, [In] DateTime refDate);

        /// <summary>
        /// Takes no arguments and, like most members here, returns its answer inside a Recordset
        /// rather than as a scalar, so the caller must read the value from the returned recordset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetSystemCurrency();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetLocalCurrency();

        /// <summary>
        /// Takes a currency string and a date, both marshalled as described above, and returns the
        /// result inside a Recordset rather than as a number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetCurrencyRate([MarshalAs(UnmanagedType.BStr), In] string Currency, [In] DateTime Date);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetIndexRate([MarshalAs(UnmanagedType.BStr), In] string Index, [In] DateTime Date);

        /// <summary>
        /// The double amount is passed by value as an 8-byte float. The two strings and the date
        /// follow the same BSTR and DATE rules as the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetItemPrice([MarshalAs(UnmanagedType.BStr), In] string CardCode, [MarshalAs(UnmanagedType.BStr), In] string ItemCode, [In] double amount, [In] DateTime Date);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetItemList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetUserList();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetWareHouseList();

        /// <summary>
        /// Returns nothing, so any failure can only surface as an exception from the COM call.
        /// Update is a C# optional parameter: the compiler writes false into every call site that
        /// omits it, so changing this default only affects code compiled afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetCurrencyRate([MarshalAs(UnmanagedType.BStr), In] string Currency, [In] DateTime Date, [In] double Value, [In] bool Update = false);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetContactEmployees([MarshalAs(UnmanagedType.BStr), In] string CardCode);

        /// <summary>
        /// Although its name suggests formatting, the declared return type is Recordset, not
        /// string, so the formatted text has to be read out of the returned recordset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset Format_DateToString([In] DateTime inDate);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset Format_StringToDate([MarshalAs(UnmanagedType.BStr), In] string inStr);

        /// <summary>
        /// Takes a double and a BoMoneyPrecisionTypes value passed as its integer. As with the
        /// other Format_ members, the result comes back wrapped in a Recordset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset Format_MoneyToString([In] double inMoney, [In] BoMoneyPrecisionTypes inPrecision);

        /// <summary>
        /// Combines an object type, a property name, a value string and a BoQueryConditions
        /// comparison into one lookup. The enum arguments cross as integers, so their numeric
        /// values must stay aligned with the library.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetObjectKeyBySingleValue([In] BoObjectTypes ObjNum, [MarshalAs(UnmanagedType.BStr), In] string PropName, [MarshalAs(UnmanagedType.BStr), In] string Value, [In] BoQueryConditions Condition);

        /// <summary>
        /// Returns a managed string converted from the BSTR result. It pairs with
        /// ConvertValidValueToEnumValue just below, which maps in the other direction for the same
        /// enumName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ConvertEnumValueToValidValue([MarshalAs(UnmanagedType.BStr), In] string enumName, [In] int enumValue);

        /// <summary>
        /// Returns a plain int with no MarshalAs attribute, so the result is the raw integer value
        /// and is not typed as any of the enums in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        int ConvertValidValueToEnumValue([MarshalAs(UnmanagedType.BStr), In] string enumName, [MarshalAs(UnmanagedType.BStr), In] string ValidValue);

        /// <summary>
        /// Takes an object type, two name strings and an integer value, and returns a single string
        /// directly rather than a Recordset.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValidValueDescription([In] BoObjectTypes ObjNum, [MarshalAs(UnmanagedType.BStr), In] string ObjectName, [MarshalAs(UnmanagedType.BStr), In] string PropertyName, [In] int enumValue);

        /// <summary>
        /// The AddSeperator flag is a bool, which in COM interface marshalling defaults to
        /// VARIANT_BOOL, so true and false reach the native side as that type's two values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetAccountSegmentsByCode([MarshalAs(UnmanagedType.BStr), In] string AccountCode, [In] bool AddSeperator);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetTableFieldList([MarshalAs(UnmanagedType.BStr), In] string TableName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetFieldValidValues([MarshalAs(UnmanagedType.BStr), In] string TableName, [MarshalAs(UnmanagedType.BStr), In] string FieldName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetObjectPermission([In] BoObjectTypes Object);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetTableList();

        /// <summary>
        /// Reads a permission through a Recordset, while SetSystemPermission below writes it as a
        /// bare int. The two use the same UserName and PermissionID pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Recordset GetSystemPermission([MarshalAs(UnmanagedType.BStr), In] string UserName, [MarshalAs(UnmanagedType.BStr), In] string PermissionID);

        /// <summary>
        /// Permission is a raw int rather than an enum, so nothing on the managed side limits which
        /// numbers can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(27)]
        void SetSystemPermission([MarshalAs(UnmanagedType.BStr), In] string UserName, [MarshalAs(UnmanagedType.BStr), In] string PermissionID, [In] int Permission);

        /// <summary>
        /// The two out strings are filled by the callee. The marshaller converts each returned BSTR
        /// into a managed string, and after the call the caller owns only those managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(28)]
        void GetEwaParameters([MarshalAs(UnmanagedType.BStr), In] string bstrKey, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrRsltEwaUserName, [MarshalAs(UnmanagedType.BStr), Out] out string pbstrRsltEwaPassword);

        /// <summary>
        /// Counterpart of GetEwaParameters, taking the same key string. All three strings are
        /// passed in as BSTR and nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(29)]
        void PutEwaParameters([MarshalAs(UnmanagedType.BStr), In] string bstrKey, [MarshalAs(UnmanagedType.BStr), In] string bstrEwaUserName, [MarshalAs(UnmanagedType.BStr), In] string bstrEwaPassword);
    }

    /// <summary>
    /// Specifies whether the import or export represented by a landed cost/revenue item or a landed cost/revenue expense is domestic or foreign.
    /// </summary>
    [Guid("55629E96-1176-42D9-86D7-91F50E9953EC")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ImportOrExportTypeEnum")]
    public enum ImportOrExportTypeEnum
    {
        /// <summary>
        /// Values are 0 through 3 in declaration order, so et_IpmortsOrExports is 0 and
        /// et_Deemed_ImportsOrExports is 3.
        /// </summary>
        et_IpmortsOrExports,
        et_SEZ_Developer,
        et_SEZ_Unit,
        et_Deemed_ImportsOrExports
    }

    /// <summary>
    /// Data interface of the SACCode service
    /// </summary>
    [Guid("7791A579-0CC9-426D-B585-959188DB4CC4")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.IndiaSacCodeServiceDataInterfaces")]
    public enum IndiaSacCodeServiceDataInterfaces
    {
        /// <summary>
        /// Selects which data interface a service should create. The three members are 0, 1 and 2.
        /// </summary>
        iscIndiaSacCode,
        iscIndiaSacCodeParamsCollection,
        iscIndiaSacCodeParams
    }

    /// <summary>
    /// The order of attributes makes no difference. TypeIdentifier's scope GUID and type name are
    /// what let this enum be treated as equivalent to the library's enum of that name.
    /// </summary>
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InstallmentPaymentsPossiblityEnum")]
    [Guid("D214F3C7-0D79-4299-9B03-F1E8427648A2")]
    public enum InstallmentPaymentsPossiblityEnum
    {
        /// <summary>
        /// ippYes is 0, ippNo is 1, ippCr is 2 and ippRd is 3. Because ippYes is 0, a
        /// default-initialized field of this type reads as ippYes.
        /// </summary>
        ippYes,
        ippNo,
        ippCr,
        ippRd
    }

    [Guid("3968930D-3E71-4259-91F6-2984AE93BC34")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.IntegrationPackagesConfigureServiceDataInterfaces")]
    public enum IntegrationPackagesConfigureServiceDataInterfaces
    {
        /// <summary>
        /// These values are 0, 1 and 2, in the same collection-then-params pattern as the other
        /// service data interface enums, though the middle name differs in form.
        /// </summary>
        ipcsIntegrationPackageConfigure,
        ipcsIntegrationPackagesParams,
        ipcsIntegrationPackageParams
    }

    /// <summary>
    /// enumerates the service data interfaces of the Internal Reconciliations service.
    /// </summary>
    [Guid("5DB0672D-7791-43D7-9026-3729A3AE281F")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InternalReconciliationsServiceDataInterfaces")]
    public enum InternalReconciliationsServiceDataInterfaces
    {
        /// <summary>
        /// Four values, 0 to 3. The two OpenTrans members come after the params member, so
        /// inserting one before them would shift their numbers.
        /// </summary>
        irsInternalReconciliation,
        irsInternalReconciliationParams,
        irsInternalReconciliationOpenTransParams,
        irsInternalReconciliationOpenTrans
    }

    /// <summary>
    /// Enumerator represents the Intrastat Configuration What Can Be set to Intrastat Data
    /// </summary>
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.IntrastatConfigurationEnum")]
    [Guid("9F40824B-6047-4871-8E53-8043A6BA97A8")]
    public enum IntrastatConfigurationEnum
    {
        /// <summary>
        /// Ten members numbered 0 to 9. For example, enIncoterms is 3 and enRegions, the last, is
        /// 9.
        /// </summary>
        enAdditionalMeasureUnit,
        enCommodityCodes,
        enCustomProcedures,
        enIncoterms,
        enNatureOfTransactions,
        enPortsOfEntryAndExit,
        enServiceCodes,
        enStatisticalProcedures,
        enTransportModes,
        enRegions
    }

    /// <summary>
    /// enumerates Intrastat Configuration service data interfaces
    /// </summary>
    [Guid("BD8AF51D-0E7C-4883-BE7B-C54EB168DD79")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.IntrastatConfigurationServiceDataInterfaces")]
    public enum IntrastatConfigurationServiceDataInterfaces
    {
        /// <summary>
        /// icsIntrastatConfiguration is 0, icsIntrastatConfigurationCollectionParams is 1 and
        /// icsIntrastatConfigurationParams is 2.
        /// </summary>
        icsIntrastatConfiguration,
        icsIntrastatConfigurationCollectionParams,
        icsIntrastatConfigurationParams
    }

    /// <summary>
    /// No XML summary; the numeric mapping follows declaration order.
    /// </summary>
    [Guid("649477B8-9DD9-4541-BB57-6416917EB2F6")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InvBaseDocTypeEnum")]
    public enum InvBaseDocTypeEnum
    {
        /// <summary>
        /// Default is 0 and Empty is 1, so a zero-initialized value reads as Default, not Empty.
        /// InventoryTransferRequest, the last member, is 5.
        /// </summary>
        Default,
        Empty,
        PurchaseDeliveryNotes,
        InventoryGeneralEntry,
        WarehouseTransfers,
        InventoryTransferRequest
    }

    /// <summary>
    /// Indicates the account type of an item
    /// </summary>
    [Guid("6F312CAA-E7B2-41C5-98C3-33DE3B2B34A9")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InventoryAccountTypeEnum")]
    public enum InventoryAccountTypeEnum
    {
        /// <summary>
        /// The values follow declaration order from 0. The 46 undocumented members run from
        /// iatExpenses at 0 to iatWHOutgoingCenvat at 45.
        /// </summary>
        iatExpenses,
        iatRevenues,
        iatExemptIncome,
        iatInventory,
        iatCost,
        iatTransfer,
        iatVarience,
        iatPriceDifference,
        iatNegativeInventoryAdjustment,
        iatDecreasing,
        iatIncreasing,
        iatReturning,
        iatEURevenues,
        iatEUExpenses,
        iatForeignRevenue,
        iatForeignExpens,
        iatPurchase,
        iatPAReturn,
        iatPurchaseOffset,
        iatExchangeRateDifferences,
        iatGoodsClearing,
        iatGLDecrease,
        iatGLIncrease,
        iatWip,
        iatWipVariance,
        iatWipOffsetProfitAndLoss,
        iatInventoryOffsetProfitAndLoss,
        iatStockInflationAdjust,
        iatStockInflationOffset,
        iatCostInflation,
        iatCostInflationOffset,
        iatExpenseClearing,
        iatExpenseOffsetting,
        iatStockInTransit,
        iatShippedGoods,
        iatVATInRevenue,
        iatSalesCredit,
        iatPurchaseCredit,
        iatExemptedCredits,
        iatSalesCreditForeign,
        iatForeignPurchaseCredit,
        iatSalesCreditEU,
        iatEUPurchaseCredit,
        iatPurchaseBalance,
        iatWHIncomingCenvat,
        /// <summary>
        /// iatWHOutgoingCenvat is 45, so the two documented members after it are
        /// iatFreeOfChargeSales at 46 and iatFreeOfChargePurchase at 47.
        /// </summary>
        iatWHOutgoingCenvat,
        /// <summary>
        /// Free of charge sales
        /// </summary>
        iatFreeOfChargeSales,
        /// <summary>
        /// Free of charge purchase
        /// </summary>
        iatFreeOfChargePurchase
    }

    /// <summary>
    /// enumerates the service data interfaces of the inventory countings service
    /// </summary>
    [Guid("B84947AA-0C04-4B0D-A7FA-2758F85F127E")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InventoryCountingsServiceDataInterfaces")]
    public enum InventoryCountingsServiceDataInterfaces
    {
        /// <summary>
        /// Inventory Counting
        /// </summary>
        icsInventoryCounting,
        /// <summary>
        /// Inventory Counting Params Collection
        /// </summary>
        icsInventoryCountingParamsCollection,
        /// <summary>
        /// Inventory Counting Params
        /// </summary>
        icsInventoryCountingParams
    }

    /// <summary>
    /// The price source for evaluating an item's opening balance price in the inventory opening balance document for each warehouse, if its not none.
    /// </summary>
    [Guid("536AAC4B-8DEF-464B-A308-D2294847CB17")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InventoryOpeningBalancePriceSourceEnum")]
    public enum InventoryOpeningBalancePriceSourceEnum
    {
        /// <summary>
        /// iobpsByPriceList is 0, iobpsLastEvaluatedPrice is 1 and iobpsItemCost is 2.
        /// </summary>
        iobpsByPriceList,
        iobpsLastEvaluatedPrice,
        iobpsItemCost
    }

    /// <summary>
    /// enumerates the service data interfaces of the inventory Opening Balance service.
    /// </summary>
    [Guid("D36411CE-C39B-498B-B6E0-FE15332A64F6")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InventoryOpeningBalancesServiceDataInterfaces")]
    public enum InventoryOpeningBalancesServiceDataInterfaces
    {
        /// <summary>
        /// Three values, 0 to 2, in the entity, collection, params pattern.
        /// </summary>
        iobsInventoryOpeningBalance,
        iobsInventoryOpeningBalanceParamsCollection,
        iobsInventoryOpeningBalanceParams
    }

    /// <summary>
    /// enumerates inventory posting copy option
    /// </summary>
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InventoryPostingCopyOptionEnum")]
    [Guid("CA71F671-582B-468E-9F74-209E6ED74818")]
    public enum InventoryPostingCopyOptionEnum
    {
        /// <summary>
        /// ipcoNoCountersDiff is 0, the five Individual members are 1 to 5 in numeric order, and
        /// ipcoTeamCountedQuantity is 6.
        /// </summary>
        ipcoNoCountersDiff,
        ipcoIndividual1CountedQuantity,
        ipcoIndividual2CountedQuantity,
        ipcoIndividual3CountedQuantity,
        ipcoIndividual4CountedQuantity,
        ipcoIndividual5CountedQuantity,
        ipcoTeamCountedQuantity
    }

    /// <summary>
    /// The price source for evaluating an item's posting price in the inventory posting document for each warehouse,
    /// </summary>
    [Guid("5EF7E8D7-FFD4-4F0F-B94F-348AACCEC7E8")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InventoryPostingPriceSourceEnum")]
    public enum InventoryPostingPriceSourceEnum
    {
        /// <summary>
        /// These have the same numbers, 0 to 2, as InventoryOpeningBalancePriceSourceEnum, but the
        /// two are distinct types. Moving a value between them needs an explicit cast, which keeps
        /// the integer and changes only the type.
        /// </summary>
        ippsByPriceList,
        ippsLastEvaluatedPrice,
        ippsItemCost
    }

    /// <summary>
    /// enumerates the service data interfaces of the inventory Posting service.
    /// </summary>
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.InventoryPostingsServiceDataInterfaces")]
    [Guid("B4D7109B-C023-4AEC-9556-A905DD1EBF06")]
    public enum InventoryPostingsServiceDataInterfaces
    {
        /// <summary>
        /// The first three values, 0 to 2, follow the usual pattern.
        /// </summary>
        ipsInventoryPosting,
        ipsInventoryPostingParamsCollection,
        ipsInventoryPostingParams,
        /// <summary>
        /// The copy option selector comes last at 3, after the params member.
        /// </summary>
        ipsInventoryPostingCopyOption
    }

    /// <summary>
    /// No XML summary; the numeric mapping follows declaration order.
    /// </summary>
    [Guid("36941750-D970-46AA-887D-2AD7958EE6D0")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.IssuePrimarilyByEnum")]
    public enum IssuePrimarilyByEnum
    {
        /// <summary>
        /// ipbSerialAndBatchNumbers is 0 and ipbBinLocations is 1, so a default-initialized value
        /// reads as ipbSerialAndBatchNumbers.
        /// </summary>
        ipbSerialAndBatchNumbers,
        ipbBinLocations
    }

    /// <summary>
    /// Indicates the item class of an item master data
    /// </summary>
    [Guid("A424D375-5188-452A-9B11-ADEB311D201B")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ItemClassEnum")]
    public enum ItemClassEnum
    {
        /// <summary>
        /// Service
        /// </summary>
        itcService = 1,
        /// <summary>
        /// Material
        /// </summary>
        itcMaterial = 2
    }

    /// <summary>
    /// Indicates the inventory item type
    /// </summary>
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ItemTypeEnum")]
    [Guid("3B3F613B-86F2-488D-99EC-59AC78350D83")]
    public enum ItemTypeEnum
    {
        /// <summary>
        /// Unlike ItemClassEnum just above, whose members are 1 and 2 so that its default value 0
        /// has no name, this enum starts at 0. itItems is 0 and itFixedAssets is 3.
        /// </summary>
        itItems,
        itLabor,
        itTravel,
        itFixedAssets
    }

    /// <summary>
    /// enumerates the type of UoM.
    /// </summary>
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ItemUoMTypeEnum")]
    [Guid("0DE7FA96-EF04-4108-8D30-AA0337D7C593")]
    public enum ItemUoMTypeEnum
    {
        /// <summary>
        /// iutPurchasing is 0, iutSales is 1 and iutInventory is 2.
        /// </summary>
        iutPurchasing,
        iutSales,
        iutInventory
    }

    /// <summary>
    /// enumerates the service data interfaces of the Journal Entry Document Type service.
    /// </summary>
    [Guid("F9F2B8A0-71E8-4C4A-AE32-540EB7BEF9F7")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.JournalEntryDocumentTypeServiceDataInterfaces")]
    public enum JournalEntryDocumentTypeServiceDataInterfaces
    {
        /// <summary>
        /// Three values, 0 to 2, in the entity, collection, params pattern.
        /// </summary>
        jedtsJournalEntryDocumentType,
        jedtsJournalEntryDocumentTypeParamsCollection,
        jedtsJournalEntryDocumentTypeParams
    }

    /// <summary>
    /// No XML summary; the numeric mapping follows declaration order.
    /// </summary>
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.KPITypeEnum")]
    [Guid("D12070D5-96E5-449E-9FFF-D0152D00B39F")]
    public enum KPITypeEnum
    {
        /// <summary>
        /// asSingle is 0, asQuarterly is 1, asMonthly is 2 and asMultiple is 3.
        /// </summary>
        asSingle,
        asQuarterly,
        asMonthly,
        asMultiple
    }

    [Guid("CA3FDE82-6A34-40A6-B6A6-FA19A351172C")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.KPIsServiceDataInterfaces")]
    public enum KPIsServiceDataInterfaces
    {
        /// <summary>
        /// kpisKPI is 0, kpisKPIsParams is 1 and kpisKPIParams is 2; the two later names differ by
        /// one letter.
        /// </summary>
        kpisKPI,
        kpisKPIsParams,
        kpisKPIParams
    }

    /// <summary>
    /// Indicates the type of a landed cost/revenue.
    /// </summary>
    [Guid("27E1A9EC-BB7A-49F5-A290-B6ED35F01D2C")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.LCCostTypeEnum")]
    public enum LCCostTypeEnum
    {
        /// <summary>
        /// asLegalCosts here is 2, while LandedCostAllocationByEnum below has a similar asLegalCost
        /// at 6. They are different types with different numbers, so they can't be swapped by name
        /// or by value.
        /// </summary>
        asFixedCosts,
        asVariableCosts,
        asLegalCosts
    }

    /// <summary>
    /// Indicates the allocation method of expenses.
    /// </summary>
    [Guid("480081ED-92F8-49B3-968C-143A173AB8D0")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.LandedCostAllocationByEnum")]
    public enum LandedCostAllocationByEnum
    {
        /// <summary>
        /// Seven members numbered 0 to 6. For example, asWeight is 3 and asEqual is 5.
        /// </summary>
        asCashValueBeforeCustoms,
        asCashValueAfterCustoms,
        asQuantity,
        asWeight,
        asVolume,
        asEqual,
        asLegalCost
    }

    /// <summary>
    /// enumerates the Base Document Type.
    /// </summary>
    [Guid("E8A13197-568A-4D2A-98C0-38F67F1F6023")]
    [TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.LandedCostBaseDocumentTypeEnum")]
    public enum LandedCostBaseDocumentTypeEnum
    {
        /// <summary>
        /// asDefault is 0 and asEmpty is 1, the same start as InvBaseDocTypeEnum. After that the
        /// members differ, ending with asPurchaseInvoice at 4.
        /// </summary>
        asDefault,
        asEmpty,
        asGoodsReceiptPO,
        asLandedCosts,
        asPurchaseInvoice
    }
}
