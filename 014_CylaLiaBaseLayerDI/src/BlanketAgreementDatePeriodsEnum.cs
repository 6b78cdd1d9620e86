/*
 * Seven frequencies, from Daily at 0 to OneTime at 6.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BlanketAgreementDatePeriodsEnum
    {
        Daily = 0,
        Weekly,
        Monthly,
        Quarterly,
        Semiannually,
        Annually,
        OneTime
    }
}
