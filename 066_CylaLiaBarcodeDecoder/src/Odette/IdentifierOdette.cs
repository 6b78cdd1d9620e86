namespace CylaLia.Barcode.Decoder.Odette
{
    /// <summary>
    /// Odette label data identifiers. Each member is named "&lt;letter&gt;___&lt;field&gt;" and its value is
    /// the character code of that letter, so (char) of a member gives the prefix on the label.
    /// Rebuilt from the names the decoder uses.
    /// </summary>
    public enum IdentifierOdette
    {
        D___ClosingShiftMonth = 'D',
        H___SupplierBatchNumber = 'H',
        N___SupplierSequenceNumber = 'N',
        P___PartNumber = 'P',
        Q___PackageQuantity = 'Q',
        S___SupplierSerialNumber = 'S',
        V___SupplierPackageQuantityMeasure = 'V'
    }
}
