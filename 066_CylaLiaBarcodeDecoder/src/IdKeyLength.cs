namespace CylaLia.Barcode.Decoder
{
    /// <summary>
    /// IdKeyLength enumeration, used by Identification keys.
    /// </summary>
    public enum IdKeyLength
    {
        Fixed, Flexible
    } ;
}
