/*
 * Contract for finding the IPathItem that matches an item code, revision and warehouse, under a
 * scenario. SetScenario stores the scenario that the get-only Scenario property returns.
 */
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    public interface IPathSelectorRule
    {
        IScenario Scenario { get; }

        void SetScenario(IScenario scenario);

        /// <summary>
        /// includeItemManagementType defaults to true, so callers must pass false to turn it off.
        /// </summary>
        CylaLia.ProcessForce.API.Tools.MRP.Obj.IPathItem GetPath(ItemManager itemManager, string itemCode, string revision, string whs, bool includeItemManagementType = true);
        /// <summary>
        /// The overloads differ only in the first argument, taking an MRPManager here instead of an
        /// ItemManager, even though it is also named itemManager.
        /// </summary>
        CylaLia.ProcessForce.API.Tools.MRP.Obj.IPathItem GetPath(MRPManager itemManager, string itemCode, string revision, string whs, bool includeItemManagementType = true);
    }
}
