/*
 * Currency check response: block 0 or no message 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCurrencyCheck
    {
        cc_Block = 0,
        cc_NoMessage = 1,
    }
}
