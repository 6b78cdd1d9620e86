namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Declaration kind of a tax report: original, substitute or complementary, valued 0 to 2.
    /// </summary>
    public enum TaxReportFilterDeclarationType
    {
        trfdt_Original,
        trfdt_Substitute,
        trfdt_Complementary
    }
}
