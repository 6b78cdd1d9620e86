/*
 * Chooses which document date reconciliation selects on: posting (0), due (1) or document (2).
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReconSelectDateTypeEnum")]
	[Guid("6FA2A55C-0C27-4E3F-B78D-46883BAF0644")]
	public enum ReconSelectDateTypeEnum
	{
		rsdtPostDate,
		rsdtDueDate,
		rsdtDocDate,
	}
}
