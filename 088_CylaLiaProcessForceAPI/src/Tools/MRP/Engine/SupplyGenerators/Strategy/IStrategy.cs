/*
 * Defines how a strategy turns an MRP manager into a sequence of item managers.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public interface IStrategy
    {
        IEnumerable<ItemManager> GetQueue(MRPManager manager);
    }
}
