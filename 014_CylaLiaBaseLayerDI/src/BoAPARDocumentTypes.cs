namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Sales and purchasing document types; values are the document object numbers.
    /// </summary>
    public enum BoAPARDocumentTypes
    {
        bodt_Invoice = 13,
        bodt_CreditNote = 14,
        bodt_DeliveryNote = 15,
        bodt_Return = 16,
        bodt_Order = 17,
        bodt_PurchaseInvoice = 18,
        bodt_PurchaseCreditNote = 19,
        bodt_PurchaseDeliveryNote = 20,
        bodt_PurchaseReturn = 21,
        bodt_PurchaseOrder = 22,
        bodt_Quotation = 23,
        bodt_CorrectionAPInvoice = 163,
        bodt_CorrectionARInvoice = 165,
    }
}
