/*
 * Distinguishes AR invoices from AR down payment invoices in payment calculation entries.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PaymentInvoiceTypeEnum
    {
        itARInvoice = 0,
        itARDownPaymentInvoice = 1
    }
}
