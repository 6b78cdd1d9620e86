/*
 * Lists recurrence frequencies from rpNone at 0 through rpAnnually at 4, so 0 means no recurrence.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("D6C0747F-B793-46C4-9D42-52DC65108EBC")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RecurrencePatternEnum")]
	public enum RecurrencePatternEnum
	{
		rpNone,
		rpDaily,
		rpWeekly,
		rpMonthly,
		rpAnnually,
	}
}
