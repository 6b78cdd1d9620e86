/*
 * Declares the contract for one warehouse record. Most members are settable strings: address text
 * and a long run of account codes. Yes/no settings use BoYesNoEnum, and several bin and allocation
 * settings use their own enums. A caller can load a record with GetByKey, change its properties,
 * and save it with Add, Update or Remove, none of which takes arguments. The record can be written
 * out as XML through SaveXML, GetAsXML or SaveToFile. The interface extends IDisposable, so every
 * instance has a Dispose method that the holder should call when finished with it.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface Warehouses : System.IDisposable, IBaseSap
    {
        
        /// <summary>
        /// Street, ZipCode, City, State, Country, County, Block, StreetNo and BuildingFloorRoom
        /// hold address text as free strings, and this interface sets no length or format on them.
        /// </summary>
        string Street
        {
            get;
            set;
        }
        
        /// <summary>
        /// Each property whose name ends in Account, Acc or Act, together with CostOfGoodsSold and
        /// ExemptedCredits, carries an account code as a string, and nothing here checks that the
        /// code exists.
        /// </summary>
        string StockInflationOffsetAccount
        {
            get;
            set;
        }
        
        string ZipCode
        {
            get;
            set;
        }
        
        string DecreasingAccount
        {
            get;
            set;
        }
        
        string PurchaseAccount
        {
            get;
            set;
        }
        
        string EURevenuesAccount
        {
            get;
            set;
        }
        
        string ReturningAccount
        {
            get;
            set;
        }
        
        string ShippedGoodsAccount
        {
            get;
            set;
        }
        
        string StockInflationAdjustAccount
        {
            get;
            set;
        }
        
        /// <summary>
        /// Yes/no settings such as this one are typed BoYesNoEnum rather than bool, so callers
        /// assign an enum member instead of true or false.
        /// </summary>
        CylaLia.BaseLayer.DI.BoYesNoEnum AllowUseTax
        {
            get;
            set;
        }
        
        string CostInflationAccount
        {
            get;
            set;
        }
        
        string ForeignExpensesAccount
        {
            get;
            set;
        }
        
        string EUExpensesAccount
        {
            get;
            set;
        }
        
        string CostInflationOffsetAccount
        {
            get;
            set;
        }
        
        string ExpensesClearingAccount
        {
            get;
            set;
        }
        
        string PurchaseReturningAccount
        {
            get;
            set;
        }
        
        string VATInRevenueAccount
        {
            get;
            set;
        }
        
        string FederalTaxID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Location is an int, as are BusinessPlaceID, Storekeeper and DefaultBin, so these take
        /// numbers rather than text codes.
        /// </summary>
        int Location
        {
            get;
            set;
        }
        
        string Block
        {
            get;
            set;
        }
        
        string ExpenseAccount
        {
            get;
            set;
        }
        
        string DecreaseGLAccount
        {
            get;
            set;
        }
        
        string RevenuesAccount
        {
            get;
            set;
        }
        
        string TaxGroup
        {
            get;
            set;
        }
        
        string ExemptRevenuesAccount
        {
            get;
            set;
        }
        
        string PurchaseOffsetAccount
        {
            get;
            set;
        }
        
        string CostOfGoodsSold
        {
            get;
            set;
        }
        
        /// <summary>
        /// WarehouseCode is a settable string, while InternalKey further down is an int that has
        /// only a getter.
        /// </summary>
        string WarehouseCode
        {
            get;
            set;
        }
        
        string State
        {
            get;
            set;
        }
        
        string City
        {
            get;
            set;
        }
        
        string PriceDifferencesAccount
        {
            get;
            set;
        }
        
        string VarianceAccount
        {
            get;
            set;
        }
        
        string Country
        {
            get;
            set;
        }
        
        string IncreaseGLAccount
        {
            get;
            set;
        }
        
        string ExchangeRateDifferencesAccount
        {
            get;
            set;
        }
        
        string WIPMaterialAccount
        {
            get;
            set;
        }
        
        string WarehouseName
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum DropShip
        {
            get;
            set;
        }
        
        string WIPMaterialVarianceAccount
        {
            get;
            set;
        }
        
        string TransfersAcc
        {
            get;
            set;
        }
        
        /// <summary>
        /// With no setter, InternalKey can be read but never assigned through this interface.
        /// </summary>
        int InternalKey
        {
            get;
        }
        
        string ForeignRevenuesAcc
        {
            get;
            set;
        }
        
        string BuildingFloorRoom
        {
            get;
            set;
        }
        
        string County
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum Nettable
        {
            get;
            set;
        }
        
        string IncreasingAcc
        {
            get;
            set;
        }
        
        string ExpenseOffsetingAct
        {
            get;
            set;
        }
        
        string GoodsClearingAcc
        {
            get;
            set;
        }
        
        string StockAccount
        {
            get;
            set;
        }
        
        /// <summary>
        /// UserFields and Browser have only getters, so callers can use the returned objects but
        /// cannot swap in different ones through this interface.
        /// </summary>
        CylaLia.BaseLayer.DI.UserFields UserFields
        {
            get;
        }
        
        CylaLia.BaseLayer.DI.DataBrowser Browser
        {
            get;
        }
        
        int BusinessPlaceID
        {
            get;
            set;
        }
        
        string PurchaseCreditAcc
        {
            get;
            set;
        }
        
        string EUPurchaseCreditAcc
        {
            get;
            set;
        }
        
        string ForeignPurchaseCreditAcc
        {
            get;
            set;
        }
        
        string SalesCreditAcc
        {
            get;
            set;
        }
        
        string SalesCreditEUAcc
        {
            get;
            set;
        }
        
        string ExemptedCredits
        {
            get;
            set;
        }
        
        string SalesCreditForeignAcc
        {
            get;
            set;
        }
        
        string NegativeInventoryAdjustmentAccount
        {
            get;
            set;
        }
        
        string WHShipToName
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum Excisable
        {
            get;
            set;
        }
        
        string WHIncomingCenvatAccount
        {
            get;
            set;
        }
        
        string WHOutgoingCenvatAccount
        {
            get;
            set;
        }
        
        string StockInTransitAccount
        {
            get;
            set;
        }
        
        string WipOffsetProfitAndLossAccount
        {
            get;
            set;
        }
        
        string InventoryOffsetProfitAndLossAccount
        {
            get;
            set;
        }
        
        string AddressType
        {
            get;
            set;
        }
        
        string StreetNo
        {
            get;
            set;
        }
        
        int Storekeeper
        {
            get;
            set;
        }
        
        string Shipper
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum ManageSerialAndBatchNumbers
        {
            get;
            set;
        }
        
        string GlobalLocationNumber
        {
            get;
            set;
        }
        
        /// <summary>
        /// EnableBinLocations, BinLocCodeSeparator, DefaultBin and DefaultBinEnforced are four
        /// independent properties, and nothing in this interface ties DefaultBin to the flag being
        /// set.
        /// </summary>
        CylaLia.BaseLayer.DI.BoYesNoEnum EnableBinLocations
        {
            get;
            set;
        }
        
        string BinLocCodeSeparator
        {
            get;
            set;
        }
        
        int DefaultBin
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum DefaultBinEnforced
        {
            get;
            set;
        }
        
        /// <summary>
        /// AutoAllocOnIssue and the receipt settings below are typed with BoDocWhsAutoIssueMethod,
        /// ReceivingBinLocationsMethodEnum, AutoAllocOnReceiptMethodEnum and
        /// ReceivingUpToMethodEnum, so only members of those enums can be assigned.
        /// </summary>
        CylaLia.BaseLayer.DI.BoDocWhsAutoIssueMethod AutoAllocOnIssue
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum EnableReceivingBinLocations
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.ReceivingBinLocationsMethodEnum ReceivingBinLocationsBy
        {
            get;
            set;
        }
        
        string PurchaseBalanceAccount
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum Inactive
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum RestrictReceiptToEmptyBinLocation
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum ReceiveUpToMaxQuantity
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.AutoAllocOnReceiptMethodEnum AutoAllocOnReceipt
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum ReceiveUpToMaxWeight
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.ReceivingUpToMethodEnum ReceiveUpToMethod
        {
            get;
            set;
        }
        
        string TaxOffice
        {
            get;
            set;
        }
        
        string AddressName2
        {
            get;
            set;
        }
        
        string AddressName3
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum External
        {
            get;
            set;
        }
        
        /// <summary>
        /// Add, Update and Remove take no arguments, so they work from the values already held by
        /// this object. Each reports back through an int whose meaning this interface does not
        /// define.
        /// </summary>
        int Add();
        
        int Update();
        
        int Remove();
        
        /// <summary>
        /// GetByKey takes a warehouse code string and reports through a bool, which callers should
        /// check before relying on the property values.
        /// </summary>
        bool GetByKey(string WhsCode);
        
        /// <summary>
        /// FileName is passed by ref, so the caller must supply an assignable string variable, and
        /// the implementation can write a different value back into it.
        /// </summary>
        void SaveXML(ref string FileName);
        
        /// <summary>
        /// GetAsXML returns the XML as a string instead of writing a file. SaveToFile, unlike
        /// SaveXML, takes its file name by value.
        /// </summary>
        string GetAsXML();
        
        void SaveToFile(string FileName);
    }
}
