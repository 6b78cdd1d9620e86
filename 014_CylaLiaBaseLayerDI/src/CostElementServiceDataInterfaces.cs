/*
 * Selector for CostElementService.GetDataInterface, values zero through two.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CostElementServiceDataInterfaces
    {
        cesCostElement = 0,
        cesCostElementsParams = 1,
        cesCostElementParams = 2,
    }
}
