/*
 * Groups a resource's costing entries under one key. Dictionary keys are unique, so there is one
 * entry per ResourceCostType.
 */
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.New.Calculator
{
    public interface IResourceCost
    {
        ResourceCosingKey Key { get; set; }
        Dictionary<ResourceCostType, IResourceCostingEntry> Costs { get; set; }
    }
}
