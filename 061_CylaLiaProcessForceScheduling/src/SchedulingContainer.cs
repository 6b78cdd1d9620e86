/*
 * Holds the inputs of a scheduling run: its settings, every entity in the calculation and the
 * manufacturing orders the calculation starts from. The interface members forward to the internal
 * properties, so callers through ISchedulingContainer read and change the same objects.
 */
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;

namespace CylaLia.ProcessForce.Scheduling
{
    public class SchedulingContainer : ISchedulingContainer
    {
        
        public ISchuedulingSettings Settings { get; set; }
        ISchuedulingSettings ISchedulingContainer.Settings
        {
            get { return Settings; }
            set { Settings = value; }
        }

        /// <summary>
        /// All items included in calculation
        /// </summary>
        internal List<IBaseEntity> AllEntities { get; set; }
        List<IBaseEntity> ISchedulingContainer.AllEntities
        {
            get { return AllEntities; }
        }


        /// <summary>
        /// All items (orders) starting point of calculation
        /// </summary>
        internal List<IManufacturingEntity> ManufacturingOrders { get; set; }
        List<IManufacturingEntity> ISchedulingContainer.ManufacturingOrders
        {
            get { return ManufacturingOrders; }
        }

        /// <summary>
        /// Settings start as a new SchedulingSetup with only the relations flag taken from the
        /// argument, and both lists start empty rather than null.
        /// </summary>
        public SchedulingContainer(bool takeIntoAccountRelations = true)
        {
            this.Settings = new SchedulingSetup();
            this.Settings.TakeIntoAccountRelations = takeIntoAccountRelations;

            AllEntities = new List<IBaseEntity>();
            ManufacturingOrders = new List<IManufacturingEntity>();
        }

        [Log]
        internal IBaseEntity GetEntity(IBaseTask pfTaskItem)
        {
            // == between interface types compares references, so only the entity holding this
            // exact task object matches; First throws InvalidOperationException when none does,
            // and returns the earliest added match when several do.
            var x = AllEntities.First(a => a.BaseData ==pfTaskItem);
                return x;

        }
    }
}
