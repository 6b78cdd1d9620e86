/*
 * Allocation choices for Resource.Allocation, valued 0 through 3 in declared order.
 */
namespace CylaLia.BaseLayer.DI
{
	public enum ResourceAllocationEnum
	{
		raOnStartDate,
		raOnEndDate,
		raStartDateForwards,
		raEndDateBackwards
	}
}
