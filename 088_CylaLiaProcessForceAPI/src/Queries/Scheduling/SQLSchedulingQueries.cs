/*
 * Adds no members of its own: every scheduling query comes from SchedulingBaseQueries, exposed
 * through ISchedulingQueries.
 */
using System.Data.SqlClient;
using CylaLia.Core.DI;
using CylaLia.Core;
using CylaLia.ProcessForce.API.Scheduling;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public class SQLSchedulingQueries : SchedulingBaseQueries, Scheduling.ISchedulingQueries
    {
        public SQLSchedulingQueries() : base() { }
    }
}
