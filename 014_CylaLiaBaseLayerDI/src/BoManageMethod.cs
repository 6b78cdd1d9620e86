/*
 * Management timing: on every transaction 0 or on release only 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BoManageMethod
    {
        bomm_OnEveryTransaction = 0,
        bomm_OnReleaseOnly = 1,
    }
}
