/*
 * Selector values 0 to 2 for WebClientVariantGroupService.GetDataInterface.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum WebClientVariantGroupServiceDataInterfaces
	{
		wcvgsWebClientVariantGroup = 0,
		wcvgsWebClientVariantGroupParamsCollection = 1,
		wcvgsWebClientVariantGroupParams = 2
	}
}
