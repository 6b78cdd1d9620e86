namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Document kinds a tax report filter can select, numbered implicitly 0 to 10, so inserting a
    /// member renumbers every member after it.
    /// </summary>
    public enum TaxReportFilterDocumentType
    {
        trfdt_ARInvoices,
        trfdt_ARCreditMemos,
        trfdt_APInvoices,
        trfdt_APCreditMemos,
        trfdt_IncomingPayments,
        trfdt_JournalEntries,
        trfdt_OutgoingPayments,
        trfdt_ChecksforPayment,
        trfdt_InventoryTransfers,
        trfdt_ARDownPayment,
        trfdt_APDownPayment
    }
}
