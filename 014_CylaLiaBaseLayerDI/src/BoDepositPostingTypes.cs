/*
 * Deposit posting kind: collection 0 or discounted 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDepositPostingTypes
    {
        dpt_Collection = 0,
        dpt_Discounted = 1,
    }
}
