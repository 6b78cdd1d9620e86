/*
 * Lists the tax report filter data objects, 0 to 2: the filter itself, then its single and plural
 * parameter objects.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
	[Guid("C6A44D27-9A9D-4E6D-8041-80E3F7189338")]
	[TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.ReportFilterServiceDataInterfaces")]
	public enum ReportFilterServiceDataInterfaces
	{
		rfsdiTaxReportFilter,
		rfsdiTaxReportFilterParams,
		rfsdiTaxReportFiltersParams,
	}
}
