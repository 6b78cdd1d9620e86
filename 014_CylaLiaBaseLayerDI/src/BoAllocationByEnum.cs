/*
 * Allocation bases zero to five: two cash-value customs options, then quantity, weight, volume,
 * equal.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoAllocationByEnum
    {
        ab_CashValueBeforeCustoms = 0,
        ab_CashValueAfterCustoms = 1,
        ab_Quantity = 2,
        ab_Weight = 3,
        ab_Volume = 4,
        ab_Equal = 5,
    }
}
