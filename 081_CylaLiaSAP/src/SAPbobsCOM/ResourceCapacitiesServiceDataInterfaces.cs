/*
 * Lists the resource capacity service data objects, 0 to 3. rcsdiResourceCapacityWithFilterParams
 * comes last at 3, after the plain capacity, parameter collection and parameter entries.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceCapacitiesServiceDataInterfaces")]
	[Guid("16363999-9AA0-4152-AE45-4DC2B32DCAEB")]
	public enum ResourceCapacitiesServiceDataInterfaces
	{
		rcsdiResourceCapacity,
		rcsdiResourceCapacityParamsCollection,
		rcsdiResourceCapacityParams,
		rcsdiResourceCapacityWithFilterParams,
	}
}
