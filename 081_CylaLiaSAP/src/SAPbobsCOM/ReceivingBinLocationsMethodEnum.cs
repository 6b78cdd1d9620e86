/*
 * Chooses how receiving bin locations are ordered. rblmBinLocationCodeOrder is 0 and
 * rblmAlternativeSortCodeOrder is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("D472E2DB-6608-4102-9184-9F449449A7FD")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReceivingBinLocationsMethodEnum")]
	public enum ReceivingBinLocationsMethodEnum
	{
		rblmBinLocationCodeOrder,
		rblmAlternativeSortCodeOrder,
	}
}
