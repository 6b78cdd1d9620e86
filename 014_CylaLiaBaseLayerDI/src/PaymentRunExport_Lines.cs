/*
 * Declares the detail rows of a payment run export as a single row-shaped object: Count gives the
 * number of rows, SetCurrentLine picks a row, and the read-only properties describe the document
 * paid in that row.
 */
using System;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface PaymentRunExport_Lines : IDisposable, IBaseSap
    {
        int Count { get; }
        int RowNumber { get; }
        /// <summary>
        /// The row properties take no index argument, so reading a different row requires another
        /// SetCurrentLine call first.
        /// </summary>
        void SetCurrentLine(int LineNum);
        DateTime DateOfPaymentRun { get; }
        string PaymentWizardCode { get; }
        string VendorNumber { get; }
        string CustomerNumber { get; }
        string PaymentMeans { get; }
        int PaymentDocNum { get; }
        DateTime FiscalYear { get; }
        string VendorRefNum { get; }
        int DocumentObjectType { get; }
        DateTime DocumentPostingDate { get; }
        DateTime DocumentTaxDate { get; }
        string BPDebitPayableAccount { get; }
        string DocumentCurrency { get; }
        double DocumentRate { get; }
        /// <summary>
        /// The document total and the tax amount each come with an FC twin.
        /// </summary>
        double DocumentTotal { get; }
        double DocumentTotalFC { get; }
        double DocumentTaxAmount { get; }
        double DocumentTaxAmountFC { get; }
        string DocumentRemarks { get; }
        int DocumentPaymentTerms { get; }
        string PaymentDocReference { get; }
        string DocumentLocalCurrency { get; }
        int PaymentTermsPeriod { get; }
        string DocumentObjectTypeEx { get; }
        int DocumentNumber { get; }
        int PaymentNumber { get; }
        int PaymentOrderNum { get; }
        string FreeText1 { get; }
        string FreeText2 { get; }
        string FreeText3 { get; }
    }
}
