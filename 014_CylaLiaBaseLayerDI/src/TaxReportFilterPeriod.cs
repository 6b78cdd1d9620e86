/*
 * Report period choices valued 0 to 3; trfP_NULL is 3, so a default-initialized value means
 * trfP_Quarter.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxReportFilterPeriod
    {
        trfP_Quarter,
        trfP_Year,
        trfP_Month,
        trfP_NULL
    }
}
