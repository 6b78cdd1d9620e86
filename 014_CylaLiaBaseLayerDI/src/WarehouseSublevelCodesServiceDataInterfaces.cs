namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selects which data object GetDataInterface of the warehouse sublevel codes service returns.
    /// </summary>
    public enum WarehouseSublevelCodesServiceDataInterfaces
    {
        wscsWarehouseSublevelCode = 0,
        wscsWarehouseSublevelCodeCollectionParams = 1,
        wscsWarehouseSublevelCodeParams = 2,
    }
}
