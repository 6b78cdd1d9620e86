/*
 * Selector for ResourcePropertiesService.GetDataInterface, valued 0 to 2.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourcePropertiesServiceDataInterfaces
	{
		rpsdiResourceProperty,
		rpsdiResourcePropertyParamsCollection,
		rpsdiResourcePropertyParams
	}
}
