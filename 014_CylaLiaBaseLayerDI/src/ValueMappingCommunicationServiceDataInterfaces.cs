namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selects which data object GetDataInterface of the value mapping communication service returns.
    /// </summary>
    public enum ValueMappingCommunicationServiceDataInterfaces
    {
        vmcsValueMappingCommunicationData = 0,
        vmcsValueMappingCommunicationParams = 1,
    }
}
