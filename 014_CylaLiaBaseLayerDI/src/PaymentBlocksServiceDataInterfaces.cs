/*
 * Names the three data object kinds passed to GetDataInterface on the payment block service.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PaymentBlocksServiceDataInterfaces
    {
        pbsPaymentBlock = 0,
        pbsPaymentBlocksParams = 1,
        pbsPaymentBlockParams = 2
    }
}
