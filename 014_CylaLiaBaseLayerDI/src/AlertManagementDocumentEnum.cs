/*
 * Numbers the document kinds used by AlertManagementDocument.Document, with contiguous values from
 * 0 to 16.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AlertManagementDocumentEnum
    {

        /// <summary>
        /// atd_NOB is 0, so any default-initialised field of this enum type holds atd_NOB.
        /// </summary>
        atd_NOB = 0,

        atd_Invoices = 1,

        atd_RevertInvoice = 2,

        atd_DeliveryNotes = 3,

        atd_Returns = 4,

        atd_Orders = 5,

        atd_PurchaseInvoices = 6,

        atd_PurchaseDeliveryNotes = 7,

        atd_PurchaseOrders = 8,

        atd_Quotations = 9,

        atd_IncomingPayments = 10,

        atd_JournalEntries = 11,

        atd_OutgoingPayments = 12,

        atd_ChecksForPayment = 13,

        atd_CorrectionInvoice = 14,
         
        atd_DownPaymentIncoming = 15,
         
        /// <summary>
        /// C# allows the trailing comma after the last member, and it has no effect.
        /// </summary>
        atd_DownPaymentOutgoing = 16,  
    }
}
