namespace CylaLia.Barcode.Decoder
{
    /// <summary>
    /// CustomDecoderAdditionalIdentifiers enumeration, additional identifiers used by custom decoders.
    /// </summary>
    public enum CustomDecoderAdditionalIdentifiers
    {
        /// <summary>
        /// Barcode2 reads Quantity only as its last fallback for the quantity, parsing it as a
        /// double.
        /// </summary>
        Quantity,
        QuantityCatchWeight,
        MnfSerial,
        LotNumber,
        BatchAttribute1,
        BatchAttribute2,
        FilterMultipleResultsBy,
        ErrorMessage
    } ;
}
