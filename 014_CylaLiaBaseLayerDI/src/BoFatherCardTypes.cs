/*
 * Parent card totals: payments sum 0 or delivery sum 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoFatherCardTypes
    {
        cPayments_sum = 0,
        cDelivery_sum = 1,
    }
}
