/*
 * Lists the kinds of time-sheet data objects, numbered 0 to 3 in declaration order, so
 * pmtssPM_TimeSheetParams is 3.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("1E61C727-387F-405D-B8E7-D41F1572A5BE")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ProjectManagementTimeSheetServiceDataInterfaces")]
	public enum ProjectManagementTimeSheetServiceDataInterfaces
	{
		pmtssPM_TimeSheetData,
		pmtssPM_TimeSheetLineDataCollection,
		pmtssPM_TimeSheetLineData,
		pmtssPM_TimeSheetParams,
	}
}
