/*
 * Four price proceed methods, valued 0 to 3 by declaration order.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PriceProceedMethodEnum
    {
        ppmRemove,
        ppmUpdate,
        ppmKeepCorresponding,
        ppmKeepAll
    }
}
