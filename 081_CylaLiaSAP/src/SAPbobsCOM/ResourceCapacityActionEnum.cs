/*
 * Lists the actions that change resource capacity. rcaUnknown is 0, the six production order
 * actions are 1 to 6, and the issue and receipt creations are 7 and 8.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacityActionEnum")]
	[Guid("621377DA-3A5A-4123-9AA1-EF22E38B7B17")]
	public enum ResourceCapacityActionEnum
	{
		rcaUnknown,
		rcaProductionOrderCreate,
		rcaProductionOrderClose,
		rcaProductionOrderReschedule,
		rcaProductionOrderAddLine,
		rcaProductionOrderDeleteLine,
		rcaProductionOrderUpdateLine,
		rcaIssueForProductionCreate,
		rcaReceiptFromProductionCreate,
	}
}
