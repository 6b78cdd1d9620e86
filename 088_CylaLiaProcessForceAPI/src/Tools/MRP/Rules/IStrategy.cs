/*
 * Strategy contract that picks an IDoc for a scenario, a path item and one queue node.
 */
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;


namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    public interface IStrategy
    {
        /// <summary>
        /// Takes the LinkedListNode rather than the entity, so the implementation can see
        /// neighbouring queue entries.
        /// </summary>
        IDoc GetStrategy(IScenario scenario, IPathItem pathItem, System.Collections.Generic.LinkedListNode<IMRPEntity> node);
    }
}
