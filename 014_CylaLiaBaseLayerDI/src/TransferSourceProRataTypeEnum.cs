/*
 * Three members numbered 0 to 2 by order; tsprtExactlyDailyBase is 0 and so is the default value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TransferSourceProRataTypeEnum
    {
        tsprtExactlyDailyBase,
        tsprtLastDayOfPriorPeriod,
        tsprtLastDayofCurrentPeriod
    }
}
