/*
 * Gives the reverted types for resource capacity. rcrtNone is 0 and rcrtIssueForProduction has the
 * fixed value 60.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("B14CA5B5-4C1D-47D8-926E-D6AFF2D12241")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacityRevertedTypeEnum")]
	public enum ResourceCapacityRevertedTypeEnum
	{
		rcrtNone,
		rcrtIssueForProduction = 60,
	}
}
