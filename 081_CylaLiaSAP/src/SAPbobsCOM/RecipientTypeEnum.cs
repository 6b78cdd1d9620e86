/*
 * Tells whether a recipient is a user (0) or an employee (1).
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("61094327-D4F2-44DE-A7C4-B41C1BEE8DAD")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.RecipientTypeEnum")]
	public enum RecipientTypeEnum
	{
		rtUser,
		rtEmployee,
	}
}
