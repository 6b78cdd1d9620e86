/*
 * Maps document kinds to fixed int codes assigned explicitly rather than by position, so
 * reordering members never changes a stored value.
 */
namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// No member has the value 0, so default(PMDocumentTypeEnum) or an unset field matches no named
    /// kind; casting an unlisted int also succeeds silently, and Enum.IsDefined is needed to check.
    /// </summary>
    public enum PMDocumentTypeEnum : int
    {
        
        pmdt_ARInvoice = 13,
        
        pmdt_ARCreditMemo = 14,
        
        pmdt_Delivery = 15,
        
        pmdt_Return = 16,
        
        pmdt_SalesOrder = 17,
        
        pmdt_APInvoice = 18,
        
        pmdt_APCreditMemo = 19,
        
        pmdt_GoodsReceiptPO = 20,
        
        pmdt_GoodsReturn = 21,
        
        pmdt_PurchaseOrder = 22,
        
        pmdt_SalesQuotation = 23,
        
        pmdt_ManualJournalEntry = 30,
        
        pmdt_GoodsReceipt = 59,
        
        pmdt_GoodsIssue = 60,
        
        pmdt_APCorrectionInvoice = 163,
        
        pmdt_APCorrectionInvoiceReversal = 164,
        
        pmdt_ARCorrectionInvoice = 165,
        
        pmdt_ARCorrectionInvoiceReversal = 166,
        
        pmdt_ServiceCall = 191,
        
        pmdt_ARDownPaymentInvoice = 203,
        
        pmdt_APDownPaymentInvoice = 204,
        
        pmdt_ARReserveInvoice = 13002,
        
        pmdt_APReserveInvoice = 18002,
        
        pmdt_ARDownPaymentRequest = 203002,
        
        pmdt_APDownPaymentRequest = 204002,
        
        /// <summary>
        /// This largest code still fits in the int backing type, whose maximum is 2147483647.
        /// </summary>
        pmdt_PurchaseQuotation = 540000006,
    }
}
