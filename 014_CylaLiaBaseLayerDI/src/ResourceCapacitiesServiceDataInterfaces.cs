/*
 * Selector for ResourceCapacitiesService.GetDataInterface, valued 0 to 3.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacitiesServiceDataInterfaces
	{
		rcsdiResourceCapacity,
		rcsdiResourceCapacityParamsCollection,
		rcsdiResourceCapacityParams,
		rcsdiResourceCapacityWithFilterParams
	}
}
