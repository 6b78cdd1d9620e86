using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    /// <summary>
    /// Planning by company: the warehouse is not part of the choice, and the item revision is
    /// taken as the scenario describes it (as ByWhsPathSelectorRule does).
    /// </summary>
    public class ByCompanyPathSelectorRule : IPathSelectorRule
    {
        public IScenario Scenario { get; private set; }

        public IPathItem GetPath(ItemManager itemManager, string itemCode, string revision, string whs, bool includeItemManagementType = true)
        {
            if (!itemCode.Equals(itemManager.ItemCode, StringComparison.InvariantCulture))
                throw new WrongItemManagerException();

            string _revison = (Scenario.U_IncludeRevision == YesNoType.Yes && !string.IsNullOrEmpty(revision)) ? revision : itemManager.DefaultRevision;
            IPathItem path = itemManager.Paths.FirstOrDefault(p => p.Revision.Equals(_revison, StringComparison.InvariantCulture));

            // Items without batch or serial management plan on the default revision, also when the
            // chosen revision has no path.
            if (includeItemManagementType && itemManager.ManagedBy == ManagedByType.None)
                path = itemManager.Paths.FirstOrDefault(p => p.Revision == itemManager.DefaultRevision);
            return path;
        }

        public IPathItem GetPath(MRPManager manager, string itemCode, string revision, string whs, bool includeItemManagementType = true)
        {
            return GetPath(manager.GetItemManager(itemCode), itemCode, revision, whs, includeItemManagementType);
        }

        public void SetScenario(IScenario scenario)
        {
            Scenario = scenario;
        }
    }
}
