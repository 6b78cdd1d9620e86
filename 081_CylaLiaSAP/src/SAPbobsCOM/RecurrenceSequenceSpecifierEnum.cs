/*
 * Picks which occurrence in a period applies: first to fourth are 0 to 3, and rssLast is 4.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("F117CDC2-9ECA-4E18-94BF-D72022A7784D")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RecurrenceSequenceSpecifierEnum")]
	public enum RecurrenceSequenceSpecifierEnum
	{
		rssFirst,
		rssSecond,
		rssThird,
		rssFourth,
		rssLast,
	}
}
