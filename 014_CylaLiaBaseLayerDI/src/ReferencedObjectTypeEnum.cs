namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Object type of a document that another document references; values are object numbers, -1 an external document.
    /// </summary>
    public enum ReferencedObjectTypeEnum
    {
        /// <summary>
        /// Do not renumber: each value is the object number itself. The values are not contiguous,
        /// and the largest, 1470000113, still fits the enum's default int type.
        /// </summary>
        rot_ExternalDocument = -1,
        rot_SalesInvoice = 13,
        rot_SalesCreditNote = 14,
        rot_DeliveryNotes = 15,
        rot_Return = 16,
        rot_SalesOrder = 17,
        rot_PurchaseInvoice = 18,
        rot_PurchaseCreditNote = 19,
        rot_GoodsReceiptPO = 20,
        rot_GoodsReturn = 21,
        rot_PurchaseOrder = 22,
        rot_SalesQuotation = 23,
        rot_IncomingPayments = 24,
        rot_JournalEntry = 30,
        rot_LandedCosts = 69,
        rot_CorrectionPurchaseInvoice = 163,
        rot_CorrectionSalesInvoice = 165,
        rot_ProductionOrder = 202,
        rot_DownPaymentIncoming = 203,
        rot_DownPaymentOutgoing = 204,
        rot_SalesTaxInvoice = 280,
        rot_PurchaseTaxInvoice = 281,
        rot_InternalReconciliation = 321,
        rot_OriginalInvoice = 13001,
        rot_ReturnRequest = 234000031,
        rot_GoodsReturnRequest = 234000032,
        rot_PurchaseQuotation = 540000006,
        rot_PurchaseRequest = 1470000113,
    }
}
