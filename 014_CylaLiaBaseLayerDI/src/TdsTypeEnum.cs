/*
 * Withholding tax kinds, valued implicitly 0 to 2 in declared order.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TdsTypeEnum
    {
        wtETds,
        wtGstTds,
        wtGstTcs 
    }
}
