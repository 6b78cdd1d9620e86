/*
 * Lists the report types service data objects as 0 to 2: the report type, then its plural and
 * single parameter objects.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReportTypesServiceDataInterfaces")]
	[Guid("2C6E40FB-9445-4287-AF7E-30699C64FC02")]
	public enum ReportTypesServiceDataInterfaces
	{
		rtsReportType,
		rtsReportTypesParams,
		rtsReportTypeParams,
	}
}
