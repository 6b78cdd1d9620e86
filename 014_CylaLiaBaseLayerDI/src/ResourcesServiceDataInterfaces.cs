/*
 * Selector for ResourcesService.GetDataInterface, valued 0 to 2.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourcesServiceDataInterfaces
	{
		rsdiResource,
		rsdiResourceParamsCollection,
		rsdiResourceParams
	}
}
