/*
 * Lists the resources service data objects as 0 to 2: the resource, its parameter collection and a
 * single parameter entry.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourcesServiceDataInterfaces")]
	[Guid("75344360-7D93-4D1E-90AB-7E8D9EFD85BD")]
	public enum ResourcesServiceDataInterfaces
	{
		rsdiResource,
		rsdiResourceParamsCollection,
		rsdiResourceParams,
	}
}
