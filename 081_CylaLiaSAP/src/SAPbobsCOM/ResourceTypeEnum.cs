/*
 * Gives the resource kinds: rtMachine 0, rtLabor 1 and rtOther 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceTypeEnum")]
	[Guid("26D284D3-25FA-4437-B1D7-AA0865CFBDB0")]
	public enum ResourceTypeEnum
	{
		rtMachine,
		rtLabor,
		rtOther,
	}
}
