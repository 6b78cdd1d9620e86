/*
 * Names the seven daily capacity slots by position, rdcwFirst at 0 to rdcwSeventh at 6, rather
 * than by weekday name.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceDailyCapacityWeekdayEnum")]
	[Guid("08BB3F92-45ED-4018-A61F-E8FCE769E6D3")]
	public enum ResourceDailyCapacityWeekdayEnum
	{
		rdcwFirst,
		rdcwSecond,
		rdcwThird,
		rdcwFourth,
		rdcwFifth,
		rdcwSixth,
		rdcwSeventh,
	}
}
