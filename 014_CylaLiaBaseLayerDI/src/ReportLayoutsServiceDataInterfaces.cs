/*
 * Selector passed to ReportLayoutsService.GetDataInterface, with implicit values 0 to 4.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ReportLayoutsServiceDataInterfaces
	{
		rlsdiDefaultReportParams,
		rlsdiReportParams,
		rlsdiReportLayoutParams,
		rlsdiReportLayout,
		rlsdiReportLayoutPrintParams
	}
}
