/*
 * Eighteen document types numbered 0 to 17 in declaration order, from ARInvoice at 0 to
 * PurchaseQuotation at 17; inserting a member renumbers every member after it.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BlanketAgreementDocTypeEnum
    {
        ARInvoice = 0,
        ARCreditMemo,
        Delivery,
        Return,
        SalesOrder,
        APInvoice,
        APCreditMemo,
        GoodsReceiptPO,
        GoodsReturn,
        PurchaseOrder,
        SalesQuotation,
        APCorrectionInvoice,
        APCorrectionInvoiceReversal,
        ARCorrectionInvoice,
        ARCorrectionInvoiceReversal,
        ARDownPayment,
        APDownPayment,
        PurchaseQuotation
    }
}
