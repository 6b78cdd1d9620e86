/*
 * Two retirement methods: rmGross is 0 and rmNet is 1.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum RetirementMethodEnum
	{
		rmGross,
		rmNet
	}
}
