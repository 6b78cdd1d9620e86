/*
 * Explicit values: rcbtNone is 0 and rcbtProductionOrder is 202, the same number as
 * rcstProductionOrder.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacityBaseTypeEnum
	{
		rcbtNone = 0,
		rcbtProductionOrder = 202
	}
}
