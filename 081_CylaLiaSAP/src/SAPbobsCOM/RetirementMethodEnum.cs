/*
 * Chooses the retirement method: rmGross is 0 and rmNet is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("2C8760F2-80B5-4E8B-93DE-33B6DE82128F")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RetirementMethodEnum")]
	public enum RetirementMethodEnum
	{
		rmGross,
		rmNet,
	}
}
