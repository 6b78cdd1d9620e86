/*
 * Check deposit kind: cash checks 0, postdated checks 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoCheckDepositTypeEnum
    {
        cdtCashChecks = 0,
        cdtPostdatedChecks = 1,
    }
}
