/*
 * Periodicity values for GovPayCode: Month 0, Quarter 1, HalfMonth 2, TenDays 3.
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum GovPayCodePeriodicityEnum
    {
        gpcpMonth,
        gpcpQuarter,
        gpcpHalfMonth,
        gpcpTenDays
    }
}
