/*
 * Master-data object for an item group. It exposes about forty account fields as plain strings,
 * along with planning, procurement, inventory-system and order settings, a read-only Number and
 * default UoM values. Per-warehouse settings live in the WarehouseInfo sub-collection. Add, Update
 * and Remove persist the group and return an int, GetByKey selects one by group code and returns a
 * bool, and several methods export it as XML. A Browser is also exposed.
 */
using System;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    [Log]
    [SAP]
    public interface ItemGroups : IDisposable, CylaLia.BaseLayer.IBaseSap
    {

        #region Class attributes


        string PriceDifferencesAccount {get; set; }
        string StockInflationAdjustAccount {get; set; }
        double MinimumOrderQuantity {get; set; }
        int OrderInterval {get; set; }
        string ExchangeRateDifferencesAccount {get; set; }
        string IncreasingAccount {get; set; }
        string StockInflationOffsetAccount {get; set; }
        CylaLia.BaseLayer.DI.BoProcurementMethod ProcurementMethod {get; set; }
        string PurchaseOffsetAccount {get; set; }
        CylaLia.BaseLayer.DI.BoInventorySystem InventorySystem {get; set; }
        string WIPMaterialVarianceAccount {get; set; }
        CylaLia.BaseLayer.DI.BoPlanningSystem PlanningSystem {get; set; }
        string PurchaseAccount {get; set; }
        string ReturningAccount {get; set; }
        string CostInflationAccount {get; set; }
        string ExpensesAccount {get; set; }
        string RevenuesAccount {get; set; }
        string TransfersAccount {get; set; }
        int LeadTime {get; set; }
        double OrderMultiple {get; set; }
        string CostInflationOffsetAccount {get; set; }
        string InventoryAccount {get; set; }
        string DecreaseGLAccount {get; set; }
        /// <summary>
        /// Number has no setter, so a group's code cannot be assigned through this interface.
        /// </summary>
        int Number {get; }
        string GoodsClearingAccount {get; set; }
        string IncreaseGLAccount {get; set; }
        string ForeignRevenuesAccount {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum Alert {get; set; }
        string WIPMaterialAccount {get; set; }
        string ShippedGoodsAccount {get; set; }
        string ExemptRevenuesAccount {get; set; }
        string DecreasingAccount {get; set; }
        string VATInRevenueAccount {get; set; }
        string VarianceAccount {get; set; }
        string EUExpensesAccount {get; set; }
        string ForeignExpensesAccount {get; set; }
        int CycleCode {get; set; }
        string CostAccount {get; set; }
        string EURevenuesAccount {get; set; }
        string PAReturnAccount {get; set; }
        string GroupName {get; set; }
        CylaLia.BaseLayer.DI.UserFields UserFields {get; }
        /// <summary>
        /// Browser and UserFields are get-only handles owned by the group object.
        /// </summary>
        DataBrowser Browser {get; }
        string ExpenseClearingAct {get; set; }
        string PurchaseCreditAcc {get; set; }
        string EUPurchaseCreditAcc {get; set; }
        string ForeignPurchaseCreditAcc {get; set; }
        string SalesCreditAcc {get; set; }
        string SalesCreditEUAcc {get; set; }
        string ExemptedCredits {get; set; }
        string SalesCreditForeignAcc {get; set; }
        string ExpenseOffsetAccount {get; set; }
        string NegativeInventoryAdjustmentAccount {get; set; }
        string WHIncomingCenvatAccount {get; set; }
        string WHOutgoingCenvatAccount {get; set; }
        string StockInTransitAccount {get; set; }
        string WipOffsetProfitAndLossAccount {get; set; }
        string InventoryOffsetProfitAndLossAccount {get; set; }
        int ToleranceDays {get; set; }
        /// <summary>
        /// Per-warehouse rows for this group, navigated with
        /// ItemGroups_WarehouseInfo.SetCurrentLine.
        /// </summary>
        CylaLia.BaseLayer.DI.ItemGroups_WarehouseInfo WarehouseInfo { get; }
        int DefaultUoMGroup {get; set; }
        int DefaultInventoryUoM {get; set; }
        string PurchaseBalanceAccount {get; set; }
        CylaLia.BaseLayer.DI.BoMRPComponentWarehouse ComponentWarehouse {get; set; }
        /// <summary>
        /// ItemClassEnum has no zero member, so this property should be given itcService or
        /// itcMaterial.
        /// </summary>
        CylaLia.BaseLayer.DI.ItemClassEnum ItemClass {get; set; }
        CylaLia.BaseLayer.DI.BoYesNoEnum RawMaterial {get; set; }

        #endregion
        #region Class Functions


        int Add();
        int Update();
        int Remove();
        /// <summary>
        /// Returns only a bool, and no group object comes back. A false result should be checked
        /// before the group's properties are relied on.
        /// </summary>
        bool GetByKey(int GroupCode);
        /// <summary>
        /// FileName is passed by ref, so the caller must supply a variable, not a literal, and that
        /// variable may be changed by the call. SaveToFile below takes its name by value.
        /// </summary>
        void SaveXML(ref string FileName);
        string GetAsXML();
        void SaveToFile(string FileName);
        #endregion
    }//class
}//namespace
