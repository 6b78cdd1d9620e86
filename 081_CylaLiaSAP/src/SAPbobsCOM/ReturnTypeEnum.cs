/*
 * Gives the two return types by position: rt26Q is 0 and rt27Q is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("B9FAFB43-1CB5-426B-9E92-D738C7F6BA9C")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReturnTypeEnum")]
	public enum ReturnTypeEnum
	{
		rt26Q,
		rt27Q,
	}
}
