/*
 * Adjusts a manufacturing order's routing resource lines and works out timing for operations that
 * overlap. CreateNewResourceLines either changes a resource line's quantity in place or, once some
 * quantity has been receipted, deactivates that line and copies it into an active line that
 * carries the new quantity. GetOverlayedStartTimeSpan plays each machine or subcontractor resource
 * of an operation through its scheduler's flow and measures the gap between reaching a quantity
 * and the end of the flow. GetOverlayedEndTimeByFlow chooses between two dates by the quantity
 * still open. The public ForwardCalculations reads the freeze-scheduling setting and passes it to
 * the fuller overload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Scheduling.Helpers;
using CylaLia.ProcessForce.API.Services;
namespace CylaLia.ProcessForce.API.Scheduling {
    public partial class ScheduleManager {
        /// <summary>
        /// Each helper pairs an existing resource line (OriginResource) with the quantity it should
        /// now carry (NewQty); lines are changed in place on mor and nothing is saved here.
        /// </summary>
        private void CreateNewResourceLines(IManufacturingOrder mor, List<ResourceHelper> data) {
            foreach (var resource in data) {
                // With nothing receipted the original line can simply take the new quantity; the
                // exact comparison with 0 sends any nonzero receipted amount down the split path.
                if (resource.ReceiptedQty == 0) {
                    (resource.OriginResource as ManufacturingOrderRoutingOperationResources).U_Qty = resource.NewQty;
                }
                else {
                    (resource.OriginResource as ManufacturingOrderRoutingOperationResources).U_Active =
                        YesNoType.No;
                    // Moves the collection's cursor to the last existing line before searching for
                    // a free line or adding one.
                    mor.RoutingOperationResources.SetCurrentLine(mor.RoutingOperationResources.Count - 1);
                    // A line of the same routing operation and operation with an empty resource
                    // code is reused, so repeated runs fill a blank line instead of adding
                    // another.
                    var newLine =
                        mor.RoutingOperationResources.FirstOrDefault(
                            p => string.IsNullOrEmpty(p.U_RscCode) && p.U_OprCode == resource.OriginResource.U_OprCode && p.U_RtgOprCode == resource.OriginResource.U_RtgOprCode);
                    // When no blank line exists, a line is added and the collection object itself
                    // stands in for it, so the setters below write to the line that is current
                    // after Add.
                    if (newLine == null) {
                        mor.RoutingOperationResources.Add();
                        newLine = mor.RoutingOperationResources;
                    }

                    // Everything from here to the UDF loop copies the origin line, except U_Active
                    // set to Yes, U_Qty taken from NewQty, and U_BaseRscLine, which points back to
                    // the origin's line number.
                    newLine.U_RtgOprCode = resource.OriginResource.U_RtgOprCode;
                    newLine.U_OprCode = resource.OriginResource.U_OprCode;
                    newLine.U_RscCode = resource.OriginResource.U_RscCode;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_Active = YesNoType.Yes;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_BaseRscLine =
                        resource.OriginResource.U_LineNum;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_HasCycles =
                        resource.OriginResource.U_HasCycles;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_CycleCap =
                        resource.OriginResource.U_CycleCap;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_IssueType =
                        resource.OriginResource.U_IssueType;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_LFixedCost =
                        resource.OriginResource.U_LFixedCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_LTimeCost =
                        resource.OriginResource.U_LTimeCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_LVariableCost =
                        resource.OriginResource.U_LVariableCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_NrOfResources =
                        resource.OriginResource.U_NrOfResources;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_QFixedCost =
                        resource.OriginResource.U_QFixedCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_QTimeCost =
                        resource.OriginResource.U_QTimeCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_Qty = resource.NewQty;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_QueueRate =
                        resource.OriginResource.U_QueueRate;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_QueueTime =
                        resource.OriginResource.U_QueueTime;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_QVariableCost =
                        resource.OriginResource.U_QVariableCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_Remarks =
                        resource.OriginResource.U_Remarks;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_RFixedCost =
                        resource.OriginResource.U_RFixedCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_RTimeCost =
                        resource.OriginResource.U_RTimeCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_RunRate = resource.OriginResource.U_RunRate;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_RunTime = resource.OriginResource.U_RunTime;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_RVariableCost =
                        resource.OriginResource.U_RVariableCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_SetupRate =
                        resource.OriginResource.U_SetupRate;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_SetupTime =
                        resource.OriginResource.U_SetupTime;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_SFixedCost =
                        resource.OriginResource.U_SFixedCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_STimeCost =
                        resource.OriginResource.U_STimeCost;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_StockRate =
                        resource.OriginResource.U_StockRate;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_StockTime =
                        resource.OriginResource.U_StockTime;
                    (newLine as ManufacturingOrderRoutingOperationResources).U_SVariableCost =
                        resource.OriginResource.U_SVariableCost;
                    // User-defined field values are copied by name, so each name on the origin
                    // must also exist on the new line.
                    foreach (var UDF in resource.OriginResource.UDFItems.getUDFNames()) {
                        newLine.UDFItems.Item(UDF).Value = resource.OriginResource.UDFItems.Item(UDF).Value;
                    }
                }
            }
        }

        /// <summary>
        /// Public entry point that takes the freeze option from configuration instead of from the
        /// caller.
        /// </summary>
        public void ForwardCalculations(IManufacturingOrder mor,
            CylaLia.ProcessForce.Scheduling.SchedulingContainer schedulingContainer) {
            try {
                // The setting counts as on only when the stored text is "Y" in any letter case;
                // any other value leaves it off.
                var OptFreezeScheduling =
                    QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_OptFreezeScheduling").Equals(
                        "Y", StringComparison.InvariantCultureIgnoreCase);

                // Hands the order and container to the fuller overload with fixed true and false
                // flags and the configured freeze option.
                ForwardCalculations(mor, schedulingContainer, true, false, OptFreezeScheduling);
            } catch (Exception) {
                throw;
            }
        }

        /// <summary>
        /// Returns the time from the earliest point where the merged flows' SumQuantity reaches
        /// Quantity up to the date of the last merged entry, or zero if it never does.
        /// </summary>
        private TimeSpan GetOverlayedStartTimeSpan(ManufacturingOrderRoutingOperations overlayedOperation, double Quantity,
            bool ignoreCalendar = false) {
            // Only machine and subcontractor resources of this operation count, ordered by their
            // run start date and time.
            var baseResources =
                (overlayedOperation.BaseUdo as ManufacturingOrder)
                .RoutingOperationResources.Where(p => p.U_RtgOprCode == overlayedOperation.U_RtgOprCode &&
                                                      p.U_OprCode == overlayedOperation.U_OprCode && (
                                                          p.U_RscType == ResourceType.Machine ||
                                                          p.U_RscType == ResourceType.Subcontractor))
                    .OrderBy(p => GetDateTime(p.U_RunStartDate, p.U_RunStartTime)).ToArray();
            // An operation with no such resources adds no offset.
            if (!baseResources.Any()) {
                return TimeSpan.Zero;
            }

            var resourceFlows = new List<ResourceFlow>();

            // Recomputes and stores each resource's run end from its start and its run time for
            // U_Qty, so the resource line itself changes as a side effect.
            foreach (var res in baseResources) {
                var startDate = GetDateTime(res.U_RunStartDate, res.U_RunStartTime);

                (res as ManufacturingOrderRoutingOperationResources).U_RunEndDate =
                    startDate + (res as ManufacturingOrderRoutingOperationResources).CalculateResourceRunTime(res.U_Qty);
                (res as ManufacturingOrderRoutingOperationResources).U_RunEndTime = res.U_RunEndDate;

                // Tool resources whose U_MachineCode names this machine have to be scheduled
                // together with it.
                var mutli =
                    overlayedOperation.ChildResources.Where(
                        p => p.U_MachineCode == res.U_RscCode && p.U_RscType == ResourceType.Tool);
                // With attached tools, one scheduler covers the tool codes together with the
                // machine code; otherwise the machine's own scheduler is looked up by resource
                // code.
                var schedule = mutli.Count() > 0
                    ? GetMutliResourceScheduler(
                        mutli.Select(p => p.U_RscCode).Union(new[] {res.U_RscCode}).ToList())
                    : Schedulers[res.U_RscCode];

                // Each resource's flow is generated on its chosen scheduler, and ignoreCalendar is
                // passed straight through.
                var flw = new ResourceFlow(res);
                flw.GenerateFlow(schedule, ignoreCalendar);
                resourceFlows.Add(flw);
            }

            var dataFlow = new List<ResourceFlow.FlowData>();

            foreach (var flw in resourceFlows) {
                dataFlow.AddRange(flw.GeneratedData);
            }

            // Flow points from all resources are combined into a single list before the quantity
            // threshold is checked.
            dataFlow = MergeFlatList(dataFlow);

            // Example: merged points 08:00 sum 5, 09:00 sum 10, 10:00 sum 20 with Quantity 10 give
            // start 09:00 and a result of one hour.
            if (dataFlow.Any(p => p.SumQuantity >= Quantity)) {
                var StartTime = dataFlow.Where(p => p.SumQuantity >= Quantity).OrderBy(p => p.Date).First();
                return dataFlow.Last().Date - StartTime.Date;
            }

            return TimeSpan.Zero;
        }

        /// <summary>
        /// Returns end when the machine and subcontractor resources still have at least
        /// OverloadQuantity left to plan, otherwise start.
        /// </summary>
        private DateTime GetOverlayedEndTimeByFlow(ManufacturingOrderRoutingOperations thisOperation, DateTime start,
            DateTime end, double OverloadQuantity) {
            double quantityTotalPlanned = 0;
            foreach (
                var resource in
                    thisOperation.ChildResources.Where(
                        p => p.U_RscType == ResourceType.Machine || p.U_RscType == ResourceType.Subcontractor)) {
                // Open quantity per resource is planned minus current quantity; for example,
                // planned 100 and quantity 60 add 40.
                quantityTotalPlanned += resource.U_PlannedQty - resource.U_Qty;
            }

            // With 40 open and an OverloadQuantity of 30 the end date is returned; with an
            // OverloadQuantity of 50 the start date is returned.
            if (quantityTotalPlanned >= OverloadQuantity) {
                return end;
            }

            return start;
        }
    }
}
