/*
 * Lists the resource group service data objects as 0 to 2: the group, its parameter collection and
 * a single parameter entry.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("FB2ED67C-1DBF-4154-BB9C-7DFE0C6972B0")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceGroupsServiceDataInterfaces")]
	public enum ResourceGroupsServiceDataInterfaces
	{
		rgsdiResourceGroup,
		rgsdiResourceGroupParamsCollection,
		rgsdiResourceGroupParams,
	}
}
