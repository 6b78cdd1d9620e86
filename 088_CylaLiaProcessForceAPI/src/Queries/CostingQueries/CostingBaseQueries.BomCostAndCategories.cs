/*
 * Reads bill-of-materials cost rows and active cost categories from the database through
 * recordsets and turns them into lists. For a BOM, the per-token container's GetCostForBOMStore is
 * checked first. On a miss, the rows are read and phantom lines are expanded by calling the same
 * method for their item and revision. The combined list is then stored back in the store. Each
 * recordset is released in a finally block whether or not reading succeeds.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.Queries.CostingQueries.CachedQuery;
using CylaLia.ProcessForce.API.Tools;
using StructureMap;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        public List<ItemCostingHelper.CostingDetails> GetCostForBOM(string itemCode, string revisionCode, string Token)
        {
            // A null container skips both the store lookup and the later store write, so the query
            // runs on every call.
            var diContainer = GetContainer(Token);
            if (diContainer != null)
            {
                var costingStore = diContainer.GetInstance<GetCostForBOMStore>();
                // Only a non-null stored list ends the call here; a null from the store falls
                // through to the database query.
                var item = costingStore.GetCostForBOM(itemCode, revisionCode);
                if (item != null)
                    return item;
            }

            CTRecordset recordset = null;
            recordset = GetBillOfMaterialsCosts(Token, itemCode, revisionCode);
            try
            {
                int recordCount = recordset.RecordCount;

                // An empty list returns before the store step, so an item with no cost rows is
                // queried again on each call.
                if (recordCount == 0)
                    return new List<ItemCostingHelper.CostingDetails>();
                var result = new List<ItemCostingHelper.CostingDetails>();
                for (int i = 0; i < recordCount; i++)
                {
                    ItemCostingHelper.CostingDetails costingDetails = new ItemCostingHelper.CostingDetails();

                    costingDetails.ItemCode = recordset.Fields.Item("U_ItemCode").Value;
                    costingDetails.Revision = recordset.Fields.Item("U_Revision").Value;
                    costingDetails.WhsCode = recordset.Fields.Item("U_WhsCode").Value;
                    // Any value other than exactly "Y" counts as non-phantom.
                    costingDetails.IsPhantom = recordset.Fields.Item("U_Phantom").Value == "Y";

                    costingDetails.MaterialCost = ItemUtils.GetDoublePrcesision(recordset.Fields.Item("U_ATLMaterial").Value);
                    costingDetails.ResourceCost = ItemUtils.GetDoublePrcesision(recordset.Fields.Item("U_ATLResources").Value);
                    costingDetails.FixedCostOverHead = ItemUtils.GetDoublePrcesision(recordset.Fields.Item("U_ATLFixOH").Value);
                    costingDetails.VariableCostOverhead = ItemUtils.GetDoublePrcesision(recordset.Fields.Item("U_ATLVarOH").Value);

                    result.Add(costingDetails);
                    recordset.MoveNext();
                }

                // ToArray takes a snapshot of the phantom rows because AddRange below grows
                // result, and changing a List while enumerating it throws. Phantoms found deeper
                // are already expanded inside the recursive call.
                foreach (var item in result.Where(p => p.IsPhantom).ToArray())
                {
                    // The phantom row itself stays in the list, and its component rows are
                    // appended after all top-level rows.
                    result.AddRange(GetCostForBOM(item.ItemCode, item.Revision, Token));
                }

                if (diContainer != null)
                {
                    var costingStore = diContainer.GetInstance<GetCostForBOMStore>();
                    costingStore.SetCostForBOM(itemCode, revisionCode, result);
                }
                return result;
            }
            finally
            {
                recordset.CleanMemory();
            }
        }

        public List<CodeDescriptionContainer> GetActiveCostCategories(string token)
        {
            var manager = new QueryManager();
            manager.SimpleTableName = "@CT_PF_OCCT";
            manager.SetSimpleResultFields(new[] { "U_CostCode", "U_CostName" });
            manager.SetSimpleWhereFields(new[] { "U_Active" });
            // The "Y" argument is matched against U_Active, so only active categories are
            // returned.
            var recordset = manager.ExecuteSimpleParameters(token, "Y");
            try
            {
                int recordCount = recordset.RecordCount;

                if (recordCount == 0)
                    return new List<CodeDescriptionContainer>();
                var result = new List<CodeDescriptionContainer>();
                for (int i = 0; i < recordCount; i++)
                {
                    result.Add(new CodeDescriptionContainer(recordset.Fields.Item("U_CostCode").Value, recordset.Fields.Item("U_CostName").Value));
                    recordset.MoveNext();
                }
                return result;
            }
            finally
            {
                // The null-conditional keeps the finally block from throwing when no recordset was
                // returned.
                recordset?.Dispose();
            }
        }
    }
}
