/*
 * Computes the internal lead time for a document line from item settings. The settings come from
 * the path whose revision matches the line, or from the default item. The revision-level value is
 * preferred over the item-level one, and a zero revision value counts as unset.
 */
using CylaLia.ProcessForce.API.Tools.MRP.Engine;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Rules
{
    public class PurchaseInternalLeadTimeRule : IInternalLeadTimeRule
    {
        public TimeSpan CalculateLeadTime(ItemManager itemManager, IDocLine docLine)
        {
            try
            {

                return getInternalBasedOnRevisionOrItem(itemManager, docLine);
            }
            catch (Exception)
            {

                throw;
            }
        }
        /// <summary>
        /// Takes the settings straight from the given path and does not use the document line.
        /// </summary>
        public TimeSpan CalculateLeadTime(IPathItem path, IDocLine docLine)
        {
            try
            {
                return GetInternalFormItem(path.Item);
            }
            catch (Exception)
            {

                throw;
            }
        }
        private TimeSpan getInternalBasedOnRevisionOrItem(ItemManager itemManager, IDocLine docLine)
        {
            // The first path whose revision equals the line's revision wins, so duplicate
            // revisions resolve to the earliest path.
            var revision = itemManager.Paths.FirstOrDefault(p => p.Revision == docLine.Revision);

            if (revision != null) { return GetInternalFormItem(revision.Item); }

            return GetInternalFormItem(itemManager.DefaultItem);

        }

        private TimeSpan GetInternalFormItem(IItemSettings item)
        {

            // A revision lead time of zero falls back to the item lead time. For example, revision
            // 0 and item 3 days returns 3 days.
            if (item.RevisionInternalLeadTime == TimeSpan.Zero) return item.ItemInternalLeadTime;

            return item.RevisionInternalLeadTime;
        }

        /// <summary>
        /// Looks up the line's warehouse by exact code match and returns its internal lead time, or
        /// zero when no warehouse matches.
        /// </summary>
        private TimeSpan GEtInternalBasedOnWhs(MRPManager manager, IDocLine line)
        {
            var whs = manager.WhsManager.Warehouses.FirstOrDefault(p => p.WhsCode.Equals(line.WhsCode, StringComparison.InvariantCulture));

            if (whs == null) return TimeSpan.Zero;

            return whs.InternalLeadTime;


        }
    }
}
