/*
 * Groups projection scenarios under one time interval and records how many resource entries they
 * hold.
 */
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public class SetOfScenarios
    {
        public List<ProjectionScenario> listOfScenarios { get; set; }

        public TimeInterval timeInterval { get; set; }
        public int CountOfUsedResources
        {
            get;
        }

        public SetOfScenarios()
        {
            listOfScenarios = new List<ProjectionScenario>();
            timeInterval = new TimeInterval();
        }

        public SetOfScenarios(List<ProjectionScenario> list)
        {
            listOfScenarios = list;
            timeInterval = new TimeInterval();
            // Counted only here: scenarios with 2 and 3 resources give 5, repeats included. Later
            // list changes don't update it, and a null or empty list leaves 0.
            if (list != null && list.Any())
                CountOfUsedResources = list.SelectMany(p => p.usedResources).Count();
        }
    }
}
