/*
 * Seven day slots valued 0 to 6, with rdcwFirst at 0.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceDailyCapacityWeekdayEnum
	{
		rdcwFirst,
		rdcwSecond,
		rdcwThird,
		rdcwFourth,
		rdcwFifth,
		rdcwSixth,
		rdcwSeventh
	}
}
