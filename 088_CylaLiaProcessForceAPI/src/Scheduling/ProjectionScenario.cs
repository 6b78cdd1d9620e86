/*
 * Holds one projected scenario: a quantity, the resource alternatives it uses and a time interval.
 * Every constructor sets timeInterval to a new TimeInterval, and resources can be added after
 * construction.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
namespace CylaLia.ProcessForce.API.Scheduling
{
    public class ProjectionScenario
    {
        public double quantity { get; set; }

        public List<ResourceAlternative> usedResources
        {
            get; set;
        }
        public TimeInterval timeInterval { get; set; }

        public ProjectionScenario()
        {
            usedResources = new List<ResourceAlternative>();
            quantity = 0;
            timeInterval = new TimeInterval();
        }

        /// <summary>
        /// Stores the caller's list itself rather than a copy, so later additions through
        /// AddResourceToList also appear in the caller's list.
        /// </summary>
        public ProjectionScenario(List<ResourceAlternative> resources, double qty = 0)
        {
            this.usedResources = resources;
            this.quantity = qty;
            this.timeInterval = new TimeInterval();
        }
        public ProjectionScenario(ResourceAlternative resource, double qty = 0)
        {
            this.usedResources = new List<ResourceAlternative>();
            this.quantity = qty;
            this.timeInterval = new TimeInterval();
            AddResourceToList(resource);
        }
        public void AddResourceToList(ResourceAlternative resource)
        {
            usedResources.Add(resource);
        }
        /// <summary>
        /// Replaces the quantity instead of adding to it: with quantity 5, adding a resource with
        /// qty 3 leaves quantity at 3.
        /// </summary>
        public void AddResourceToList(ResourceAlternative resource, double qty)
        {
            usedResources.Add(resource);
            this.quantity = qty;
        }
        /// <summary>
        /// A null argument is swapped for a fresh TimeInterval, so timeInterval is not null after
        /// this call.
        /// </summary>
        public void FillTimeInterval(TimeInterval timeInterval)
        {
            if (timeInterval == null)
                this.timeInterval = new TimeInterval();
            else
                this.timeInterval = timeInterval;
        }
    }
}
