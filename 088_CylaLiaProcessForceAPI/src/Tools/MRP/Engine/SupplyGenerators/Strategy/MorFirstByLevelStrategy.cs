/*
 * Orders the MRP item managers so that items higher in the bill-of-material structure come first.
 * Each bill known to the production generator gets a level by recursive descent: one more than its
 * highest component that has a bill, or 1 if it has none. Its co-products and scraps take the
 * following levels, and the bill's own item takes the last one. Each manager's priority becomes
 * the highest level among its revisions, and the queue is sorted on that.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Engine.Managers;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools.MRP.Engine.SupplyGenerators.Strategy
{
    public class MorFirstByLevelStrategy : IStrategy
    {
        private List<ItemManager> BuildQueue(MRPManager manager)
        {
            Dictionary<ItemRev, int> result = new Dictionary<ItemRev, int>();

            Dictionary<ItemRev, IBillOfMaterial> data = (manager.SupplyManager.MorGenerator as ProductionGenerator).dictionary;
            foreach (KeyValuePair<ItemRev, IBillOfMaterial> itemRevBom in data)
            {
                // A bill already levelled while recursing through an earlier bill is skipped, so
                // each bill is levelled once.
                if (result.ContainsKey(itemRevBom.Key)) continue;
                IBillOfMaterial bom = itemRevBom.Value;
                
                    Check(
                    result,
                    bom,
                    data, manager);
            }


            List<ItemManager> output = new List<ItemManager>();
            foreach (ItemManager item in manager.ItemManagers.Values)
            {
                var q = result.Where(p => p.Key.ItemCode.Equals(item.ItemCode, StringComparison.InvariantCulture));
                if (q.Any())
                {
                    // Levels are keyed by item and revision, so an item with several revisions
                    // takes the highest; managers with no entry keep their existing priority.
                    item.Priority = q.Max(p => p.Value);
                }
            }
            // Descending order puts the highest level first; equal priorities keep the
            // dictionary's order.
            List<ItemManager> list = manager.ItemManagers.Select(k => k.Value).OrderByDescending(p => p.Priority).ToList();

            return (list);
        }

        /// <summary>
        /// Returns the level given to the bill's own item and records it in the shared table for
        /// reuse by parents and later bills.
        /// </summary>
        public int Check(Dictionary<ItemRev, int> rsults, IBillOfMaterial bom, Dictionary<ItemRev, IBillOfMaterial> data, MRPManager manager)
        {

            int result;
            List<int> levels = new List<int>();
            List<ItemRev> filteres = new List<ItemRev>();
            List<ItemRev> prefilteres = new List<ItemRev>();
            Dictionary<ItemRev, IBillOfMaterial> bomData = data;
            // Only filled rows whose code and revision match a bill in the data are descended
            // into, so components without a bill add no level.
            foreach (IBillOfMaterialItems bomItem in bom.Items.Where(p => (p as ChildBeans).IsRowFilled() && bomData.Keys.Any(k => k.ItemCode.Equals(p.U_ItemCode, StringComparison.InvariantCulture) && k.Revision.Equals(p.U_Revision, StringComparison.InvariantCulture))))
            {
                ItemRev itemRev = new ItemRev(bomItem.U_ItemCode, bomItem.U_Revision);
                if (rsults.ContainsKey(itemRev))
                {
                    levels.Add(rsults[itemRev]);
                }
                else
                {
                    IBillOfMaterial childBom = bomData[itemRev];
                    levels.Add(Check(rsults, childBom, bomData, manager));
                }
            }
            result = 1;
            // Example: bill B has no components with bills, so its level is 1; bill A using B gets
            // 1 + 1 = 2.
            if (levels.Any()) result = levels.Max() + 1;
            foreach (IBillOfMaterialCoProducts coProduct in bom.CoProducts.Where(p => !String.IsNullOrEmpty(p.U_ItemCode)))
            {
                prefilteres.Add(new ItemRev(coProduct.U_ItemCode, coProduct.U_Revision));
            }
            foreach (IBillOfMaterialScraps cprScrap in bom.Scraps.Where(p => !String.IsNullOrEmpty(p.U_ItemCode)))
            {
                prefilteres.Add(new ItemRev(cprScrap.U_ItemCode, cprScrap.U_Revision));
            }
            foreach (ItemRev cprScrap in prefilteres)
            {
                if (manager.ItemManagers.Values.Any(p => p.ItemCode == cprScrap.ItemCode))
                {
                    var m = manager.ItemManagers.Values.First(p => p.ItemCode == cprScrap.ItemCode);
                    // With revisions included the path must match code and revision; otherwise the
                    // first path with the code decides. Outputs with no matching path are left
                    // out.
                    if (manager.Configuration.U_IncludeRevision == YesNoType.Yes)
                    {
                        IPathItem pi = m.Paths.Where(p => p.ItemCode == cprScrap.ItemCode && p.Revision == cprScrap.Revision).FirstOrDefault();
                        if (pi != null)
                        {
                            // Buy-type outputs go to the front so they take the lower levels.
                            if (pi.Item.Type == MRPType.Buy) filteres.Insert(0, cprScrap);
                            else filteres.Add(cprScrap);
                        }
                    }
                    else
                    {
                        IPathItem pi = m.Paths.Where(p => p.ItemCode == cprScrap.ItemCode).FirstOrDefault();
                        if (pi != null)
                        {
                            if (pi.Item.Type == MRPType.Buy) filteres.Insert(0, cprScrap);
                            else filteres.Add(cprScrap);
                        }
                    }
                }
            }
            // Each new output takes the current level and raises it by one. Example: A at level 2
            // with a Buy co-product X and a scrap Y gives X 2, Y 3 and A 4.
            foreach (ItemRev by in filteres)
            {

                if (!rsults.ContainsKey(by))
                {
                    rsults.Add(by, result);
                    result++;
                }
            }


            // The bill's own item is recorded after its outputs, so it ends with the highest level
            // of its group.
            rsults.Add(new ItemRev(bom.U_ItemCode, bom.U_Revision), result);
            return result;
        }

        public IEnumerable<ItemManager> GetQueue(MRPManager manager)
        {
            return BuildQueue(manager);
        }
    }
}
