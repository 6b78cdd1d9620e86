/*
 * Exposes ISchedulingQueries solely through members inherited from SchedulingBaseQueries.
 */
namespace CylaLia.ProcessForce.API.Queries.Scheduling

{
	public class HANASchedulingQueries : SchedulingBaseQueries, ISchedulingQueries
	{

    }
}
