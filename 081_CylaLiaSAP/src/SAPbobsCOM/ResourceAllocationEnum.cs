/*
 * Chooses how a resource's time is allocated. The two fixed-date modes take 0 and 1, and the
 * forward and backward modes take 2 and 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("422717BC-D196-4BFD-BFBF-52438F2DE98B")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ResourceAllocationEnum")]
	public enum ResourceAllocationEnum
	{
		raOnStartDate,
		raOnEndDate,
		raStartDateForwards,
		raEndDateBackwards,
	}
}
