/*
 * Gives the upper-limit rule for receiving: quantity, weight, or both. These take the values 0, 1
 * and 2 in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReceivingUpToMethodEnum")]
	[Guid("627397A5-5688-42E3-9DD9-A3C1D3B2EB78")]
	public enum ReceivingUpToMethodEnum
	{
		rutmMaximumQty,
		rutmMaximumWeight,
		rutmBothMaxQtyAndWeight,
	}
}
