/*
 * Three pro-rata bases valued 0 to 2, with rprtExactlyDailyBase first.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum RetirementProRataTypeEnum
	{
		rprtExactlyDailyBase,
		rprtLastDayOfPriorPeriod,
		rprtLastDayOfCurrentPeriod
	}
}
