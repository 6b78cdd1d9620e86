/*
 * Tells where a resource capacity memo came from. rcmsUnknown is 0 and the two form sources are 1
 * and 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("D7D1E8E0-696F-4B0A-966B-E457805F933D")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacityMemoSourceEnum")]
	public enum ResourceCapacityMemoSourceEnum
	{
		rcmsUnknown,
		rcmsResourceCapacityForm,
		rcmsSetDailyInternalCapacitiesForm,
	}
}
