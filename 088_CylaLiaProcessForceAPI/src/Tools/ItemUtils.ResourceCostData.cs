/*
 * Reads a resource's four costing rows into one ResourceCostingData, and returns a container
 * cached under a connection token. GetResourceCost runs the costing query for the resource and
 * walks the recordset row by row. Each row's U_CostType picks the cost bucket that receives that
 * row's hour rate, fixed overhead and variable overhead. GetContainer only reads the shared
 * _containerCache and never adds to it.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Queries.Query.WPSearch;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils: global::CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Costing
        {
            public static IContainer GetContainer(string token)
            {
                IContainer container = null;
                // Both paths return the same variable, so on a miss the caller gets whatever the
                // lookup leaves in container.
                if (_containerCache.TryGetValue(token, out container))
                    return container;
                return container;
            }

            /// <summary>
            /// Gets Cost Data for Resource
            /// </summary>
            /// <param name="Token">Company Connection Token</param>
            /// <param name="ResurceCode">Resurce Code</param>
            /// <returns>ResourceCostingData</returns>
            public static ResourceCostingData GetResourceCost(string Token, string ResurceCode)
            {
                ResourceCostingData result = new ResourceCostingData();
                using (CTRecordset rs = Query.CostingQueries.GetResourceCosts(Token, ResurceCode))
                {
                    // Exactly four rows are required. Any other count, including zero or five,
                    // yields a fresh empty ResourceCostingData without reading any field.
                    if (rs.RecordCount == 4)
                    {
                        string costType = string.Empty;
                        // The loop reads the current row and advances with MoveNext at its end.
                        // Without that call the first row would be read four times.
                        for (int i = 0; i < rs.RecordCount; i++)
                        {

                            costType = rs.Fields.Item("U_CostType").Value;
                            // A later row with the same type overwrites an earlier one. For
                            // example, two "QT" rows fill QueueCost twice and leave another bucket
                            // unfilled. Unknown types are skipped.
                            switch (costType)
                            {
                                case "QT":
                                    result.QueueCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    result.QueueCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    result.QueueCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "ST":
                                    result.SetupCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    result.SetupCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    result.SetupCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "RT":
                                    result.RunCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    result.RunCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    result.RunCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "TT":
                                    // The "TT" type fills StockCost. The other three types map to
                                    // the Queue, Setup and Run buckets.
                                    result.StockCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    result.StockCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    result.StockCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                default:
                                    break;
                            }
                            rs.MoveNext();
                        }
                        return result;
                    }
                    else
                        return new ResourceCostingData();
                }

            }
        }
    }
}
