/*
 * Chooses whether a repeat is keyed by date (0) or by weekday (1).
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RepeatOptionEnum")]
	[Guid("BD282D39-E50A-4B4C-A42C-39FFE3BD1F5C")]
	public enum RepeatOptionEnum
	{
		roByDate,
		roByWeekDay,
	}
}
