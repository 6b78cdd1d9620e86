/*
 * Tells whether a reconciliation account is a G/L account (0) or a business partner (1).
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReconciliationAccountTypeEnum")]
	[Guid("DB8AB76C-3F47-4381-A317-6A72BD6493EC")]
	public enum ReconciliationAccountTypeEnum
	{
		rat_GLAccount,
		rat_BusinessPartner,
	}
}
