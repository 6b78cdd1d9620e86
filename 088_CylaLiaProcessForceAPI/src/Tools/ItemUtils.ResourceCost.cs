/*
 * Fetches a resource's costing rows through CostingQueries and sorts them by cost type into the
 * four buckets of a ResourceCostingData, and separately looks up a StructureMap container cached
 * under a token.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Costing
        {
            public static IContainer GetContainer(string token)
            {
                IContainer container = null;
                // The bool result is ignored, so a token with no cache entry returns null under
                // the usual TryGetValue contract.
                _containerCache.TryGetValue(token, out container);
                return container;
            }

            public static ResourceCostingData GetResourceCost(string Token, string ResurceCode)
            {
                var costingRows = new ResourceCostingData();

                // The using block disposes the recordset on every return path, including the
                // empty-result branch.
                using (var recordset = CostingQueries.GetResourceCosts(Token, ResurceCode))
                {
                    // Only a result of exactly four rows is mapped; any other count, zero
                    // included, returns a fresh empty ResourceCostingData.
                    if (recordset.RecordCount == 4)
                    {
                        string costType = string.Empty;

                        for (int i = 0; i < recordset.RecordCount; i++)
                        {
                            costType = recordset.Fields.Item("U_CostType").Value;
                            // Each row fills the bucket named by its cost type; a type not listed
                            // is skipped, and two rows with the same type leave the later row's
                            // values.
                            switch (costType)
                            {
                                case "QT":
                                    costingRows.QueueCost.HourRate = recordset.Fields.Item("U_HourRate").Value;
                                    costingRows.QueueCost.FixedCost = recordset.Fields.Item("U_FixOHSubTotal").Value;
                                    costingRows.QueueCost.VariableCost = recordset.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "ST":
                                    costingRows.SetupCost.HourRate = recordset.Fields.Item("U_HourRate").Value;
                                    costingRows.SetupCost.FixedCost = recordset.Fields.Item("U_FixOHSubTotal").Value;
                                    costingRows.SetupCost.VariableCost = recordset.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "RT":
                                    costingRows.RunCost.HourRate = recordset.Fields.Item("U_HourRate").Value;
                                    costingRows.RunCost.FixedCost = recordset.Fields.Item("U_FixOHSubTotal").Value;
                                    costingRows.RunCost.VariableCost = recordset.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "TT":
                                    costingRows.StockCost.HourRate = recordset.Fields.Item("U_HourRate").Value;
                                    costingRows.StockCost.FixedCost = recordset.Fields.Item("U_FixOHSubTotal").Value;
                                    costingRows.StockCost.VariableCost = recordset.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                            }
                            // Without advancing, every pass would reread the first row and fill
                            // one bucket four times.
                            recordset.MoveNext();
                        }
                        return costingRows;
                    }
                    else
                        return new ResourceCostingData();
                }
            }
        }
    }
}
