/*
 * Lists the RetornoCode service data objects as 0 to 2: the code, its parameter collection and a
 * single parameter entry.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("39E20CAF-1F10-457C-838D-87BBA6EFAA7D")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RetornoCodesServiceDataInterfaces")]
	public enum RetornoCodesServiceDataInterfaces
	{
		rcsRetornoCode,
		rcsRetornoCodeParamsCollection,
		rcsRetornoCodeParams,
	}
}
