/*
 * These values are passed to AlternativeItemsService.GetDataInterface; the explicit int base
 * matches the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum AlternativeItemsServiceDataInterfaces : int
    {
        aisOriginalItem = 0,
        aisOriginalItemParams = 1
    }
}
