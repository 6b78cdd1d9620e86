/*
 * Three members numbered 0 to 2 by order; ttprtExactlyDailyBase is 0 and so is the default value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TransferTargetProRataTypeEnum
    {
        ttprtExactlyDailyBase,
        ttprtFirstDayOfCurrentPeriod,
        ttprtFirstDayOfNextPeriod
    }
}
