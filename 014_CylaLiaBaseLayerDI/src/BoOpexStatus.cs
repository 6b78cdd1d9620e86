/*
 * Status: open 0 or close 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoOpexStatus
    {
        bos_Open = 0,
        bos_Close = 1,
    }
}
