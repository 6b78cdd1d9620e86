/*
 * Resource kinds shared by Resource.Type and ResourceGroup.Type, valued 0 to 2.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceTypeEnum
	{
		rtMachine,
		rtLabor,
		rtOther
	}
}
