/*
 * Lists the resource property service data objects as 0 to 2: the property, its parameter
 * collection and a single parameter entry.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourcePropertiesServiceDataInterfaces")]
	[Guid("9D645ADC-E67C-4169-BFB5-934247BC4F4E")]
	public enum ResourcePropertiesServiceDataInterfaces
	{
		rpsdiResourceProperty,
		rpsdiResourcePropertyParamsCollection,
		rpsdiResourcePropertyParams,
	}
}
