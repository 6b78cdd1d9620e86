/*
 * Gives the recurring transaction states, numbered from 1: rtsNotExecuted is 1, rtsExecuted is 2
 * and rtsRemoved is 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("D9D2C6E5-FFC3-4D8E-A6FC-69340AE557D3")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RclRecurringTransactionStatusEnum")]
	public enum RclRecurringTransactionStatusEnum
	{
		rtsNotExecuted = 1,
		rtsExecuted,
		rtsRemoved,
	}
}
