/*
 * Fills in the routings already held in Data.Routings with the operations and resources that the
 * routing-resources query returns for Token and Code. Each result row is matched to a routing by
 * routing code. Its operation is found by operation code plus sequence number, or created and
 * attached the first time that pair appears. The row's resource is then added to that operation.
 * Rows must be read in order by advancing the recordset cursor. Run times with a pieces-based run
 * rate are multiplied by Data.Quantity before they are stored.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.CostedBillOfMaterials;
using System.Linq;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class BillOfMaterialsExtractor
    {
        #region GetResources

        private void GetResources()
        {
            // The recordset is disposed when the using block ends, so it must not be kept past
            // this method.
            using (var rs = new CostedBillOfMaterialsQueries().GetRoutingResources(Token, Code))
            {
                int recordCount = rs.RecordCount;

                // With no rows, the routings are left as they are.
                if (recordCount == 0)
                    return;

                for (int recordIndex = 0; recordIndex < recordCount; ++recordIndex)
                {
                    // A row whose routing code matches no routing in Data.Routings is skipped
                    // entirely, but the cursor still advances below.
                    var routing = Data.Routings.Where(x => x.RoutingCode == rs.Fields.Item("RoutingCode").Value).FirstOrDefault();

                    if (routing != null)
                    {
                        // The routing name is overwritten on every matching row, so the last row
                        // read for a routing sets its name.
                        routing.RoutingName = rs.Fields.Item("RoutingName").Value;
                        string operationCode = rs.Fields.Item("OperationCode").Value.ToString();
                        string sequence = rs.Fields.Item("SequenceNo").Value.ToString();
                        // Operations are identified by code and sequence together, so the same
                        // operation code at two sequences gives two separate operations.
                        var operation = routing.Operations.Where(x => x.OperationCode == operationCode && x.Sequence == sequence).FirstOrDefault();

                        if (operation == null)
                        {
                            // Operation-level values such as IgnoreYield, item quantities and
                            // OperationName come only from the first row seen for this code and
                            // sequence. Later rows for it contribute only their resource.
                            operation = new Operation(
                                routing.Guid,
                                operationCode,
                                rs.Fields.Item("IgnoreYield").Value == "Y",
                                sequence,
                                rs.Fields.Item("UseInTimeCalculation").Value == "Y",
                                rs.Fields.Item("ItemType").Value,
                                rs.Fields.Item("ItemCode").Value,
                                rs.Fields.Item("ItemResultQuantity").Value,
                                rs.Fields.Item("CoproductResultQuantity").Value,
                                rs.Fields.Item("ScrapResultQuantity").Value,
                                rs.Fields.Item("PhantomResultQuantity").Value)
                            {
                                OperationName = rs.Fields.Item("OperationName").Value,
                                LineNo = rs.Fields.Item("OperationLineNum").Value.ToString()
                            };

                            var resource = new Resource(
                                operation.Guid,
                                rs.Fields.Item("ResourceCode").Value,
                                rs.Fields.Item("QueueTime").Value,
                                Resource.ConvertToRateType(rs.Fields.Item("QueueRate").Value),
                                rs.Fields.Item("RunTime").Value,
                                Resource.ConvertToRateType(rs.Fields.Item("RunRate").Value),
                                rs.Fields.Item("SetupTime").Value,
                                Resource.ConvertToRateType(rs.Fields.Item("SetupRate").Value),
                                rs.Fields.Item("StockTime").Value,
                                Resource.ConvertToRateType(rs.Fields.Item("StockRate").Value),
                                rs.Fields.Item("HasCycles").Value == "Y",
                                rs.Fields.Item("CycleCapacity").Value,
                                rs.Fields.Item("NoOfResources").Value)
                            {
                                ResourceName = rs.Fields.Item("ResourceName").Value
                            };

                            // Only the three pieces-based run rates are scaled. For example, with
                            // RunTime 2, PiecesPerHour and Data.Quantity 10, the stored RunTime
                            // becomes 20. Queue, setup and stock times are never scaled.
                            if (resource.RunRate == RateType.PiecesPerHour ||
                                resource.RunRate == RateType.PiecesPerMinute ||
                                resource.RunRate == RateType.PiecesPerSecond)
                            {
                                resource.RunTime = resource.RunTime * Data.Quantity;
                            }

                            resource.LineNo = rs.Fields.Item("LineNum").Value.ToString();
                            operation.Resources.Add(resource);
                            // The operation is attached to the routing only after its first
                            // resource is added, so the lookup on later rows can find it.
                            routing.Operations.Add(operation);
                        }
                        else
                        {
                            var rateType = Resource.ConvertToRateType(rs.Fields.Item("RunRate").Value);
                            double runTime = rs.Fields.Item("RunTime").Value;

                            // This repeats the new-operation branch's scaling, but applies it to
                            // the value before it is passed to the constructor instead of
                            // afterwards.
                            if (rateType == RateType.PiecesPerHour || rateType == RateType.PiecesPerMinute || rateType == RateType.PiecesPerSecond)
                                runTime = runTime * Data.Quantity;

                            var resource = new Resource(
                                operation.Guid,
                                rs.Fields.Item("ResourceCode").Value,
                                rs.Fields.Item("QueueTime").Value,
                                Resource.ConvertToRateType(rs.Fields.Item("QueueRate").Value),
                                runTime,
                                rateType,
                                rs.Fields.Item("SetupTime").Value,
                                Resource.ConvertToRateType(rs.Fields.Item("SetupRate").Value),
                                rs.Fields.Item("StockTime").Value,
                                Resource.ConvertToRateType(rs.Fields.Item("StockRate").Value),
                                rs.Fields.Item("HasCycles").Value == "Y",
                                rs.Fields.Item("CycleCapacity").Value,
                                rs.Fields.Item("NoOfResources").Value);
                            resource.ResourceName = rs.Fields.Item("ResourceName").Value;
                            resource.LineNo = rs.Fields.Item("LineNum").Value.ToString();
                            operation.Resources.Add(resource);
                        }
                    }

                    // Without this call the loop would read the same row on every pass, because
                    // the field reads always use the current row.
                    rs.MoveNext();
                }
            }
        }

        #endregion
    }
}
