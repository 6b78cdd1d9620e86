/*
 * Holds manufacturing orders as schedule results, in a list the constructor creates empty so
 * callers can add straight away.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public class ScheduleResults
    {
        public List<IManufacturingOrder> Results;
        public ScheduleResults()
        {
            Results = new List<IManufacturingOrder>();
        }
    }
}
