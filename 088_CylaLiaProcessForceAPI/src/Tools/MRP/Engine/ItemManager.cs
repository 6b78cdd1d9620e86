/*
 * Models one item for MRP by grouping its settings rows into paths, one per row. The constructor
 * takes the item's identity, default revision, warehouse and lead times from the first row. It
 * then builds an ItemPath for every row, each tied back to the shared MRPManager and to this
 * instance. Path choice goes to the manager's selector rule, and the visited and calculated flags
 * are reset across all paths together.
 */
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP.Rules;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine
{
    [Log]
    public class ItemManager
    {
        public ItemManager(MRPManager mRPManager, IEnumerable<IItemSettings> p)
        {
            Manager = mRPManager;
            Paths = new List<IPathItem>();
            // p must not be empty, since First() throws on an empty sequence; fields set from it
            // ignore any differing values in later rows.
            ItemCode = p.First().ItemCode;

            DefaultRevision = p.First().DefaultRevisionCode;
            DfltWhs = p.First().DfltWhsCode;

            LeadTime = p.First().LeadTime;
            InternalLeadTime = p.First().ItemInternalLeadTime;

            // Each path is built with both the MRPManager and this instance.
            foreach (var item in p)
                Paths.Add(new ItemPath(Manager, this, item));
        }

        public IPreferredVendors PrefferedVendor { get; set; }
        public string DefaultRevision { get; private set; }

        public IItemSettings DefaultItem
        {
            get
            {
                // Null when no path's Revision equals DefaultRevision; if several match, the first
                // in list order wins.
                return Paths.FirstOrDefault(p => p.Revision == DefaultRevision)?.Item;
            }
        }

        public int Priority { get; set; }
        public string ItemCode { get; private set; }
        public string DfltWhs { get; private set; }
        public TimeSpan LeadTime { get; private set; }
        public TimeSpan InternalLeadTime { get; private set; }
        public List<IPathItem> Paths { get; set; }
        public List<Data.MRPResultRow> ResultRow { get; set; }

        public MRPManager Manager { get; private set; }

        public IPathItem GetPath(string revision, string whsCode)
        {
            IPathSelectorRule pathSelectorRule = Manager.GetPathSelectorRule();
            // The rule fetched from the manager picks the path, so this class holds no selection
            // logic of its own.
            return pathSelectorRule.GetPath(this, ItemCode, revision, whsCode);
        }

        /// <summary>
        /// With the defaults, every queued item becomes visited and every path calculated; passing
        /// false for both clears them.
        /// </summary>
        public void MarkAllAsVisited(bool _visited = true, bool _calculated = true)
        {
            foreach (var path in Paths)
            {
                foreach (var item in path.Queue.Items)
                {
                    item.Visited = _visited;
                }
                path.Calculated = _calculated;
            }
        }
    }
}
