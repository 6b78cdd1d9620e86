using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Wrapper over the ERP's posting-period account settings. Almost every member is an account
    /// code held as a string, so a mistyped code is not caught at compile time. The From/To pairs
    /// for posting, due and document dates are independent setters; nothing here keeps From before
    /// To. The XML methods serialise or load the whole object in one step.
    /// </summary>
    [SAP]
    public interface PeriodCategory : System.IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// BeginningofFinancialYear
        /// </summary>
        System.DateTime BeginningofFinancialYear { get; set; }

        /// <summary>
        /// DebitorsFollowUpAccount
        /// </summary>
        string DebitorsFollowUpAccount { get; set; }

        /// <summary>
        /// PeriodName
        /// </summary>
        string PeriodName { get; set; }

        /// <summary>
        /// AccountforOutgoingChecks
        /// </summary>
        string AccountforOutgoingChecks { get; set; }

        /// <summary>
        /// AccountforCashReceipt
        /// </summary>
        string AccountforCashReceipt { get; set; }

        /// <summary>
        /// CustomersDeductionatSource
        /// </summary>
        string CustomersDeductionatSource { get; set; }

        /// <summary>
        /// CommissionAccountDefault
        /// </summary>
        string CommissionAccountDefault { get; set; }

        /// <summary>
        /// PurchaseTax
        /// </summary>
        string PurchaseTax { get; set; }

        /// <summary>
        /// ForeignAccountsReceivables
        /// </summary>
        string ForeignAccountsReceivables { get; set; }

        /// <summary>
        /// CreditorsFollowUpAccount
        /// </summary>
        string CreditorsFollowUpAccount { get; set; }

        /// <summary>
        /// OutgoingChecksAccount
        /// </summary>
        string OutgoingChecksAccount { get; set; }

        /// <summary>
        /// OutgoingCashAccount
        /// </summary>
        string OutgoingCashAccount { get; set; }

        /// <summary>
        /// AccountforCreditMemoPayme
        /// </summary>
        string AccountforCreditMemoPayme { get; set; }

        /// <summary>
        /// InputTaxAccount
        /// </summary>
        string InputTaxAccount { get; set; }

        /// <summary>
        /// TaxDefinition
        /// </summary>
        string TaxDefinition { get; set; }

        /// <summary>
        /// WithholodingTax
        /// </summary>
        string WithholodingTax { get; set; }

        /// <summary>
        /// OpeningBalancesAccount
        /// </summary>
        string OpeningBalancesAccount { get; set; }

        /// <summary>
        /// DefaultSaleAccount
        /// </summary>
        string DefaultSaleAccount { get; set; }

        /// <summary>
        /// TaxExemptRevenuesDefault
        /// </summary>
        string TaxExemptRevenuesDefault { get; set; }

        /// <summary>
        /// ExpenseAccountDefault
        /// </summary>
        string ExpenseAccountDefault { get; set; }

        /// <summary>
        /// RevenuesAccountForeign
        /// </summary>
        string RevenuesAccountForeign { get; set; }

        /// <summary>
        /// SalesRevenueEU
        /// </summary>
        string SalesRevenueEU { get; set; }

        /// <summary>
        /// ExpensesAccountForeign
        /// </summary>
        string ExpensesAccountForeign { get; set; }

        /// <summary>
        /// RateDifferencesDefaultAcc
        /// </summary>
        string RateDifferencesDefaultAcc { get; set; }

        /// <summary>
        /// DecreaseGLAcc
        /// </summary>
        string DecreaseGLAcc { get; set; }

        /// <summary>
        /// ReconciliationDifference
        /// </summary>
        string ReconciliationDifference { get; set; }

        /// <summary>
        /// AcountforOpeningWHBalance
        /// </summary>
        string AcountforOpeningWHBalance { get; set; }

        /// <summary>
        /// APCashDiscountAccount
        /// </summary>
        string APCashDiscountAccount { get; set; }

        /// <summary>
        /// APLossCashDiscountAccount
        /// </summary>
        string APLossCashDiscountAccount { get; set; }

        /// <summary>
        /// APLossRealizedExchangeDif
        /// </summary>
        string APLossRealizedExchangeDif { get; set; }

        /// <summary>
        /// ARCashDiscountAccount
        /// </summary>
        string ARCashDiscountAccount { get; set; }

        /// <summary>
        /// ARLossRealizedExchangeDi
        /// </summary>
        string ARLossRealizedExchangeDi { get; set; }

        /// <summary>
        /// RoundingAccount
        /// </summary>
        string RoundingAccount { get; set; }

        /// <summary>
        /// APGainRealizedExchngeDif
        /// </summary>
        string APGainRealizedExchngeDif { get; set; }

        /// <summary>
        /// ARGainRealizedExchngeDif
        /// </summary>
        string ARGainRealizedExchngeDif { get; set; }

        /// <summary>
        /// IncreaseGLAccount
        /// </summary>
        string IncreaseGLAccount { get; set; }

        /// <summary>
        /// SalesReturns
        /// </summary>
        string SalesReturns { get; set; }

        /// <summary>
        /// CostOfGoodsSold
        /// </summary>
        string CostOfGoodsSold { get; set; }

        /// <summary>
        /// AllocationAcc
        /// </summary>
        string AllocationAcc { get; set; }

        /// <summary>
        /// VarianceAcc
        /// </summary>
        string VarianceAcc { get; set; }

        /// <summary>
        /// PriceDifferenceAccount
        /// </summary>
        string PriceDifferenceAccount { get; set; }

        /// <summary>
        /// CustomerDownPaymentsAccount
        /// </summary>
        string CustomerDownPaymentsAccount { get; set; }

        /// <summary>
        /// VendorDownPaymentsAccount
        /// </summary>
        string VendorDownPaymentsAccount { get; set; }

        /// <summary>
        /// BillofExchangeAccountsRece
        /// </summary>
        string BillofExchangeAccountsRece { get; set; }

        /// <summary>
        /// CustBillofExchangeonC
        /// </summary>
        string CustBillofExchangeonC { get; set; }

        /// <summary>
        /// CustomerBillofExchangePres
        /// </summary>
        string CustomerBillofExchangePres { get; set; }

        /// <summary>
        /// CustomerBillofExchngeDisc
        /// </summary>
        string CustomerBillofExchngeDisc { get; set; }

        /// <summary>
        /// CustomerUnpaidBoE
        /// </summary>
        string CustomerUnpaidBoE { get; set; }

        /// <summary>
        /// BoEAccountsPayable
        /// </summary>
        string BoEAccountsPayable { get; set; }

        /// <summary>
        /// BoEAccountsPayable2
        /// </summary>
        string BoEAccountsPayable2 { get; set; }

        /// <summary>
        /// CustomerDoubtfulDebtsAcct
        /// </summary>
        string CustomerDoubtfulDebtsAcct { get; set; }

        /// <summary>
        /// VendorDoubtfulDebtsAcct
        /// </summary>
        string VendorDoubtfulDebtsAcct { get; set; }

        /// <summary>
        /// PurchaseAccount
        /// </summary>
        string PurchaseAccount { get; set; }

        /// <summary>
        /// PurchaseReturnAccount
        /// </summary>
        string PurchaseReturnAccount { get; set; }

        /// <summary>
        /// PurchaseOffsetAccount
        /// </summary>
        string PurchaseOffsetAccount { get; set; }

        /// <summary>
        /// EOYControlAccount
        /// </summary>
        string EOYControlAccount { get; set; }

        /// <summary>
        /// ExchangeRateDifferencesAcct
        /// </summary>
        string ExchangeRateDifferencesAcct { get; set; }

        /// <summary>
        /// GoodsClearingAcc
        /// </summary>
        string GoodsClearingAcc { get; set; }

        /// <summary>
        /// ExpenseClearingAccount
        /// </summary>
        string ExpenseClearingAccount { get; set; }

        /// <summary>
        /// ExpenseOffsetAccount
        /// </summary>
        string ExpenseOffsetAccount { get; set; }

        /// <summary>
        /// CostofSaleRevaluationAcct
        /// </summary>
        string CostofSaleRevaluationAcct { get; set; }

        /// <summary>
        /// RepomoAccount
        /// </summary>
        string RepomoAccount { get; set; }

        /// <summary>
        /// WIPMaterialVarianceAccount
        /// </summary>
        string WIPMaterialVarianceAccount { get; set; }

        /// <summary>
        /// DownPaymentVATAcctSale
        /// </summary>
        string DownPaymentVATAcctSale { get; set; }

        /// <summary>
        /// DownPaymentVATAcctPurch
        /// </summary>
        string DownPaymentVATAcctPurch { get; set; }

        /// <summary>
        /// DownPaymentSClearingAcct
        /// </summary>
        string DownPaymentSClearingAcct { get; set; }

        /// <summary>
        /// DownPaymentPClearingAcct
        /// </summary>
        string DownPaymentPClearingAcct { get; set; }

        /// <summary>
        /// ExpenseVarianceAccount
        /// </summary>
        string ExpenseVarianceAccount { get; set; }

        /// <summary>
        /// CostofSaleRevOffsetAcct
        /// </summary>
        string CostofSaleRevOffsetAcct { get; set; }

        /// <summary>
        /// EUExpenseAccount
        /// </summary>
        string EUExpenseAccount { get; set; }

        /// <summary>
        /// StockAccount
        /// </summary>
        string StockAccount { get; set; }

        /// <summary>
        /// InventoryOffsetIncrease
        /// </summary>
        string InventoryOffsetIncrease { get; set; }

        /// <summary>
        /// InventoryOffsetDecrease
        /// </summary>
        string InventoryOffsetDecrease { get; set; }

        /// <summary>
        /// VendorAssetsAccount
        /// </summary>
        string VendorAssetsAccount { get; set; }

        /// <summary>
        /// StockRevaluationAccount
        /// </summary>
        string StockRevaluationAccount { get; set; }

        /// <summary>
        /// StockRevaluationOffsetAcct
        /// </summary>
        string StockRevaluationOffsetAcct { get; set; }

        /// <summary>
        /// WIPMaterialAccount
        /// </summary>
        string WIPMaterialAccount { get; set; }

        /// <summary>
        /// InvoicePaymentBP
        /// </summary>
        string InvoicePaymentBP { get; set; }

        /// <summary>
        /// GLRevaluationOffsetAccount
        /// </summary>
        string GLRevaluationOffsetAccount { get; set; }

        /// <summary>
        /// OverpaymentsAPAccount
        /// </summary>
        string OverpaymentsAPAccount { get; set; }

        /// <summary>
        /// UnderpaymentsAPAccount
        /// </summary>
        string UnderpaymentsAPAccount { get; set; }

        /// <summary>
        /// OverpaymentsARAccount
        /// </summary>
        string OverpaymentsARAccount { get; set; }

        /// <summary>
        /// UnderpaymentsARAccount
        /// </summary>
        string UnderpaymentsARAccount { get; set; }
        /// <summary>
        /// Sub Period - Sub Period Type
        /// </summary>
        BoSubPeriodTypeEnum SubPeriodType { get; set; }

        /// <summary>
        /// Sub Period - Number of Sub Periods
        /// </summary>
        int NumberOfPeriods { get; set; }

        /// <summary>
        /// PeriodCategory
        /// </summary>
        string PeriodCategory { get; set; }

        /// <summary>
        /// PurchaseCreditAcc
        /// </summary>
        string PurchaseCreditAcc { get; set; }

        /// <summary>
        /// EUPurchaseCreditAcc
        /// </summary>
        string EUPurchaseCreditAcc { get; set; }

        /// <summary>
        /// ForeignPurchaseCreditAcc
        /// </summary>
        string ForeignPurchaseCreditAcc { get; set; }

        /// <summary>
        /// SalesCreditAcc
        /// </summary>
        string SalesCreditAcc { get; set; }

        /// <summary>
        /// SalesCreditEUAcc
        /// </summary>
        string SalesCreditEUAcc { get; set; }

        /// <summary>
        /// ExemptedCredits
        /// </summary>
        string ExemptedCredits { get; set; }

        /// <summary>
        /// SalesCreditForeignAcc
        /// </summary>
        string SalesCreditForeignAcc { get; set; }

        /// <summary>
        /// FromPostingDate
        /// </summary>
        System.DateTime FromPostingDate { get; set; }

        /// <summary>
        /// ToPostingDate
        /// </summary>
        System.DateTime ToPostingDate { get; set; }

        /// <summary>
        /// FromDueDate
        /// </summary>
        System.DateTime FromDueDate { get; set; }

        /// <summary>
        /// ToDueDate
        /// </summary>
        System.DateTime ToDueDate { get; set; }

        /// <summary>
        /// FromDocumentDate
        /// </summary>
        System.DateTime FromDocumentDate { get; set; }

        /// <summary>
        /// ToDocumentDate
        /// </summary>
        System.DateTime ToDocumentDate { get; set; }

        /// <summary>
        /// OutgoingTaxAccount
        /// </summary>
        string OutgoingTaxAccount { get; set; }


        /// <summary>
        /// The members from here down carry no doc comments, unlike those above. They are still
        /// part of the contract, so any implementer must supply every one of them.
        /// </summary>
        string NegativeInventoryAdjustmentAccount { get; set; }

        /// <summary>
        /// Plain integer, separate from BeginningofFinancialYear above. Nothing here keeps the two
        /// consistent, so callers that set one should check the other.
        /// </summary>
        int FinancialYear { get; set; }

        string SelfInvoiceRevenueAccount { get; set; }

        string SelfInvoiceExpenseAccount { get; set; }

        string StockInTransitAccount { get; set; }

        string EUAccountsReceivable { get; set; }

        string EUAccountsPayable { get; set; }

        string SalesDownPaymentInterimAccount { get; set; }

        string PurchaseDownPaymentInterimAccount { get; set; }

        string WipOffsetProfitAndLossAccount { get; set; }

        string InventoryOffsetProfitAndLossAccount { get; set; }

        string DunningInterestAccount { get; set; }

        string DunningFeeAccount { get; set; }

        string ARGainRealizedConversionDiff { get; set; }

        string ARLossRealizedConversionDiff { get; set; }

        string APGainRealizedConversionDiff { get; set; }

        string APLossRealizedConversionDiff { get; set; }

        string GLGainRealizedConversionDiff { get; set; }

        string GLLossRealizedConversionDiff { get; set; }

        /// <summary>
        /// Get-only, so callers change the mapping through the returned collection rather than by
        /// assigning a new one.
        /// </summary>
        WIPMappingCollection WIPMappingCollection { get; }

        /// <summary>
        /// The four interim accounts here are string account codes like the rest; the AR and AP
        /// pairs are set separately.
        /// </summary>
        string ARExRateInterim { get; set; }

        string APExRateInterim { get; set; }

        string ARCashDiscountInterim { get; set; }

        string APCashDiscountInterim { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// Method ToXMLFile
        /// </summary>
        void ToXMLFile(string bstrFileName);

        /// <summary>
        /// Method ToXMLString
        /// </summary>
        string ToXMLString();

        /// <summary>
        /// Method GetXMLSchema
        /// </summary>
        string GetXMLSchema();

        /// <summary>
        /// Method FromXMLFile
        /// </summary>
        void FromXMLFile(string bstrFileName);

        /// <summary>
        /// Method FromXMLString
        /// </summary>
        void FromXMLString(string bstrXML);
        #endregion
    }
}
