/*
 * Gives the day choices for recurrence. Three grouped choices at 0 to 2 come before the single
 * weekdays, which run from Sunday at 3 to Saturday at 9.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RecurrenceDayOfWeekEnum")]
	[Guid("BD69EC83-CF2F-4441-8DB8-16C8085C8E4C")]
	public enum RecurrenceDayOfWeekEnum
	{
		rdowDay,
		rdowWeekDay,
		rdowWeekendDay,
		rdowSun,
		rdowMon,
		rdowTue,
		rdowWed,
		rdowThu,
		rdowFri,
		rdowSat,
	}
}
