namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Tax region of a VAT group.
    /// </summary>
    public enum VatGroupsTaxRegionEnum
    {
        vtr_Default = 0,
    }
}
