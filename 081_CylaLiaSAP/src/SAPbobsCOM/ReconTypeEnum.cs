/*
 * Lists the reconciliation kinds, numbered 0 to 16 by position for rtManual through
 * rtDownPaymentAllocation.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("F2E2C71C-80BB-4DCD-B314-017DCD70D453")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReconTypeEnum")]
	public enum ReconTypeEnum
	{
		rtManual,
		rtAutomatic,
		rtSemiAutomatic,
		rtPayment,
		rtCreditMemo,
		rtReversal,
		rtZeroValue,
		rtCancellation,
		rtBoE,
		rtDeposit,
		rtBankStatementProcess,
		rtPeriodClosing,
		rtCorrectionInvoice,
		rtInventoryOrExpenseAllocation,
		rtWIP,
		rtDeferredTaxInterimAccount,
		rtDownPaymentAllocation,
		/// <summary>
		/// The explicit values 17 and 18 match the positional sequence and pin these two members
		/// even if earlier entries change.
		/// </summary>
		rtAutoConversionDifference = 17,
		rtInterimDocument = 18,
	}
}
