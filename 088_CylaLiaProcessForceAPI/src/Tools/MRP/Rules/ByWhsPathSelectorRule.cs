/*
 * Picks the MRP path for an item, meaning a revision and warehouse pair, from its item manager's
 * path list. The warehouse must match exactly. The revision comes from the caller only when the
 * scenario includes revisions and a non-empty revision is given; otherwise the item's default
 * revision is used. SetScenario must run before GetPath, because the revision choice reads
 * Scenario. The MRPManager overload finds the item manager by code and hands over to the
 * ItemManager overload.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    /// <summary>
    /// Treats whs as Mandatory
    /// and item revision as it was described in scenario 
    /// </summary>
    public class ByWhsPathSelectorRule : IPathSelectorRule
    {
        public IScenario Scenario { get; private set; }

        public IPathItem GetPath(ItemManager itemManager, string itemCode, string revision, string whs, bool includeItemManagementType = true)
        {
            try
            {
                

                var manager = itemManager;

                // Rejects a manager that belongs to a different item; the invariant-culture
                // comparison is case-sensitive.
                if (!itemCode.Equals(manager.ItemCode, StringComparison.InvariantCulture))
                {
                    throw new WrongItemManagerException();
                }
                string _revison;
                // Example: with U_IncludeRevision Yes and an empty revision, the default revision
                // is still used.
                if (Scenario.U_IncludeRevision == YesNoType.Yes)
                {
                    if (string.IsNullOrEmpty(revision))
                    {
                        _revison = manager.DefaultRevision;
                    }
                    else
                    {
                        _revison = revision;
                    }

                }
                else
                {
                    _revison = manager.DefaultRevision;
                }

                var _whs = whs;
                IPathItem path = null;
                // Gives the first path matching both revision and warehouse, or null if none
                // exists.
                path = manager.Paths.FirstOrDefault(p => p.Revision.Equals(_revison, StringComparison.InvariantCulture) && p.WhsCode.Equals(_whs, StringComparison.InvariantCulture));

                // Items without batch or serial management switch to the default-revision path in
                // the same warehouse, also when the chosen revision has no path there. The result
                // can still be null if the default revision has no path there.
                if (includeItemManagementType && manager.ManagedBy == ManagedByType.None)
                {
                    path = manager.Paths.FirstOrDefault(p => p.Revision == manager.DefaultRevision && p.WhsCode.Equals(_whs, StringComparison.InvariantCulture));
                }
                return path;
            }
            catch (Exception)
            {
                // A bare rethrow keeps the original stack trace.
                throw;
            }
        }

        public IPathItem GetPath(MRPManager manager, string itemCode, string revision, string whs, bool includeItemManagementType = true)
        {
            try
            {
                ItemManager itemManager = manager.GetItemManager(itemCode);
                // The item-code check in the other overload confirms that the manager returned
                // here matches the requested item.
                return GetPath(itemManager, itemCode, revision, whs, includeItemManagementType);

            }
            catch (Exception)
            {
                throw;
            }

        }

        public void SetScenario(IScenario scenario)
        {
            // Replaces the scenario that later GetPath calls read when choosing the revision.
            Scenario = scenario;
        }
    }

}
