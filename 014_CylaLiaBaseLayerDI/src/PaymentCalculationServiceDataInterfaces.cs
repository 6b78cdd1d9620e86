/*
 * Names the five data object kinds, covering both inputs and results, that the payment calculation
 * service uses.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PaymentCalculationServiceDataInterfaces
    {
        pcsdiPaymentBPCode = 0,
        pcsdiPaymentInvoiceEntry = 1,
        pcsdiPaymentInvoiceEntries = 2,
        pcsdiPaymentAmountParams = 3,
        pcsdiPaymentAmountParamsCollection = 4
    }
}
