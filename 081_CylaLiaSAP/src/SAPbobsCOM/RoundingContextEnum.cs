/*
 * Lists rounding contexts with explicit values from 7 to 26. The values are not positional, so
 * reordering members does not change them.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("12C2D12B-2DC8-4801-B7FB-035A9D99C743")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RoundingContextEnum")]
	public enum RoundingContextEnum
	{
		rcSum = 7,
		rcPrice = 8,
		rcRate = 9,
		rcQuantity = 10,
		rcMeasure = 11,
		rcPercent = 12,
		rcTax = 13,
		rcTaxPerGroup = 14,
		/// <summary>
		/// No member takes 15: rcTaxPerGroup is 14 and the next member, rcBudgetSum, is 16.
		/// </summary>
		rcBudgetSum = 16,
		rcPriceListSum = 17,
		rcRealAmountInPayment = 18,
		rcStockSumRoundUp = 19,
		rcDocHeaderTotal = 20,
		rcVatReportAmount = 21,
		rcLineGrossTotal = 22,
		rcExpenseTotal = 23,
		rcWTax = 24,
		rcBASCode = 25,
		rcTaxForPrice = 26,
	}
}
