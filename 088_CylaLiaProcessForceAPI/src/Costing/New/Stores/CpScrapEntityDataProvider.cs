/*
 * Loads coproduct and scrap costing lines for a costing roll-up and groups them by item and
 * revision. The query settings, token, items table and connection all come from the
 * RollUpDataProvider held in the container, so it must be set up before CollectData runs. An
 * optional filter on cost category is built first, then each row of the query result is copied
 * into a container-created entry and added to its item's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries;
using PostSharp.Patterns.Diagnostics;
using StructureMap;

namespace CylaLia.ProcessForce.API.Costing.New.Stores
{
    [Log]
    public class CpScrapEntityDataProvider : ICostingDataProvider<ItemKey, List<ICpScrCostEntry>>
    {
        /// <summary>
        /// Returns one list per item and revision key. If the query returns no rows, the dictionary
        /// is empty.
        /// </summary>
        public Dictionary<ItemKey, List<ICpScrCostEntry>> CollectData(IContainer container)
        {
            var resultDict = new Dictionary<ItemKey, List<ICpScrCostEntry>>();
            var rollUpDataProvider = container.GetInstance<RollUpDataProvider>();

            var whereClause = string.Empty;
            // When no cost categories are given, whether null or empty, the WHERE clause stays
            // empty and every category is loaded.
            if (rollUpDataProvider.parameters.CostCategories != null && rollUpDataProvider.parameters.CostCategories.Any())
            {
                // Each code becomes a Unicode string literal with its single quotes doubled, so
                // O'Brien becomes N'O''Brien'. A null code gives N''.
                var whereData = string.Join(",", rollUpDataProvider.parameters.CostCategories.Select(p => $"N'{p?.Replace("'", "''")}'"));
                whereClause = $@"WHERE t0.""U_CostCategoryCode"" in ({whereData})";
            }
            // The using block disposes the result set after the return value is built.
            using (var resultCoproScrap = Query.CostingQueries.GetCostingCoproductScrapsData(rollUpDataProvider.Token, rollUpDataProvider.AllItemsTableName,
                whereClause,
                rollUpDataProvider.Connection))
            {
                // The counter only bounds the loop over RecordCount rows. The current row moves
                // forward only through MoveNext at the end of each pass.
                for (int budgetNo = 0; budgetNo < resultCoproScrap.RecordCount; budgetNo++)
                {
                    var coScrEntry = container.GetInstance<ICpScrCostEntry>();

                    coScrEntry.Code = resultCoproScrap.Fields.Item("Code").Value;
                    coScrEntry.LineId = resultCoproScrap.Fields.Item("LineId").Value;
                    coScrEntry.CostingCategoryCode = resultCoproScrap.Fields.Item("U_CostCategoryCode").Value;
                    var itemCode = resultCoproScrap.Fields.Item("ItemCode").Value;
                    var revCode = resultCoproScrap.Fields.Item("RevisionCode").Value;
                    coScrEntry.ItemKey = new ItemKey(itemCode, revCode);
                    // The cost key includes the cost category but the item key does not, so rows
                    // from different categories for the same item share one list.
                    coScrEntry.CostKey = new ItemCostingKey(itemCode, revCode, coScrEntry.CostingCategoryCode);
                    // Any DataType other than "CP" is treated as scrap.
                    coScrEntry.DataType = resultCoproScrap.Fields.Item("DataType").Value == "CP"
                        ? CPSCType.Coproduct
                        : CPSCType.Scrap;

                    coScrEntry.U_SequenceNo = resultCoproScrap.Fields.Item("U_SequenceNo").Value;
                    coScrEntry.U_FixOH = (decimal)resultCoproScrap.Fields.Item("U_FixOH").Value;
                    coScrEntry.U_ItemCode = resultCoproScrap.Fields.Item("U_ItemCode").Value;
                    coScrEntry.U_Type = resultCoproScrap.Fields.Item("U_Type").Value;
                    coScrEntry.U_PriceList = resultCoproScrap.Fields.Item("U_PriceList").Value;
                    coScrEntry.U_FixOHPrct = (decimal)resultCoproScrap.Fields.Item("U_FixOHPrct").Value;
                    coScrEntry.U_FixOH = (decimal)resultCoproScrap.Fields.Item("U_FixOH").Value;
                    coScrEntry.U_FixOHPrctValue = (decimal)resultCoproScrap.Fields.Item("U_FixOHPrctValue").Value;
                    // Rows of type "PL" take their item cost from the computed CalcPrice column.
                    // All other types use the stored U_ItemCost.
                    if (coScrEntry.U_Type == "PL")
                    {
                        coScrEntry.U_ItemCost = (decimal)resultCoproScrap.Fields.Item("CalcPrice").Value;
                    }
                    else
                    {
                        coScrEntry.U_ItemCost = (decimal)resultCoproScrap.Fields.Item("U_ItemCost").Value;
                    }
                    coScrEntry.U_ItemCostPrct = (decimal)resultCoproScrap.Fields.Item("U_ItemCostPrct").Value;
                    coScrEntry.U_ItemCostPrctValue = (decimal)resultCoproScrap.Fields.Item("U_ItemCostPrctValue").Value;
                    coScrEntry.U_LineNum = resultCoproScrap.Fields.Item("U_LineNum").Value;
                    coScrEntry.U_RscCost = (decimal)resultCoproScrap.Fields.Item("U_RscCost").Value;
                    coScrEntry.U_RscCostPrct = (decimal)resultCoproScrap.Fields.Item("U_RscCostPrct").Value;
                    coScrEntry.U_RscCostPrctValue = (decimal)resultCoproScrap.Fields.Item("U_RscCostPrctValue").Value;
                    coScrEntry.U_Use = resultCoproScrap.Fields.Item("U_Use").Value;
                    coScrEntry.U_VarOH = (decimal)resultCoproScrap.Fields.Item("U_VarOH").Value;
                    coScrEntry.U_VarOHPrct = (decimal)resultCoproScrap.Fields.Item("U_VarOHPrct").Value;
                    coScrEntry.U_VarOHPrctValue = (decimal)resultCoproScrap.Fields.Item("U_VarOHPrctValue").Value;
                    coScrEntry.U_WhenZero = (decimal)resultCoproScrap.Fields.Item("U_WhenZero").Value;
                    coScrEntry.U_WhsCode = resultCoproScrap.Fields.Item("U_WhsCode").Value;

                    // A list is created the first time an item key appears, and later rows for
                    // that key are appended in query order.
                    if (!resultDict.ContainsKey(coScrEntry.ItemKey))
                    {
                        resultDict.Add(coScrEntry.ItemKey, new List<ICpScrCostEntry>());
                    }

                    resultDict[coScrEntry.ItemKey].Add(coScrEntry);

                    // Without this step the next pass would read the same row again.
                    resultCoproScrap.MoveNext();
                }

                return resultDict;
            }
        }
    }
}
