/*
 * Selector values 0 to 2 for WebClientVariantService.GetDataInterface.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum WebClientVariantServiceDataInterfaces
	{
		wcvsWebClientVariant = 0,
		wcvsWebClientVariantParamsCollection = 1,
		wcvsWebClientVariantParams = 2
	}
}
