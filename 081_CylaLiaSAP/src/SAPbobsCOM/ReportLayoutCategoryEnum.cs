/*
 * Gives the report layout categories by position: rlcPLD 0, rlcCrystal 1, rlcLegalList 2 and
 * rlcUserDefinedType 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("672F255C-405C-4996-9B8E-42EE740CF885")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReportLayoutCategoryEnum")]
	public enum ReportLayoutCategoryEnum
	{
		rlcPLD,
		rlcCrystal,
		rlcLegalList,
		rlcUserDefinedType,
	}
}
