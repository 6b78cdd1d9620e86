/*
 * Capacity categories for ResourceCapacity.Type and the filter's Type, valued 0 to 3.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacityTypeEnum
	{
		rctInternal,
		rctOrdered,
		rctCommitted,
		rctConsumed
	}
}
