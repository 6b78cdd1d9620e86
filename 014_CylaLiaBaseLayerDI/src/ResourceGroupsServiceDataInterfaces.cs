/*
 * Selector for ResourceGroupsService.GetDataInterface, valued 0 to 2.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceGroupsServiceDataInterfaces
	{
		rgsdiResourceGroup,
		rgsdiResourceGroupParamsCollection,
		rgsdiResourceGroupParams
	}
}
