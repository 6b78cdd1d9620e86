/*
 * Rebuilds the receipted quantity, task status and original minimum start time on a manufacturing
 * order's routing operation resources from a task-status query. It then aligns each group of tool
 * resources with the machine resource they point to. Receipted quantities are zeroed first, and
 * each query row adds its Qty to the resource whose U_LineNum matches. Tools are grouped by
 * U_MachineLineNum, and each group and its machine get one combined status and start time. If the
 * machine or any of its tools is inactive, the whole group is made inactive.
 */
using System;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.UI.Tools;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.Scheduling;
using Newtonsoft.Json;

namespace CylaLia.ProcessForce.API.Scheduling
{
    public partial class ScheduleManager
    {
        public static bool FillReceiptedQtyOnMor(ref CylaLia.ProcessForce.API.Documents.ManufacturingOrder.IManufacturingOrder mor)
        {
            try
            {
                bool hasReceiptedOperation = false;
                // Zeroing first means a repeated call rebuilds the totals rather than adding to
                // earlier ones, since query rows are added with +=.
                foreach (IManufacturingOrderRoutingOperationResources res_receiptedQuantity in mor.RoutingOperationResources)
                {
                    (res_receiptedQuantity as ManufacturingOrderRoutingOperationResources).ReceiptedQuantity = 0;
                }
                // Orders with DocEntry of zero or less skip the query, so the result stays false
                // and only the tool alignment below runs.
                if (mor.DocEntry > 0)
                {
                    using (var recordset = Query.SchedulingQueries.GetTaskStatusByMOR((mor as UDOBean).Token, mor.DocEntry))
                    {
                        var LineNumFieldFetcher = recordset.Fields.Item("U_LineNum");
                        var qtyFieldFetcher = recordset.Fields.Item("Qty");
                        var statusFieldFetcher = recordset.Fields.Item("TaskStatus");
                        var minStartFieldFetcher = recordset.Fields.Item("MinStart");
                        // Rows are walked by RecordCount with MoveNext at the end of each pass,
                        // and the field fetchers read whichever row is current.
                        for (var index = 0; index < recordset.RecordCount; index++)
                        {
                            int linenum = LineNumFieldFetcher.Value;
                            var qty = qtyFieldFetcher.Value;
                            DateTime minStart = minStartFieldFetcher.Value;
                            var status = (TaskStatus)(int)statusFieldFetcher.Value;
                            // Set for every row, even one whose line matches no resource.
                            hasReceiptedOperation = true;

                            // Rows with no matching line are ignored. When several rows share a
                            // line, their Qty values add up, and the last row's status and start
                            // time are the ones kept.
                            var operation = mor.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == linenum);
                            if (operation != null)
                            {
                                var operationResource = operation as ManufacturingOrderRoutingOperationResources;
                                operationResource.ReceiptedQuantity += qty;
                                (operation as ManufacturingOrderRoutingOperationResources).Status = status;
                                (operation as ManufacturingOrderRoutingOperationResources).OriginalMinStartTime = minStart;
                            }



                            recordset.MoveNext();
                        }
                    }
                }
            
                // For example, two tools with U_MachineLineNum 3 form one group that is tied to
                // the resource whose U_LineNum is 3.
                var tools = mor.RoutingOperationResources.Where(p => p.U_RscType == ResourceType.Tool)
                                        .GroupBy(p => p.U_MachineLineNum).Select(p => new { MachineLineNum = p.Key, Values = p }).ToArray();

                foreach (var tool in tools)
                {
                    var operation = mor.RoutingOperationResources.FirstOrDefault(p => p.U_LineNum == tool.MachineLineNum);
                    if (operation != null)
                    {
                        // The distinct tool statuses plus the machine's own status are reduced to
                        // one status by NormalizeStatusesForGroup.
                        var toolstatuses = tool.Values.Select(p => (p as ManufacturingOrderRoutingOperationResources).Status).Distinct().ToList();
                        toolstatuses.Add((operation as ManufacturingOrderRoutingOperationResources).Status);
                        // This is the earliest start time among tools that pass IsValidDate, or
                        // DateTime.MinValue when no tool does.
                        DateTime minStart = tool.Values.Where(p => (p as ManufacturingOrderRoutingOperationResources).OriginalMinStartTime.IsValidDate()).Any() ?
                            tool.Values.Where(p => (p as ManufacturingOrderRoutingOperationResources).OriginalMinStartTime.IsValidDate()).Min(k => (k as ManufacturingOrderRoutingOperationResources).OriginalMinStartTime) : DateTime.MinValue;
                        // The tools' earliest start is combined with the machine's own start by
                        // NormalizeDate.
                        var tool_operation_minStart = NormalizeDate((operation as ManufacturingOrderRoutingOperationResources).OriginalMinStartTime, minStart);
                        var newStatus = NormalizeStatusesForGroup(toolstatuses);
                        // The combined status and start time are written to every tool in the
                        // group and then to the machine.
                        foreach (var val in tool.Values)
                        {
                            (val as ManufacturingOrderRoutingOperationResources).Status = newStatus;
                            (val as ManufacturingOrderRoutingOperationResources).OriginalMinStartTime = tool_operation_minStart;
                        }
                        (operation as ManufacturingOrderRoutingOperationResources).Status = newStatus;
                        (operation as ManufacturingOrderRoutingOperationResources).OriginalMinStartTime = tool_operation_minStart;
                        //Check if the machine operation is active...
                        if (operation.U_Active != YesNoType.No)
                            if (!tool.Values.Any(x => x.U_Active == YesNoType.No))
                                continue;
                        (operation as ManufacturingOrderRoutingOperationResources).U_Active = YesNoType.No;
                        // This point is reached only when the machine or at least one of its tools
                        // is inactive, and then all of them are deactivated.
                        foreach (var val in tool.Values)
                        {
                            (val as ManufacturingOrderRoutingOperationResources).U_Active = YesNoType.No;
                        }
                    }
                }
                // True only when the query returned at least one row.
                return hasReceiptedOperation;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace kept.
                throw;
            }
        }

    }
}
