/*
 * Lists the recurring transaction service data objects, 0 to 4. The parameter collection,
 * parameter and transaction entries come first, and rtsRclRecurringExecutionParams comes last at
 * 4.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RecurringTransactionServiceDataInterfaces")]
	[Guid("3ED148CA-223C-48C3-878A-3C4858759117")]
	public enum RecurringTransactionServiceDataInterfaces
	{
		rtsRclRecurringTransactionParamsCollection,
		rtsRclRecurringTransactionParams,
		rtsRclRecurringTransactionCollection,
		rtsRclRecurringTransaction,
		rtsRclRecurringExecutionParams,
	}
}
