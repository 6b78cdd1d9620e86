/*
 * Lists the report layouts service data objects, 0 to 4, from the default report parameters
 * through the layout print parameters. Reordering them would change the integer each one carries.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("39738303-E813-42B3-885D-217ACE2DC3E9")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReportLayoutsServiceDataInterfaces")]
	public enum ReportLayoutsServiceDataInterfaces
	{
		rlsdiDefaultReportParams,
		rlsdiReportParams,
		rlsdiReportLayoutParams,
		rlsdiReportLayout,
		rlsdiReportLayoutPrintParams,
	}
}
