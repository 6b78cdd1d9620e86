/*
 * Due date source: payment run date, invoice due date, payment terms.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDueDateEnum
    {
        boddDateOfPaymentRun = 0,
        boddDueDateOfInvoice = 1,
        boddPaymentTerms = 2,
    }
}
