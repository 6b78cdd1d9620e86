/*
 * Data interfaces that TaxInvoiceReportService.GetDataInterface can be asked for, valued 0 to 3 in
 * declared order.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxInvoiceReportServiceDataInterfaces
    {
        tirsTaxInvoiceReport,
        tirsTaxInvoiceReportLineCollection,
        tirsTaxInvoiceReportLine,
        tirsTaxInvoiceReportParams
    }
}
