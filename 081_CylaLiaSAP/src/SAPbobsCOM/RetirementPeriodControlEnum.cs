/*
 * Chooses the period rule for retirement: pro rata temporis (0), half-year convention (1) or only
 * after the end of useful life (2).
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("82D408A9-4A90-445D-A47D-359850CD4A9A")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RetirementPeriodControlEnum")]
	public enum RetirementPeriodControlEnum
	{
		rpcProRataTemporis,
		rpcHalfYearConvention,
		rpcOnlyAfterEndOfUsefulLife,
	}
}
