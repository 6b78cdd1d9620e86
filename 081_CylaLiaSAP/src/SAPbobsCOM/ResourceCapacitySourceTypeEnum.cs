/*
 * Gives the source types for resource capacity, with the same three fixed values and the 0 "none"
 * member as ResourceCapacityOwningTypeEnum.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacitySourceTypeEnum")]
	[Guid("944BB202-6AD4-4B74-94C7-7C47AF7257DD")]
	public enum ResourceCapacitySourceTypeEnum
	{
		rcstNone,
		rcstProductionOrder = 202,
		rcstIssueForProduction = 60,
		rcstReceiptFromProduction = 59,
	}
}
