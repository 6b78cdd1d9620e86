namespace CylaLia.Barcode.Decoder
{
    /// <summary>
    /// DecoderType enumeration.
    /// </summary>
    public enum DecoderType
    {
        /// <summary>
        /// Each decoder's constructor sets this. Barcode2 uses GS1 and CustomDecoder uses Custom.
        /// </summary>
        GS1, Odette, Custom, None
    } ;
}
