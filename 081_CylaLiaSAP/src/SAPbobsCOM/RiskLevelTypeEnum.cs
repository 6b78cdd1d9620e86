/*
 * Gives the risk levels in rising order: low 0, medium 1 and high 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("77FCDF54-69EB-4839-97BF-0B482BBC1995")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RiskLevelTypeEnum")]
	public enum RiskLevelTypeEnum
	{
		rlt_Low,
		rlt_Medium,
		rlt_High,
	}
}
