/*
 * Memo origin values 0 to 2 for ResourceCapacity, with rcmsUnknown at 0.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceCapacityMemoSourceEnum
	{
		rcmsUnknown,
		rcmsResourceCapacityForm,
		rcmsSetDailyInternalCapacitiesForm
	}
}
