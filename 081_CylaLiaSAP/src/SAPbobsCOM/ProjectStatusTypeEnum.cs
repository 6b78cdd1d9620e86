/*
 * Lists project status values by position, from pst_Started at 0 to pst_Canceled at 4, with a COM
 * identity fixed by its attributes.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("A216C4A1-BFEF-4AE2-AD7E-B1319D1FC7C9")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ProjectStatusTypeEnum")]
	public enum ProjectStatusTypeEnum
	{
		pst_Started,
		pst_Paused,
		pst_Stopped,
		pst_Finished,
		pst_Canceled,
	}
}
