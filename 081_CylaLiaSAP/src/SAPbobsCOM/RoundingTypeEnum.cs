/*
 * Gives the rounding types by position. rt_TruncatedAU is 0, rt_CommercialValues is 1 and
 * rt_NoRounding is 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("10BFD68E-5AFF-44BA-9114-298C5555DDFB")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RoundingTypeEnum")]
	public enum RoundingTypeEnum
	{
		rt_TruncatedAU,
		rt_CommercialValues,
		rt_NoRounding,
	}
}
