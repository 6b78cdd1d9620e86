/*
 * Selector for ReportTypesService.GetDataInterface, with implicit values 0, 1 and 2.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ReportTypesServiceDataInterfaces
	{
		rtsReportType,
		rtsReportTypesParams,
		rtsReportTypeParams
	}
}
