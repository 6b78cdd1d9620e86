/*
 * Summary record for a subproject. It holds purchase and sales totals and variances, their
 * accumulated counterparts, actual cost components, due and closing dates and an int Overdue
 * value. It can be imported from and exported to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;
    
    
    [SAP]
    public interface PMS_SummaryData : System.IDisposable, IBaseSap
    {
        int LineId { get; }
        double SubprojectBudget { get; }
        double SumOpenAmountPurchase { get; }
        double SumInvoicedAmountPurchase { get; }
        double TotalAmountPurchase { get; }
        double TotalVariancePurchase { get; }
        double VariancePerceptionPurchase { get; }
        /// <summary>
        /// The six Accum-prefixed purchase properties pair one for one with the six purchase
        /// properties above, so code reading totals must pick the plain or the accumulated set
        /// explicitly.
        /// </summary>
        double AccumSubprojectBudget { get; }
        double AccumOpenAmountPurchase { get; }
        double AccumInvoicedAmountPurchase { get; }
        double AccumTotalPurchase { get; }
        double AccumTotalVariancePurchase { get; }
        double AccumVariancePerceptionPurchase { get; }
        /// <summary>
        /// PotentialSubprojectAmount is the only member with a setter; every other figure can only
        /// be read through this interface.
        /// </summary>
        double PotentialSubprojectAmount { get; set; }
        double SumOpenAmountSales { get; }
        double SumInvoicedAmountSales { get; }
        double TotalAmountSales { get; }
        double TotalVarianceSales { get; }
        double VariancePerceptionSales { get; }
        /// <summary>
        /// The sales side follows the same pairing, and AccumPotentialSubprojectAmount stays
        /// read-only even though its plain counterpart is settable.
        /// </summary>
        double AccumPotentialSubprojectAmount { get; }
        double AccumOpenAmountSales { get; }
        double AccumInvoicedAmountSales { get; }
        double AccumTotalSales { get; }
        double AccumTotalVarianceSales { get; }
        double AccumVariancePerceptionSales { get; }
        double ActualItemComponentCost { get; }
        double ActualResourceComponentCost { get; }
        double ActualAdditionalCost { get; }
        double ActualProductCost { get; }
        double ActualByProductCost { get; }
        double TotalVariance { get; }
        System.DateTime DueDate { get; }
        System.DateTime ActualClosingDate { get; }
        int Overdue { get; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }
}
