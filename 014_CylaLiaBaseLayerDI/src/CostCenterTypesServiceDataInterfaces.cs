/*
 * Selector for CostCenterTypesService.GetDataInterface, three values from zero.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum CostCenterTypesServiceDataInterfaces
    {
        cctsCostCenterType = 0,
        cctsCostCenterTypesParams = 1,
        cctsCostCenterTypeParams = 2,
    }
}
