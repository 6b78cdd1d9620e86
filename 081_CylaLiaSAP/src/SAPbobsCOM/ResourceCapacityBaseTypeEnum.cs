/*
 * Gives the base types for resource capacity. rcbtNone is 0, and the only other member has the
 * fixed value 202.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("1570C767-9EA3-4517-9276-1DD577DA7A35")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacityBaseTypeEnum")]
	public enum ResourceCapacityBaseTypeEnum
	{
		rcbtNone = 0,
		rcbtProductionOrder = 202,
	}
}
