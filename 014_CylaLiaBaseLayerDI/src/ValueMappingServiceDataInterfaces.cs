namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selects which data object GetDataInterface of the value mapping service returns.
    /// </summary>
    public enum ValueMappingServiceDataInterfaces
    {
        vmsVM_B1ValuesCollection = 0,
        vmsVM_B1ValuesData = 1,
        vmsVM_ThirdPartyValuesCollection = 2,
        vmsVM_ThirdPartyValuesData = 3,
        vmsValueMappingParams = 4,
    }
}
