/*
 * Lists the resource capacity kinds in declaration order: internal 0, ordered 1, committed 2 and
 * consumed 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("CBAAD783-D9E9-47E6-96A0-3F2231448426")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacityTypeEnum")]
	public enum ResourceCapacityTypeEnum
	{
		rctInternal,
		rctOrdered,
		rctCommitted,
		rctConsumed,
	}
}
