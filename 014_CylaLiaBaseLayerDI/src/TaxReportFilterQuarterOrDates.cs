/*
 * Chooses whether a filter uses an interval (0) or a date (1).
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TaxReportFilterQuarterOrDates
    {
        trfqd_Interval,
        trfqd_Date
    }
}
