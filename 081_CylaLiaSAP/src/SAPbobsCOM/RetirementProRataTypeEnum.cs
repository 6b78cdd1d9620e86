/*
 * Chooses the day basis for pro-rata retirement. Exact daily base is 0, the prior period's last
 * day is 1 and the current period's last day is 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RetirementProRataTypeEnum")]
	[Guid("A460E1CE-5A1B-499A-995D-CFF103449353")]
	public enum RetirementProRataTypeEnum
	{
		rprtExactlyDailyBase,
		rprtLastDayOfPriorPeriod,
		rprtLastDayOfCurrentPeriod,
	}
}
