/*
 * Gives the choices for how errors are handled during a recurring run. Numbering starts at 1, so 0
 * has no named member.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("FE790B9C-5AF6-4855-8816-238D08D3FBDE")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RclRecurringExecutionHandlingEnum")]
	public enum RclRecurringExecutionHandlingEnum
	{
		/// <summary>
		/// Because of the explicit 1, rehSkipTransaction takes the value 2.
		/// </summary>
		rehStopOnError = 1,
		rehSkipTransaction,
	}
}
