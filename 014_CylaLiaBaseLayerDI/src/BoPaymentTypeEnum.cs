/*
 * Payment direction: incoming 0 or outgoing 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoPaymentTypeEnum
    {
        boptIncoming = 0,
        boptOutgoing = 1,
    }
}
