/*
 * Gives the owner types for resource capacity. rcotNone is 0, and the others carry fixed values
 * declared out of numeric order.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacityOwningTypeEnum")]
	[Guid("46BEF670-1ECA-470A-BADD-24FF71F51B96")]
	public enum ResourceCapacityOwningTypeEnum
	{
		rcotNone,
		/// <summary>
		/// These explicit values, not their order here, decide what is passed. Declaring them in a
		/// different order changes nothing.
		/// </summary>
		rcotProductionOrder = 202,
		rcotIssueForProduction = 60,
		rcotReceiptFromProduction = 59,
	}
}
