/*
 * Models one advanced G/L account rule as a disposable object. It has an identity that callers can
 * only read, and matching criteria: period, date ranges, item, item group, warehouse, business
 * partner group and type, tax ID, and ship-to country and state. It also holds a long list of
 * account codes as strings, plus XML conversion methods. GLAccountAdvancedRulesService returns it
 * from Get and takes it in Add and Update. The identifying and criteria subset appears again, all
 * settable, in GLAccountAdvancedRuleParams, which Add hands back and Get and Delete take.
 */
using System;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GLAccountAdvancedRule : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Get-only here, so a rule cannot be given its entry number through this interface; the
        /// settable copy is on GLAccountAdvancedRuleParams.
        /// </summary>
        int AbsoluteEntry { get; }
        string Period { get; set; }
        System.DateTime BeginningofFinancialYear { get; set; }
        int FinancialYear { get; set; }
        string PeriodName { get; set; }
        BoSubPeriodTypeEnum SubPeriodType { get; set; }
        int NumberOfPeriods { get; set; }
        /// <summary>
        /// Each criterion date comes as a From/To pair of System.DateTime values, and posting, due
        /// and document dates each have their own pair.
        /// </summary>
        System.DateTime FromPostingDate { get; set; }
        System.DateTime ToPostingDate { get; set; }
        System.DateTime FromDueDate { get; set; }
        System.DateTime ToDueDate { get; set; }
        System.DateTime FromDocumentDate { get; set; }
        System.DateTime ToDocumentDate { get; set; }
        string ItemCode { get; set; }
        int ItemGroup { get; set; }
        string Warehouse { get; set; }
        int BPGroup { get; set; }
        string FederalTaxID { get; set; }
        string ShipToCountry { get; set; }
        string ShipToState { get; set; }
        string Description { get; set; }
        string Code { get; set; }
        /// <summary>
        /// Takes one of the three GetGLAccountByEnum values, numbered by default C# enum ordering:
        /// gglab_General is 0, gglab_Warehouse is 1 and gglab_ItemGroup is 2.
        /// </summary>
        GetGLAccountByEnum GetGLAccountBy { get; set; }
        System.DateTime FromDate { get; set; }
        System.DateTime ToDate { get; set; }
        /// <summary>
        /// From here through WHOutgoingCenvatAccount every account is a plain string code, so
        /// nothing at the type level ties a value to an existing account.
        /// </summary>
        string ExpensesAccount { get; set; }
        string RevenuesAccount { get; set; }
        string ExemptIncomeAcc { get; set; }
        string InventoryAccount { get; set; }
        string CostAccount { get; set; }
        string TransferAccount { get; set; }
        string VarienceAccount { get; set; }
        string PriceDifferenceAcc { get; set; }
        string NegativeInventoryAdjustmentAccount { get; set; }
        string DecreasingAccount { get; set; }
        string IncreasingAccount { get; set; }
        string ReturningAccount { get; set; }
        string EURevenuesAccount { get; set; }
        string EUExpensesAccount { get; set; }
        string ForeignRevenueAcc { get; set; }
        string ForeignExpensAcc { get; set; }
        string PurchaseAcct { get; set; }
        string PAReturnAcct { get; set; }
        string PurchaseOffsetAcct { get; set; }
        string ExchangeRateDifferencesAcct { get; set; }
        string GoodsClearingAcct { get; set; }
        string GLDecreaseAcct { get; set; }
        string GLIncreaseAcct { get; set; }
        string WipAccount { get; set; }
        string WipVarianceAccount { get; set; }
        string WipOffsetProfitAndLossAccount { get; set; }
        string InventoryOffsetProfitAndLossAccount { get; set; }
        string StockInflationAdjustAccount { get; set; }
        string StockInflationOffsetAccount { get; set; }
        string CostInflationAccount { get; set; }
        string CostInflationOffsetAccount { get; set; }
        string ExpenseClearingAct { get; set; }
        string ExpenseOffsettingAccount { get; set; }
        string StockInTransitAccount { get; set; }
        string ShippedGoodsAccount { get; set; }
        string VATInRevenueAccount { get; set; }
        string SalesCreditAcc { get; set; }
        string PurchaseCreditAcc { get; set; }
        string ExemptedCredits { get; set; }
        string SalesCreditForeignAcc { get; set; }
        string ForeignPurchaseCreditAcc { get; set; }
        string SalesCreditEUAcc { get; set; }
        string EUPurchaseCreditAcc { get; set; }
        string PurchaseBalanceAccount { get; set; }
        string WHIncomingCenvatAccount { get; set; }
        string WHOutgoingCenvatAccount { get; set; }
        BoYesNoEnum IsActive { get; set; }
        BoBusinessPartnerTypes BusinessPartnerType { get; set; }
        string VatGroup { get; set; }
        string BPCode { get; set; }
        int Usage { get; set; }
        /// <summary>
        /// Five free string slots, UDF1 to UDF5, each readable and writable.
        /// </summary>
        string UDF1 { get; set; }
        string UDF2 { get; set; }
        string UDF3 { get; set; }
        string UDF4 { get; set; }
        string UDF5 { get; set; }



        /// <summary>
        /// ToXMLFile and FromXMLFile take a file name, ToXMLString returns XML text, FromXMLString
        /// takes XML text, and GetXMLSchema returns a string; the same five members recur on most
        /// data interfaces here.
        /// </summary>
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
