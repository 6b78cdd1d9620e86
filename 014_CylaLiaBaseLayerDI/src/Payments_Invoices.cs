/*
 * Declares the paid document lines of a payment, managed with Add, Count and SetCurrentLine; each
 * line names a document by DocEntry, DocLine and InvoiceType, plus an InstallmentId.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Payments_Invoices : IDisposable, IBaseSap
    {
        void Add();
        int Count { get; }
        UserFields UserFields { get; }
        int LineNum { get; }
        void SetCurrentLine(int LineNum);
        int DocEntry { get; set; }
        double SumApplied { get; set; }
        double AppliedFC { get; set; }
        int DocLine { get; set; }
        BoRcptInvTypes InvoiceType { get; set; }
        double DiscountPercent { get; set; }
        /// <summary>
        /// PaidSum, the applied withholding tax amounts and LinkDate are read-only, whereas
        /// SumApplied and AppliedFC are set by callers.
        /// </summary>
        double PaidSum { get; }
        int InstallmentId { get; set; }
        double WitholdingTaxApplied { get; }
        double WitholdingTaxAppliedFC { get; }
        double WitholdingTaxAppliedSC { get; }
        DateTime LinkDate { get; }
        string DistributionRule { get; set; }
        string DistributionRule2 { get; set; }
        string DistributionRule3 { get; set; }
        string DistributionRule4 { get; set; }
        string DistributionRule5 { get; set; }
        /// <summary>
        /// TotalDiscount and TotalDiscountFC are settable, while TotalDiscountSC is read-only.
        /// </summary>
        double TotalDiscount { get; set; }
        double TotalDiscountFC { get; set; }
        double TotalDiscountSC { get; }
    }
}
