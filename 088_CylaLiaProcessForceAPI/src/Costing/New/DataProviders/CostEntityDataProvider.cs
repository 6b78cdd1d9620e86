/*
 * Loads the cost entries for a costing roll-up and groups them by item and revision. CollectData
 * gets the RollUpDataProvider from the container, which supplies the token, the item table name,
 * the connection and the parameters. It builds an optional cost-category filter and runs one
 * query. Each record row is copied into a new ICostEntity resolved from the container. Depending
 * on the parameters or the row's flag, its item cost is replaced by the calculated price before it
 * is added to its item's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.DataProviders
{
    public class CostEntityDataProvider : ICostingDataProvider<ItemKey, List<ICostEntity>>
    {
        /// <summary>
        /// Builds a new dictionary on each call. Items without rows get no key, and an empty record
        /// set returns an empty dictionary.
        /// </summary>
        public Dictionary<ItemKey, List<ICostEntity>> CollectData(IContainer container)
        {
            var tempDict = new Dictionary<ItemKey, List<ICostEntity>>();

            RollUpDataProvider rollup = container.GetInstance<RollUpDataProvider>();
            // When the category list is null or empty, the filter stays empty and no category
            // condition is passed to the query.
            String filter = String.Empty;
            if (rollup.parameters.CostCategories != null && rollup.parameters.CostCategories.Any())
            {
                // Each category becomes an N'...' literal with its single quotes doubled, so
                // O'Brien becomes N'O''Brien'. A null category becomes N''.
                string costCategoryCondition = String.Join(",", rollup.parameters.CostCategories.Select(p => $"N'{p?.Replace("'", "''")}'"));
                filter = $"AND base.\"U_CostCategoryCode\" in ({costCategoryCondition})";
            }
            var rs = CostingQueries.GetITC5ForRollUp(rollup.Token, rollup.AllItemsTableName, filter, rollup.Connection);
            try
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    ICostEntity costEntry = container.GetInstance<ICostEntity>();
                    costEntry.Code = rs.Fields.Item("Code").Value;
                    costEntry.LineId = rs.Fields.Item("LineId").Value;
                    costEntry.CostingCategoryCode = rs.Fields.Item("U_CostCategoryCode").Value;
                    var itemCode = rs.Fields.Item("ItemCode").Value;
                    var revisionCode = rs.Fields.Item("RevisionCode").Value;
                    costEntry.ItemKey = new ItemKey(itemCode, revisionCode);
                    // CostKey adds the category to the item and revision, so entries in one
                    // ItemKey list can differ by category.
                    costEntry.CostKey = new ItemCostingKey(itemCode, revisionCode, costEntry.CostingCategoryCode);
                    costEntry.U_FixOH = (decimal)rs.Fields.Item("U_FixOH").Value;
                    costEntry.U_FixOHOther = (decimal)rs.Fields.Item("U_FixOHOther").Value;
                    costEntry.U_FixOHPrct = (decimal)rs.Fields.Item("U_FixOHPrct").Value;
                    costEntry.U_FixOHPrctCost = (decimal)rs.Fields.Item("U_FixOHPrctCost").Value;
                    costEntry.U_FixOHSubTotal = (decimal)rs.Fields.Item("U_FixOHSubTotal").Value;
                    costEntry.U_ItemCost = (decimal)rs.Fields.Item("U_ItemCost").Value;
                    costEntry.U_LineNum = rs.Fields.Item("U_LineNum").Value;
                    costEntry.U_PriceList = rs.Fields.Item("U_PriceList").Value;
                    costEntry.U_Remarks = rs.Fields.Item("U_Remarks").Value;
                    costEntry.U_Total = (decimal)rs.Fields.Item("U_Total").Value;
                    costEntry.U_Type = rs.Fields.Item("U_Type").Value;
                    costEntry.U_Use = rs.Fields.Item("U_Use").Value;
                    costEntry.U_VarOH = (decimal)rs.Fields.Item("U_VarOH").Value;
                    costEntry.U_VarOHOther = (decimal)rs.Fields.Item("U_VarOHOther").Value;
                    costEntry.U_VarOHPrct = (decimal)rs.Fields.Item("U_VarOHPrct").Value;
                    costEntry.U_VarOHPrctCost = (decimal)rs.Fields.Item("U_VarOHPrctCost").Value;
                    costEntry.U_VarOHSubTotal = (decimal)rs.Fields.Item("U_VarOHSubTotal").Value;
                    costEntry.U_WhenZero = (decimal)rs.Fields.Item("U_WhenZero").Value;
                    costEntry.U_WhsCode = rs.Fields.Item("U_WhsCode").Value;
                    costEntry.CalcPrice = (decimal)rs.Fields.Item("CalcPrice").Value;
                    // Only a value whose string form is exactly "Y" gives true, so "y" or "N" give
                    // false.
                    costEntry.HasToBeUpdated = (rs.Fields.Item("HasToBeUpdated").Value).ToString() == "Y";
                    // Comes after all fields are loaded and before the optional replacement below,
                    // so only that replacement happens after the reset.
                    costEntry.ResetChanged();
                    // Every row is replaced when real raw material costs are requested; otherwise
                    // only rows flagged HasToBeUpdated are.
                    if (rollup.parameters.UseRealRawMaterialCosts || costEntry.HasToBeUpdated)
                    {
                        costEntry.ReplaceItemCostWithCalcPrice();
                    }
                    // The first row for a key creates its list, and later rows are appended in
                    // query order.
                    if (!tempDict.ContainsKey(costEntry.ItemKey))
                    {
                        tempDict.Add(costEntry.ItemKey, new List<ICostEntity>());
                    }
                    tempDict[costEntry.ItemKey].Add(costEntry);
                    rs.MoveNext();
                }
               // Returning inside try still runs the finally block, which disposes the record set
               // here and also when a cast above throws.
               return tempDict; 
            }
            finally
            {
                ((IDisposable)rs)?.Dispose();
            }
        }
        
    }
}
