namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selects AP documents (0) or AR documents (1) for a tax report filter.
    /// </summary>
    public enum TaxReportFilterApArDocumentType
    {
        trfadt_APDocuments,
        trfadt_ARDocuments
    }
}
