/*
 * Groups the settings rows of one item, one row per revision, into a manager object used by MRP.
 * The constructor picks a default revision, copies item-level values from the first row and wraps
 * every row in an ItemPath. Lookups then pick a path by revision and warehouse through a selector
 * rule. Lead times are read from the chosen path's settings.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers
{
    public class ItemManager
    {
        private IPathSelectorRule shortageRule = null;

        public CylaLia.ProcessForce.API.Enumerators.ManagedByType ManagedBy { get; set; } = ManagedByType.None;

        public ItemManager(MRPManager mRPManager, IEnumerable<IItemSettings> p)
        {

            // If no row marks itself as the default revision, the first row's revision becomes the
            // default for all rows. For example, revisions "A" and "B" that both name "C" as
            // default are changed to name "A". An empty sequence throws InvalidOperationException
            // from First.
            if (!p.Any(t => t.Revision == t.DefaultRevisionCode))
            {
                var defaultRevision = p.First().Revision;

                foreach (var item in p)
                    item.DefaultRevisionCode = defaultRevision;
            }

            ID = Guid.NewGuid().ToString();
            Manager = mRPManager;
            Paths = new List<IPathItem>();
            ItemCode = p.First().ItemCode;
            DefaultRevision = p.First().DefaultRevisionCode;
            DfltWhs = p.First().DfltWhsCode;
            LeadTime = p.First().LeadTime;
            ItemGroupCode = p.First().ItemGroupCode;
            ItemGroupName = p.First().ItemGroupName;
            ManagedBy = p.First().ManagedBy;

            // Zeroing runs before InternalLeadTime is copied and before the paths are built, so
            // both see zero when internal lead time is switched off.
            if (mRPManager.Configuration.U_UseInternalLeadTime == YesNoType.No)
            {
                foreach (var item in p)
                {
                    item.ItemInternalLeadTime = TimeSpan.Zero;
                    item.RevisionInternalLeadTime = TimeSpan.Zero;
                }
            }
            InternalLeadTime = p.First().ItemInternalLeadTime;
            InternalLeadTimeScope = p.First().InternalLeadTimeScope;
            ComponentWhs = p.First().ComponentWhs;

            foreach (var item in p)
            {
                Paths.Add(new ItemPath(Manager, this, item));
            }

        }


        public IPreferredVendors PrefferedVendor { get; set; }
        public String DefaultRevision { get; set; }

        /// <summary>
        /// Returns the item of the path whose revision equals DefaultRevision, or the first path's
        /// item if there is no match; this throws when Paths is empty.
        /// </summary>
        public IItemSettings DefaultItem
        {
            get
            {
                if (Paths.FirstOrDefault(p => p.Revision == DefaultRevision)?.Item != null)
                    return Paths.FirstOrDefault(p => p.Revision == DefaultRevision)?.Item;
                else
                    return Paths.First().Item;
            }
        }

        public int Priority { get; set; }


        public ILTScope InternalLeadTimeScope { get; set; }

        public ComponentWHS ComponentWhs { get; set; }



        public String ItemCode { get; private set; }
        public String ID { get; private set; }
        public String ItemName { get; set; }
        public String DfltWhs { get; private set; }
        public TimeSpan LeadTime { get; set; }
        public TimeSpan InternalLeadTime { get; set; }


        public List<IPathItem> Paths { get; set; }
        public List<MRPResultRow> ResultRow { get; set; }
        public MRPManager Manager { get; private set; }

        public String ItemGroupCode { get; set; }
        public String ItemGroupName { get; set; }


        public TimeSpan GetLeadTimeBasedOnRevisionOrItem(IDocLine docLine)
        {
            return GetPath(docLine.Revision, docLine.WhsCode).Item.LeadTime;
        }
        public TimeSpan GetLeadTimeBasedOnRevisionOrItem(String revision, String whsCode)
        {
            return GetPath(revision, whsCode).Item.LeadTime;
        }

        /// <summary>
        /// The revision's internal lead time wins unless it is zero; then the item's value is used.
        /// For example, revision 0 and item 2 days give 2 days. A null item gives zero.
        /// </summary>
        internal TimeSpan GetInternalFormItem(IItemSettings item)
        {
            if (item == null)
                return TimeSpan.Zero;
            else if (item.RevisionInternalLeadTime == TimeSpan.Zero)
                return item.ItemInternalLeadTime;
            else
                return item.RevisionInternalLeadTime;
        }

        internal TimeSpan GetInternalFormItem(String revision, String whsCode)
        {
            var selectedPath = GetPath(revision, whsCode);

            // A null path gives a null item here, so the result is zero.
            return GetInternalFormItem(selectedPath?.Item);
        }

        /// <summary>
        /// The rule is created and given its scenario only on the first call. The isByWhs and
        /// scenario values passed later are ignored, and the first rule is reused.
        /// </summary>
        public IPathItem GetPathForShortage(String revision, String whsCode, bool isByWhs, IScenario scenario, bool includeItemManagementType = true)
        {

            if (shortageRule == null)
            {
                if (isByWhs)
                {
                    shortageRule = new ByWhsPathSelectorRule();
                }
                else
                {
                    shortageRule = new ByCompanyPathSelectorRule();
                }

                shortageRule.SetScenario(scenario);
            }

            return shortageRule.GetPath(this, ItemCode, revision, whsCode, includeItemManagementType);
        }

        /// <summary>
        /// Asks the manager for its selector rule on every call, unlike the cached shortage rule.
        /// </summary>
        public IPathItem GetPath(String revision, String whsCode, bool includeItemManagementType = true)
        {

            return Manager.GetPathSelectorRule().GetPath(this, ItemCode, revision, whsCode, includeItemManagementType);
        }

        /// <summary>
        /// Sets Visited to _visited on every queued item of every path.
        /// </summary>
        public void MarkAllAsVisited(bool _visited = true, bool _calculated = true)
        {
            foreach (var p in Paths)
            {
                foreach (var item in p.Queue.Items)
                {
                    item.Visited = _visited;
                }
            }
        }
    }
}
