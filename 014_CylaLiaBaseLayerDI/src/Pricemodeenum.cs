/*
 * Two price modes; net is 0 and gross is 1 implicitly.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PriceModeEnum
    {
        pmNet,
        pmGross
    }
}
