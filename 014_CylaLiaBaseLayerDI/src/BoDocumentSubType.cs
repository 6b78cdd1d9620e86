namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Document sub-type, numbered separately from its base document.
    /// </summary>
    public enum BoDocumentSubType
    {
        bod_None = 0,
        bod_InvoiceExempt = 1,
        bod_DebitMemo = 2,
        bod_Bill = 3,
        bod_ExemptBill = 4,
        bod_PurchaseDebitMemo = 5,
        bod_ExportInvoice = 6,
    }
}
