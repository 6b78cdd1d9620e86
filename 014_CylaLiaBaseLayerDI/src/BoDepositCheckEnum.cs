/*
 * Check deposit handling: no 0, as cash 1, as postdated 2.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoDepositCheckEnum
    {
        dtNo = 0,
        dcAsCash = 1,
        dtAsPostdated = 2,
    }
}
