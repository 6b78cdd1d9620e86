/*
 * Per-warehouse data of an item. Settable fields cover stock limits, the standard average price, a
 * lock flag, a default bin and about forty account codes held as plain strings. Read-only figures
 * show in-stock, committed, ordered and counted quantities. Each row exposes user fields and an
 * ItemCycleCount object. Rows are selected with SetCurrentLine and changed with Add and Delete,
 * and Count gives how many there are.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemWarehouseInfo : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        int Count {get; }
        double MaximalStock {get; set; }
        double MinimalOrder {get; set; }
        double StandardAveragePrice {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum Locked {get; set; }
        string InventoryAccount {get; set; }
        string CostAccount {get; set; }
        string TransferAccount {get; set; }
        string RevenuesAccount {get; set; }
        string VarienceAccount {get; set; }
        string DecreasingAccount {get; set; }
        string IncreasingAccount {get; set; }
        string ReturningAccount {get; set; }
        string ExpensesAccount {get; set; }
        string EURevenuesAccount {get; set; }
        string EUExpensesAccount {get; set; }
        string ForeignRevenueAcc {get; set; }
        string ForeignExpensAcc {get; set; }
        string ExemptIncomeAcc {get; set; }
        string PriceDifferenceAcc {get; set; }
        double MinimalStock {get; set; }
        string WarehouseCode {get; set; }
        /// <summary>
        /// InStock, Committed, Ordered, CountedQuantity, WasCounted and Counted have getters only.
        /// They cannot be set here and are to be read after the row has been selected.
        /// </summary>
        double InStock { get; }
        double Committed { get; }
        double Ordered { get; }
        double CountedQuantity { get; }
        CylaLia.BaseLayer.DI.BoYesNoEnum WasCounted { get; }
        double Counted { get; }
        CylaLia.BaseLayer.DI.UserFields UserFields { get; }
        string WipVarianceAccount {get; set; }
        string ExpenseClearingAct {get; set; }
        string PurchaseCreditAcc {get; set; }
        string EUPurchaseCreditAcc {get; set; }
        string ForeignPurchaseCreditAcc {get; set; }
        string SalesCreditAcc {get; set; }
        string SalesCreditEUAcc {get; set; }
        string ExemptedCredits {get; set; }
        string SalesCreditForeignAcc {get; set; }
        string ExpenseOffsettingAccount {get; set; }
        string WipAccount {get; set; }
        string GoodsClearingAcct {get; set; }
        string ExchangeRateDifferencesAcct {get; set; }
        /// <summary>
        /// Get-only handle to this row's cycle-count settings. The settings are changed through the
        /// returned object's setters.
        /// </summary>
        CylaLia.BaseLayer.DI.ItemCycleCount ItemCycleCount { get; }
        string NegativeInventoryAdjustmentAccount {get; set; }
        string CostInflationAccount {get; set; }
        string CostInflationOffsetAccount {get; set; }
        string GLDecreaseAcct {get; set; }
        string GLIncreaseAcct {get; set; }
        string PAReturnAcct {get; set; }
        string PurchaseAcct {get; set; }
        string PurchaseOffsetAcct {get; set; }
        string ShippedGoodsAccount {get; set; }
        string StockInflationOffsetAccount {get; set; }
        string StockInflationAdjustAccount {get; set; }
        string VATInRevenueAccount {get; set; }
        string WHIncomingCenvatAccount {get; set; }
        string WHOutgoingCenvatAccount {get; set; }
        string StockInTransitAccount {get; set; }
        string WipOffsetProfitAndLossAccount {get; set; }
        string InventoryOffsetProfitAndLossAccount {get; set; }
        /// <summary>
        /// The default bin and its enforcement flag are paired the same way as on
        /// ItemGroups_WarehouseInfo.
        /// </summary>
        int DefaultBin {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum DefaultBinEnforced {get; set; }
        string PurchaseBalanceAccount {get; set; }
        /// <summary>
        /// Read-only, so a row cannot be reassigned to another item.
        /// </summary>
        string ItemCode { get; }

        #endregion
        #region Class Functions


        void Add();
        /// <summary>
        /// A row has to be selected here before its properties are read or changed, because there
        /// is no Item method or indexer.
        /// </summary>
        void SetCurrentLine(int LineNum);
        void Delete();
        #endregion
    }//class
}//namespace
