/*
 * Two direction codes: incoming 0, outgoing 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoBOETypes
    {
        bobt_Incoming = 0,
        bobt_Outgoing = 1,
    }
}
