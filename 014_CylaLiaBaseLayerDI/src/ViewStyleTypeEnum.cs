namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// View style of a mobile add-on setting.
    /// </summary>
    public enum ViewStyleTypeEnum
    {
        vst_Default = 0,
    }
}
