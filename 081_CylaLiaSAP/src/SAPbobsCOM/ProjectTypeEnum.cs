/*
 * Gives the two project kinds: pt_External is 0 and pt_Internal is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("8FBC8E34-0371-4986-8A4F-D4ADC2DA43B6")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ProjectTypeEnum")]
	public enum ProjectTypeEnum
	{
		pt_External,
		pt_Internal,
	}
}
