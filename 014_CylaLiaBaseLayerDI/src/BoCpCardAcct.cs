/*
 * Choice between card 0 and account 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCpCardAcct
    {
        cfp_Card = 0,
        cfp_Account = 1,
    }
}
