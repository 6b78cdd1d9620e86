namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Tax report kinds valued implicitly 0 to 11; trft_None is 7, so the default 0 means
    /// trft_TaxReport and not none.
    /// </summary>
    public enum TaxReportFilterType
    {
        trft_TaxReport,
        trft_WTReport,
        trft_Report347,
        trft_Report349,
        trft_ReconciliationReport,
        trft_StampTax,
        trft_SalesReport,
        trft_None,
        trft_BoxReport,
        trft_AppendixOP,
        trft_AnnualSalesReport,
        trft_VATRefundReport
    }
}
