namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Kind of detail line of a withholding tax definition.
    /// </summary>
    public enum WTDDetailType
    {
        wtddt_Default = 0,
    }
}
