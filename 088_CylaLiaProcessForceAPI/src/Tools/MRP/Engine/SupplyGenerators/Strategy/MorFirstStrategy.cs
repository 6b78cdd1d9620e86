/*
 * Sorts the manager's item managers by the integer value of each default item's type and returns
 * them as the queue.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public class MorFirstStrategy : IStrategy
    {
        [Log]
        public IEnumerable<ItemManager> GetQueue(MRPManager manager)
        {
            // OrderBy is stable, so managers with equal types keep the dictionary's enumeration
            // order; ToArray takes the snapshot once.
            var result = manager.ItemManagers.Values.OrderBy(p => (int)p.DefaultItem.Type).ToArray();
            return result;
        }
    }
}
